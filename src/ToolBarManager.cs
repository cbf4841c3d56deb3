/*
 * Places the banner bases and toolbars once, in Awake, by converting screen points through the
 * main camera. The footer base goes to the bottom centre and the header base to the top centre.
 * The toolbars then sit just inside those banners, offset by the banner sprite height scaled by
 * the stored WebDpiRatio.
 */
using UnityEngine;

	public class ToolBarManager : MonoBehaviour
	{
		
		GameObject FooterBannerBase;
		GameObject HeaderBannerBase;
		GameObject BottomToolbar;
		GameObject BottomCursorbar;
		GameObject TopToolBar;
		void Awake(){
		
		// toolPos, which defaults to 0, is added in world units to the bottom toolbar's height, so
		// a stored offset lifts it further.
		int toolPos =PlayerPrefs.GetInt("toolpos",0);
		int cursorPos =PlayerPrefs.GetInt("cursorpos",0);
			BottomToolbar=GameObject.Find("BottomToolbar");
			TopToolBar=GameObject.Find("TopToolbar");
			FooterBannerBase=GameObject.Find("FooterBannerBase");
			HeaderBannerBase=GameObject.Find("HeaderBannerBase");
			
			
			Vector3 FooterpPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f,0, 0));
			FooterBannerBase.transform.position =new Vector3(FooterpPos.x,FooterpPos.y,FooterBannerBase.transform.position.z);
			
			Vector3 HeaderpPos = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f,Screen.height, 0));
			HeaderBannerBase.transform.position =new Vector3(HeaderpPos.x,HeaderpPos.y,0);
			
			// The scaled banner height is used as a pixel distance: a height of 50 with
			// WebDpiRatio 2 puts the bottom toolbar 100 pixels up, and an unset ratio reads as 0,
			// leaving both toolbars on the screen edges.
			Vector3 BtoolbarPos= Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f,FooterBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*PlayerPrefs.GetFloat("WebDpiRatio"),0));
			Vector3 TtoolbarPos= Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f,Screen.height-HeaderBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*PlayerPrefs.GetFloat("WebDpiRatio"),0));
			BottomToolbar.transform.position =new Vector3(BottomToolbar.transform.position.x,BtoolbarPos.y+toolPos,BottomToolbar.transform.position.z);
			TopToolBar.transform.position =new Vector3(TtoolbarPos.x,TtoolbarPos.y,TopToolBar.transform.position.z);
			
			Debug.Log(FooterBannerBase.transform.localPosition);
		
		}
			

		void Start () {
		
		}
	}
