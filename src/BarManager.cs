/*
 * Places the bottom toolbar and the top and bottom ad views according to the PlayerPrefs int
 * "adEnable" and forwards show and hide messages to them. Start reads the toolbar margin and calls
 * AdGo once. AdGo measures the top edge of the NendAdBanner sprite, passes it to the tool area,
 * then positions objects and starts displays for cases 1 to 3. The other methods only send
 * "VisibilityOn" or "VisibilityOff"; AdOn and AdOff choose the receivers by "adEnable", while the
 * rest always target fixed objects.
 */
using UnityEngine;

public class BarManager : MonoBehaviour {
	public GameObject BottomBar;
	public GameObject AdWebViewIcon;
	public GameObject AdViewTop;
	public GameObject AdViewBottom;
	public GameObject NendAdBanner;
	public GameObject Toolarea;

	/// <summary>
	/// World-unit offset from the "toolpos" key, default 0, added to the toolbar y in cases 2 and
	/// 3.
	/// </summary>
	public float tool_margin;

	public Vector3 BottomPos;
	public Vector3 AdViewBottomPos;

	public float BottomPos_y;
	private float AdViewTop_pos_z;
	private Vector3 AdViewTop_pos;

	void Awake(){

	}
	void Start () {
		tool_margin = PlayerPrefs.GetInt("toolpos",0);
		AdGo();
	}


	private void AdGo(){
		NendAdBanner = GameObject.Find("NendAdBanner");
		tk2dSprite NendAdBannerSprite = NendAdBanner.GetComponent<tk2dSprite>();
		// The world-space top of the banner sprite; cases 2 and 3 pass it as the screen y of the
		// toolbar.
		BottomPos_y = NendAdBannerSprite.renderer.bounds.max.y;
			if(Application.loadedLevelName != "StageSelect"){
				// The tool area gets the value everywhere except the "StageSelect" scene.
				Toolarea.SendMessage( "AdAreaGet",BottomPos_y);
			}
		
		
		Debug.Log("adEnable" + PlayerPrefs.GetInt( "adEnable"));
		// Any value other than 0 to 3 moves nothing and starts no display.
		switch( PlayerPrefs.GetInt( "adEnable" )){
		case 0:
			// The point at the bottom centre of the screen; with a width of 640 that is screen x
			// 320, y 0.
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 0.5f, 0,0) );
			BottomBar.transform.position = new Vector3( BottomPos.x, BottomPos.y,BottomBar.transform.position.z );
			break;
		case 1:
			AdViewTop_pos_z = AdViewTop.transform.position.z;
			// The Vector2 leaves z at 0, so the z saved above is restored afterwards.
			AdViewTop_pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, Screen.height) );
			AdViewTop.transform.position = new Vector3( AdViewTop_pos.x, AdViewTop_pos.y,AdViewTop_pos_z );
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 0.5f, 0,0) );
			BottomBar.transform.position = new Vector3( BottomPos.x, BottomPos.y,BottomBar.transform.position.z );
			// Each placed ad view gets "DispStart" and the icon gets "AdcpcDisp" only after
			// positioning, so displays start in their final place.
			AdViewTop.SendMessage("DispStart");
			AdWebViewIcon.SendMessage("AdcpcDisp");
			break;
		case 2:
			// The toolbar sits above the banner, raised by tool_margin: a world y of -3.2 with a
			// margin of 1 gives -2.2.
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 0.5f, BottomPos_y,0) );
			BottomBar.transform.position = new Vector3( BottomPos.x, BottomPos.y + tool_margin,BottomBar.transform.position.z );
			AdViewBottomPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 0.5f, 0,0) );
			// In cases 2 and 3 the bottom ad view takes the bottom-edge spot that case 0 gives the
			// toolbar.
			AdViewBottom.transform.position = new Vector3( AdViewBottomPos.x, AdViewBottomPos.y,AdViewBottom.transform.position.z );
			AdViewBottom.SendMessage("DispStart");
			AdWebViewIcon.SendMessage("AdcpcDisp");
			break;
		case 3:
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 0.5f, BottomPos_y,0) );
			BottomBar.transform.position = new Vector3( BottomPos.x, BottomPos.y + tool_margin,BottomBar.transform.position.z );
			AdViewTop_pos_z = AdViewTop.transform.position.z;
			// Same z restore as in case 1.
			AdViewTop_pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, Screen.height) );
			AdViewTop.transform.position = new Vector3( AdViewTop_pos.x, AdViewTop_pos.y,AdViewTop_pos_z );
			AdViewBottomPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 0.5f, 0,0) );
			AdViewBottom.transform.position = new Vector3( AdViewBottomPos.x, AdViewBottomPos.y,AdViewBottom.transform.position.z );
			AdViewTop.SendMessage("DispStart");
			AdViewBottom.SendMessage("DispStart");
			AdWebViewIcon.SendMessage("AdcpcDisp");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Shows the icon together with the ad views that the matching AdGo case placed.
	/// </summary>
	private void AdOn(){
		switch( PlayerPrefs.GetInt( "adEnable" )){
			case 1:
				AdWebViewIcon.SendMessage("VisibilityOn");
				AdViewTop.SendMessage("VisibilityOn");
				break;
			case 2:
				AdWebViewIcon.SendMessage("VisibilityOn");
				AdViewBottom.SendMessage("VisibilityOn");
				break;
			case 3:
				AdWebViewIcon.SendMessage("VisibilityOn");
				AdViewTop.SendMessage("VisibilityOn");
				AdViewBottom.SendMessage("VisibilityOn");
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Unlike AdOn, no case sends anything to the icon, so it stays as it was.
	/// </summary>
	private void AdOff(){
		switch( PlayerPrefs.GetInt( "adEnable" )){
			case 1:
				AdViewTop.SendMessage("VisibilityOff");
				break;
			case 2:
				AdViewBottom.SendMessage("VisibilityOff");
				break;
			case 3:
				AdViewTop.SendMessage("VisibilityOff");
				AdViewBottom.SendMessage("VisibilityOff");
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Ignores "adEnable" and messages all three objects, including any that AdGo never placed.
	/// </summary>
	private void AdDisplayOn(){
		AdViewTop.SendMessage("VisibilityOn");
		AdViewBottom.SendMessage("VisibilityOn");
		AdWebViewIcon.SendMessage("VisibilityOn");
	}
	private void AdDisplayOff(){
		AdViewTop.SendMessage("VisibilityOff");
		AdViewBottom.SendMessage("VisibilityOff");
		AdWebViewIcon.SendMessage("VisibilityOff");
	}
	private void AdWEbViewIconOn(){
		AdWebViewIcon.SendMessage("VisibilityOn");
	}
	private void AdViewBottomOn(){
		AdViewBottom.SendMessage("VisibilityOn");
	}
	private void AdViewTopOn(){
		AdViewTop.SendMessage("VisibilityOn");
	}
	private void AdWEbViewIconOff(){
		AdWebViewIcon.SendMessage("VisibilityOff");
	}
	private void AdViewBottomOff(){
		AdViewBottom.SendMessage("VisibilityOff");
	}
	private void AdViewTopOff(){
		AdViewTop.SendMessage("VisibilityOff");
	}
}
