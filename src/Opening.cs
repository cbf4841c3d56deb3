/*
 * Plays the opening music, advances through picture and text sprite pairs on each SerifuChange
 * call, and loads scene st1 after the last pair. The fade coroutines change a sprite's alpha and
 * then run a callback.
 */
using UnityEngine;
using System.Collections;

public class Opening : MonoBehaviour {
	
	public tk2dSprite PictureSprite;
	public tk2dSprite FontSprite;
	int SerifuCnt;
	
	//Startは、ゲームオブジェクトが生成された時に実行されます
	void Start()
	{
		AudioController.PlayMusic("オープニング_ループ");
	}
	

	//画像とテキストを入れ替える
	public void SerifuChange()
	{

		// The first call shows pair 2, the second shows pair 3, the third loads st1, and further
		// calls do nothing.
		SerifuCnt++;
		
		if(SerifuCnt == 1)
		{
			PictureSprite.SetSprite("op_pic_2");
			FontSprite.SetSprite("op_story_2");
		}
		
		if(SerifuCnt == 2)
		{
			PictureSprite.SetSprite("op_pic_3");
			FontSprite.SetSprite("op_story_3");
		}
		
		if(SerifuCnt == 3)
		{
			Application.LoadLevel("st1");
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
            aTime += Time.deltaTime / 2;

            // Alpha falls from 1 to 0 whatever sec is.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);

            yield return 0;
        }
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
            // Only half of deltaTime is added each frame, so a fade with sec 0.5 runs about 1 s.
            aTime += Time.deltaTime / 2;

            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);

            yield return 0;
        }
        // The callback runs only once the loop ends; the coroutine then waits one more frame and
        // finishes.
        if (cb != null) cb();
        yield return 0;
    }
	
}
