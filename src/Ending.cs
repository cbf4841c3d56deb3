/*
 * Plays the ending music and steps through a fixed sequence of picture and text sprite pairs,
 * loading the Result scene after the last pair. The two fade coroutines change a sprite's alpha
 * over time and then run a callback.
 */
using UnityEngine;
using System.Collections;

public class Ending : MonoBehaviour {
	
	public tk2dSprite PictureSprite;
	public tk2dSprite FontSprite;
	/// <summary>
	/// Counts SerifuChange calls; it starts at 0, so the first call shows the second pair.
	/// </summary>
	int SerifuCnt;
	
	//Startは、ゲームオブジェクトが生成された時に実行されます
	void Start()
	{
		AudioController.PlayMusic("エンディング_ループ");
	}
	

	//画像とテキストを入れ替える
	public void SerifuChange()
	{

		// Calls 1–3 show pairs 2–4, call 4 loads Result, and later calls match no branch.
		SerifuCnt++;
		
		if(SerifuCnt == 1)
		{
			PictureSprite.SetSprite("ed_pic_2");
			FontSprite.SetSprite("ed_story_2");
		}
		
		if(SerifuCnt == 2)
		{
			PictureSprite.SetSprite("ed_pic_3");
			FontSprite.SetSprite("ed_story_3");
		}
		
		if(SerifuCnt == 3)
		{
			PictureSprite.SetSprite("ed_pic_4");
			FontSprite.SetSprite("ed_story_4");
		}
		
		if(SerifuCnt == 4)
		{
			Application.LoadLevel("Result");
		}
	}




	 /// <summary>
    /// sprite を secかけて(a値を)フェードアウトしたのち、cbを実行するコルーチンです。
    /// </summary>
    public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
    {
        float aTime = 0.0f;

        while (aTime < sec)
        {
            // Adding half of deltaTime makes the fade last 2 × sec real seconds, so sec 1 takes
            // about 2 s.
            aTime += Time.deltaTime / 2;

            // Alpha runs from 1 down to 0. Example: with sec 1 and 1 s elapsed, aTime is 0.5 and
            // alpha is 0.5.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);

            yield return 0;
        }
        // With sec 0 or less the loop never runs and cb fires at once.
        if (cb != null) cb();
        yield return 0;
    }
	 /// <summary>
    /// sprite を secかけて(a値を)フェードインしたのち、cbを実行するコルーチンです。
    /// </summary>
    public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
    {
        float aTime = 0.0f;

        while (aTime < sec)
        {
            aTime += Time.deltaTime / 2;

            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);

            yield return 0;
        }
        if (cb != null) cb();
        yield return 0;
    }
	
}
