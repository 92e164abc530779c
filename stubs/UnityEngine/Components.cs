// Stand-in for the Unity engine (UnityEngine): the built-in components and assets the scripts use.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect = 16f / 9f;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach(Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if(c.enabled && c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		float HalfHeight(float depth) { return (float)Math.Tan(fieldOfView * Math.PI / 360) * depth; }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(Math.Abs(p.z) < 1e-5f ? 1e-5f : p.z);
			return new Vector3(0.5f + p.x / (h * aspect) / 2, 0.5f + p.y / h / 2, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			return transform.position + transform.rotation * new Vector3((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, position.z);
		}
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioClip : Object { }
	public class Cubemap : Object { }
	public class PhysicMaterial : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute, loop;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class ParticleSystem : MonoBehaviour
	{
		public float duration = 1;
		float startTime;

		void OnEnable() { startTime = Time.time; }
		public bool IsAlive(bool withChildren = true) { return Time.time - startTime < duration; }
	}
}
