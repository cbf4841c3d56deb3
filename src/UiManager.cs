/*
 * Runs the shared UI of each scene. Awake reads saved review settings, builds the escaped
 * report-mail subject, and in stage scenes finds the hint, tweet, stage-number and fade objects by
 * name. Update raycasts from the end of the first touch and dispatches on the hit object's name:
 * scene loads, ad show or hide through AM, tweets, links, review actions, and a one-time
 * collection unlock saved in PlayerPrefs. Stage transitions go through SceneMove, which sends a
 * Fadeout message with a code to the fade object. Lookups rely on GameObject.Find, so scene object
 * names must match these strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UiManager : MonoBehaviour
{
	private int StageNo;
	private GameObject TweetPopUp;
	private GameObject TweetCloseBtn;
	private GameObject AdEscapeIcon;
	private AdWebViewMenu HintObj;
	private AdManager AM;
	private GameObject JointObj;
	private tk2dSprite StageNumSprite;
	private GameObject NewFadein;
	private GameObject HintBtnObj;
	private GameObject HintCloseBtnObj;
	public string subject;
	public string email = "None"; 
	private string StorURL;
	public GameObject ReviewPopUpObj;
	private int ReviewDispNum;
	private ResultManager RM;
	private TitleManager TM;
	private GameObject AdoCollectionObj;
	public GameObject SecretCatobj;


	 void Awake(){
		if (GameObject.Find("Ad") != null)
				AM = GameObject.Find("Ad").GetComponent<AdManager> ();
		ReviewDispNum = PlayerPrefs.GetInt("reviewdisp", 0);
		StorURL = PlayerPrefs.GetString("reviewurl", "http://bit.ly/1wecbay");
		// Whatever value the inspector holds is overwritten here, before Review builds the mailto
		// link.
		email = "support@game-server.example";
		subject="猫部屋：不具合報告";
        subject= WWW.EscapeURL(subject).Replace("+","%20");
		subject += "ver100";
		// Any scene name not listed below is treated as a stage.
		switch (Application.loadedLevelName){
			case "Title":
				TM = GameObject.Find("TitleManager").GetComponent<TitleManager>();
				AdoCollectionObj = GameObject.Find("TitleAdoCollection");
				// Deferring ActiveFalse through Invoke means Joint stays active, and so still
				// findable by GameObject.Find, until after this scene's Awake calls. In the listed
				// non-stage scenes it then does nothing.
				Invoke("ActiveFalse",0.0001f);
				break;
			case "Result":
				Invoke("ActiveFalse",0.0001f);
				break;
			case "TrueResult":
				Invoke("ActiveFalse",0.0001f);
				break;
			case "StageSelect":
				Invoke("ActiveFalse",0.0001f);
				break;
			case "Collection":
				break;
			default:
				// Stage scene names are read as two characters followed by the stage number, e.g.
				// st10 gives 10. A name without a number there makes int.Parse throw.
				StageNo = int.Parse(Application.loadedLevelName.Substring(2));
				HintObj = GameObject.Find ("HintCloseBtn").GetComponent<AdWebViewMenu> ();
				HintObj.HintShow (StageNo);
                TweetPopUp = GameObject.Find("TweetpopUp");
                TweetCloseBtn = GameObject.Find("tweet_close_btn");
				JointObj = GameObject.Find("Joint");
				StageNumSprite =GameObject.Find("JointStageNum").GetComponent<tk2dSprite>();
				StageNumSprite.SetSprite("menust_"+StageNo);
				NewFadein = GameObject.Find("NewFadeinAnime");
				HintBtnObj = GameObject.Find("btn_hint");
				HintCloseBtnObj = GameObject.Find("HintCloseBtn");
				AdoCollectionObj = GameObject.Find("AdoCollection");
            Invoke("ActiveFalse",0.0001f);
			break;
		}
	}

	 void Start()
	{
			if(PlayerPrefs.GetString("adEnable") == "adoff" && GameObject.Find("MoreApp") != null){
				GameObject.Find("MoreApp").SetActive(false);
			}

	}

	 void Update()
	{
        // Only the first touch is read, and only on the frame it ends, so every button acts on
        // release.
        if(Input.touchCount != 0){
            if(Input.GetTouch(0).phase == TouchPhase.Ended){
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				// A tap reaches only objects with a 3D collider, which is why disabling a collider
				// elsewhere makes an object ignore taps.
				if (Physics.Raycast(ray,out hit, Mathf.Infinity))
				{
					switch(hit.transform.name)
					{
						case "btn_home":
							AudioController.Play("ジナンに話しかける");
							GoHome();
							break;
						case "btn_collection":
							AudioController.Play("ジナンに話しかける");
							Application.LoadLevel("Collection");
							break;
						case "tweet_btn":
							AudioController.Play("ジナンに話しかける");
							StartCoroutine(Tweet(0));
							break;
						case "btn_twitter":
							AudioController.Play("ジナンに話しかける");
							// Non-stage scenes ask for tweet text 0, and stages send their own
							// number parsed from the scene name.
							if(Application.loadedLevelName == "Title" || Application.loadedLevelName == "Result" || Application.loadedLevelName == "StageSelect" || Application.loadedLevelName == "TrueResult"){
								StartCoroutine(Tweet(0));
							}else{
								int stnum = int.Parse(Application.loadedLevelName.Substring(2));
								StartCoroutine(Tweet(stnum));
							}
							break;
						case "tweet_close_btn":
							// The close collider stays off until PopUpClose runs 0.27 s later, so
							// repeated taps cannot schedule extra closes.
							TweetCloseBtn.collider.enabled = false;
							Invoke("PopUpClose",0.27f);
							break;
						case "btn_hint":
							AudioController.Play("ジナンに話しかける");
							HintView(true);
							AdHide ("BigBanner");
                            break;
						case "HintCloseBtn":
							HintView(false);
							// The big banner is shown again only when none of pop1 to pop3 is
							// found. If one is active, the return also skips the review and
							// SecretCat checks below.
							if(GameObject.Find("pop1") || GameObject.Find("pop2") || GameObject.Find("pop3")){
								if(GameObject.Find("pop1").activeSelf ||
									GameObject.Find("pop2").activeSelf ||
									GameObject.Find("pop3").activeSelf) return;
							}else{
								AdShow ("BigBanner");
							}
							break;
						case "btn_start":
							AudioController.Play("ジナンに話しかける");
							GoOpening();
							break;
						case "btn_next":
							AudioController.Play("ジナンに話しかける");
							SceneMove("next");
							break;
						case "btn_retry":
							AudioController.Play("ジナンに話しかける");
							SceneMove("retry");
							break;
						case "btn_select":
							AudioController.Play("ジナンに話しかける");
							SceneMove("select");
							break;
						case "btn_asobi":
							AudioController.Play("ジナンに話しかける");
							Application.OpenURL("http://bit.ly/1k6V9r7");
							break;
						case "BtnClose":
							break;
						case "btn_line":
							AudioController.Play("ジナンに話しかける");
							string message = "『脱出ゲーム\u3000  MAZE TEMPLE』→"+PlayerPrefs.GetString("lineurl", "http://bit.ly/TGGN7a");
							string url = "http://line.me/R/msg/text/?"+WWW.EscapeURL(message);
							Application.OpenURL(url);
							break;
						case "btn_stamp":
							Application.OpenURL("http://line.me/S/sticker/1200272");
							StartCoroutine(LineStampAction());
							break;
						default:
							break;
					}
					
					//ReviewPopUp
					if(hit.transform.tag == "review"){
						Review(hit.transform.name);
					}
					
					if(hit.transform.name == "SecretCat" && Application.loadedLevelName == "Title"){
						// The Cat50 key is written before the animation starts, so the unlock and
						// its slide-in happen once per saved profile.
						if(!PlayerPrefs.HasKey("Cat50")){
							PlayerPrefs.SetString("Cat50", "Get");
							StartCoroutine(CollecitonAction());
						}
					}
			}				
		}
      }
		
		
	}
	
	/// <summary>
	/// Slides AdoCollectionObj in, holds it about 1.5 s, then slides it out and hides its renderer
	/// when the tween ends. Title uses local x 220 then -400, and other scenes use -100 then -720;
	/// y and z stay as they are.
	/// </summary>
	private IEnumerator CollecitonAction()
	{
		if(Application.loadedLevelName == "Title"){
			AdoCollectionObj.renderer.enabled = true;
			Go.to(AdoCollectionObj.transform, 0.5f, new GoTweenConfig()
				.localPosition(new Vector3(220, AdoCollectionObj.transform.localPosition.y, AdoCollectionObj.transform.localPosition.z), false)
				.onComplete(c => {
					return;
				}));
            yield return new WaitForSeconds(1.5f);
				Go.to(AdoCollectionObj.transform, 0.5f, new GoTweenConfig()
					.localPosition(new Vector3(-400, AdoCollectionObj.transform.localPosition.y, AdoCollectionObj.transform.localPosition.z), false)
					.onComplete(c => {
						AdoCollectionObj.renderer.enabled = false;
						return;
					}));
			yield return new WaitForSeconds(0.5f);
			yield break;
		}
		AdoCollectionObj.renderer.enabled = true;
		Go.to(AdoCollectionObj.transform, 0.5f, new GoTweenConfig()
			.localPosition(new Vector3(-100, AdoCollectionObj.transform.localPosition.y, AdoCollectionObj.transform.localPosition.z), false)
			.onComplete(c => {
				return;
			}));
		yield return new WaitForSeconds(1.5f);
			Go.to(AdoCollectionObj.transform, 0.5f, new GoTweenConfig()
				.localPosition(new Vector3(-720, AdoCollectionObj.transform.localPosition.y, AdoCollectionObj.transform.localPosition.z), false)
				.onComplete(c => {
					AdoCollectionObj.renderer.enabled = false;
					return;
				}));
		yield return new WaitForSeconds(0.5f);
		yield break;
	}
	
	
	private IEnumerator LineStampAction()
	{
		// Posts the saved myHash and os integers with linecnt 1. Missing keys are sent as 0,
		// GetInt's default.
		WWWForm form = new WWWForm();
		form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
		form.AddField("os", PlayerPrefs.GetInt("os"));
		form.AddField("linecnt", 1);
		WWW www = new WWW("http://game-server.example/catroom/stamp_access.php",form);
		yield return www; 
	}
	
	private void SceneMove(string where){
		if(Application.loadedLevelName != "Result"){
			// AM.SceanMove runs for every move except from Result, which does not look AM up by
			// scene name.
			AM.SceanMove();
		}
		switch(where){
			case "retry":
				NewFadein.SendMessage("Fadeout",1);
				break;
			case "select":
				GoStageSelect();
				break;
			case "next":
				// Next sends Fadeout code 3 from stage 35 and 2 elsewhere, and retry sends 1.
				// StageNo stays 0 outside stage scenes.
				if(StageNo == 35){
					NewFadein.SendMessage("Fadeout",3);
				}else{
					NewFadein.SendMessage("Fadeout",2);
				}
				break;
			default:
				break;
		}
	}
	
	private void AdShow(string AdName)
	{
		// Ads are touched only when adEnable is exactly "adon". A missing key reads as an empty
		// string, so nothing is shown, and unknown ad names are ignored.
		if(PlayerPrefs.GetString("adEnable") == "adon"){
			
			switch(AdName){
			case "Banner":
				AM.AdShowBanner();
				break;
			case "Icon":
				AM.AdShowIcon();
				break;
			case "BigBanner":
				AM.AdShowBigBanner();
				break;
			default :
				break;
			}
		}
	}
	
	private void AdHide(string AdName)
	{
		if(PlayerPrefs.GetString("adEnable") == "adon"){
		switch(AdName){
			case "Banner":
				AM.AdHideBanner();
				break;
			case "Icon":
				AM.AdHideIcon();
				break;
			case "BigBanner":
				AM.AdHideBigBanner();
				break;
			default :
				break;
		}
		}
	}
	
	
	private IEnumerator HintAdShow()
	{
		// The 0.95 s wait keeps the hint close button untappable until it passes; then the banner
		// is shown without the adEnable check that AdShow makes.
		yield return new WaitForSeconds(0.95f);
		HintCloseBtnObj.collider.enabled = true;
		AM.AdShowBanner();	
	}
	
	private void PopUpClose()
	{
		TweetCloseBtn.collider.enabled = true;
		TweetPopUp.SetActive(false);
	}
	
	private void GoHome(){
		Application.LoadLevel("Title");
	}
	
	
	private void GoStageSelect(){
		Application.LoadLevel("StageSelect");
	}
	
	
	private void GoOpening(){
		AM.SceanMove();
		Application.LoadLevel("st1");
	}
	
	
	private IEnumerator Tweet(int stnum)
		{
		string getMessageUrl = "http://game-server.example/catroom/twitter/str_a.php";
		WWWForm form = new WWWForm();
		// The server picks the text by com, the stage number or 0. The reply is URL-escaped into
		// the intent link, which opens in the browser or app.
		form.AddField("com",stnum);
		WWW www = new WWW(getMessageUrl,form);
		yield return www; 
		Debug.Log(www.text);
		
		const string format = "https://twitter.com/intent/tweet?&text={0}";
		string url = string.Format(format, WWW.EscapeURL(www.text));
		
		Application.OpenURL(url); 
	}
	
	private void HintView(bool IconView)
	{
		if(IconView){
			HintObj.SetVisibilityOn();
		}else if(!IconView){
			HintObj.SetVisibilityOff();
		}
	}
	

	
	private void ActiveFalse()
	{
		// Only stage scenes hide JointObj. Collection never schedules this call, so its Joint is
		// left alone.
		switch (Application.loadedLevelName){
			case "Title":
				break;
			case "Result":
				break;
			case "TrueResult":
				break;
			case "StageSelect":
				break;
			default:
				JointObj.SetActive(false);
				break;
			}
	}
	
	private void Review(string menu)
	{
		// Both review entries open the stored review URL every time. Only the first time do they
		// set ReviewFin to 1, and PopUpReview hides its popup only then.
		switch(menu){
				case"PopUpReview":
					if(PlayerPrefs.GetInt("ReviewFin") != 1){
						PlayerPrefs.SetInt("ReviewFin",1);
						ReviewPopUpObj.SetActive(false);
                        Application.OpenURL(StorURL);
					}else if(PlayerPrefs.GetInt("ReviewFin") == 1){
                            Application.OpenURL(StorURL);
					}
					break;
				case "Review":
					AudioController.Play("ジナンに話しかける");
					if(PlayerPrefs.GetInt("ReviewFin") != 1){
						PlayerPrefs.SetInt("ReviewFin",1);
						Application.OpenURL(StorURL);
					}else if(PlayerPrefs.GetInt("ReviewFin") == 1){
                            Application.OpenURL(StorURL);
					}
					break;
				case "Report":
					// Uses the subject escaped in Awake, so spaces reach the mail client as %20.
					Application.OpenURL("mailto:"+email+"?subject="+subject);
					break;
				case "Close":
					ReviewPopUpObj.SetActive(false);
					break;

				default:
					break;
		}
	}
	
	#region アルファ変化コルーチン
	/// <summary>
	/// Time.deltaTime/2 makes the fade take 2*sec seconds. Alpha falls from 1 to 0 whatever
	/// sec is.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite,float sec, System.Action cb)
		{
			float aTime = 0;
			while(aTime < sec)
			{
				aTime += Time.deltaTime /2;
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
				yield return 0;
			}
		// The callback runs on the step after the final alpha is set. With sec at 0 or below the
		// loop never runs and the callback fires on the first step.
		if (cb != null) cb.Invoke();
			yield return 0;
		}
		
		public IEnumerator GoAlpha255(tk2dSprite sprite,float sec, System.Action cb)
		{
			float aTime = 0;
			while(aTime < sec)
			{
				aTime += Time.deltaTime /2;
				// The last step can push aTime past sec, so alpha may end slightly above 1, just
				// as GoAlpha0 can end slightly below 0.
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
				yield return 0;
			}
		if (cb != null) cb.Invoke();
			yield return 0;
		}
	#endregion
}
