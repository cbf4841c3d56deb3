/*
 * Runs a stage with four symbol dials, a present box and a ball hung on a string. BtnUp and
 * BtnDown cycle each dial through 1 to 6 and show the value on two sprite sets, and OkBtn runs
 * BtnCheck, which either arms the door or flashes the error lamps for half a second. Opening the
 * box the first time shows the cake; DishOnAction then raises the ball and, when the tween ends,
 * turns on the string's collider so Update can watch for a downward swipe on it. Collecting the
 * hidden cat stores a PlayerPrefs key, and Start reads that key to hide the cat on later loads.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 1-23に付ける予定
/// </summary>
public class ManagerSt23 : MonoBehaviour
{
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	/// <summary>
	/// Dial values, one per dial, kept in 1 to 6 and starting at 1; index 0 to 3 matches the digit
	/// in the button names minus one.
	/// </summary>
	private int[] BtnCnt = new int[]{1,1,1,1};
	public Door DoorObj;
	public GameObject[] UpBtnObj;
	public GameObject[] DownbtnObj;
	public tk2dSprite[] TextSprite;
	public tk2dSprite[] TextSSSprite;
	public tk2dSprite[] ErrorLampSprite;
	public tk2dSprite[] OkLampSprite;
	public tk2dSprite OKBtnSprite;
	public GameObject CakeObj;
	public GameObject CakeOnObj;
	public GameObject BoxCloseObj;
	public GameObject BoxOpenObj;
	public GameObject DishObj;
	public GameObject CakeFireObj;
	public GameObject BallObj;
	public GameObject[] BallCloseObj;
	public GameObject[] BallOpenObj;
	public GameObject StringObj;
	public GameObject[] OrnamentObj;
	/// <summary>
	/// Screen y of the touch that began on the string, compared with EndPos when a touch ends on
	/// it.
	/// </summary>
	private float TouchPos;
	private float EndPos;
	/// <summary>
	/// False until the box is first opened; later openings show the cat instead of the cake.
	/// </summary>
	private bool SecretFlg;
	public GameObject SecretCatObj;

	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.HasKey("Cat46"))
		{
			SecretCatObj.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Only the first touch is read, so a second finger never moves the string.
		if(Input.touchCount != 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.name == "BallString")
					{
						// Set only when a touch begins on the string, so a touch that ends on the
						// string after starting elsewhere is measured from the last value stored
						// here.
						TouchPos = Input.GetTouch(0).position.y;
					}
				}
			}

			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.name == "BallString")
					{
						EndPos = Input.GetTouch(0).position.y;
						// Screen y grows upward, so a positive Diff means the finger moved down: a
						// start of 400 and an end of 320 give 80 and open the balls, while an end
						// of 380 gives 20 and does nothing.
						float Diff = TouchPos - EndPos;
						if(Diff > 50)
						{
							// Turning off the string's collider stops any further swipes, so the
							// balls open only once.
							StringObj.collider.enabled = false;
							// The bound is fixed at 2, so BallCloseObj and BallOpenObj need at
							// least two entries each.
							for(int i = 0; i < 2; i++)
							{
								BallCloseObj[i].renderer.enabled = false;
								BallOpenObj[i].renderer.enabled = true;
							}
							foreach(GameObject Ornament in OrnamentObj)
							{
								Ornament.renderer.enabled = true;
							}
						}
					}
				}
			}
		}
	}

	private void UseItem(string SpriteName)
	{
		
	}
	
	
	private void GimmicAction(string GimmicName)
	{
		if(GimmicName == "DoorClose")
		{
			DoorObj.DoorMove();
		}
		if(GimmicName == "DownBtn1")
		{
			BtnDown(0);
		}
		if(GimmicName == "DownBtn2")
		{
			BtnDown(1);
		}
		if(GimmicName == "DownBtn3")
		{
			BtnDown(2);
		}
		if(GimmicName == "DownBtn4")
		{
			BtnDown(3);
		}
		if(GimmicName == "UpBtn1")
		{
			BtnUp(0);
		}
		if(GimmicName == "UpBtn2")
		{
			BtnUp(1);
		}
		if(GimmicName == "UpBtn3")
		{
			BtnUp(2);
		}
		if(GimmicName == "UpBtn4")
		{
			BtnUp(3);
		}
		if(GimmicName == "OkBtn")
		{
			StartCoroutine(BtnCheck());
		}
		if(GimmicName == "PresentBoxClose")
		{
			BoxOpenAction();
		}
		if(GimmicName == "PresentBoxOpen")
		{
			BoxCloseAction();
		}
		if(GimmicName == "SecretCat")
		{
			// The collider is turned off so the cat can't be tapped again, and the key saved below
			// makes Start hide the cat on the next load.
			BM.CollectionOn();
			SecretCatObj.collider.enabled = false;
			SecretCatObj.transform.name = "GetCat";
			PlayerPrefs.SetString("Cat46", "Get");
		}
	}

	public void DishOnAction()
	{
		CakeObj.SetActive(false);
		CakeOnObj.renderer.enabled = true;
		CakeFireObj.renderer.enabled = true;
		BallObj.SetActive(true);
		// Moves the ball to local y 180 over 3 seconds and keeps its x and z; the string gets its
		// collider only when the tween completes, so no swipe can register while the ball is
		// rising.
		Go.to(BallObj.transform, 3f, new GoTweenConfig().localPosition(new Vector3(BallObj.transform.localPosition.x, 180, BallObj.transform.localPosition.z), false)
				.onComplete(c => { 
					StringObj.collider.enabled = true;
				}));
	}

	private void BoxOpenAction()
	{
		// The first opening swaps in the open box, shows the cake and sets SecretFlg; every later
		// opening shows the cat as well, and BoxCloseAction hides it again.
		if(!SecretFlg)
		{
			BoxCloseObj.SetActive(false);
			MyException.Enable(BoxOpenObj);
			CakeObj.SetActive(true);
			SecretFlg = true;
		}
		else if(SecretFlg)
		{
			BoxCloseObj.SetActive(false);
			MyException.Enable(BoxOpenObj);
			MyException.Enable(SecretCatObj);
		}
	}

	private void BoxCloseAction()
	{
			BoxCloseObj.SetActive(true);
			MyException.Disable(BoxOpenObj);
			MyException.Disable(SecretCatObj);
	}
	/// <summary>
	/// Steps a dial up and wraps 6 to 1: a value of 6 becomes 7 and is reset to 1. The sprite name
	/// is the prefix plus the value, for example st23_mark1.
	/// </summary>
	private void BtnUp(int Num)
	{
		BtnCnt[Num]++;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == 7)
		{BtnCnt[Num] = 1;}
		TextSprite[Num].SetSprite("st23_mark"+ BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st23_mark" + BtnCnt[Num]);
	}
	/// <summary>
	/// Steps a dial down and wraps 1 to 6: a value of 1 becomes 0 and is set to 6.
	/// </summary>
	private void BtnDown(int Num)
	{
		BtnCnt[Num]--;
		AudioController.Play("switch01");
		if(BtnCnt[Num] == 0)
		{BtnCnt[Num] = 6;}
		TextSprite[Num].SetSprite("st23_mark"+ BtnCnt[Num]);
		TextSSSprite[Num].SetSprite("st23_mark" + BtnCnt[Num]);
	}
	/// <summary>
	/// Both branches first lock every dial button and the OK button. Only the combination 5, 3, 1,
	/// 5 lights the OK lamps and calls DoorObj.Flg(true), and in that case the controls stay
	/// locked. Any other combination unlocks them after 0.5 seconds.
	/// </summary>
	private IEnumerator BtnCheck()
	{
		if(BtnCnt[0] == 5 && BtnCnt[1] == 3 && BtnCnt[2] == 1 && BtnCnt[3] == 5)
		{
			for (int i = 0; i < BtnCnt.Length; i++) 
			{
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(OkLampSprite[0]);
			MyException.Enable(OkLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			DoorObj.Flg(true);
		}
		else
		{
			for (int i = 0; i < BtnCnt.Length; i++) 
			{
				UpBtnObj[i].collider.enabled = false;
				DownbtnObj[i].collider.enabled = false;
			}
			MyException.Enable(ErrorLampSprite[0]);
			MyException.Enable(ErrorLampSprite[1]);
			OKBtnSprite.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			for (int i = 0; i < BtnCnt.Length; i++) 
			{
				UpBtnObj[i].collider.enabled = true;
				DownbtnObj[i].collider.enabled = true;
			}
			MyException.Disable(ErrorLampSprite[0]);
			MyException.Disable(ErrorLampSprite[1]); 
			MyException.Enable(OKBtnSprite);
		}
	}
	public void BackBtnAction()
	{
		
	}

	public void ItemUseFlgOff(string SpriteName)
	{
		
	}

	/// <summary>
	/// Fades the sprite's alpha out. aTime grows by half of each frame's time, so the fade takes
	/// about twice sec in real time; for example, sec 1 takes about 2 seconds. With sec at 0 or
	/// below the loop is skipped and cb runs at once.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime/2;
			// Alpha runs from 1 to 0 whatever sec is.
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		if(cb != null)
		{cb();}
		
		yield return 0;
	}
	
	/// <summary>
	/// Fades alpha from 0 to 1 at the same half speed as GoAlpha0, then invokes cb if it is not
	/// null.
	/// </summary>
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime/2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			yield return 0;
		}
		if(cb != null)
		{cb();}
		
		yield return 0;
	}

}
