/*
 * Runs a four-dial number lock and a board item that, when applied to the cat or the sofa, swaps
 * the sitting cat for one that walks aside. The dials wrap through 0 to 9, and OK starts BtnCheck.
 * On the right code it locks the dials and calls the door's Flg with true; otherwise it lights the
 * error lamps for half a second. UseItem moves the board's two flags through a three-state cycle,
 * and BoardSetAction acts only if either flag is set.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt9 : MonoBehaviour {

  public BtnManager BM;
  public UiManager UM;
  public ItemManager IM;
  public Door DoorObj;
  public GameObject[] UpBtnObj;
  public GameObject[] DownbtnObj;
  public tk2dSprite[] TextSprite;
  public tk2dSprite[] TextSSSprite;
  public tk2dSprite[] ErrorLampSprite;
  public tk2dSprite[] OkLampSprite;
  public tk2dSprite OKBtnSprite;
  public GameObject[] CatObj;
  public GameObject WalkCatObj;
  public GameObject SofaObj;
  public GameObject ScarBoardObj;
  public GameObject ScarObj;
  private bool BoardUseFlg;
  private bool BoardUpFlg;
  /// <summary>
  /// Holds the digit of each of the four dials, all starting at 0.
  /// </summary>
  private int[] BtnCnt = new int[4];

  void Start () {}

  //アイテムが使われた時
  void UseItem(String SpriteName){
    if(SpriteName == "st9_board_up"){
      // Each use moves (Use, Up) from false,false to false,true to true,true and back to
      // false,false.
      if(BoardUseFlg==false && BoardUpFlg==false){
        BoardUpFlg = true;
      }else if(BoardUseFlg==false && BoardUpFlg==true){
        BoardUseFlg = true;
      }else if(BoardUseFlg==true && BoardUpFlg==true){
        BoardUseFlg = false;
        BoardUpFlg = false;
      }      
    }
  }

  //ギミックが使われた時
  void GimmicAction(String GimmicName){
    if(GimmicName == "DoorClose"){
      DoorObj.DoorMove();return;
    }
    if(GimmicName == "DownBtn1"){
      BtnDown(0);return;
    }
    if(GimmicName == "DownBtn2"){
      BtnDown(1);return;
    }
    if(GimmicName == "DownBtn3"){
      BtnDown(2);return;
    }
    if(GimmicName == "DownBtn4"){
      BtnDown(3);return;
    }
    if(GimmicName == "UpBtn1"){
      BtnUp(0);return;
    }
    if(GimmicName == "UpBtn2"){
      BtnUp(1);return;
    }
    if(GimmicName == "UpBtn3"){
      BtnUp(2);return;
    }
    if(GimmicName == "UpBtn4"){
      BtnUp(3);return;
    }
    if(GimmicName == "OkBtn"){
      StartCoroutine(BtnCheck());return;
    }
    // Taps on the cat and on the sofa both lead to BoardSetAction. The sofa's collider is turned
    // on by the Item1 gimmick.
    if(GimmicName == "Cat1"){
      BoardSetAction();return;
    }
    if(GimmicName == "Sofa"){
      BoardSetAction();return;
    }
    if(GimmicName == "Item1"){
      SofaObj.GetComponent<Collider>().enabled = true;return;
    }
    
  }

  void BoardSetAction(){
    // Without a board flag set, the tap does nothing. With one set, the sitting cat is hidden, the
    // scar board and ScarObj's collider turn on, and both board flags clear.
    if(BoardUseFlg==true || BoardUpFlg==true){
      CatObj[0].SetActive(false);
      ScarBoardObj.GetComponent<Renderer>().enabled = true;
      ScarObj.GetComponent<Collider>().enabled = true;
      BoardUseFlg = false;
      BoardUpFlg = false;
      IM.UseItemViewDisable("st9_board_up");
      WalkCatObj.SetActive(true);
      // The walking cat tweens to local (245, 250) over 2 seconds, keeping its z, and is then
      // swapped for CatObj[1].
      Go.to(WalkCatObj.transform,2f,new GoTweenConfig().localPosition(new Vector3(245,250,WalkCatObj.transform.localPosition.z),false).onComplete(c => {
        WalkCatObj.SetActive(false);
        CatObj[1].SetActive(true);
      }));
    }
  }


  void BtnUp(int Num){
    BtnCnt[Num]+=1;
    AudioController.Play("switch01");
    // Wraps 9 plus one to 0, just as BtnDown wraps 0 minus one to 9, so each sprite name ends in a
    // single digit.
    if(BtnCnt[Num]==10){
      BtnCnt[Num] = 0;
    }
    TextSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
    TextSSSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
  }
  void BtnDown(int Num){
    BtnCnt[Num]-=1;
    AudioController.Play("switch01");
    if(BtnCnt[Num]==-1){
      BtnCnt[Num] = 9;
    }
    TextSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
    TextSSSprite[Num].SetSprite("st9_no_"+BtnCnt[Num]);
  }


  IEnumerator BtnCheck(){
    // The check passes only when the dials read 1, 3, 5, 7 in order. The loops run to
    // BtnCnt.Length, so UpBtnObj and DownbtnObj need at least four entries.
    if(BtnCnt[0]==1 && BtnCnt[1]==3 && BtnCnt[2]==5 && BtnCnt[3]==7){
      for(int i=0;i<BtnCnt.Length;i++){
        UpBtnObj[i].GetComponent<Collider>().enabled = false;
        DownbtnObj[i].GetComponent<Collider>().enabled = false;
      }
      MyException.Enable(OkLampSprite[0]);
      MyException.Enable(OkLampSprite[1]);
      OKBtnSprite.GetComponent<Collider>().enabled = false;
      DoorObj.Flg(true);
    }else{
      for(int i=0;i<BtnCnt.Length;i++){
        UpBtnObj[i].GetComponent<Collider>().enabled = false;
        DownbtnObj[i].GetComponent<Collider>().enabled = false;
      }
      MyException.Enable(ErrorLampSprite[0]);
      MyException.Enable(ErrorLampSprite[1]);
      OKBtnSprite.GetComponent<Collider>().enabled = false;
      // During the half-second wait all dial colliders and the OK collider are off, so taps are
      // ignored until the lamps reset.
      yield return new WaitForSeconds(0.5f);
      for(int i=0;i<BtnCnt.Length;i++){
        UpBtnObj[i].GetComponent<Collider>().enabled = true;
        DownbtnObj[i].GetComponent<Collider>().enabled = true;
      }
      MyException.Disable(ErrorLampSprite[0]);
      MyException.Disable(ErrorLampSprite[1]);
      MyException.Enable(OKBtnSprite);
    }
  }


  //もどるボタンが押された時
  public void BackBtnAction(){}

  //アイテムを消去させた時
  public void ItemUseFlgOff(String SpriteName){
    // Clears both board flags so a removed board can no longer set off BoardSetAction.
    if(SpriteName == "st9_board_up"){
      BoardUseFlg = false;
      BoardUpFlg = false;
    }
  }

  //徐々に消えるやつ
  public IEnumerator GoAlpha0(tk2dSprite sprite,float sec,Action cb){
    float aTime = 0;
    while(aTime<sec){
      aTime+=Time.deltaTime/2;
      sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,(sec-aTime)/sec);
      yield return 0;
    }
    if(cb!=null){cb();}
    yield return 0;
  }

  //徐々に出る
  public IEnumerator GoAlpha255(tk2dSprite sprite,float sec,Action cb){
    float aTime = 0;
    while(aTime<sec){
      aTime+=Time.deltaTime/2;
      sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,aTime/sec);
      yield return 0;
    }
    if(cb!=null){cb();}
    yield return 0;
  }


}
