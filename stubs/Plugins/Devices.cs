// Stand-ins for the device-side plug-ins: the ClockStone audio toolkit (sound is a device: nothing is
// played, the sound's name is printed), the unity-webview browser view, the native alert, the
// install check (this device has nothing installed) and the ad views (an ad service: they print and
// show or hide themselves). None of these is the real library or service.
using System;
using UnityEngine;

public class AudioObject : MonoBehaviour { }

public class AudioController : MonoBehaviour
{
	public static AudioObject Play(string audioID) { Debug.Log("[sound] " + audioID); return null; }
	public static AudioObject PlayMusic(string audioID) { Debug.Log("[music] " + audioID); return null; }
}

public class WebViewObject : MonoBehaviour
{
	public string url = "";
	public bool visible;
	Action<string> callback;

	public void Init(Action<string> cb = null) { callback = cb; }
	public void LoadURLWithData(string url) { this.url = url; Debug.Log("[webview] load " + url); }
	public void SetMargins(int left, int top, int right, int bottom)
	{
		Debug.Log(string.Format("[webview] margins {0} {1} {2} {3}", left, top, right, bottom));
	}
	public void SetVisibility(bool v) { visible = v; Debug.Log("[webview] " + (v ? "shown " : "hidden ") + url); }
}

public class NativeAlertObject
{
	public static void ShowAlert(string message) { Debug.Log("[alert] " + message); }
}

public class InstallCheckPlugin : MonoBehaviour
{
	public bool isInstalled(string packageName) { return false; }
}

public class AdViewStandIn : MonoBehaviour
{
	public bool visible;

	void Show(bool v, string call)
	{
		visible = v;
		if (renderer != null) renderer.enabled = v;
		Debug.Log("[ad] " + name + " " + call);
	}
	void DispStart() { Show(true, "DispStart"); }
	void AdcpcDisp() { Show(true, "AdcpcDisp"); }
	void AdViewDisp() { Show(true, "AdViewDisp"); }
	void VisibilityOn() { Show(true, "VisibilityOn"); }
	void VisibilityOff() { Show(false, "VisibilityOff"); }
}
