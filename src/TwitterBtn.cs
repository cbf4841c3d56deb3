/*
 * Fetches a message for the stored best score from a server, then opens a tweet-composing page
 * with that text URL-escaped.
 */
using UnityEngine;
using System.Collections;

public class TwitterBtn : MonoBehaviour {
	
	void start () {
	
	}
		
	void SendTwitterBtn () {
		
        StartCoroutine("sendTwitter");
	}
	
	public IEnumerator sendTwitter()
	{
		string getMessageUrl = "http://game-server.example/prison/twitter/str_a.php";
		WWWForm form = new WWWForm();
		form.AddField("com",0);
		form.AddField("point",PlayerPrefs.GetInt("MyScore"));
		
		WWW www = new WWW(getMessageUrl,form);
		yield return www;
		Debug.Log(www.text);
		string format = "https://twitter.com/intent/tweet?&text={0}" ;
		// The whole response body becomes the tweet text.
		string url = string.Format(format , WWW.EscapeURL(www.text));
		Application.OpenURL(url);
	}
}
