/*
 * Runs a sixteen-mark switch puzzle, a cat that walks away to make the carpet tappable, and a
 * hidden collectible cat. Each mark tap toggles one mark's renderer and flag, and then the whole
 * pattern is compared with a fixed set. A match locks all marks and calls the door's Flg with
 * true. A PlayerPrefs key written when the secret cat is tapped hides that cat on later Starts.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt8 : MonoBehaviour {

  public BtnManager BM;
  public UiManager UM;
  public ItemManager IM;
  public Door DoorObj;
  public GameObject[] MarkObj;
  public tk2dSpriteAnimator CatAnime;
  public GameObject CarpetObj;
  public GameObject SecretCatObj;
  /// <summary>
  /// Holds the on/off state of each mark: index 0 to 15 belongs to Mark1 to Mark16.
  /// </summary>
  private bool[] MarkFlg = new bool[16];

  void Start () {
    CatAnime.AnimationEventTriggered = HandledAnimationEvent;
    // Only the key's presence is tested, not its value, so any saved string under Cat44 hides the
    // secret cat.
    if(PlayerPrefs.HasKey("Cat44")){
      SecretCatObj.SetActive(false);
    }
  }

  void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo) {
    if (clip.name == "Cat1"){
      tk2dSpriteAnimationFrame currentFrame = clip.GetFrame(frameNo);
      // Both Cat1 events are matched but do nothing here.
      if(currentFrame.eventInfo=="Push"){}
      if(currentFrame.eventInfo=="PushEnd"){}
    }
  }

  //アイテムが使われた時
  void UseItem(String SpriteName){}

  //ギミックが使われた時
  void GimmicAction(String GimmicName){
    if(GimmicName == "DoorClose"){
      DoorObj.DoorMove();return;
    }
    if(GimmicName == "Mark1"){
      MarkChange(0);return;
    }
    if(GimmicName == "Mark2"){
      MarkChange(1);return;
    }
    if(GimmicName == "Mark3"){
      MarkChange(2);return;
    }
    if(GimmicName == "Mark4"){
      MarkChange(3);return;
    }
    if(GimmicName == "Mark5"){
      MarkChange(4);return;
    }
    if(GimmicName == "Mark6"){
      MarkChange(5);return;
    }
    if(GimmicName == "Mark7"){
      MarkChange(6);return;
    }
    if(GimmicName == "Mark8"){
      MarkChange(7);return;
    }
    if(GimmicName == "Mark9"){
      MarkChange(8);return;
    }
    if(GimmicName == "Mark10"){
      MarkChange(9);return;
    }
    if(GimmicName == "Mark11"){
      MarkChange(10);return;
    }
    if(GimmicName == "Mark12"){
      MarkChange(11);return;
    }
    if(GimmicName == "Mark13"){
      MarkChange(12);return;
    }
    if(GimmicName == "Mark14"){
      MarkChange(13);return;
    }
    if(GimmicName == "Mark15"){
      MarkChange(14);return;
    }
    if(GimmicName == "Mark16"){
      MarkChange(15);return;
    }
    if(GimmicName == "Cat"){
      CatAnime.Play();
      CatAnime.GetComponent<Collider>().enabled = false;
      // The cat's collider goes off as it starts walking. When the 3-second tween to local x 500
      // ends, the carpet's collider turns on and the animation stops.
      Go.to(CatAnime.gameObject.transform,3f,new GoTweenConfig().localPosition(new Vector3(500,CatAnime.transform.localPosition.y,CatAnime.transform.localPosition.z),false).onComplete(c => {
        CarpetObj.GetComponent<Collider>().enabled = true;
        CatAnime.Stop();
      }));return;
    }
    if(GimmicName == "SecretCat"){
      BM.CollectionOn();
      SecretCatObj.GetComponent<Collider>().enabled = false;
      // Saving the key makes the next Start hide this cat, and turning its collider off now keeps
      // it from being collected twice in this scene.
      PlayerPrefs.SetString("Cat44","Get");return;
    }
  }

  void MarkChange(int Num){
    AudioController.Play("switch01");
    // A tap flips the flag and the renderer together. A first tap on Mark4 shows MarkObj[3] and
    // sets MarkFlg[3]; a second tap hides it and clears the flag.
    if(MarkFlg[Num]==false){
      MarkObj[Num].GetComponent<Renderer>().enabled = true;
      MarkFlg[Num] = true;
    }else if(MarkFlg[Num]==true){
      MarkObj[Num].GetComponent<Renderer>().enabled = false;
      MarkFlg[Num] = false;
    }  

    // All sixteen flags must match: only Mark4, Mark8, Mark10 and Mark15 may be on. Any extra mark
    // left on fails the check, which runs after every toggle.
    if(MarkFlg[0]==false && MarkFlg[1]==false && MarkFlg[2]==false && MarkFlg[3]==true && MarkFlg[4]==false && MarkFlg[5]==false &&
       MarkFlg[6]==false && MarkFlg[7]==true && MarkFlg[8]==false && MarkFlg[9]==true && MarkFlg[10]==false && MarkFlg[11]==false &&
       MarkFlg[12]==false && MarkFlg[13]==false && MarkFlg[14]==true && MarkFlg[15]==false){
      for(int i=0;i<MarkObj.Length;i++){
       MarkObj[i].GetComponent<Collider>().enabled = false; 
      }
      DoorObj.Flg(true);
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
