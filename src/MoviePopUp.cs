/*
 * Runs a card and picture gallery. On start it unlocks the card sprites whose PlayerPrefs flags
 * are set and hides its own GameObject, and touches on pictures open a popup showing that picture.
 * CardGetAction grants the next card by raising a saved counter and writing the flag Card{n}=n,
 * then opens the highest unlocked card. The show and hide methods share PictureUpObj,
 * PicturePopUpObj, the PictureObj array and MovieAllCollider, and switch objects and colliders on
 * and off together.
 */
using UnityEngine;

public class MoviePopUp : MonoBehaviour {

	public GameObject MoviePopUpObj;
	public GameObject MovieAllCollider;
	/// <summary>
	/// Indices 0–2 are used, so at least three sprites are needed, and the same holds for
	/// PictureObj.
	/// </summary>
	public tk2dSprite[]  CardSprite;
	int CardGetCnt;
	
	//画像ポップアップ
	public GameObject PictureUpObj;
	public GameObject[] PictureObj;
	public GameObject PicturePopUpObj;
	public tk2dSprite MovieBtn;
	public Camera PictureCamera;   //ポップアップに表示してる画像に触れるためのカメラ
	public Camera PicturePopUpCamera;   
  
	// Use this for initialization
	void Start () {
		CardGetCnt = PlayerPrefs.GetInt("CardGetCnt");
		// A card counts as unlocked when key CardN holds N, as written by CardGetAction.
		if(PlayerPrefs.GetInt("Card1")== 1)
		{
			CardSprite[0].collider.enabled = true;
			CardSprite[0].SetSprite("movie_card_1");
		}
		
		if(PlayerPrefs.GetInt("Card2")== 2)
		{
			CardSprite[1].collider.enabled = true;
			CardSprite[1].SetSprite("movie_card_2");
		}
		
		if(PlayerPrefs.GetInt("Card3")== 3)
		{
			CardSprite[2].collider.enabled = true;
			CardSprite[2].SetSprite("movie_card_3");
		}
		
				// This runs after the unlock pass, so the gallery starts hidden but already set
				// up.
				gameObject.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	  //タッチがあった場合のみ実行
      if (Input.touchCount > 0) {				
			// Only the first touch is checked, and only when it is released.
			switch (Input.GetTouch(0).phase)  {
				case TouchPhase.Ended:
					// Rays are cast from PictureCamera, not from the main camera.
					Ray PictureRay = PictureCamera.ScreenPointToRay(Input.GetTouch(0).position);
					RaycastHit PictureHit = new RaycastHit();
					//タッチポイントからRayが飛んで、オブジェクトに当たった時の処理
					if(Physics.Raycast(PictureRay, out PictureHit, Mathf.Infinity)) 
					{
						if(PictureHit.transform.name == "picture_1")
						{
	
							 PictureUp1On();
						}
						
						if(PictureHit.transform.name == "picture_2")
						{
	
							 PictureUp2On();
						}
							if(PictureHit.transform.name == "picture_3")
						{
	
							 PictureUp3On();
						}
					
					}

					break;
				default:
					break;
				}
			}	 
	}
	
	
	//MoviePopUp表示
	public void MoviePopUpOn()
	{
		MoviePopUpObj.SetActive(true);	

	}
	
	//MoviePopUp非表示
	public void MoviePopUpOff()
	{
		MoviePopUpObj.SetActive(false);
	}
	
	//PicturePopUp表示
	public void PicturePopUpOn()
	{   
		PicturePopUpObj.SetActive(true);
		MovieAllCollider.collider.enabled = true;
	}
	
	//PicturePopUp非表示
	public void PicturePopUpOff()
	{   
		PicturePopUpObj.SetActive(false);
		// Turns back on the colliders that the PictureUpNOn methods switched off.
		for(int i=0; i < PictureObj.Length; i++)
		{
			PictureObj[i].collider.enabled = true;
		}
	}

	//ピクチャーアップ非表示
	public void PictureUpOff()
	{
		PictureUpObj.SetActive(false);
		MovieAllCollider.collider.enabled = false;
		for(int i=0; i < PictureObj.Length; i++)
		{
			PictureObj[i].SetActive(false);
		}
	}
	
	//圧縮写真を表示
	public void PictureUp1On()
	{
		PictureUpObj.SetActive(true);
		PictureObj[0].SetActive(true); //カードを表示して
		// The collider stays off while the picture is shown; PicturePopUpOff turns it back on.
		PictureObj[0].collider.enabled = false;
		PicturePopUpObj.SetActive(true);

	}
	public void PictureUp2On()
	{
		PictureUpObj.SetActive(true);
		PictureObj[1].SetActive(true); //カードを表示して
		PictureObj[1].collider.enabled = false;
		PicturePopUpObj.SetActive(true);
	}
	public void PictureUp3On()
	{
		PictureUpObj.SetActive(true);
		PictureObj[2].SetActive(true); //カードを表示して
		PictureObj[2].collider.enabled = false;
		PicturePopUpObj.SetActive(true);
	}
	
	
	public void CardGetAction()
	{
		//カードゲットボタンを検知して、シーンに応じたカードを取得する
		
		if(CardGetCnt <= 4)
		{
			CardGetCnt = PlayerPrefs.GetInt("CardGetCnt");
			CardGetCnt++;
			PlayerPrefs.SetInt("CardGetCnt",CardGetCnt);
			// Example: a stored count of 2 becomes 3 and writes Card3 = 3; a count of 4 becomes 5
			// and writes Card5, which no branch below reads.
			PlayerPrefs.SetInt("Card"+CardGetCnt,CardGetCnt);
		}

		// Cards are checked from highest to lowest, so only the newest unlocked card of 1–3 is
		// opened.
		if(PlayerPrefs.GetInt("Card3") == 3)
		{
			//3
			CardSprite[2].collider.enabled = true;
			CardSprite[2].SetSprite("movie_card_3");
			PictureUpObj.SetActive(true);
			PictureObj[2].SetActive(true);
			PicturePopUpObj.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Card2") == 2)
		{
			//2
			CardSprite[1].collider.enabled = true;
			CardSprite[1].SetSprite("movie_card_2");
			PictureUpObj.SetActive(true);
			PictureObj[1].SetActive(true);
			PicturePopUpObj.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Card1") == 1)
		{
			//1
			CardSprite[0].collider.enabled = true;
			CardSprite[0].SetSprite("movie_card_1");
			PictureUpObj.SetActive(true);
			PictureObj[0].SetActive(true);
			PicturePopUpObj.SetActive(true);
		}
		
		
		
	}
}
