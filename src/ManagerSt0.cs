/*
 * Stage 0 controller whose only action sends "DoorClose" to the door. GoAlpha0 and GoAlpha255 are
 * coroutines that fade a sprite's alpha out or in, keeping its RGB, then run an optional callback.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Stage 0 has no gimmick except closing the door.
/// </summary>
public class ManagerSt0 : MonoBehaviour
{
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public Door DoorObj;
	// Use this for initialization
	void Start ()
	{
	}

	void UseItem(string SpriteName)
	{
		
	}
	
	private void GimmicAction(string GimmicName)
	{
		if(GimmicName == "DoorClose"){
			DoorObj.DoorMove();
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
		// With sec at 0 or less, the loop is skipped and the callback runs at once.
		while(aTime < sec)
		{
			// Halving deltaTime makes a fade take 2*sec seconds, so sec 1 gives about 2 s.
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
