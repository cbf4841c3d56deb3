/*
 * Runs three endless back-and-forth tweens on the title sprites, one per method, all started from
 * Start. Each method picks a direction from its EffectFlg entry, and the tween's completion
 * callback flips the flag and calls the method again. ManSprite and EffectFlg need at least three
 * entries.
 */
using UnityEngine;

public class TitleEfect : MonoBehaviour {
	public tk2dSprite[] ManSprite;
	public bool[] EffectFlg;

	void Start () {
		ManEffect1();
		ManEffect2();
		ManEffect3();
	}

	/*
	 * マン１：回転エフェクト
	 */
	private void ManEffect1(){
		// The flag changes only in the callback, so just one of the two branches runs per call.
		if(EffectFlg[0] == false){
			// Rotates to z 1, then to z -1 on the next call.
			Go.to( ManSprite[0].transform, 0.5f, new GoTweenConfig().rotation( new Vector3( 0,0,1)).onComplete(delegate(AbstractGoTween delegateTween) {
				EffectFlg[0] = true;
				ManEffect1();
			}));
		}
		if(EffectFlg[0] == true){
			Go.to( ManSprite[0].transform, 0.5f, new GoTweenConfig().rotation( new Vector3( 0,0,-1)).onComplete(delegate(AbstractGoTween delegateTween) {
				EffectFlg[0] = false;
				ManEffect1();
			}));
		}
		
	}
	/*
	 * マン２：ジャンプ、ストップ
	 */
	private void ManEffect2(){
		if(EffectFlg[1] == false){
			// Targets are taken from the position at call time: up 10, then down 10, back to the
			// start.
			Go.to( ManSprite[1].transform, 0.8f, new GoTweenConfig().position( new Vector3( ManSprite[1].transform.position.x,ManSprite[1].transform.position.y + 10,ManSprite[1].transform.position.z) ).onComplete(delegate(AbstractGoTween delegateTween) {
				EffectFlg[1] = true;
				ManEffect2();
			}));
		}
		if(EffectFlg[1] == true){
			Go.to( ManSprite[1].transform, 0.8f, new GoTweenConfig().position( new Vector3( ManSprite[1].transform.position.x,ManSprite[1].transform.position.y - 10,ManSprite[1].transform.position.z) ).onComplete(delegate(AbstractGoTween delegateTween) {
				EffectFlg[1] = false;
				ManEffect2();
			}));
		}
	}
	/*
	 * マン３：スケールエフェクト
	 */
	private void ManEffect3(){
		if(EffectFlg[2] == false){
			// Shrinks to 0.8 on x and y, then back to 1; z stays 1.
			Go.to( ManSprite[2].transform, 0.5f, new GoTweenConfig().scale( new Vector3( 0.8f,0.8f,1f) ).onComplete(delegate(AbstractGoTween delegateTween) {
				EffectFlg[2] = true;
				ManEffect3();
			}));
		}
		if(EffectFlg[2] == true){
			Go.to( ManSprite[2].transform, 0.5f, new GoTweenConfig().scale( new Vector3( 1f,1f,1f) ).onComplete(delegate(AbstractGoTween delegateTween) {
				EffectFlg[2] = false;
				ManEffect3();
			}));
		}
	}
	
}
