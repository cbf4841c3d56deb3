/*
 * Runs a five-dial number lock and a basket that tips when the cat finishes its push. Up and down
 * taps turn each dial through 0 to 9 with wraparound and redraw its two digit sprites. The OK tap
 * starts BtnCheck, which compares the dials with a fixed code. On a match it calls the door's Flg
 * with true; otherwise it lights the error lamps for half a second. The Cat13 animation events
 * switch the cat's collider and run BasketAction once.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt7 : MonoBehaviour {

  public BtnManager BM;
  public UiManager UM;
  public ItemManager IM;
  public Door DoorObj;
  public tk2dSpriteAnimator CatAnime;
  public tk2dSprite[] TextSprite;
  public tk2dSprite[] TextSSSprite;
  public GameObject[] UpBtnObj;
  public GameObject[] DownbtnObj;
  public tk2dSprite[] ErrorLampSprite;
  public tk2dSprite[] OkLampSprite;
  public tk2dSprite OKBtnSprite;
  private bool BasketFlg;
  public GameObject BasketObj;
  public GameObject BasketFruitsObj;
  public GameObject[] FruitsObj;
  /// <summary>
  /// Holds the current digit of each dial, all starting at 0. Index i is shown by TextSprite[i] and
  /// TextSSSprite[i].
  /// </summary>
  private int[] BtnCnt = new int[5];

  void Start () {
    // Replaces any handler already set, so only this one receives the cat's frame events.
    CatAnime.AnimationEventTriggered = HandledAnimationEvent;
  }

  void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo) {
    if (clip.name == "Cat13"){
      tk2dSpriteAnimationFrame currentFrame = clip.GetFrame(frameNo);
      if(currentFrame.eventInfo=="Push"){
        CatAnime.GetComponent<Collider>().enabled = false;
      }
      if(currentFrame.eventInfo=="PushEnd"){
        CatAnime.GetComponent<Collider>().enabled = true;
        // The basket tips at the first PushEnd only.
        if(BasketFlg==false){
          BasketAction();
          BasketFlg = true;
        }
      }
    }
  }

  //アイテムが使われた時
  void UseItem(String SpriteName){}

  //ギミックが使われた時
  void GimmicAction(String GimmicName){
    if(GimmicName == "DoorClose"){
      DoorObj.DoorMove();return;
    }
    if(GimmicName == "Cat"){
      CatAnime.Play();return;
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
    if(GimmicName == "DownBtn5"){
      BtnDown(4);return;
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
    if(GimmicName == "UpBtn5"){
      BtnUp(4);return;
    }
    if(GimmicName == "OkBtn"){
      StartCoroutine(BtnCheck());return;
    }
  }

  //かごの操作
  void BasketAction(){
    // Sets an absolute z angle of -30 rather than adding to it, then hides the full-basket
    // renderer and shows every loose fruit.
    BasketObj.transform.eulerAngles = new Vector3(0,0,-30);
    BasketFruitsObj.GetComponent<Renderer>().enabled = false;
    for(int i=0;i<FruitsObj.Length;i++){
      FruitsObj[i].GetComponent<Renderer>().enabled = true;
    }
  }

  //数値操作
  void BtnUp(int Num){
    BtnCnt[Num]+=1;
    AudioController.Play("switch01");
    // Wraps upward so the digit stays in 0 to 9: 9 plus one becomes 0. Both sprite names therefore
    // always end in a single digit.
    if(BtnCnt[Num]==10){
      BtnCnt[Num] = 0;
    }
    TextSprite[Num].SetSprite("st7_text_"+BtnCnt[Num]);
    TextSSSprite[Num].SetSprite("st7_text_"+BtnCnt[Num]);
  }
  void BtnDown(int Num){
    BtnCnt[Num]-=1;
    AudioController.Play("switch01");
    // Wraps downward: 0 minus one becomes 9.
    if(BtnCnt[Num]==-1){
      BtnCnt[Num] = 9;
    }
    TextSprite[Num].SetSprite("st7_text_"+BtnCnt[Num]);
    TextSSSprite[Num].SetSprite("st7_text_"+BtnCnt[Num]);
  }


  IEnumerator BtnCheck(){
    // The code is checked only when OK is tapped, dial by dial, against 9, 5, 3, 4, 2. The loops
    // run to BtnCnt.Length, so UpBtnObj and DownbtnObj need at least five entries.
    if(BtnCnt[0]==9 && BtnCnt[1]==5 && BtnCnt[2]==3 && BtnCnt[3]==4 && BtnCnt[4]==2){
      for(int i=0;i<BtnCnt.Length;i++){
        UpBtnObj[i].GetComponent<Collider>().enabled = false;
        DownbtnObj[i].GetComponent<Collider>().enabled = false;
      }
      MyException.Enable(OkLampSprite[0]);
      MyException.Enable(OkLampSprite[1]);
      // After a match the dials and the OK collider stay off, since this branch never turns them
      // back on.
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
      // During this half-second wait all dial colliders and the OK collider are off, so taps are
      // ignored until the error lamps go out.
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
  public void ItemUseFlgOff(String SpriteName){}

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
