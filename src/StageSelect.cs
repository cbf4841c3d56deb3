/*
 * Shows a stage select screen. From PlayerPrefs it enables the sprites of cleared stages and the
 * stage after each one. Single touches page between two stage groups or load the scene of the
 * touched stage.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {
	public tk2dSprite[]  StageSprite;
	int TagetStageNum;
	public tk2dSprite[]  DirBtn;
	public GameObject[]  Stage;       //stage0-14とstage15-34
	int StageCnt;
	// Use this for initialization
	void Start () { 
		
		//表示更新
		for(int InitCnt = 1 ;InitCnt < 35; InitCnt++)
		{
			// Index 0 is skipped, so stage 1 stays selectable; StageSprite needs at least 35
			// entries.
			MyException.Disable(StageSprite[InitCnt]);
		}
		for(int i = 0 ;i < 35; i++)
		{
			// A saved StageNo{i+1} key marks sprite i with select_on and enables sprite i+1 as
			// well.
			if(PlayerPrefs.HasKey("StageNo"+(i+1)))
			{
				MyException.Enable(StageSprite[i]);
				StageSprite[i].SetSprite("select_on");
				if(i + 1 < StageSprite.Length)
				{
					MyException.Enable(StageSprite[i+1]);
				}
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		//トラッキング
		if (Input.touchCount != 0 && Input.touchCount <= 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				RaycastHit hit = new RaycastHit ();
				
				if (Physics.Raycast (ray, out hit, Mathf.Infinity)){
					
					if(hit.transform.name == "btn_right")
					{
						AudioController.Play("ジナンに話しかける");
						StageCnt++;
						StageChange();
					}
							
					if(hit.transform.name == "btn_left")
					{	
						AudioController.Play("ジナンに話しかける");
						StageCnt--;
						StageChange();
					}
					
					// Example: a hit on stage12 parses 12 and loads scene st12; a non-numeric
					// suffix makes int.Parse throw.
					if((hit.transform.name.Length >= 5)  && (hit.transform.name.Substring(0, 5) == "stage"))
					{			
						AudioController.Play("ジナンに話しかける");
						string TagetStageStr = hit.transform.name.Substring(5); 						//タッチしたのはstageに合わせて読み込む
						TagetStageNum = int.Parse(TagetStageStr);
						Application.LoadLevel("st"+TagetStageNum);	
					}
				}
			}
		}
	}
	

	/// <summary>
	/// StageCnt is not clamped; only 0 and 1 change the view, and any other value leaves it as it
	/// was.
	/// </summary>
	void StageChange()
	{
		//ステージ切り替え
		if(StageCnt == 0)
		{
			MyException.SetActive(DirBtn[0],true);
			MyException.SetActive(DirBtn[1],false);
			Stage[0].SetActive(true);
			Stage[1].SetActive(false);
		}
		if(StageCnt == 1)
		{
			MyException.SetActive(DirBtn[0],false);
			MyException.SetActive(DirBtn[1],true);
			Stage[0].SetActive(false);
			Stage[1].SetActive(true);
		}
	
	}
}
