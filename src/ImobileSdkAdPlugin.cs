/*
 * Computes ad banner margins from the screen size, DPI ratios stored in PlayerPrefs and the
 * GameObject's name, then creates the Android ad plugin, passes it the margins and optionally
 * shows the banner. ImobileBannerCreate has to run first, because Init builds the plugin object
 * and every other call returns early while it is null.
 */
using UnityEngine;

public class ImobileSdkAdPlugin : MonoBehaviour
{
    [System.Serializable]
    protected class Account
    {
        public imobileID android;
        public imobileID iOS;
    }

    [System.Serializable]
    protected class imobileID
    {
        public string publisher_id;
        public string media_id;
        public string spot_id;
        public string media_id_Tab;
        public string spot_id_Tab;
    }

    private enum DisplayPosition
    {
        Top_Center,
        Bottom_Center,
        Custom
    }

    /// <summary>
    /// Placement chosen in the inspector; Custom leaves the margins as they are.
    /// </summary>
    [SerializeField]
    private DisplayPosition displayposition;

    [SerializeField]
    protected Account account;
	
	
	//マージンを取るための変数
	int x = 0; //横
	int y = 0; //縦
	/// <summary>
	/// right and bottom are never assigned here, so they are sent as 0.
	/// </summary>
	int left = 0;
	int top = 0;
	int right = 0;
	int bottom = 0;

	
	//Show自動実行フラグ
	public bool automaticDisplay;
	
	
    private AndroidJavaObject plugin;
	
    // Use this for initialization
    void Start()
    {

    }

    //広告バナーの生成
    public void ImobileBannerCreate()
    { 	
		// PlayerPrefs.GetFloat returns 0 when the key is absent, which would give left = -320 for
		// the banner.
		float DpiRatio = PlayerPrefs.GetFloat("DpiRatio");
		float WebDpiRatio = PlayerPrefs.GetFloat("WebDpiRatio");
		
		string DeviceType = PlayerPrefs.GetString("Device");

		// The tablet ids overwrite the phone ids before Init reads them.
		if(DeviceType == "Tablet")
		{
		    account.android.media_id = account.android.media_id_Tab;
		    account.android.spot_id = account.android.spot_id_Tab;
		}

		//バナー320*50
		if(transform.name == "imobileAdBanner") 
		{		
			switch(displayposition)
			{
				case DisplayPosition.Top_Center:
				    // Example: with width 720 and DpiRatio 1, left is 720 - 320 = 400.
				    left = (int)(Screen.width * DpiRatio - 320);
					break;
				case DisplayPosition.Bottom_Center:
					// Example: with height 1280 and WebDpiRatio 2, top is 1280 - 100 = 1180.
					top  = (int)(Screen.height - (50 * WebDpiRatio));
					left = (int)(Screen.width * DpiRatio - 320);
					break;
				case DisplayPosition.Custom:
					break;
			}
		}
		else 
		//ビックバナー300*250
		if(transform.name == "imobileAdBigBanner")
			{		
				switch(displayposition)
				{
				case DisplayPosition.Top_Center:
					left = (int)(Screen.width * DpiRatio - 300);
					break;
				case DisplayPosition.Bottom_Center:
					
					top  = (int)(Screen.height - (250 * WebDpiRatio));
					left = (int)(Screen.width * DpiRatio - 300);

					break;
				case DisplayPosition.Custom:
					break;
				}
			}
				
			
        // Init must come before SetMargins, which does nothing while plugin is null.
        Init();
		SetMargins(left, top, right, bottom); //マージンを指定。
		if(automaticDisplay)
		{
			// The short Invoke delay runs Show after this method has returned.
			Invoke("Show",0.01f);
		}
    }

    public void Init()
    {
	plugin = new AndroidJavaObject("com.nra.unityplugin.ad.imobilesdk.imobilePlugin");
       	// Only the android credentials are passed to the plugin.
       	plugin.Call("Init", account.android.publisher_id, account.android.spot_id, account.android.media_id);
    }
	
    public void OnDestroy()
    {
	    if (plugin == null)
        {
            return;
        }

        plugin.Call("Destroy");
    }

    public void Show()
    {
        if (plugin == null)
        {
            return;
        }

        plugin.Call("Show");
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        if (plugin == null)
        {
            return;
        } 
        plugin.Call("SetMargins", left, top, right, bottom);
    }

    public void SetVisibility(bool v)
    {
        if (plugin == null)
        {
            return;
        }
        plugin.Call("SetVisibility", v);
    }
}
