/*
 * Records a cleared stage and moves between stage scenes. Awake reads the stage number from the
 * loaded scene's name and keeps the component across loads. StageSave, SceneMove, TitleSet and
 * StageSelectSet are not called within this class, and they all work from that number. StageSave
 * writes unlocks and progress to PlayerPrefs and then, when an identifier is stored, posts the
 * clear through the logToServer coroutine.
 */
using UnityEngine;
using System.Collections;

public class StageManager : MonoBehaviour {
	
	public int StageNo;	
	public bool TitleSetFlg;
	public bool SelectStageSetFlg;
	
	GameObject AdIcon1;
	GameObject AdIcon2;
	GameObject AdEscapeIcon;
	AdWebViewMenu HintObj;
	AdManager AM;
	
	void Awake()
	{
		DontDestroyOnLoad(this);
		
		// Scene names are read as two characters followed by digits: "st12" gives StageNo 12, and
		// a name with no number after two characters makes int.Parse throw.
		StageNo = int.Parse(Application.loadedLevelName.Substring(2));		
		Debug.Log("StageNo==="+StageNo);
		
		// Awake needs a GameObject named "Ad" carrying an AdManager in the loaded scene.
		AM=GameObject.Find("Ad").GetComponent<AdManager>();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Each stage number sets its own fixed group of "Cat" keys to "Get"; some keys are set by more
	/// than one stage, and some numbers, such as 8, 11 and 12, set none.
	/// </summary>
	void StageSave () {
		if(StageNo == 1)
			PlayerPrefs.SetString("Cat2","Get");
		if(StageNo == 2) {
			PlayerPrefs.SetString("Cat1","Get");
		}
		if(StageNo == 3) {
			PlayerPrefs.SetString("Cat14","Get");
			PlayerPrefs.SetString("Cat11","Get");
			PlayerPrefs.SetString("Cat22","Get");
		}
		if(StageNo == 4) {
			PlayerPrefs.SetString("Cat5","Get");
		}
		if(StageNo == 5) {
			PlayerPrefs.SetString("Cat4","Get");
			PlayerPrefs.SetString("Cat3","Get");
			PlayerPrefs.SetString("Cat20","Get");		
		}
		if(StageNo == 6) {
			PlayerPrefs.SetString("Cat9","Get");	
		}
		if(StageNo == 7) {
			PlayerPrefs.SetString("Cat13","Get");	
		}
		if(StageNo == 9) {
			PlayerPrefs.SetString("Cat8","Get");	
		}
		if(StageNo == 10) {
			PlayerPrefs.SetString("Cat37","Get");	
			PlayerPrefs.SetString("Cat7","Get");	
			PlayerPrefs.SetString("Cat35","Get");		
		}
		if(StageNo == 13) {
			PlayerPrefs.SetString("Cat21","Get");
		}
		if(StageNo == 14) {
			PlayerPrefs.SetString("Cat17","Get");
		}
		if(StageNo == 15) {
			PlayerPrefs.SetString("Cat15","Get");
		}
		if(StageNo == 16) {
			PlayerPrefs.SetString("Cat12","Get");
		}
		if(StageNo == 17) {
			PlayerPrefs.SetString("Cat34","Get");
		}
		if(StageNo == 18) {
			PlayerPrefs.SetString("Cat16","Get");
		}
		if(StageNo == 19) {
			PlayerPrefs.SetString("Cat30","Get");
			PlayerPrefs.SetString("Cat21","Get");
		}
		if(StageNo == 20) {
			PlayerPrefs.SetString("Cat36","Get");
		}
		if(StageNo == 21) {
			PlayerPrefs.SetString("Cat18","Get");
		}
		if(StageNo == 23) {
			PlayerPrefs.SetString("Cat32","Get");
		}
		if(StageNo == 25) {
			PlayerPrefs.SetString("Cat31","Get");
		}
		if(StageNo == 26) {
			PlayerPrefs.SetString("Cat28","Get");
			PlayerPrefs.SetString("Cat34","Get");
		}
		if(StageNo == 27) {
			PlayerPrefs.SetString("Cat26","Get");
		}
		if(StageNo == 28) {
			PlayerPrefs.SetString("Cat23","Get");
			PlayerPrefs.SetString("Cat29","Get");
		}		
		if(StageNo == 29) {
			PlayerPrefs.SetString("Cat39","Get");
			PlayerPrefs.SetString("Cat38","Get");
		}
		if(StageNo == 31) {
			PlayerPrefs.SetString("Cat22","Get");
			PlayerPrefs.SetString("Cat40","Get");
			PlayerPrefs.SetString("Cat25","Get");
			PlayerPrefs.SetString("Cat10","Get");
		}
		if(StageNo == 32) {
			PlayerPrefs.SetString("Cat33","Get");
		}
		if(StageNo == 34) {
			PlayerPrefs.SetString("Cat6","Get");
		}
		if(StageNo == 35) {
			PlayerPrefs.SetString("Cat6","Get");
			PlayerPrefs.SetString("Cat19","Get");
			PlayerPrefs.SetString("Cat41","Get");
			PlayerPrefs.SetString("Cat24","Get");
			PlayerPrefs.SetString("Cat27","Get");			
		}

		
				
		// "StageNo" holds the most recent clear, while a per-stage key such as "StageNo7" records
		// that stage 7 was cleared.
		PlayerPrefs.SetInt("StageNo",StageNo);
		PlayerPrefs.SetInt("StageNo"+StageNo,StageNo);
		
		// MyScore only rises: clearing stage 4 after stage 9 leaves it at 9.
		if(!PlayerPrefs.HasKey("MyScore") || (StageNo>PlayerPrefs.GetInt("MyScore")))
		{
			PlayerPrefs.SetInt("MyScore",StageNo);
		}
		
		Debug.Log("StageNo"+StageNo);
		
		PlayerPrefs.SetString("ClearStage"+StageNo,"Clear");
		Debug.Log("StageNo"+StageNo+"ClearStage"+PlayerPrefs.GetString("ClearStage"+StageNo));
		
		// The upload runs only when a myHash key exists; the coroutine is started by name, so the
		// method must keep that name.
		if(PlayerPrefs.HasKey("myHash"))
		StartCoroutine("logToServer");
	}
	
	void SceneMove(int ClearNum)
	{
		// ClearNum 1 reloads the current stage, 2 loads the next one (stage 12 leads to "st13"),
		// and 3 loads "Result"; other values load nothing.
		if(ClearNum==1)
			Application.LoadLevel("st"+StageNo);
		if(ClearNum==2)
			Application.LoadLevel("st"+(StageNo+1));
			if(ClearNum==3)
			Application.LoadLevel("Result");
	}	
	
	void TitleSet()
	{
		TitleSetFlg =true;		
	}
	void StageSelectSet()
	{
		SelectStageSetFlg=true;		
	}
		
	void StageMove(string which)
	{
		// Removes only this component and ignores which; the GameObject stays.
		Destroy(this);
	}
	
    /// <summary>
    /// Posts the stored identifier, best stage, os value and this stage; the response is awaited
    /// but not read.
    /// </summary>
    IEnumerator logToServer() {
    WWWForm form = new WWWForm();
        form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
        form.AddField("MyScore", PlayerPrefs.GetInt("MyScore"));
        form.AddField("os", PlayerPrefs.GetInt("os"));
form.AddField("clearstage", StageNo);
        WWW www = new WWW("http://game-server.example/catroom/clear_update.php", form);
        yield return www;
    }
}
