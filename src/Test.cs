/*
 * Saves a screenshot into the application's data folder when ScreenShot is invoked.
 */
using UnityEngine;

	public class Test:MonoBehaviour{
		
		void Start () {
			
		}
		
		void ScreenShot () {
            Application.CaptureScreenshot(Application.dataPath + "/screenshotz.png");
		}
	}
