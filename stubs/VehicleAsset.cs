// Stand-in for the vehicle-physics and effects asset: the components the game looks up, plus a plain position recorder.
using System.Collections.Generic;
using UnityEngine;

public class CarSettings : MonoBehaviour
{
	public bool bypassABS;
}

public class CarSound : MonoBehaviour
{
}

public class CarVisuals : MonoBehaviour
{
}

public class Skidmarks : MonoBehaviour
{
}

public class TireMarksRenderer : MonoBehaviour
{
}

public class TireParticleEmitter : MonoBehaviour
{
}

public class ObjectRecorder : MonoBehaviour
{
	public bool recording;
	public List<Vector3> positions = new List<Vector3>();

	public void StartNewRecording(bool keep)
	{
		positions = new List<Vector3>();
		recording = keep;
	}

	void Update()
	{
		if(recording) positions.Add(transform.position);
	}
}
