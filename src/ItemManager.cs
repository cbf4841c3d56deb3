using UnityEngine;
using System.Collections;

/// <summary>
/// The four inventory slots. A slot holds an item exactly when its UseItem sprite's renderer is
/// enabled; empty slots keep renderer and collider off.
/// </summary>
public class ItemManager : MonoBehaviour {
	// Sprite name of each item of the stage: ItemGet(N) takes element N-1.
	public string[] ItemName;
	
	GameObject BtnManager;
	GameObject Manager;
	GameObject Character;
	
	BtnManager BM;
	
	tk2dSprite[] ItemUseFocus = new tk2dSprite[4];
	tk2dSprite[] UseItemSprite = new tk2dSprite[4];
	
	// The item whose close-up the character is talking about; empty when it says nothing.
	string SerifuName = string.Empty;
	
	void Awake()
	{
		BtnManager = GameObject.Find("BtnManager");
		BM = BtnManager.GetComponent<BtnManager>();
		Manager = GameObject.Find("Manager");
		
		for(int i = 0; i < UseItemSprite.Length; i++)
		{
			ItemUseFocus[i] = GameObject.Find("UseItemBox" + (i+1).ToString()).GetComponent<tk2dSprite>();
			UseItemSprite[i] = GameObject.Find("UseItem" + (i+1).ToString()).GetComponent<tk2dSprite>();
		}
	}
	
	void Start()
	{
		// Not every scene has the character.
		CharacterManager CM = FindObjectOfType(typeof(CharacterManager)) as CharacterManager;
		if(CM != null)
		{
			Character = CM.gameObject;
		}
	}
	
	void Update()
	{
		// A tap on ItemUpscreenCloseBtn makes BtnManager clear ItemUpScreenNameString; the speech
		// goes with the close-up. Read from the name, not the tap, so the order in which the two
		// managers update does not matter.
		if(SerifuName != string.Empty && BM.ItemUpScreenNameString == string.Empty)
		{
			Character.SendMessage("SerifuOff");
			SerifuName = string.Empty;
		}
		
		if(Input.touchCount != 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					for(int i = 0; i < UseItemSprite.Length; i++)
					{
						if(hit.transform.name == "UseItem" + (i+1).ToString())
						{
							UseItemTap(i + 1);
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The item goes into the first empty slot and leaves the scene. With all four slots full
	/// nothing is taken.
	/// </summary>
	public void ItemGet(int N)
	{
		for(int i = 0; i < UseItemSprite.Length; i++)
		{
			if(!UseItemSprite[i].renderer.enabled)
			{
				UseItemSprite[i].SetSprite(ItemName[N - 1]);
				UseItemSprite[i].renderer.enabled = true;
				UseItemSprite[i].collider.enabled = true;
				
				GameObject ItemObj = GameObject.Find("Item" + N.ToString());
				if(ItemObj != null)
				{
					MyException.Disable(ItemObj);
				}
				
				// While another slot is selected the new item must not take taps either.
				BtnManager.SendMessage("ItemGetCheck");
				return;
			}
		}
	}
	
	/// <summary>
	/// Empties the slot holding SpriteName; a name no slot holds changes nothing.
	/// </summary>
	public void UseItemViewDisable(string SpriteName)
	{
		for(int i = 0; i < UseItemSprite.Length; i++)
		{
			if(UseItemSprite[i].renderer.enabled && UseItemSprite[i].GetCurrentSpriteDef().name == SpriteName)
			{
				// The renderer goes off first, so FrameChange does not turn this collider back on.
				UseItemSprite[i].renderer.enabled = false;
				BtnManager.SendMessage("FrameChange", i + 1);
				UseItemSprite[i].collider.enabled = false;
				return;
			}
		}
	}
	
	void UseItemTap(int ItemFrame)
	{
		string SpriteName = UseItemSprite[ItemFrame - 1].GetCurrentSpriteDef().name;
		string PrevUpName = BM.ItemUpScreenNameString;
		
		BtnManager.SendMessage("UseItemFrame", ItemFrame);
		Manager.SendMessage("UseItem", SpriteName);
		
		if(ItemUseFocus[ItemFrame - 1].GetCurrentSpriteDef().name == "item_box_on")
		{
			BtnManager.SendMessage("ItemGetCheck");
		}
		else
		{
			BtnManager.SendMessage("FrameChange", ItemFrame);
		}
		
		// The tap opened this item's close-up: the character talks about the item.
		if(Character != null && BM.ItemUpScreenNameString == SpriteName && PrevUpName != SpriteName)
		{
			Character.SendMessage("SerifuChange", SpriteName);
			SerifuName = SpriteName;
		}
	}
}
