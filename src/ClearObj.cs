/*
 * On a click, this hides three ad banners and shows the big one. It sends StageSave and then
 * logToServer to StageManager, starts the ad scene move, activates Joint and disables the
 * arrow-button colliders. It also offers alpha fade coroutines.
 */
using UnityEngine;
using System;
using System.Collections;

public class ClearObj : MonoBehaviour
{
	GameObject JointObj;
	
	GameObject NewFadein;
	GameObject StageManager;
	
	int StageNum;
	
	AdManager AM;
	
	void Awake ()
	{
		
		// Scene names such as "st14" give 14. A name whose tail is not a number makes int.Parse
		// throw.
		StageNum = int.Parse (Application.loadedLevelName.Substring (2));

		NewFadein = GameObject.Find ("NewFadeinAnime");

		StageManager = GameObject.Find ("StageManager");
		
		AM = GameObject.Find ("Ad").GetComponent<AdManager> ();
		
		// Find only sees active objects, so Joint must be active at Awake.
		JointObj = GameObject.Find ("Joint");
	}
	
	void Start ()
	{
		
	}
	
	void OnMouseDown ()
	{
		
		AM.AdHideBanner ();
		AM.AdHideBanner2 ();
		AM.AdHideBanner3 ();
		AM.AdShowBigBanner ();
		
		
		// The save is sent before the log and the scene move.
		StageManager.SendMessage ("StageSave");
		
		StageManager.SendMessage ("logToServer");
		
		AM.SceanMove ();
		
		
		JointObj.SetActive (true);
		
		if (GameObject.Find ("BtnLeft")) {
			GameObject.Find ("BtnLeft").collider.enabled = false;
		}
		
		if (GameObject.Find ("BtnRight")) {
			GameObject.Find ("BtnRight").collider.enabled = false;
		}
		
	}
	
	public IEnumerator GoAlpha0 (tk2dSprite sprite, float sec, Action cb)
	{
		float aTime = 0.0f;
		
		while (aTime < sec) {
			// Half-time steps, so the fade lasts about twice sec.
			aTime += Time.deltaTime / 2f;
			// Alpha falls from 1 to 0 whatever sec is.
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		
		if (cb != null) {	
			cb ();	
		}
		
		yield return 0;
	}
	
	public IEnumerator GoAlpha255 (tk2dSprite sprite, float sec, Action cb)
	{
		float aTime = 0.0f;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
			yield return 0;
		}
		
		if (cb != null) {	
			cb ();	
		}
		
		yield return 0;
	}
}
