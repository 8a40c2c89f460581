// Stand-in for NGUI's UITweener (plain, working): a play moves tweenFactor towards its end in Update, then fires onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float tweenFactor;

	int mDirection = 1;
	bool mPlaying;

	public void PlayForward () { Play(true); }

	public void PlayReverse () { Play(false); }

	public void Play (bool forward)
	{
		mDirection = forward ? 1 : -1;
		mPlaying = true;
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		tweenFactor = mDirection < 0 ? 1f : 0f;
		OnUpdate(tweenFactor);
	}

	void Update ()
	{
		if (!mPlaying) return;
		float delta = Time.unscaledDeltaTime;
		tweenFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
		bool done = mDirection > 0 ? tweenFactor >= 1f : tweenFactor <= 0f;
		if (done) tweenFactor = mDirection > 0 ? 1f : 0f;
		OnUpdate(tweenFactor);
		if (!done) return;
		mPlaying = false;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	// Applies the tween at factor f (0 = from, 1 = to).
	protected abstract void OnUpdate (float f);
}
