using UnityEngine;
using System.Collections;

/// <summary>
/// Shows and hides the ads of a scene. Every call acts only while adEnable is "adon" and the ad's
/// mode from the settings XML is "1"; Banner3 has no mode of its own.
/// </summary>
public class AdManager : MonoBehaviour {
	public bool BannerVisible;
	public bool Banner2Visible;
	public bool Banner3Visible;
	public bool BigBannerVisible;
	public bool IconVisible;
	
	ImobileSdkAdPlugin Banner;
	ImobileSdkAdPlugin BigBanner;
	GameObject Banner2;
	GameObject Banner3;
	GameObject Icon;
	
	void Awake()
	{
		Banner2 = GameObject.Find("AdBanner2");
		Banner3 = GameObject.Find("AdBanner3");
		Icon = GameObject.Find("AdIcon");
		
		Banner = BannerCreate("imobileAdBanner");
		BigBanner = BannerCreate("imobileAdBigBanner");
	}
	
	void Start()
	{
		// Normal play shows the banner.
		AdShowBanner();
	}
	
	ImobileSdkAdPlugin BannerCreate(string Name)
	{
		GameObject Obj = GameObject.Find(Name);
		if(Obj == null || PlayerPrefs.GetString("adEnable") != "adon")
		{
			return null;
		}
		ImobileSdkAdPlugin Plugin = Obj.GetComponent<ImobileSdkAdPlugin>();
		Plugin.ImobileBannerCreate();
		return Plugin;
	}
	
	/// <summary>
	/// Shows or hides one ad, through the SDK banner or else the ad view object, and returns its
	/// new state; Visible stays as it was when the settings forbid it or the ad is missing.
	/// </summary>
	bool AdSet(ImobileSdkAdPlugin Plugin, GameObject View, string Mode, bool Show, bool Visible)
	{
		if(PlayerPrefs.GetString("adEnable") != "adon")
		{
			return Visible;
		}
		if(Mode != null && PlayerPrefs.GetString(Mode) != "1")
		{
			return Visible;
		}
		
		if(Plugin != null)
		{
			Plugin.SetVisibility(Show);
			return Show;
		}
		if(View != null)
		{
			View.SendMessage(Show ? "VisibilityOn" : "VisibilityOff");
			return Show;
		}
		return Visible;
	}
	
	public void AdShowBanner()
	{
		BannerVisible = AdSet(Banner, null, "BannerMode1", true, BannerVisible);
	}
	
	public void AdHideBanner()
	{
		BannerVisible = AdSet(Banner, null, "BannerMode1", false, BannerVisible);
	}
	
	public void AdShowBanner2()
	{
		Banner2Visible = AdSet(null, Banner2, "BannerMode2", true, Banner2Visible);
	}
	
	public void AdHideBanner2()
	{
		Banner2Visible = AdSet(null, Banner2, "BannerMode2", false, Banner2Visible);
	}
	
	public void AdShowBanner3()
	{
		Banner3Visible = AdSet(null, Banner3, null, true, Banner3Visible);
	}
	
	public void AdHideBanner3()
	{
		Banner3Visible = AdSet(null, Banner3, null, false, Banner3Visible);
	}
	
	public void AdShowBigBanner()
	{
		BigBannerVisible = AdSet(BigBanner, null, "BigBannerMode", true, BigBannerVisible);
	}
	
	public void AdHideBigBanner()
	{
		BigBannerVisible = AdSet(BigBanner, null, "BigBannerMode", false, BigBannerVisible);
	}
	
	public void AdShowIcon()
	{
		IconVisible = AdSet(null, Icon, "IconadMode", true, IconVisible);
	}
	
	public void AdHideIcon()
	{
		IconVisible = AdSet(null, Icon, "IconadMode", false, IconVisible);
	}
	
	/// <summary>
	/// Called just before every scene change. The big banner stays, since the stage clear shows it
	/// right before.
	/// </summary>
	public void SceanMove()
	{
		AdHideBanner();
		AdHideBanner2();
		AdHideBanner3();
		AdHideIcon();
	}
}
