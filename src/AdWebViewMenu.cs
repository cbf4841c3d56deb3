/*
 * Loads a stage hint page into a web view and shows or hides it while managing the ad banners
 * around it. HintShow saves the stage number and two world positions, then starts HintView.
 * HintView posts a log form, builds the page address from the stage and the stored review answer,
 * and creates a WebViewObject with a top margin. SetVisibilityOn and SetVisibilityOff move this
 * object between the saved positions, toggle the web view and hide or restore AdManager banners.
 * HintShow must run before either of them, since both use the web view and the positions it sets.
 */
using UnityEngine;
using System.Collections;

public class AdWebViewMenu : MonoBehaviour {

	//AM
	AdManager AM;

	// MENU
	private string UrlMenu;
	private WebViewObject webViewObjectMenu;
	
	private Vector3 BasePos;
	private Vector3 BtnPos;

	private GameObject SerifFrame;

	//HINT(ReviewPop)
	private GameObject hint_review_pop_base;
	private GameObject hint_review_pop_1;
	private GameObject hint_review_pop_2;
	private GameObject hint_review_pop_3;
	private Vector3 hint_review_pop_BasePos;
	private bool hint_review_pop_view_flg = false;
	private string AnswerReviewStatus;
	private string AnswerViewStatus;
	private int StageNum;
	
	/// <summary>
	/// Every GameObject.Find result is used right away, so a missing "Ad", "hint_review_pop" or
	/// "pop1" to "pop3" object throws here; the three pop objects start hidden.
	/// </summary>
	void Start(){
		AM = GameObject.Find("Ad").GetComponent<AdManager>();
		AnswerViewStatus = PlayerPrefs.GetString("AnswerView","NO");
		AnswerReviewStatus = PlayerPrefs.GetString("AnswerReview","Nothing");
		hint_review_pop_base = GameObject.Find("hint_review_pop");
		hint_review_pop_1 = GameObject.Find("pop1");
		hint_review_pop_2 = GameObject.Find("pop2");
		hint_review_pop_3 = GameObject.Find("pop3");
		hint_review_pop_BasePos = new Vector3(hint_review_pop_base.transform.position.x,hint_review_pop_base.transform.position.y,hint_review_pop_base.transform.position.z);

		hint_review_pop_1.SetActive( false );
		hint_review_pop_2.SetActive( false );
		hint_review_pop_3.SetActive( false );

	}

	//ヒントの表示
	public void HintShow(int StNo){
		StageNum = StNo;
		// The current x and y are treated as screen coordinates; SetVisibilityOff later moves the
		// object back to this world point.
		BasePos = Camera.main.ScreenToWorldPoint(new Vector3( this.transform.position.x, this.transform.position.y,0) );
		// The world point of the top-right screen corner: SetVisibilityOn moves the object there,
		// and HintView derives the web view margin from its y.
		BtnPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width, Screen.height,0) );

		this.StartCoroutine(  "HintView", StNo );
	}
	
	public IEnumerator HintView(int StageNo){
		StartCoroutine( logToServer() );
		// GetString without a default returns an empty string when the key is unset, so that is
		// what the review parameter carries then; only "ReviewOK" also records AnswerView as "OK".
		if(PlayerPrefs.GetString("AnswerReview") == "ReviewOK"){
			PlayerPrefs.SetString("AnswerView","OK");
			UrlMenu = "http://game-api.example/catroom/hint_android.php?os=1&aid=10137&stage=" + StageNo + "&review="+PlayerPrefs.GetString("AnswerReview");
		}else{
			UrlMenu = "http://game-api.example/catroom/hint_android.php?os=1&aid=10137&stage=" + StageNo + "&review="+PlayerPrefs.GetString("AnswerReview");
		}
		
		webViewObjectMenu =
			(new GameObject("webViewObjectMenu")).AddComponent<WebViewObject>();
		// Messages from the page are only written to the log.
		webViewObjectMenu.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});
		webViewObjectMenu.LoadURLWithData (UrlMenu);
		// The top margin is 12% of BtnPos.y, cut to an int; for example a y of 500 gives 60.
		webViewObjectMenu.SetMargins(0, (int)(BtnPos.y * 0.12f), 0, 0);
		
		yield return 0;
	}

	public void SetVisibilityOn(){

		// Icon and normal banner are hidden only when the string "adEnable" is "adon"; the big
		// banner is hidden as well only when "hintreview" is "On". Every path then shows the web
		// view at BtnPos.
		if(PlayerPrefs.GetString("adEnable") == "adon"){
		AM.AdHideIcon();
		AM.AdHideBanner();
			if(PlayerPrefs.GetString("hintreview") == "On") {
				AM.AdHideBigBanner();
				this.transform.position = new Vector3( BtnPos.x, BtnPos.y, this.transform.position.z );
				webViewObjectMenu.SetVisibility(true);
			}else{
				this.transform.position = new Vector3( BtnPos.x, BtnPos.y, this.transform.position.z );
				webViewObjectMenu.SetVisibility(true);
			}
		}else{
			this.transform.position = new Vector3( BtnPos.x, BtnPos.y, this.transform.position.z );
			webViewObjectMenu.SetVisibility(true);
		}
	}
	public void SetVisibilityOff(){
		this.transform.position = new Vector3( BasePos.x, BasePos.y, this.transform.position.z );
		webViewObjectMenu.SetVisibility(false);

		// The big banner comes back only when ads are on and the review pop flag is false.
		if(PlayerPrefs.GetString("adEnable") == "adon" && hint_review_pop_view_flg == false){
			AM.AdShowBigBanner();
		}
	}

	private IEnumerator logToServer() {
		WWWForm form = new WWWForm();
		form.AddField("myHash", PlayerPrefs.GetInt( "myHash" ));
		form.AddField( "os", PlayerPrefs.GetInt( "os" ) );
		WWW www = new WWW("http://game-api.example/catroom/hint_update.php", form);
		yield return www;
	}

	//評価する
	private void Review(){
		// Marks the review as done, closes the menu through a "MenuOff" message to BtnManager,
		// moves the pop back to its saved start position and opens the stored review address.
		PlayerPrefs.SetString("AnswerReview","ReviewOK");
		GameObject.Find("BtnManager").SendMessage( "MenuOff");
		hint_review_pop_base.transform.position = new Vector3( hint_review_pop_BasePos.x, hint_review_pop_BasePos.y,hint_review_pop_BasePos.z );
		Application.OpenURL( PlayerPrefs.GetString( "reviewurl" ));
	}

	void OnApplicationPause(bool Pause){
		if( !Pause ){
			if(webViewObjectMenu != null ){
				// On resume, the hint is reloaded only when a review was recorded but the answer
				// has not been shown, so the page is fetched again with the new review value.
				if( PlayerPrefs.GetString( "AnswerView" ) != "OK" && PlayerPrefs.GetString( "AnswerReview" ) == "ReviewOK" ){

					// The old web view is destroyed before HintView creates a new one for the
					// saved StageNum.
					Destroy(webViewObjectMenu);

					StartCoroutine(  "HintView", this.StageNum );
				}

			}
			
		}
	}
	
}
