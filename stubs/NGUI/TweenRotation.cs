// Stand-in for NGUI's TweenRotation: turns its object between two rotations over duration seconds.
using UnityEngine;

public class TweenRotation : MonoBehaviour {
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float mFactor;
	float mDirection;

	public void PlayForward() {
		mDirection = 1f;
		enabled = true;
	}

	public void PlayReverse() {
		mDirection = -1f;
		enabled = true;
	}

	void Update() {
		if (mDirection == 0f)
			return;
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + mDirection * Time.deltaTime / duration) : (mDirection > 0f ? 1f : 0f);
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, mFactor));
		if (mFactor == 0f || mFactor == 1f)
			mDirection = 0f;
	}
}
