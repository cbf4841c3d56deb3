/*
 * Runs an apple-and-balance puzzle in which apples are taken from a basket, marked for use and
 * then placed on the right balance arm. UseItem and ItemUseFlgOff keep two flags per apple, and
 * AppleSetAction places every apple whose flags are set. AppleGetAction and AppleSetAction share
 * ItemGetCnt to turn the basket's collider off and on again. Once five apples are placed, the
 * balance tips and the door's Flg is called with true.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt6 : MonoBehaviour {

  public BtnManager BM;
  public UiManager UM;
  public ItemManager IM;
  public Door DoorObj;
  public tk2dSpriteAnimator CatAnime;
  /// <summary>
  /// Counts the apples currently held. Each basket tap raises it and each placed apple lowers it,
  /// and its value decides when the basket collider is off.
  /// </summary>
  private int ItemGetCnt = new int();
  /// <summary>
  /// Counts every basket tap and never goes down, so each tap passes a new, higher number to
  /// IM.ItemGet.
  /// </summary>
  private int AppleGetCnt = new int();
  public GameObject BasketObj;
  public GameObject[] AppleObj;
  /// <summary>
  /// Counts the apples placed so far and also picks the next AppleObj to show, so the first
  /// placement shows AppleObj[0].
  /// </summary>
  private int AppleSetCnt = new int();
  public GameObject BalanceArmRightObj;
  public GameObject BalanceArmLeftObj;
  public GameObject BalanceArmObj;
  /// <summary>
  /// Holds one entry per apple: indexes 0 to 6 belong to the sprite names st6_apple1 to st6_apple7.
  /// </summary>
  private bool[] AppleUseFlg = new bool[7];
  private bool[] AppleUpFlg = new bool[7];

  void Start () {
    // Plain assignment replaces any handler already set on the animator instead of adding to it.
    CatAnime.AnimationEventTriggered = HandledAnimationEvent;
  }

  void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo) {
    if (clip.name == "Cat9"){
      tk2dSpriteAnimationFrame currentFrame = clip.GetFrame(frameNo);
      // The cat's collider stays off between the Push and PushEnd frames of Cat9, so the cat
      // cannot be set off again in between.
      if(currentFrame.eventInfo=="Push"){
        CatAnime.GetComponent<Collider>().enabled = false;
      }
      if(currentFrame.eventInfo=="PushEnd"){
        CatAnime.GetComponent<Collider>().enabled = true;
      }
    }
  }

  //アイテムが使われた時
  void UseItem(String SpriteName){
     if(SpriteName == "st6_apple1"){
      // Each use moves an apple's flags (Use, Up) through a cycle: false,false to false,true to
      // true,true and back to false,false. A true,false state matches no branch and stays as it
      // is.
      if(AppleUseFlg[0]==false && AppleUpFlg[0]==false){
        AppleUpFlg[0] = true;
      }else if(AppleUseFlg[0]==false && AppleUpFlg[0]==true){
        AppleUseFlg[0] = true;
      }else if(AppleUseFlg[0]==true && AppleUpFlg[0]==true){
        AppleUseFlg[0] = false;
        AppleUpFlg[0] = false;
      }      
    }
    if(SpriteName == "st6_apple2"){
      if(AppleUseFlg[1]==false && AppleUpFlg[1]==false){
        AppleUpFlg[1] = true;
      }else if(AppleUseFlg[1]==false && AppleUpFlg[1]==true){
        AppleUseFlg[1] = true;
      }else if(AppleUseFlg[1]==true && AppleUpFlg[1]==true){
        AppleUseFlg[1] = false;
        AppleUpFlg[1] = false;
      }
    }
    if(SpriteName == "st6_apple3"){
      if(AppleUseFlg[2]==false && AppleUpFlg[2]==false){
        AppleUpFlg[2] = true;
      }else if(AppleUseFlg[2]==false && AppleUpFlg[2]==true){
        AppleUseFlg[2] = true;
      }else if(AppleUseFlg[2]==true && AppleUpFlg[2]==true){
        AppleUseFlg[2] = false;
        AppleUpFlg[2] = false;
      }
    }
    if(SpriteName == "st6_apple4"){
      if(AppleUseFlg[3]==false && AppleUpFlg[3]==false){
        AppleUpFlg[3] = true;
      }else if(AppleUseFlg[3]==false && AppleUpFlg[3]==true){
        AppleUseFlg[3] = true;
      }else if(AppleUseFlg[3]==true && AppleUpFlg[3]==true){
        AppleUseFlg[3] = false;
        AppleUpFlg[3] = false;
      }
    }
    if(SpriteName == "st6_apple5"){
      if(AppleUseFlg[4]==false && AppleUpFlg[4]==false){
        AppleUpFlg[4] = true;
      }else if(AppleUseFlg[4]==false && AppleUpFlg[4]==true){
        AppleUseFlg[4] = true;
      }else if(AppleUseFlg[4]==true && AppleUpFlg[4]==true){
        AppleUseFlg[4] = false;
        AppleUpFlg[4] = false;
      }
    } 
    if(SpriteName == "st6_apple6"){
      if(AppleUseFlg[5]==false && AppleUpFlg[5]==false){
        AppleUpFlg[5] = true;
      }else if(AppleUseFlg[5]==false && AppleUpFlg[5]==true){
        AppleUseFlg[5] = true;
      }else if(AppleUseFlg[5]==true && AppleUpFlg[5]==true){
        AppleUseFlg[5] = false;
        AppleUpFlg[5] = false;
      }
    }
    if(SpriteName == "st6_apple7"){
      if(AppleUseFlg[6]==false && AppleUpFlg[6]==false){
        AppleUpFlg[6] = true;
      }else if(AppleUseFlg[6]==false && AppleUpFlg[6]==true){
        AppleUseFlg[6] = true;
      }else if(AppleUseFlg[6]==true && AppleUpFlg[6]==true){
        AppleUseFlg[6] = false;
        AppleUpFlg[6] = false;
      }
    }
  }

  //アイテムを消去させた時
  public void ItemUseFlgOff(String SpriteName){
    // Clears both flags of the named apple so AppleSetAction no longer places it. Any name other
    // than st6_apple1 to st6_apple7 changes nothing.
    if(SpriteName == "st6_apple1"){
      AppleUseFlg[0] = false;
      AppleUpFlg[0] = false;
    }
    if(SpriteName == "st6_apple2"){
      AppleUseFlg[1] = false;
      AppleUpFlg[1] = false;
    }
    if(SpriteName == "st6_apple3"){
      AppleUseFlg[2] = false;
      AppleUpFlg[2] = false;
    }
    if(SpriteName == "st6_apple4"){
      AppleUseFlg[3] = false;
      AppleUpFlg[3]  = false;
    }
    if(SpriteName == "st6_apple5"){
      AppleUseFlg[4] = false;
      AppleUpFlg[4] = false;
    }
    if(SpriteName == "st6_apple6"){
      AppleUseFlg[5] = false;
      AppleUpFlg[5] = false;
    }
    if(SpriteName == "st6_apple7"){
      AppleUseFlg[6] = false;
      AppleUpFlg[6] = false;
    }
  }

  //ギミックが使われた時
  void GimmicAction(String GimmicName){
    if(GimmicName == "DoorClose"){
      DoorObj.DoorMove();return;
    }
    if(GimmicName == "Cat"){
      CatAnime.Play();return;
    }
    if(GimmicName == "Basket"){
      AppleGetAction();return;
    }  
    if(GimmicName == "BalanceArmRight"){
      AppleSetAction();return;
    }
  }

  void AppleGetAction(){
    ItemGetCnt+=1;
    AppleGetCnt+=1;
    IM.ItemGet(AppleGetCnt);
    // Holding four apples turns the basket off, and AppleSetAction turns it back on when the count
    // drops back to three.
    if(ItemGetCnt==4){
      BasketObj.GetComponent<Collider>().enabled = false;
    }
  }

  void AppleSetAction(){
    // Places every apple with either flag set, in order from apple1 to apple7. Example: if apples
    // 2 and 5 are set and AppleSetCnt is 1, AppleObj[1] and AppleObj[2] are shown, AppleSetCnt
    // ends at 3 and ItemGetCnt falls by two.
    if(AppleUseFlg[0]==true || AppleUpFlg[0]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[0] = false;
      AppleUpFlg[0] = false;
      IM.UseItemViewDisable("st6_apple1");
    }
    if(AppleUseFlg[1]==true || AppleUpFlg[1]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[1] = false;
      AppleUpFlg[1] = false;
      IM.UseItemViewDisable("st6_apple2");
    }
    if(AppleUseFlg[2]==true ||AppleUpFlg[2]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[2] = false;
      AppleUpFlg[2] = false;
      IM.UseItemViewDisable("st6_apple3");
    }
    if(AppleUseFlg[3]==true || AppleUpFlg[3]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[3] = false;
      AppleUpFlg[3]  = false;
      IM.UseItemViewDisable("st6_apple4");
    }
    if(AppleUseFlg[4]==true || AppleUpFlg[4]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[4] = false;
      AppleUpFlg[4] = false;
      IM.UseItemViewDisable("st6_apple5");
    }
    if(AppleUseFlg[5]==true || AppleUpFlg[5]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[5] = false;
      AppleUpFlg[5] = false;
      IM.UseItemViewDisable("st6_apple6");
    }
    if(AppleUseFlg[6]==true || AppleUpFlg[6]==true){
      AppleSetCnt+=1;
      ItemGetCnt-=1;
      AppleObj[AppleSetCnt-1].GetComponent<Renderer>().enabled = true;
      AppleUseFlg[6] = false;
      AppleUpFlg[6] = false;
      IM.UseItemViewDisable("st6_apple7");
    }

    if(ItemGetCnt==3){
      BasketObj.GetComponent<Collider>().enabled = true;
    }
    // Only an exact count of five tips the balance. The arm stops taking taps, both arm ends tween
    // to local y -10, and the arm tweens to zero rotation, each over 1.5 seconds.
    if(AppleSetCnt==5){
      BalanceArmRightObj.GetComponent<Collider>().enabled = false;
      Go.to(BalanceArmRightObj.transform,1.5f,new GoTweenConfig().localPosition(new Vector3(BalanceArmRightObj.transform.localPosition.x,-10,BalanceArmRightObj.transform.localPosition.z),false).onComplete(c => {}));
      Go.to(BalanceArmLeftObj.transform,1.5f,new GoTweenConfig().localPosition(new Vector3(BalanceArmLeftObj.transform.localPosition.x,-10,BalanceArmLeftObj.transform.localPosition.z),false).onComplete(c => {}));
      // The door's Flg is called only after the arm's rotation tween has finished.
      Go.to(BalanceArmObj.transform,1.5f,new GoTweenConfig().rotation(new Vector3(0,0,0),false).onComplete(c => {
        DoorObj.Flg(true);
      }));
    }
  }


  //もどるボタンが押された時
  public void BackBtnAction(){}

  //徐々に消えるやつ
  public IEnumerator GoAlpha0(tk2dSprite sprite,float sec,Action cb){
    float aTime = 0;
    // Time advances by half the frame time, so the fade lasts about twice sec: with sec 1, alpha
    // falls from 1 to 0 over roughly 2 seconds. If sec is 0 or less, the loop is skipped and cb
    // runs at once.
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
    // Alpha rises as aTime/sec, again over about twice sec, and then cb runs if one was given.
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
