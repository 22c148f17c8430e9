// A small replacement for NGUI (a Unity UI asset), written from the game's calls, not NGUI itself:
// tweens that move a value from 'from' to 'to' over scene time while enabled.
using UnityEngine;

/// <summary>Moves tweenFactor from 0 to 1 (or back, in reverse) over duration seconds after delay
/// seconds, applying the value each frame; it disables itself at the end.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public float tweenFactor;
	public int direction = 1;

	float waited;

	public void PlayForward()
	{
		Play(1);
	}

	public void PlayReverse()
	{
		Play(-1);
	}

	/// <summary>Back to the start of the current direction, applied at once; the delay counts again.</summary>
	public void ResetToBeginning()
	{
		tweenFactor = direction < 0 ? 1f : 0f;
		waited = 0f;
		Apply(tweenFactor);
	}

	protected abstract void Apply(float factor);

	void Play(int forward)
	{
		if (!enabled)
		{
			waited = 0f;
		}
		direction = forward;
		enabled = true;
	}

	void Update()
	{
		if (waited < delay)
		{
			waited += Time.deltaTime;
			if (waited < delay)
			{
				return;
			}
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor = System.Math.Clamp(tweenFactor + step * direction, 0f, 1f);
		Apply(tweenFactor);
		if (direction < 0 ? tweenFactor <= 0f : tweenFactor >= 1f)
		{
			waited = 0f;
			enabled = false;
		}
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>Interpolates the Euler angles themselves (no rotation maths).</summary>
public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float factor)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Apply(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>Drives the alpha of its object's UIPanel, or else of its UIWidget.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	public float value
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
			{
				return panel.alpha;
			}
			UIWidget widget = GetComponent<UIWidget>();
			return widget != null ? widget.color.a : 1f;
		}
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
			{
				panel.alpha = value;
				return;
			}
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
			{
				widget.color.a = value;
			}
		}
	}

	protected override void Apply(float factor)
	{
		value = from + (to - from) * factor;
	}
}
