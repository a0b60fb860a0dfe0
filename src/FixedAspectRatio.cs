/*
 * Letterboxes or pillarboxes the camera once at start so its viewport keeps a width-to-height
 * ratio of 10:16. For example, a 1080x1920 window has an aspect of 0.5625, and scaleheight =
 * 0.5625/0.625 = 0.9. The viewport then takes full width and 90% of the height, centred with 5%
 * bars top and bottom.
 */
using UnityEngine;

/// <summary>
/// Enforce a fixed aspect ratio
/// </summary>
public class FixedAspectRatio : MonoBehaviour {
	float targetaspect = 16.0f / 9.0f;


	void Start () {
		
		float windowaspect =  (float)Screen.width/ (float)Screen.height;
		targetaspect = 10.0f / 16f;

		float scaleheight = windowaspect / targetaspect;

		Camera camera = GetComponent<Camera>();
		if( scaleheight <1.0f ) {
			Rect rect = camera.rect;
			rect.width =1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f- scaleheight)/2.0f;
			camera.rect = rect;
		}
		else {
			float scalewidth = 1.0f/ scaleheight;
			Rect rect = camera.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f-scalewidth)/2.0f;
			rect.y = 0;
			camera.rect = rect;
		}

	}
	

	void Update () {

    }
}
