/*
 * Eases the global Time.timeScale toward a target value over roughly the given duration.
 */
using UnityEngine;
using System.Collections;

public class TimeManager : MonoBehaviour {

	public void ManipulateTime(float newTime, float duration)
	{
		if(Time.timeScale == 0) {
			// Time.deltaTime is scaled, so at a timeScale of 0 the progress t would never advance;
			// lifting the scale to 0.1 lets the fade proceed.
			Time.timeScale = 0.1f;
		}
		StartCoroutine(FadeTo(newTime, duration));
	}

	IEnumerator FadeTo (float value, float time) // adds smoothness to transition
	{
		float t = 0.0f;
		while (t < 1.0f)
		{
			// The lerp starts from the current scale each frame, so the approach speeds up as t
			// grows.
			Time.timeScale = Mathf.Lerp(Time.timeScale, value, t);
			// The scale snaps to the target within 0.01 and the fade ends early.
			if(Mathf.Abs(value - Time.timeScale) < 0.01f) {
				Time.timeScale = value;
				yield break;
			}
			yield return null;
			t += Time.deltaTime / time;
		}
	}
}
