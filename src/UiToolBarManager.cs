using UnityEngine;

/// <summary>
/// Places the top toolbar at the top centre of the screen and the footer banner at the bottom
/// centre. The bottom bars are lifted above the banner.
/// </summary>
public class UiToolBarManager : MonoBehaviour {
	private GameObject FooterBannerBase;
	private GameObject BottomToolbar;
	private GameObject BottomCursorbar;
	private GameObject TopToolBar;
	private UIAnchor BottomToolBarAnchor;
	private UIAnchor BottomCursorBarAnchor;
	// Use this for initialization
	void Awake () {
		int toolPos = PlayerPrefs.GetInt("toolpos",0);
		int cursorPos = PlayerPrefs.GetInt("cursorpos",0);

		BottomToolbar = GameObject.Find("BottomToolbar");
		BottomCursorbar = GameObject.Find ("BottomCursorbar");
		TopToolBar = GameObject.Find("TopToolbar");
		FooterBannerBase = GameObject.Find("FooterBannerBase");
		BottomToolBarAnchor = GameObject.Find("BottomToolbarAnchor").GetComponent<UIAnchor>();
		BottomCursorBarAnchor = GameObject.Find ("BottomCursorbarAnchor").GetComponent<UIAnchor>();
		// Screen point (width/2, 0) gives the bottom centre in world space, so the footer base
		// sits centred at the screen bottom.
		Vector3 ScreenL_R = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f, 0 ,0));
		FooterBannerBase.transform.position = new Vector3(ScreenL_R.x, ScreenL_R.y, FooterBannerBase.transform.position.z);
		
		Vector3 BottomToolBarPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f, FooterBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*PlayerPrefs.GetFloat("WebDpiRatio"), 0));
			// The offset is the banner's height in screen pixels (its height times WebDpiRatio, as
			// above) plus the user-saved toolpos or cursorpos. With a 50-high banner, a ratio of 2
			// and toolpos 10, it is 110.
			BottomToolBarAnchor.pixelOffset.y = Camera.main.WorldToScreenPoint(BottomToolBarPos).y + toolPos;
			BottomCursorBarAnchor.pixelOffset.y = Camera.main.WorldToScreenPoint(BottomToolBarPos).y + cursorPos;

		Vector3 ScreenTop_LR = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f, Screen.height, 0));  // 上 左右
		TopToolBar.transform.position = new Vector3(ScreenTop_LR.x, ScreenTop_LR.y, TopToolBar.transform.position.z);
		Debug.Log(FooterBannerBase.transform.localPosition);
		
	}
	
	void Start () {
	}

	 void Update () {
	
	}
}
