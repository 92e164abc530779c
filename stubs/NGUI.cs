// Stand-in for NGUI (asset-store UI package): widgets, grid, button sound and tweens, plain and small.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition()
	{
		int x = 0;
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if(!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(cellWidth * x++, 0f, 0f);
		}
	}
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	AudioSource mSource;

	public AudioSource source
	{
		get
		{
			if(mSource == null) mSource = GetComponent<AudioSource>();
			if(mSource == null) mSource = gameObject.AddComponent<AudioSource>();
			return mSource;
		}
	}

	public void Play()
	{
		if(audioClip == null || NGUITools.soundVolume <= 0.01f) return;
		source.clip = audioClip;
		source.volume = NGUITools.soundVolume;
		source.Play();
	}
}

public abstract class UITweener<T, V> : MonoBehaviour where T : UITweener<T, V>
{
	public V from, to;
	public float duration;
	float factor;

	protected abstract V value { get; set; }
	protected abstract V Lerp(float t);

	public static T Begin(GameObject go, float duration, V to)
	{
		T tw = go.GetComponent<T>();
		if(tw == null) tw = go.AddComponent<T>();
		tw.from = tw.value;
		tw.to = to;
		tw.duration = duration;
		tw.factor = 0f;
		tw.enabled = true;
		if(duration <= 0f) tw.Update();
		return tw;
	}

	protected void Update()
	{
		factor = duration > 0f ? Mathf.Clamp01(factor + Time.unscaledDeltaTime / duration) : 1f;
		value = factor >= 1f ? to : Lerp(factor);
		if(factor >= 1f) enabled = false;
	}
}

public class TweenAlpha : UITweener<TweenAlpha, float>
{
	protected override float value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.alpha : GetComponent<UIPanel>().alpha; }
		set { UIWidget w = GetComponent<UIWidget>(); if(w != null) w.alpha = value; else GetComponent<UIPanel>().alpha = value; }
	}
	protected override float Lerp(float t) { return Mathf.Lerp(from, to, t); }
}

public class TweenScale : UITweener<TweenScale, Vector3>
{
	protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override Vector3 Lerp(float t) { return Vector3.Lerp(from, to, t); }
}

public class TweenPosition : UITweener<TweenPosition, Vector3>
{
	protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override Vector3 Lerp(float t) { return Vector3.Lerp(from, to, t); }
}

public class TweenColor : UITweener<TweenColor, Color>
{
	protected override Color value { get { return GetComponent<UIWidget>().color; } set { GetComponent<UIWidget>().color = value; } }
	protected override Color Lerp(float t) { return Color.Lerp(from, to, t); }
}

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static Camera FindCameraForLayer(int layer)
	{
		foreach(Object o in Object.FindObjectsOfType(typeof(Camera)))
		{
			Camera cam = (Camera)o;
			if((cam.cullingMask & (1 << layer)) != 0) return cam;
		}
		return null;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if(go != null) go.SetActive(state);
	}
}
