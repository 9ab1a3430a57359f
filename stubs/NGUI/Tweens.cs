// Replacement for the NGUI asset's tweens and EventDelegate. A tween runs while it is enabled:
// value = from*(1-f) + to*f, f going from 0 to 1 over its duration, so it ends exactly on `to`.
// Once: at the end it disables itself, then runs onFinished (which may restart it); Loop starts
// over; PingPong goes back and forth.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float mFactor;
	private float mDirection = 1f;

	public void ResetToBeginning() { mFactor = 0f; mDirection = 1f; OnUpdate(0f); }
	public void Play() { PlayForward(); }
	public void PlayForward() { mDirection = 1f; enabled = true; }

	void Update() {
		mFactor += 0f < duration ? mDirection * Time.deltaTime / duration : 1f;
		if (style == Style.Loop && 1f < mFactor) mFactor -= 1f;
		if (style == Style.PingPong && (1f < mFactor || mFactor < 0f)) {
			mFactor = 1f < mFactor ? 2f - mFactor : -mFactor;
			mDirection = -mDirection;
		}
		if (style == Style.Once && 1f <= mFactor) {
			mFactor = 1f;
			OnUpdate(1f);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		OnUpdate(mFactor);
	}

	protected abstract void OnUpdate(float f);
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate(float f) { transform.localScale = from * (1f - f) + to * f; }
}

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate(float f) { GetComponent<UIWidget>().alpha = from * (1f - f) + to * f; }
}

// A call kept as its target script and method name, so that a copy of the object calls its copy.
[System.Serializable]
public class EventDelegate {
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }
	public EventDelegate(Callback call) { target = call.Target as MonoBehaviour; methodName = call.Method.Name; }

	public void Execute() { if (target != null) Engine.Call(target, methodName); }

	public static void Execute(List<EventDelegate> list) { foreach (EventDelegate d in list.ToArray()) d.Execute(); }
	public static void Set(List<EventDelegate> list, Callback call) { list.Clear(); Add(list, call); }
	public static void Add(List<EventDelegate> list, Callback call) { list.Add(new EventDelegate(call)); }
}
