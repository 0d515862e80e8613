/*
 * Clicking this object swaps its GUITexture to the mute texture.
 */
using UnityEngine;

public class Change : MonoBehaviour {

	public GUITexture image;
	public Texture2D on , mute;

	void ChangeMyLife () {

		image.texture = mute;

	}

	void OnMouseDown () {
		
		image.texture = mute;
		
	}
}
