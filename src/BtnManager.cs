/*
 * Runs one puzzle stage scene: Awake finds scene objects by name, records the start positions of
 * the children of "Gimmic" and "GimmicItem", and sets the stage-number sprites from the scene
 * name. Each frame, the first touch is raycast and the name of the hit object decides the action:
 * open a gimmick close-up, close a close-up, pass an item number to ItemManager, or open or close
 * the menu, and every hit name also goes to Manager as "GimmicAction". A close-up moves the object
 * to the x/y of the first background and later moves it back to its recorded position.
 * UpScreenNameString and ItemUpScreenNameString hold the open close-ups and are compared with the
 * empty string to mean none. Four item slots track their selection with ItemPush, ItemUp and the
 * sprite names "item_box" and "item_box_on", and the ad banners are swapped as close-ups and the
 * menu open and close.
 */
using UnityEngine;
using System.Collections;

public class BtnManager : MonoBehaviour {
	GameObject Manager;
	GameObject ItemManager;
	GameObject Door;
	
	UICamera UiCamera;
	
	public string subject;
	
	string StorURL;
	public string email = "None";
	
	public GameObject ReviewPopUpObj;
	int ReviewDispNum;
	
	public int StagetState;
	public int PrevStageState;

	int ItemSelectMode;
	
	Vector3 TempCenterPos;

	/// <summary>
	/// Holds one entry, "Bg1"; StagePos[0] taken from it is the spot every close-up moves to.
	/// </summary>
	GameObject[] StageSet = new GameObject[1];
	
	public string UpScreenNameString;
	public string ItemUpScreenNameString;
	
	tk2dSprite[] ItemUseFocus = new tk2dSprite[4];
	
	tk2dSprite[] UseItemSprite = new tk2dSprite[4];
	
	/// <summary>
	/// Index i is slot i+1; ItemPush marks a slot tapped once, ItemUp marks a slot whose item
	/// close-up was opened.
	/// </summary>
	bool[] ItemPush = new bool[4];
	
	bool[] ItemUp = new bool[4];
	
	tk2dSprite BgNameSprite;
	
	bool ScaleUp = false;
	
	bool NumberInput = false;
	
	bool GoBtnPush = false;
	
	bool slide_on_flag;
	
	ItemManager IM;
	
	GameObject UpscreenCloseBtn;
	GameObject ItemUpscreenCloseBtn;
	public string BackBtnStr;
	public string ItemBackBtnStr;
	
	GameObject stage_gimmic;
	GameObject[] stage_gimmic_obj;
	Vector3[] StagePos;
	Vector3[] gimmic_pos;
	
	int child_num;
	
	GameObject stage_item_gimmic;
	GameObject[] stage_item_gimmic_obj;
	Vector3[] gimmic_item_pos;
	
	int item_child_num;
	int StageNum;
	
	AdManager AM;
	
	GameObject Menu;
	GameObject BtnClose;
	
	tk2dSprite StageNumSprite;
	tk2dSprite StageNameSprite;
	
	GameObject GimmicUpObj;
	GameObject AdoCollectionObj;
	
	void Awake()
	{
		AM = GameObject.Find("Ad").GetComponent<AdManager>();
		
		// Parses everything after the first two characters of the scene name, so a scene named
		// "ab3" gives 3; a non-numeric remainder makes int.Parse throw.
		StageNum = int.Parse(Application.loadedLevelName.Substring(2));
		
		Manager = GameObject.Find("Manager");
		ItemManager = GameObject.Find("ItemManager");
		
		IM = GameObject.Find("ItemManager").GetComponent<ItemManager>();
		Door = GameObject.Find("Door");
		
		StageSet[0] = GameObject.Find("Bg1");
		
		stage_gimmic = GameObject.Find("Gimmic");
		stage_item_gimmic = GameObject.Find("GimmicItem");
		
		UpscreenCloseBtn = GameObject.Find("UpscreenCloseBtn");
		ItemUpscreenCloseBtn = GameObject.Find("ItemUpscreenCloseBtn");

		// Child counts are read once, so children added later are not tracked by the arrays below.
		child_num = stage_gimmic.transform.childCount;
		item_child_num = stage_item_gimmic.transform.childCount;

		stage_gimmic_obj = new GameObject[child_num];
		stage_item_gimmic_obj = new GameObject[item_child_num];
		gimmic_pos = new Vector3[child_num];

		//ギミック系
		for(int i = 0 ; i < child_num ; i++)
	    {
			stage_gimmic_obj[i] = stage_gimmic.transform.GetChild(i).gameObject;
			gimmic_pos[i] = stage_gimmic_obj[i].transform.position;
		}
		
		//ギミック系
		gimmic_item_pos = new Vector3[item_child_num];
		for(int	 i = 0 ; i < item_child_num ; i++)
	    {
			stage_item_gimmic_obj[i] = stage_item_gimmic.transform.GetChild(i).gameObject;
			gimmic_item_pos[i] = stage_item_gimmic_obj[i].transform.position;
		}
		
		StagePos = new Vector3[StageSet.Length];
		
		for(int i = 0; i < StageSet.Length; i++)
		{
			StagePos[i] = StageSet[i].transform.localPosition;
		}
		
		TempCenterPos = StageSet[0].transform.localPosition;

		// Starts in Multiple mode, which UseItemFrame also routes to SingleItemSelect.
		ItemSelectMode = StageStat.SelectMode.Multiple;
		
		StageStat.Stage.SetStageState(StageStat.Stage.Bg1);
		StagetState = StageStat.Stage.GetStageState();
		
		for(int i = 0; i < ItemUseFocus.Length; i++)
		{
			// Needs objects UseItemBox1–UseItemBox4 and UseItem1–UseItem4; array index i maps to
			// the name suffix i+1.
			ItemUseFocus[i] = GameObject.Find("UseItemBox" + (i+1).ToString()).GetComponent<tk2dSprite>();
			
			UseItemSprite[i] = GameObject.Find("UseItem" + (i+1).ToString()).GetComponent<tk2dSprite>();
		}
		
		Menu = GameObject.Find("Menu");
		BtnClose = GameObject.Find("btn_close");
		
		StageNumSprite = GameObject.Find("MenuStageNum").GetComponent<tk2dSprite>();
		
		StageNumSprite.SetSprite("menust_" + StageNum);
		
		StageNameSprite = GameObject.Find("StageNum").GetComponent<tk2dSprite>();
		
		StageNameSprite.SetSprite("st_" + StageNum);
		
		// The same "Gimmic" object as stage_gimmic, used to find a gimmick child by name.
		GimmicUpObj = GameObject.Find("Gimmic");
		
		AdoCollectionObj = GameObject.Find("AdoCollection");
	}
	
	void Start()
	{
		// Hides the menu and close buttons just after startup, once Awake has found them while
		// they were still active, since GameObject.Find only returns active objects.
		Invoke("ActiveFalse", 0.002f);
	}
	
	void Update()
	{	
		if(Input.touchCount != 0)
		{
			// Only the Began phase of the first touch is handled, so a held or moving finger does
			// not fire again.
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				//Raycast用のバーチャルの線をマウスの矢印の位置から飛ばす
		        Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		 
		        //Rayを飛ばして当たり判定を実行し、trueならば内容を実行
		        RaycastHit hit;
		        // Only objects with a 3D collider can be hit.
		        if( Physics.Raycast( ray, out hit, Mathf.Infinity ) )
		        {
					//名称の確認をしてそれを発動
					for(int i = 0; i < child_num; i++)
					{
						// The loop has no break, but UpScreen ignores further calls once a
						// close-up is open.
						if(hit.transform.name == stage_gimmic_obj[i].name)
						{
							UpScreen(hit.transform.name);
						}
					}

					// Names of at least five characters that start with "Item" are item objects;
					// for example, "Item12" yields 12 for ItemGet, and the close button is checked
					// first so its name is never parsed.
					if(hit.transform.name.Length >= 5)
					{
						if(hit.transform.name.Substring(0, 4)	 == "Item")
						{
							if(hit.transform.name == "ItemUpscreenCloseBtn")
							{
								ItemBackBtnOnMouseDown(ItemBackBtnStr);
							}
							else
							{
								int ItemNum = int.Parse(hit.transform.name.Substring(4));

								ItemManager.SendMessage("ItemGet", ItemNum);
							}
						}
					}
						
					if(hit.transform.name == "UpscreenCloseBtn")
					{
						BackBtnOnMouseDown(BackBtnStr);
					}

					if(hit.transform.name == "BtnMenu")
					{
						MenuOn();
					}
					
					if(hit.transform.name == "btn_close")
					{
						MenuOff();
					}

					// Sent for every hit, whether or not an earlier check matched.
					UpScreenSerifu(hit.transform.name);
				}
			}
		}
		
		//背景ベースの確認
		if(Input.GetMouseButtonDown(0))
		{
			//クリック、またはタッチした時の座標。
		    Vector3 position = Input.mousePosition;
		    //z座標がないと変換できないので。
		    position.z = 450;
			
			// Spawns a TouchBase sprite on each press, at a depth of 450 from the camera.
			Object.Instantiate(Resources.Load("TouchBase", typeof(tk2dSprite)), Camera.main.ScreenToWorldPoint(position), Quaternion.identity);
		}
	}
	
	
	/*
	 * コレクションのアニメーション。
	 */
	public void CollectionOn()
	{
		StartCoroutine(CollecitonAction());
	}
	/// <summary>
	/// Slides the collection banner in to local x -100, holds it, then slides it out to -720 and
	/// hides its renderer when that tween completes; the whole run takes about 2.5 seconds.
	/// </summary>
	IEnumerator CollecitonAction()
	{
		AdoCollectionObj.renderer.enabled = true;
		Go.to( AdoCollectionObj.transform, 0.5f, new GoTweenConfig().localPosition( new Vector3(-100, AdoCollectionObj.transform.localPosition.y, AdoCollectionObj.transform.localPosition.z), false ).onComplete( c => {}) );
		
		yield return new WaitForSeconds(1.5f);
		
		Go.to( AdoCollectionObj.transform, 0.5f, new GoTweenConfig().localPosition( new Vector3(-720, AdoCollectionObj.transform.localPosition.y, AdoCollectionObj.transform.localPosition.z), false ).onComplete( c => {AdoCollectionObj.renderer.enabled = false;}) );
		
		yield return new WaitForSeconds(0.5f);
	}
	
	/*
	 * アルファ値下げ下げ
	 */ 
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
	{
		// Time advances at half of deltaTime, so a fade with sec = 1 takes about 2 seconds; with
		// sec ≤ 0 the loop is skipped and the callback runs at once.
		float aTime = 0;
		
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		if (cb != null) cb();
		yield return 0;
	}
	
	/*
	 * アルファ値上げ
	 */ 
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
	{
		// Same timing as GoAlpha0, with alpha rising from 0 toward 1.
		float aTime = 0;
		
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (aTime / sec));
			yield return 0;
		}
		if (cb != null) cb();
		yield return 0;
	}

	void ScaleUpStat(bool stat)
	{
	}
	
	void StageMove(int prevstage)
	{
		// Puts the previous stage where the current one was and moves the current stage to the
		// center position recorded in Awake.
		if(slide_on_flag == false)
		{
			StageSet[prevstage].transform.localPosition = StageSet[StagetState].transform.localPosition;
			StageSet[StagetState].transform.localPosition = TempCenterPos;
		}
	}
	
	void SelectMode(int SelectMode)
	{
		ItemSelectMode = SelectMode;
	}
	
	/// <summary>
	/// ItemFrame is 1-based (1–4); the three named modes share the single-select logic, and any
	/// other value goes to MultipleItemSelect.
	/// </summary>
	void UseItemFrame(int ItemFrame)
	{
		//単押モード同士押しモードでアルゴリズムが違う。
		switch(ItemSelectMode)
		{
		case StageStat.SelectMode.Multiple:
			SingleItemSelect(ItemFrame);
			break;
		case StageStat.SelectMode.Single:
			SingleItemSelect(ItemFrame);
			break;
		case StageStat.SelectMode.Switch:
			SingleItemSelect(ItemFrame);
			break;
		default:
			MultipleItemSelect(ItemFrame);
			break;
		}
	}
	
	void MultipleItemSelect(int ItemFrame)
	{
		
	}
	
	void SingleItemSelect(int ItemFrame)
	{
		// First tap on a slot highlights it, clears the highlight and flags of every other
		// highlighted slot, and tells Manager to drop their items' use flags.
		if(ItemPush[ItemFrame - 1] == false)
		{
			AudioController.Play("ジナンに話しかける");
			for(int i = 0; i < ItemUseFocus.Length; i++)
			{
				if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box_on")
				{
					if(i != ItemFrame - 1)
					{
						ItemUseFocus[i].SetSprite("item_box");
						ItemPush[i] = false;
						ItemUp[i] = false;
						Manager.SendMessage("ItemUseFlgOff", UseItemSprite[i].GetCurrentSpriteDef().name);
					}
				}
			}
			
			ItemUseFocus[ItemFrame - 1].SetSprite("item_box_on");
			ItemPush[ItemFrame - 1] = true;

		}
		else
		{

			// The check covers all slots, not only the tapped one; for example, tapping slot 2
			// twice sets ItemUp[1] and opens the close-up of the item shown in that slot.
			if((ItemPush[0] == true && ItemUp[0] == false) || (ItemPush[1] == true && ItemUp[1] == false)
				|| (ItemPush[2] == true && ItemUp[2] == false) || (ItemPush[3] == true && ItemUp[3] == false))
			{
				//ここでアイテム説明
				string ItemScreenName = UseItemSprite[ItemFrame - 1].GetCurrentSpriteDef().name;

				ItemUpScreen(ItemScreenName);

				for(int i = 0; i < ItemUseFocus.Length; i++)
				{
					if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box_on")
					{
						if(i != ItemFrame - 1)
						{
							ItemUseFocus[i].SetSprite("item_box");
							ItemPush[i] = false;
							ItemUp[i] = false;
							Manager.SendMessage("ItemUseFlgOff", UseItemSprite[i].GetCurrentSpriteDef().name);
						}
					}
				}
				ItemUseFocus[ItemFrame - 1].SetSprite("item_box_on");
				ItemUp[ItemFrame - 1] = true;
				ItemPush[ItemFrame - 1] = true;
			}
			else if((ItemPush[0] == true && ItemUp[0] == true) || (ItemPush[1] == true && ItemUp[1] == true)
				|| (ItemPush[2] == true && ItemUp[2] == true) || (ItemPush[3] == true && ItemUp[3] == true))
			{
				
				ItemUseFocus[ItemFrame - 1].SetSprite("item_box");
				ItemPush[ItemFrame - 1] = false;
				ItemUp[ItemFrame - 1] = false;
				for(int i = 0; i < ItemUseFocus.Length; i++)
				{
					if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box")
					{
						if(UseItemSprite[i].renderer.enabled)
						{
							ItemPush[i] = false;
							ItemUp[i] = false;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Unhighlights the slot and turns off its collider, but the loop then turns the collider back
	/// on if that slot's item is still visible, because it is now "item_box" too.
	/// </summary>
	void FrameChange(int ItemFrame)
	{
		if(ItemUseFocus[ItemFrame - 1].GetCurrentSpriteDef().name == "item_box_on")
		{
			ItemUseFocus[ItemFrame - 1].SetSprite("item_box");
			ItemPush[ItemFrame - 1] = false;
			ItemUp[ItemFrame - 1] = false;
			
			UseItemSprite[ItemFrame - 1].collider.enabled = false;
		}
		
		for(int i = 0; i < ItemUseFocus.Length; i++)
		{
			if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box")
			{
				if(UseItemSprite[i].renderer.enabled == true)
				{
					UseItemSprite[i].collider.enabled = true;
					ItemPush[i] = false;
					ItemUp[i] = false;
				}
			}
		}
	}
	
	/// <summary>
	/// While a visible slot is highlighted, turns off the colliders of the other visible slots so
	/// only the selected one stays tappable.
	/// </summary>
	void ItemGetCheck()
	{
		for(int i = 0; i < ItemUseFocus.Length; i++)
		{
			if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box_on")
			{
				if(UseItemSprite[i].renderer.enabled)
				{
					for(int j = 0; j < ItemUseFocus.Length; j++)
					{
						if(ItemUseFocus[j].GetCurrentSpriteDef().name == "item_box")
						{
							if(UseItemSprite[j].renderer.enabled)
							{
								UseItemSprite[j].collider.enabled = false;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Does nothing while a gimmick close-up is open; the name goes into both UpScreenNameString
	/// and BackBtnStr so the close button can find the object to return.
	/// </summary>
	public void UpScreen(string UpScreenName)
	{
		if(UpScreenNameString == string.Empty)
		{
			AM.AdHideBanner();
			AM.AdShowBanner2();
			
			AudioController.Play("アイテムUP_on");
			
			UpscreenCloseBtn.SetActive(true);
			UpscreenCloseBtn.collider.enabled = true;

			UpScreenNameString = UpScreenName;
			BackBtnStr = UpScreenName;
			
			ScaleUpStat(false);

			for(int i = 0; i < stage_gimmic_obj.Length; i++)
			{
				if(UpScreenName == stage_gimmic_obj[i].name)
				{
					// Keeps the object's own z so its draw order stays the same while x/y jump to
					// the first background.
					stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x, StagePos[0].y, gimmic_pos[i].z);
					break;
				}
			}
		}
	}
	
	public void ItemUpScreen(string UpScreenName)
	{
		//アップがからの時
		if(UpScreenNameString == string.Empty)
		{
			AM.AdHideBanner();
			AM.AdShowBanner2();
			
			AudioController.Play("ジナンに話しかける");
			
			// Any item close-up already open is returned to its start position first, so only one
			// is moved at a time.
			if(ItemUpScreenNameString != string.Empty)
			{
				for(int i = 0; i < stage_item_gimmic_obj.Length; i++)
				{
					if(ItemUpScreenNameString == stage_item_gimmic_obj[i].name)
					{
						stage_item_gimmic_obj[i].transform.position = gimmic_item_pos[i];
						ItemUpScreenNameString = string.Empty;
						break;
					}
				}
			}
			
			ItemUpscreenCloseBtn.SetActive(true);
			ItemUpscreenCloseBtn.collider.enabled = true;
			
			ItemUpScreenNameString = UpScreenName;
			ItemBackBtnStr = UpScreenName;
			
			ScaleUpStat(false);
			for(int i = 0; i < stage_item_gimmic_obj.Length; i++)
			{
				if(ItemUpScreenNameString == stage_item_gimmic_obj[i].name)
				{
					stage_item_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x, StagePos[0].y, gimmic_item_pos[i].z);
					break;
				}
			}
		}
		//アップが入っていれば
		else
		{
			// An item close-up opened over a gimmick close-up hides the gimmick close button and
			// deactivates that gimmick object, and the banners stay unchanged.
			if(UpScreenNameString != string.Empty)
			{
				AudioController.Play("ジナンに話しかける");
				
				if(ItemUpScreenNameString != string.Empty)
				{
					for(int i = 0; i < stage_item_gimmic_obj.Length; i++)
					{
						if(ItemUpScreenNameString == stage_item_gimmic_obj[i].name)
						{
							stage_item_gimmic_obj[i].transform.position = gimmic_item_pos[i];
							ItemUpScreenNameString = string.Empty;
							break;
						}
					}
				}
				
				ItemUpscreenCloseBtn.SetActive(true);
				ItemUpscreenCloseBtn.collider.enabled = true;
				UpscreenCloseBtn.SetActive(false);
				
				ItemUpScreenNameString = UpScreenName;
				ItemBackBtnStr = UpScreenName;
	
				GimmicUpObj.transform.FindChild(UpScreenNameString).gameObject.SetActive(false);
				ScaleUpStat(false);
				for(int i = 0; i < stage_item_gimmic_obj.Length; i++)
				{
					if(ItemUpScreenNameString == stage_item_gimmic_obj[i].name)
					{
						stage_item_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x, StagePos[0].y, gimmic_item_pos[i].z);
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// UpScreenNameString is cleared only when the name matches a gimmick child, so an unmatched
	/// name leaves the close-up state set.
	/// </summary>
	public void BackBtnOnMouseDown(string BackBtnName)
	{
		AM.AdHideBanner2();
		AM.AdShowBanner();
		
		ScaleUpStat(true);
		
		UpscreenCloseBtn.SetActive(false);
		
		for(int i = 0; i < stage_gimmic_obj.Length; i++)
		{
			if(BackBtnName == stage_gimmic_obj[i].name)
			{
				stage_gimmic_obj[i].transform.position = gimmic_pos[i];
				UpScreenNameString = string.Empty;
				break;
			}
		}
	}
	
	public void ItemBackBtnOnMouseDown(string BackBtnName)
	{
		if(UpScreenNameString == string.Empty)
		{
			AM.AdHideBanner2();
			AM.AdShowBanner();
			
			ScaleUpStat(true);
			
			ItemUpscreenCloseBtn.SetActive(false);
			
			for(int i = 0; i < stage_item_gimmic_obj.Length; i++)
			{
				if(BackBtnName == stage_item_gimmic_obj[i].name)
				{
					stage_item_gimmic_obj[i].transform.position = gimmic_item_pos[i];
					ItemUpScreenNameString = string.Empty;
					break;
				}
			}
		}
		else if(UpScreenNameString != string.Empty)
		{
			ScaleUpStat(true);

			ItemUpscreenCloseBtn.SetActive(false);
			
			UpscreenCloseBtn.SetActive(true);
			GimmicUpObj.transform.FindChild(UpScreenNameString).gameObject.SetActive(true);
		
			for(int i = 0; i < stage_item_gimmic_obj.Length; i++)
			{
				if(BackBtnName == stage_item_gimmic_obj[i].name)
				{
					stage_item_gimmic_obj[i].transform.position = gimmic_item_pos[i];
					ItemUpScreenNameString = string.Empty;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the big banner and hides the other ad units while the menu is open; MenuOff reverses
	/// each call.
	/// </summary>
	void MenuOn()
	{
		AudioController.Play("btn_メニュー_開く");
		
		AM.AdShowBigBanner();
		
		AM.AdHideBanner();
		AM.AdHideBanner2();
		AM.AdHideBanner3();
		AM.AdHideIcon();
		
		Menu.SetActive(true);
		BtnClose.SetActive(true);
	}
	
	void MenuOff()
	{
		AudioController.Play("btn_メニュー_閉じる");
		
		AM.AdHideBigBanner();
		
		AM.AdShowBanner();
		AM.AdShowBanner2();
		AM.AdShowBanner3();
		AM.AdShowIcon();
		
		Menu.SetActive(false);
		BtnClose.SetActive(false);
	}
	
	void UpScreenSerifu(string Name)
	{
		//ここでコマンドが入ったｷﾞﾐｯｸの名前を送る
		Manager.SendMessage("GimmicAction", Name);
	}
	
	/// <summary>
	/// Called once through Invoke from Start.
	/// </summary>
	void ActiveFalse()
	{
		Menu.SetActive(false);
		UpscreenCloseBtn.SetActive(false);
		ItemUpscreenCloseBtn.SetActive(false);
		BtnClose.SetActive(false);
	}
}
