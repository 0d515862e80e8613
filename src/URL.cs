using UnityEngine;

/// <summary>
/// Opens social profile pages in the browser.
/// </summary>
public class URL : MonoBehaviour {
	
	public void Facebook () {
		Application.OpenURL ("https://www.facebook.com/profile.php?id=000000000000000&pnref=story");
	
	}
public void VK () {
		Application.OpenURL ("http://vk.com/sampledeveloper");
		
	}
	
	public void Twitter () {
		// The URL string begins with a space.
		Application.OpenURL (" https://twitter.com/SampleDeveloper");
		
	}
}
