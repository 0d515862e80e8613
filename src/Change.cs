using UnityEngine;

/// <summary>
/// Swaps a GUITexture to the mute texture.
/// </summary>
public class Change : MonoBehaviour {

	public GUITexture image;
	public Texture2D on , mute;

	void ChangeMyLife () {

		image.texture = mute;

	}

	/// <summary>
	/// Unity calls OnMouseDown with a capital O, so this lowercase method is only run if something
	/// calls it by name.
	/// </summary>
	void onMouseDown () {
		
		image.texture = mute;
		
	}
}
