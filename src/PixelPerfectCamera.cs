/*
 * Scales a static pixels-to-units factor by screen height over a native height of 800. For
 * example, a 1600-pixel-tall screen gives a scale of 2.
 */
using UnityEngine;

public class PixelPerfectCamera : MonoBehaviour {
	public static float pixelsToUnits = 1f;
	public static float scale = 1f;
	public Vector2 nativeResolution = new Vector2 (480, 800);
	void Awake() {
		var camera = GetComponent<Camera>();
		if (camera.orthographic)
		{
			scale = Screen.height / nativeResolution.y;
			// This multiplies the shared static value, so every orthographic camera that runs
			// Awake compounds it (two at scale 2 give 4).
			pixelsToUnits *= scale;
		}
	}
}
