/*
 * Keeps the screen in landscape: Awake forces landscape-left when needed, then Start allows
 * auto-rotation between the two landscape orientations only.
 */
using UnityEngine;

public class DeviceOrientation : MonoBehaviour {

				void Awake()
				{
								if(Screen.orientation != ScreenOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeRight)
								{
												Screen.orientation = ScreenOrientation.LandscapeLeft;
								}
				}

				void Start () {
								Screen.orientation = ScreenOrientation.AutoRotation;
								Screen.autorotateToLandscapeLeft = true;
								Screen.autorotateToLandscapeRight = true;
								Screen.autorotateToPortrait = false;
								Screen.autorotateToPortraitUpsideDown = false;
				}
}
