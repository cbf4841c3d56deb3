using UnityEngine;
using System.Collections;

/// <summary>
/// On the object "NewFadeinAnime": fades its sprite in over the screen, then has StageManager
/// change the scene.
/// </summary>
public class NewFadein : MonoBehaviour {
	
	// ClearNum as StageManager.SceneMove takes it: 1 retry, 2 next stage, 3 Result.
	void Fadeout(int ClearNum)
	{
		StartCoroutine(GoAlpha255(GetComponent<tk2dSprite>(), 1f, ClearNum));
	}
	
	IEnumerator GoAlpha255(tk2dSprite sprite, float sec, int ClearNum)
	{
		float aTime = 0;
		
		sprite.renderer.enabled = true;
		while(aTime < sec)
		{
			aTime += Time.deltaTime;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
			yield return 0;
		}
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f);
		
		GameObject.Find("StageManager").SendMessage("SceneMove", ClearNum);
	}
}
