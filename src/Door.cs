/*
 * Runs a stage's exit door. Start reads the stage number and finds the lamp and ClearObj by name.
 * Flg sets the lamp sprite and ClearFlg. Once cleared, DoorMove disables this collider, slides the
 * door 100 units along x over 1.5 seconds, then enables ClearObj's collider.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	//Obj
	GameObject Manager;
	GameObject BtnManager;
	GameObject ClearObj;

	//Spr
	tk2dSprite DoorLampSprite;
	//Flg
	bool ClearFlg;

	//Value
	int StageNo;

	// Use this for initialization
	void Start () {
		// Skips the first two characters of the scene name, so "xx12" gives 12; a tail that is not
		// a number makes int.Parse throw.
		StageNo = int.Parse(Application.loadedLevelName.Substring(2));
		Manager = GameObject.Find("Manager");
		BtnManager = GameObject.Find("BtnManager");
		ClearObj = GameObject.Find("ClearObj");
		DoorLampSprite = GameObject.Find("DoorLamp").GetComponent<tk2dSprite>();
	}
	
	public void Flg(bool clearstat) {
		if(!clearstat) {
			DoorLampSprite.SetSprite("lamp_no");
			ClearFlg = false;
		}
		else if(clearstat) {
			AudioController.Play ("キーオープン");
			DoorLampSprite.SetSprite("lamp_ok");
			ClearFlg = true;
		}
	}

	public void DoorMove() {
		if(ClearFlg) {
			AudioController.Play ("door-open");
			collider.enabled = false;

			Go.to(transform, 1.5f, new GoTweenConfig()
			      .localPosition(new Vector3(transform.localPosition.x + 100, transform.localPosition.y, transform.localPosition.z))
			      .onComplete(delegate(AbstractGoTween c) {
				ClearObj.collider.enabled = true;
			}));
		}
	}
}
