/*
 * Fetches a settings XML document over HTTP and copies the values of elements under the settings
 * root into PlayerPrefs for other code to read. Some values are parsed as integers and the rest
 * are stored as strings. The method first logs whether the last fetch was within updateRag
 * minutes, records the current time as the new fetch time, and then loads the document
 * synchronously through an XmlReader. Each setting is read from the first matching node only, and
 * the PlayerPrefs key does not always match the element name.
 */
using UnityEngine;
using System;
using System.Xml;

public class LoadXml : MonoBehaviour 
{
	string XMLFilePath;
	string VERSION;
	int actadRate;
	int escapeiconmode;																//エスケープアイコン(0非表示1表示)
	int reviewdisp;																	//レビュー誘導(0非表示1表示)
	int ewallmode;																	//エンドウォール(0非表示1表示)
	int ewallrate;
	
	string adEnable;																//広告(0非表示1表示)
	string bannermode;																//バナー(0非表示1表示)
	string bigbannermode;															//ビッグバナー(0非表示1表示)
	string iconadmode;																//フルアイコン(0非表示1表示)
	string wallmode;																//エンドウォール(0非表示1表示)
	string onpausead;																//一時停止時の広告(0非表示1表示)
	int colliderpos;																//ゲーム内ポーズ(0がスタート時非表示)
	int toolpos;																	//ツール(0非表示)
	int cursorpos;																	//カーソル(0が最初から表示)
	
	/// <summary>
	/// Offset in minutes added to the current time; -1 compares the last fetch time against one
	/// minute ago.
	/// </summary>
	int updateRag = -1;
	private XmlDocument doc;
	private XmlNodeList nodeListtext;
	private bool initCheckFlg = false;
	
	
	void LoadingXml()
	{
		//XML読みに行く
		//---------------------------------------------------
		XMLFilePath = "http://game-server.example/catroom/init_and.php?version=100";
		
		
		
		Debug.Log("XMLFilePath" + XMLFilePath);
		Debug.Log("XMLFilePath" + XMLFilePath);
		
		Debug.Log("LoadXml:before_15min=" + DateTime.Now.AddMinutes(updateRag).ToString());
		// The default "01/01/2000 00:00:00" applies until a fetch time has been stored;
		// DateTime.Parse reads it with the current culture.
		Debug.Log("LoadXml:prefsdate=" + DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00")));
		Debug.Log("compeaaaaaaaaaa=" + DateTime.Compare(DateTime.Now.AddMinutes(updateRag),DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00"))));
			
			// A negative result means the stored fetch time is later than now minus one minute.
			if(DateTime.Compare(DateTime.Now.AddMinutes(updateRag),DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00"))) < 0)
			{
				Debug.Log(" LoadXml:dont update");
			}
			else
			{
				Debug.Log("LoadXml:start update");
			}
			
			// Saved with DateTime.Now.ToString() so the next run can read it back with
			// DateTime.Parse.
			PlayerPrefs.SetString("getSettingXmlTime",DateTime.Now.ToString());
			
			//ファイルを読み込む
			doc = new XmlDocument();
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// Any DTD in the response is skipped rather than processed; under the default Prohibit
			// setting a DOCTYPE would make loading throw.
			readerSettings.DtdProcessing = DtdProcessing.Ignore;
			// XmlReader.Create with a URL downloads the document and blocks until it is read; a
			// network or parse failure throws out of this method.
			using (XmlReader reader = XmlReader.Create(XMLFilePath, readerSettings))
			{
				doc.Load(reader);
			}
    		 
			
		//広告レート初期化
		//---------------------------------------------------

		//remoteインジケータースワイプレート
    	nodeListtext = doc.SelectNodes("settings/actadrate");
    		
			Debug.Log("actadRate=" + nodeListtext[0].InnerText);
    		
    		// Example: the text "3" stores 3 under actadRate, while "abc" fails TryParse and
    		// leaves the earlier stored value untouched.
    		if(int.TryParse(nodeListtext[0].InnerText, out actadRate))
            {
            	PlayerPrefs.SetInt("actadRate",actadRate);
			}
			
		

		
		//インジケーターパッケージ初期化
		//---------------------------------------------------
	
		//宣伝するパッケージ名
    	nodeListtext = doc.SelectNodes("settings/actadpackage");
    		
			Debug.Log("actadPackage=" + nodeListtext[0].InnerText);
    		// Stored as raw text without any parsing or validation.
    		PlayerPrefs.SetString("actadPackage",nodeListtext[0].InnerText);
			
		
		
		//エスケープページ初期化
		//---------------------------------------------------

		//escapeiconmode
    	nodeListtext = doc.SelectNodes("settings/escapeiconmode");
    		
			Debug.Log("escapeiconmode=" + nodeListtext[0].InnerText);
    		
    		if(int.TryParse(nodeListtext[0].InnerText, out escapeiconmode))
            {
            	PlayerPrefs.SetInt("escapeiconmode",escapeiconmode);
			}
			
		
		//レビュー誘導
		//---------------------------------------------------

		//reviewdisp
    	nodeListtext = doc.SelectNodes("settings/reviewdisp");
    		
			Debug.Log("reviewdisp=" + nodeListtext[0].InnerText);
    		
    		if(int.TryParse(nodeListtext[0].InnerText, out reviewdisp))
            {
            	PlayerPrefs.SetInt("reviewdisp",reviewdisp);
			}
			
		
		//レビューURL
    	nodeListtext = doc.SelectNodes("settings/reviewurl");

			Debug.Log("reviewurl=" + nodeListtext[0].InnerText);

    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("reviewurl",nodeListtext[0].InnerText);
			}
		
		
		//LINE URL
		
		
		nodeListtext = doc.SelectNodes("settings/lineurl");
		
		Debug.Log("lineurl=" + nodeListtext[0].InnerText);
		
		if(nodeListtext[0].InnerText != null)
			{
				PlayerPrefs.SetString("lineurl",nodeListtext[0].InnerText);
			}	
		
		
		//エンドウォール初期化
		//---------------------------------------------------
		
		//広告
    	nodeListtext = doc.SelectNodes("settings/adenable");
    		
			Debug.Log("adEnable=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("adEnable",nodeListtext[0].InnerText);
			}
			
			
		//バナー
    	nodeListtext = doc.SelectNodes("settings/bannermode1");
    		
			Debug.Log("bannermode1=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	// The element bannermode1 is saved under the key BannerMode1. The other string
            	// modes are renamed in the same way: BannerMode2, BigBannerMode, IconadMode,
            	// WallMode, OnPauseAd and AttackMode.
            	PlayerPrefs.SetString("BannerMode1",nodeListtext[0].InnerText);
			}
				
		//バナー
    	nodeListtext = doc.SelectNodes("settings/bannermode2");
    		
			Debug.Log("bannermode2=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("BannerMode2",nodeListtext[0].InnerText);
			}	
		
		//ビッグバナー
    	nodeListtext = doc.SelectNodes("settings/bigbannermode");
    		
			Debug.Log("bigbannermode=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("BigBannerMode",nodeListtext[0].InnerText);
			}	
		
		//アイコン　転がりつづける広告
    	nodeListtext = doc.SelectNodes("settings/iconadmode");
    		
			Debug.Log("iconadmode=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("IconadMode",nodeListtext[0].InnerText);
			}	
		
		//エンドウォール　読込み完了＆エンドウォール広告
    	nodeListtext = doc.SelectNodes("settings/wallmode");
    		
			Debug.Log("wallmode=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("WallMode",nodeListtext[0].InnerText);
			}	
		
		//エンドウォール　ポーズ中広告
    	nodeListtext = doc.SelectNodes("settings/onpausead");
    		
			Debug.Log("onpausead=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("OnPauseAd",nodeListtext[0].InnerText);
			}	
			
			//colliderpos
 	    	nodeListtext = doc.SelectNodes("settings/colliderpos");
    		
				Debug.Log("colliderpos=" + nodeListtext[0].InnerText);
    		
    		// Integer settings follow the same rule as actadRate: a non-numeric value keeps the
    		// int saved earlier.
    		if(int.TryParse(nodeListtext[0].InnerText, out colliderpos))
            {
            	PlayerPrefs.SetInt("colliderpos",colliderpos);
			}
			
			
			
			
			
			//ewallmode
 	    	nodeListtext = doc.SelectNodes("settings/ewallmode");
    		
				Debug.Log("ewallmode=" + nodeListtext[0].InnerText);
    		
    		if(int.TryParse(nodeListtext[0].InnerText, out ewallmode))
            {
            	PlayerPrefs.SetInt("ewallmode",ewallmode);
			}
			
			
			//ewallmrate
 	    	nodeListtext = doc.SelectNodes("settings/ewallrate");
    		
				Debug.Log("ewallrate=" + nodeListtext[0].InnerText);
    		
    		if(int.TryParse(nodeListtext[0].InnerText, out ewallrate))
            {
            	PlayerPrefs.SetInt("ewallrate",ewallrate);
			}
		//エンドウォール初期化
		//---------------------------------------------------

			//tool
 	    	nodeListtext = doc.SelectNodes("settings/toolpos");
    		
				Debug.Log("toolpos=" + nodeListtext[0].InnerText);
    		
    		if(int.TryParse(nodeListtext[0].InnerText, out toolpos))
            {
            	PlayerPrefs.SetInt("toolpos",toolpos);
			}
			
			//cursor
 	    	nodeListtext = doc.SelectNodes("settings/cursorpos");
    		
				Debug.Log("cursorpos=" + nodeListtext[0].InnerText);
    		
    		if(int.TryParse(nodeListtext[0].InnerText, out cursorpos))
            {
            	PlayerPrefs.SetInt("cursorpos",cursorpos);
			}
		
		//攻撃モード
    	nodeListtext = doc.SelectNodes("settings/attackmode");
    		
			Debug.Log("attackmode=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	PlayerPrefs.SetString("AttackMode",nodeListtext[0].InnerText);
			}

		//ヒント
    	nodeListtext = doc.SelectNodes("settings/hintreview");
    		
			Debug.Log("hintreview=" + nodeListtext[0].InnerText);
			
    		if(nodeListtext[0].InnerText != null)
            {
            	// hintreview, like reviewurl and lineurl, keeps its element name as the key.
            	PlayerPrefs.SetString("hintreview",nodeListtext[0].InnerText);
			}
			
		
	}
}
