/*
 * Stretches the GUITexture's pixel inset so it covers the whole screen, centred on its position.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour {

	void Start () {
		float x=Screen.width/2 * -1f;
		float y=Screen.height/2*-1f;
		
		this.GetComponent<GUITexture>().pixelInset=new Rect(x,y,Screen.width,Screen.height);
	}
}
