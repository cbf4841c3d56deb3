/*
 * Runs one stage's gimmicks. Start registers the cat animator's frame-event handler and calls
 * DoorObj.Flg(true). GimmicAction plays the cat animation or moves the door for a matching gimmick
 * name. The handler switches the cat's collider off and on at frame events. GoAlpha0 and
 * GoAlpha255 fade a sprite's alpha out or in, then run a callback.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerSt1 : MonoBehaviour
{
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	public tk2dSpriteAnimator CatAnime;
	
	// Use this for initialization
	void Start ()
	{
		// Plain assignment replaces any handler already set, so only this method receives this
		// animator's frame events.
		CatAnime.AnimationEventTriggered = HandledAnimationEvent;
		DoorObj.Flg(true);
	}

	void UseItem(string SpriteName)
	{
		
	}
	
	private void GimmicAction(string GimmicName)
	{
		if(GimmicName == "Cat"){
			CatAnime.Play();
		}
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
		}
		Debug.Log(GimmicName);
	}
	
	private void HandledAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		if(clip.name == "Cat2"){
			tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
			// Between the Push and PushEnd frames of clip Cat2 the collider is off, so raycast
			// taps miss the cat while that part plays; other clips leave the collider alone.
			if(frame.eventInfo == "Push"){
				CatAnime.collider.enabled = false;
			}
			if(frame.eventInfo == "PushEnd"){
				CatAnime.collider.enabled = true;
			}
		}
	}
	

	
	public void BackBtnAction()
	{
	}
	
	public void ItemUseFlgOff(string SpriteName)
	{
	}
	
	#region アルファ変化
	public IEnumerator GoAlpha0(tk2dSprite sprite,float sec, Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			// Halving deltaTime makes the fade last about twice sec seconds. With sec at 0 or
			// below the loop is skipped, the color is untouched and the callback runs on the first
			// step.
			aTime += Time.deltaTime /2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);
			yield return 0;
		}
		if (cb != null) cb.Invoke();
		yield return 0;
	}
	
	public IEnumerator GoAlpha255(tk2dSprite sprite,float sec, Action cb)
	{
		float aTime = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime /2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
			yield return 0;
		}
		if (cb != null) cb.Invoke();
		yield return 0;
	}
	#endregion
}
