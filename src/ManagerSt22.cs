/*
 * Runs a tilt-balance room. While RoombaOnFlg is false, FixedUpdate pushes the object left or
 * right from the device's tilt, and collision scripts drive a countdown. Seesaw contacts call
 * CountDown, which steps TimerCnt toward zero and swaps the digit sprite. Wall contacts call
 * PreCountReset, which restores the count to 250, and a drop resets the object's position.
 * Reaching zero sets ClearFlg, which freezes both the countdown and the reset, and half a second
 * later the door unlocks.
 */
using UnityEngine;
using System.Collections;
using System;

public class ManagerSt22 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;

	public Door DoorObj;

	public GameObject RoombaObj;
	bool RoombaOnFlg = false;
	public tk2dSprite CountSprite;
	bool ClearFlg = false;
	int TimerCnt = 250;

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate(){
		if (!RoombaOnFlg) {
			float Accel = Input.acceleration.x;
			// Tilt between -0.2 and 0.2 on x is a dead zone and applies no force.
			if (Accel > 0.2f) {
				RoombaObj.rigidbody2D.AddForce (RoombaObj.transform.right * 1500);
			}
			if (Accel < -0.2f) {
				RoombaObj.rigidbody2D.AddForce (RoombaObj.transform.right * -1500);
			}
		}
	}

	void UseItem(string SpriteName){

	}

	void GimmicAction(string GimmicName){

		if (GimmicName == "DoorClose") {
			DoorObj.DoorMove();
		}
	}


	public void CountDown(){
		if (!ClearFlg) {
						TimerCnt = TimerCnt - 1;
						// The ranges overlap at their bounds and the first match wins, so 200
						// shows five, 199 shows four and 50 shows two. From the initial 250 it
						// takes 250 calls to reach zero.
						if (TimerCnt <= 250 && TimerCnt >= 200) {
								CountSprite.SetSprite ("st22_count5");
						} else if (TimerCnt <= 200 && TimerCnt >= 150) {
								CountSprite.SetSprite ("st22_count4");
						} else if (TimerCnt <= 150 && TimerCnt >= 100) {
								CountSprite.SetSprite ("st22_count3");
						} else if (TimerCnt <= 100 && TimerCnt >= 50) {
								CountSprite.SetSprite ("st22_count2");
						} else if (TimerCnt <= 50 && TimerCnt > 0) {
								CountSprite.SetSprite ("st22_count1");
						} else if (TimerCnt == 0) {
								CountSprite.SetSprite ("st22_count0");
								ClearFlg = true;
								StartCoroutine (CountOk ());
						}
				}
	}

	IEnumerator CountOk(){
		yield return new WaitForSeconds (0.5f);
		CountSprite.SetSprite ("st22_success");
		DoorObj.Flg (true);

	}

	public void PreCountReset(){
		if (!ClearFlg) {
						StartCoroutine (CountReset ());
				}
	}

	IEnumerator CountReset(){
		// The counter is restored before the fail sprite shows, so a contact during the
		// half-second wait already counts down from full again.
		TimerCnt = 250;
		CountSprite.SetSprite ("st22_fail");
		yield return new WaitForSeconds (0.5f);
		CountSprite.SetSprite ("st22_count5");
	}

	public void CatPosReset(){
		RoombaObj.transform.localPosition = new Vector3 (320, 1200, RoombaObj.transform.localPosition.z);
		RoombaObj.transform.eulerAngles = new Vector3 (0, 0, 0);
		RoombaObj.rigidbody2D.isKinematic = true;
		RoombaObj.rigidbody2D.isKinematic = false;
	}

	public void BackBtnAction(){
	}


	public void ItemUseFlgOff(string SpriteName){

	}


	public IEnumerator GoAlpha0 (tk2dSprite sprite, float sec, Action cb) {
		float aTime = 0;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, (sec-aTime)/sec );
			yield return 0;
		}
		if (cb != null)
			cb ();
		
		yield return 0;
	}
	
	/// <summary>
	/// Same timing as GoAlpha0 with alpha rising instead, so a fade lasts about twice sec.
	/// </summary>
	public IEnumerator GoAlpha255 (tk2dSprite sprite, float sec, Action cb) {
		float aTime = 0;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b,aTime/sec);
			yield return 0;
		}
		if (cb != null)
			cb ();
		
		yield return 0;
	}
}
