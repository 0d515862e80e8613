/*
 * Button handlers that open three fixed social profile pages through Application.OpenURL.
 */
using UnityEngine;

public class URL : MonoBehaviour {
	
	public void Facebook () {
		Application.OpenURL ("https://www.facebook.com/profile.php?id=000000000000000&pnref=story");
	
	}
public void VK () {
		Application.OpenURL ("http://vk.com/sampledeveloper");
		
	}
	
	public void Twitter () {
		Application.OpenURL ("https://twitter.com/SampleDeveloper");
		
	}
}
