/*
 * Toggles an Image between two assigned sprites. An image showing any other sprite is left
 * unchanged, so it must start on one of the two.
 */
using UnityEngine;
using UnityEngine.UI;
public class MuteSprite : MonoBehaviour {

	public bool onOff;
	public Sprite spriteToChangeTo;
	public Sprite spriteToChangeTo2;
	
	public void ChangeImage(Image myImageToUpdate){
        if (myImageToUpdate.sprite == spriteToChangeTo)
        {
            myImageToUpdate.sprite = spriteToChangeTo2;
        }
        else if (myImageToUpdate.sprite == spriteToChangeTo2)
        {
            myImageToUpdate.sprite = spriteToChangeTo;
        }
        
        
    }
}
