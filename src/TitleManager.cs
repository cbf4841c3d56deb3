/*
 * Runs the title scene: loads data, shows the secret cat when key "StageNo35" exists but "Cat50"
 * does not, and loops the walking cat. Outside TestMode, Start seeds missing PlayerPrefs keys,
 * posts a log form, sometimes shows a native alert and starts boot. boot may add an
 * InstallCheckPlugin and, when the stored package is not installed, shows the ad window. GoAlpha0
 * and GoAlpha255 are fade coroutines that call a callback when they end.
 */
using UnityEngine;
using System.Collections;
using System;

public class TitleManager : MonoBehaviour {
	public GameObject LoadXml;
	public bool alreadyDisplayed = false;

	//Cat
	private InstallCheckPlugin ic;
	private string url;
	public GameObject AdView;
	public GameObject AdWindowBg;
	public bool TestMode;
	public GameObject CatObj;
	public GameObject SecretCatObj;

	void Awake(){
		if( !TestMode ){
			LoadXml.SendMessage( "LoadingXml" );
		}

		if( !PlayerPrefs.HasKey( "Cat50" ) ){
			if( PlayerPrefs.HasKey( "StageNo35" ) ){
				SecretCatObj.SetActive( true );
			}
		}

		CatWalkAction();
	}
	void Start () {
		if( !TestMode ){
			StartCoroutine( boot() );

			if( !PlayerPrefs.HasKey( "MyScore" ) ){
				PlayerPrefs.SetInt( "MyScore", 0 );
			}

			if( !PlayerPrefs.HasKey( "myHash" ) ){
				// Integer Random.Range excludes the upper bound, so the value lies from 111111111
				// to 999999998; it is set once and kept.
				PlayerPrefs.SetInt( "myHash", UnityEngine.Random.Range(111111111,999999999) );
			}

			if( !PlayerPrefs.HasKey( "os" ) ){
				PlayerPrefs.SetInt( "os", 1 );
			}

			if( PlayerPrefs.HasKey( "myHash" ) ){
				StartCoroutine( logToServer() );
			}

			if( Application.loadedLevelName == "Title" ){
				int roll = UnityEngine.Random.Range(0,100);
				// About a 10% chance per Title scene start, since roll is 0 to 99.
				if( roll < 10 ){
					NativeAlertObject.ShowAlert("aid=10137");
				}
			}
		}
	}

	/*
	 * 猫移動アクション
	 */
	void CatWalkAction(){
		// Walks to local x -260 in 5 seconds, then jumps to (880, 300, -6) and repeats, so later
		// loops keep y 300 and z -6.
		Go.to( CatObj.transform, 5f, new GoTweenConfig().localPosition( new Vector3( -260,CatObj.transform.localPosition.y,CatObj.transform.localPosition.z) ).onComplete(delegate(AbstractGoTween delegateTween) {
			CatObj.transform.localPosition = new Vector3( 880,300,-6);
			CatWalkAction();
		}));
	}

	public IEnumerator boot()
    {
	    yield return new WaitForSeconds(0.3f);

	    // Range(0,10) gives 0 to 9, so an "actadRate" of 3 passes 30% of the time; 0 or unset
	    // never passes, and 10 or more always does.
	    if( UnityEngine.Random.Range(0,10) < PlayerPrefs.GetInt( "actadRate" ) ){
	    	InstallCheck();
			if(!ableDisplay()){
				yield return new WaitForSeconds(2f);
				// The window background is moved into place before the ad view is told to display.
				AdWindowBg.transform.position = new Vector3( 12,0,-300);
				AdView.SendMessage( "AdViewDisp");
			}
	    }
	}


	private void InstallCheck() {
		url = "http://game-api.example/catroom/actad.php?os=" + PlayerPrefs.GetInt( "os" ) + "&version=" + PlayerPrefs.GetString( "version" );
		
		// ableDisplay reads this plugin, so InstallCheck must run first, as boot does.
		ic = this.gameObject.AddComponent<InstallCheckPlugin>();
	}
	
	public bool ableDisplay() {
		Debug.Log("ActAd: ========================================="+PlayerPrefs.GetString( "actadPackage", "-" ));
			if(ic.isInstalled(PlayerPrefs.GetString( "actadPackage"))) {
				Debug.Log("ActAd: already installed : package="+PlayerPrefs.GetString( "actadPackage"));
				return true;
			} else {
				return false;
			}
	}

	private IEnumerator logToServer() {
		WWWForm form = new WWWForm();
		form.AddField("myHash", PlayerPrefs.GetInt( "myHash" ));
		form.AddField("MyScore", PlayerPrefs.GetInt( "MyScore" ));
		form.AddField( "os", PlayerPrefs.GetInt( "os" ) );
		WWW www = new WWW("http://game-api.example/catroom/clear_update.php", form);
		yield return www;
	}

	public IEnumerator GoAlpha0( tk2dSprite sprite, float sec, Action cb )
	{
		float aTime = 0;
		// Return if aTime >= sec
		while (aTime < sec)
		{
			// Time advances at half speed, so a fade with sec 1 lasts about 2 seconds.
			aTime += Time.deltaTime/2;
			// Alpha falls from 1 to 0 whatever sec is.
			sprite.color = new Color( sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec );
			yield return 0;
		}
		if( cb != null ){
			cb();
		}
		yield return 0;
	}
	public IEnumerator GoAlpha255( tk2dSprite sprite, float sec, Action cb )
	{
		float aTime = 0;
		// Return if aTime >= sec
		while (aTime < sec)
		{
			aTime += Time.deltaTime/2;
			// Alpha climbs from 0 to 1 over about twice sec seconds.
			sprite.color = new Color( sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec );
			yield return 0;
		}
		if( cb != null ){
			cb();
		}
		yield return 0;
	}

}
