/*
 * Runs the result scene: on start it shows each cat object, from index 42 on, whose saved key
 * exists, and after a short delay posts the saved hash, score and os value to a server. The two
 * fade coroutines change a sprite's alpha over time and then run a callback.
 */
using UnityEngine;
using System.Collections;

public class ResultManager : MonoBehaviour{
	
	public GameObject[] CatObj;
	void Start()
	{
	StartCoroutine(boot());
	
	//猫描画
	for (int i=42; i < CatObj.Length; i++) {
		
		// Keys are one-based, so index 42 checks key Cat43.
		if(PlayerPrefs.HasKey("Cat"+(i+1)))
		{
			CatObj[i].renderer.enabled = true;
		}
		
	}
   }
   public IEnumerator boot()
    {
        // Posting is delayed by 0.3 s after the scene starts.
        yield return new WaitForSeconds(0.3f);
		
		// Started as its own coroutine, so boot does not wait for the post to finish.
		StartCoroutine(logToServer());
		
        yield return 0;
    }
	private IEnumerator logToServer() {
		WWWForm form= new WWWForm();
		// A missing key reads as 0, so each field is sent even if it was never saved.
		form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
		form.AddField("MyScore", PlayerPrefs.GetInt("MyScore"));
		form.AddField("os", PlayerPrefs.GetInt("os"));
		// The cleared stage is always sent as 21.
		form.AddField("clearstage", 21);
		
		WWW www = new WWW("http://game-server.example/catroom/clear_update.php",form);
		// The response is not read, so a failed post produces no message.
		yield return www;
	}
	
	  public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
    {
        float aTime = 0.0f;

        while (aTime < sec)
        {
            // Halving deltaTime stretches the fade to about 2 × sec seconds.
            aTime += Time.deltaTime / 2;

            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (sec - aTime) / sec);

            yield return 0;
        }
        // cb runs once, after the last frame of the fade.
        if (cb != null) cb();
        yield return 0;
    }
	 public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
    {
        float aTime = 0.0f;

        while (aTime < sec)
        {
            aTime += Time.deltaTime / 2;

            // Example: with sec 1, after 1 s aTime is 0.5 and alpha is 0.5.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);

            yield return 0;
        }
        if (cb != null) cb();
        yield return 0;
    }
}
