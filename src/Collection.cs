/*
 * Runs a cat-collection screen from PlayerPrefs. Start checks the keys "Cat1" to "Cat51" and, for
 * each one present, turns the entry's sprite white, enables its collider and sets its name label.
 * When the count of found keys reaches 50, Start writes "Cat51" itself, and the same pass then
 * finds it. Entries are spread over six page objects, and CollectionChange steps between them
 * using ChangeCnt as the current page index, toggling the two DirBtn arrows at the ends. CatUp
 * fills and opens a detail popup shown through UpBgObj, CatUpClose hides it, and SceneMove leaves
 * for the title or stage-select scene.
 */
using UnityEngine;

public class Collection : MonoBehaviour {

	//Ui Set
	public UISprite[] CatSprite;
	public UILabel[] CatNameLabel;

	/// <summary>
	/// CatUp writes the selected cat's sprite, name and description into these; UpBgObj is the
	/// object it shows and CatUpClose hides.
	/// </summary>
	public UISprite CatUpSprite;
	public UILabel CatUpNameLabel;
	public UILabel CatUpInfoLabel;
	public GameObject UpBgObj;

	/// <summary>
	/// Judged by where CollectionChange toggles them, DirBtn[0] is the page-back arrow and
	/// DirBtn[1] the page-forward arrow; CatGroupeObj holds pages 0 to 5, and each step hides one
	/// and shows its neighbour.
	/// </summary>
	public UISprite[] DirBtn;
	public GameObject[] CatGroupeObj;
	//Value
	int ChangeCnt;
	/// <summary>
	/// ChangeCnt (above) is the index in CatGroupeObj of the shown page, starting at 0; GetCnt
	/// counts how many Cat keys Start found.
	/// </summary>
	int GetCnt;

	// Use this for initialization
	void Start () {
		// The screen opens on page 0, so the back arrow starts disabled; CollectionChange enables
		// it again when the page leaves 0.
		MyException.Disable(DirBtn[0]);

		// Walks cat numbers 1 to 51, where index i is the number minus one. It reads PlayerPrefs
		// directly rather than through Crypt, so the keys are the plain strings "Cat1" to "Cat51",
		// and only a key's presence matters, not its value.
		for(int i = 0; i < 51; i++) {
			if(PlayerPrefs.HasKey("Cat" + (i+1))) {
				GetCnt++;
				// Fires once, on the key that brings the count to 50. Example: with Cat1 to Cat50
				// all present, this happens at i = 49, writes Cat51 and unlocks entry 50. The next
				// pass, i = 50, then finds Cat51, sets its label and counts it, which leaves
				// GetCnt at 51.
				if(GetCnt == 50) {
					PlayerPrefs.SetString("Cat51", "Get");
					CatSprite[50].color = new Color(1, 1, 1);
					CatSprite[50].collider2D.enabled = true;
				}
				// Only found entries are changed here: the white tint leaves the sprite untinted
				// and the enabled collider lets input hit it, while entries that are not found
				// keep whatever state the scene gave them.
				CatSprite[i].color = new Color(1, 1, 1);
				CatSprite[i].collider2D.enabled = true;
				Debug.Log(i);
				// Maps cat number i + 1 to the text shown under entry i; because this runs only
				// for found keys, the labels of entries that are not found keep their scene text.
				switch(i + 1) {
					case 1:
						CatNameLabel[i].text = "あめしょ";
						break;
					case 2:
						CatNameLabel[i].text = "かーる";
						break;
					case 3:
						CatNameLabel[i].text = "あびー";
						break;
					case 4:
						CatNameLabel[i].text = "おっしー";
						break;
					case 5:
						CatNameLabel[i].text = "さいべりあん";
						break;
					case 6:
						CatNameLabel[i].text = "ぷーら";
						break;
					case 7:
						CatNameLabel[i].text = "とりゅ−";
						break;
					case 8:
						CatNameLabel[i].text = "しゃむ";
						break;
					case 9:
						CatNameLabel[i].text = "てぃっしゅ";
						break;
					case 10:
						CatNameLabel[i].text = "じゃん";
						break;
					case 11:
						CatNameLabel[i].text = "ぶり";
						break;
					case 12:
						CatNameLabel[i].text = "ひまらやん";
						break;
					case 13:
						CatNameLabel[i].text = "べんさん";
						break;
					case 14:
						CatNameLabel[i].text = "ぺるしゃ";
						break;
					case 15:
						CatNameLabel[i].text = "まんちかん";
						break;
					case 16:
						CatNameLabel[i].text = "じゃがいも";
						break;
					case 17:
						CatNameLabel[i].text = "らぐー";
						break;
					case 18:
						CatNameLabel[i].text = "まふぃん";
						break;
					case 19:
						CatNameLabel[i].text = "ろしあん";
						break;
					case 20:
						CatNameLabel[i].text = "すふぃんくす";
						break;
					case 21:
						CatNameLabel[i].text = "ばーみー";
						break;
					case 22:
						CatNameLabel[i].text = "ぼんべ";
						break;
					case 23:
						CatNameLabel[i].text = "たーきー";
						break;
					case 24:
						CatNameLabel[i].text = "まんくす";
						break;
					case 25:
						CatNameLabel[i].text = "そまり";
						break;
					case 26:
						CatNameLabel[i].text = "ぼぶ";
						break;
					case 27:
						CatNameLabel[i].text = "わいや";
						break;
					case 28:
						CatNameLabel[i].text = "らぱーま";
						break;
					case 29:
						CatNameLabel[i].text = "といがー";
						break;
					case 30:
						CatNameLabel[i].text = "まう";
						break;
					case 31:
						CatNameLabel[i].text = "ちっく";
						break;
					case 32:
						CatNameLabel[i].text = "ばーまん";
						break;
					case 33:
						CatNameLabel[i].text = "さばんな";
						break;
					case 34:
						CatNameLabel[i].text = "せるか";
						break;
					case 35:
						CatNameLabel[i].text = "ぴくしー";
						break;
					case 36:
						CatNameLabel[i].text = "にーず";
						break;
					case 37:
						CatNameLabel[i].text = "でっかいぼぶ";
						break;
					case 38:
						CatNameLabel[i].text = "みけ";
						break;
					case 39:
						CatNameLabel[i].text = "さびー";
						break;
					case 40:
						CatNameLabel[i].text = "ちんちら";
						break;
					case 41:
						CatNameLabel[i].text = "ぱーてぃねこ";
						break;
					case 42:
						CatNameLabel[i].text = "にんじゃ";
						break;
					case 43:
						CatNameLabel[i].text = "長くつねこ";
						break;
					case 44:
						CatNameLabel[i].text = "おゆうぎねこ";
						break;
					case 45:
						CatNameLabel[i].text = "おそうじねこ";
						break;
					case 46:
						CatNameLabel[i].text = "ケーキねこ";
						break;
					case 47:
						CatNameLabel[i].text = "かげねこ";
						break;
					case 48:
						CatNameLabel[i].text = "ゆうれいねこ";
						break;
					case 49:
						CatNameLabel[i].text = "らすぼすねこ";
						break;
					case 50:
						CatNameLabel[i].text = "かんとく";
						break;
					case 51:
						CatNameLabel[i].text = "ありがとねこ";
						break;

				}
			}
		}
	}
	

	/// <summary>
	/// Moves one page for Move "Right" or "Left"; any other value only plays the sound. Each step
	/// hides the page being left and shows the new one. Example: Right from page 2 makes ChangeCnt
	/// 3, hides CatGroupeObj[2] and shows CatGroupeObj[3]. The counter changes before any check,
	/// and a value outside 0 to 5 matches no branch, so the pages stay as they are.
	/// </summary>
	public void CollectionChange(string Move) {
		AudioController.Play ("ジナンに話しかける");
		if(Move == "Right") {
			ChangeCnt++;
			// Leaving page 0 is when the back arrow becomes usable again.
			if(ChangeCnt == 1) {
				MyException.Enable(DirBtn[0]);
				CatGroupeObj[0].SetActive(false);
				CatGroupeObj[1].SetActive(true);
			}
			if(ChangeCnt == 2) {
				CatGroupeObj[1].SetActive(false);
				CatGroupeObj[2].SetActive(true);
			}
			if(ChangeCnt == 3) {
				CatGroupeObj[2].SetActive(false);
				CatGroupeObj[3].SetActive(true);
			}
			if(ChangeCnt == 4) {
				CatGroupeObj[3].SetActive(false);
				CatGroupeObj[4].SetActive(true);
			}
			// Page 5 is the last of the six, so the forward arrow is disabled on arrival.
			if(ChangeCnt == 5) {
				MyException.Disable(DirBtn[1]);
				CatGroupeObj[4].SetActive(false);
				CatGroupeObj[5].SetActive(true);
			}
		}
		else if(Move == "Left") {
			ChangeCnt--;
			// Back on page 0, the back arrow is disabled again, matching its state after Start.
			if(ChangeCnt == 0) {
				MyException.Disable(DirBtn[0]);
				CatGroupeObj[0].SetActive(true);
				CatGroupeObj[1].SetActive(false);
			}
			if(ChangeCnt == 1) {
				CatGroupeObj[1].SetActive(true);
				CatGroupeObj[2].SetActive(false);
			}
			if(ChangeCnt == 2) {
				CatGroupeObj[2].SetActive(true);
				CatGroupeObj[3].SetActive(false);
			}
			if(ChangeCnt == 3) {
				CatGroupeObj[3].SetActive(true);
				CatGroupeObj[4].SetActive(false);
			}
			// Coming back from page 5 re-enables the forward arrow that was disabled on arrival
			// there.
			if(ChangeCnt == 4) {
				MyException.Enable(DirBtn[1]);
				CatGroupeObj[4].SetActive(true);
				CatGroupeObj[5].SetActive(false);
			}

		}
	}

	/// <summary>
	/// "Home" loads the Title scene and "Select" loads StageSelect, each after the same button
	/// sound; any other name does nothing, not even the sound.
	/// </summary>
	public void SceneMove(string Name) {
		if(Name == "Home") {
			AudioController.Play ("ジナンに話しかける");

			Application.LoadLevel("Title");
		}
		if(Name == "Select") {
			AudioController.Play ("ジナンに話しかける");
			Application.LoadLevel("StageSelect");
		}
	}

	/// <summary>
	/// Only hides the popup; the sprite and labels keep the last cat's content until CatUp writes
	/// over them.
	/// </summary>
	public void CatUpClose() {
		AudioController.Play("btn_メニュー_閉じる");
		UpBgObj.SetActive(false);
	}

	/// <summary>
	/// Shows the popup before matching, so an unknown CatName opens it with the previous cat's
	/// content. CatName is used directly as the sprite name, so each case needs a sprite of exactly
	/// that name in the atlas that CatUpSprite draws from.
	/// </summary>
	public void CatUp(string CatName) {
		AudioController.Play("btn_メニュー_開く");
		UpBgObj.SetActive(true);
		switch(CatName) {
			case "cat1":
				CatUpSprite.spriteName = CatName;
				// Sizes the widget to the new sprite's own pixel dimensions, so the image does not
				// keep the size of the previously shown cat.
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "あめしょ";
				CatUpInfoLabel.text = "あめりかんなショートヘアのねこ。\nおさんぽがすき。";
				break;
			case "cat2":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "かーる";
				CatUpInfoLabel.text = "耳がカールしてるねこ。\nちょっとねむい。";
				break;
			
			case "cat3":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "あびー";
				CatUpInfoLabel.text = "赤毛のやんちゃねこ。\nひっくり返ってかまってのぽーず。";
				break;
			case "cat4":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "おっしー";
				CatUpInfoLabel.text = "動くものには、すかさずねこパンチ。\nからだの模様がちょっとおしゃれ。";
				break;
			case "cat5":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "さいべりあん";
				CatUpInfoLabel.text = "登るのが大好きなねこ。\nきょうも何かに登ってる。";
				break;
			case "cat6":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぷーら";
				CatUpInfoLabel.text = "毛がすべすべで気もちいい。\nちょっと甘えんぼう。";
				break;
			case "cat7":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "とりゅ−";
				CatUpInfoLabel.text = "がまん強いねこ。\nでも食べ物の前では、よくぼうに素直。";
				break;
			case "cat8":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "しゃむ";
				CatUpInfoLabel.text = "王さまの近くに、よくいる感じのねこ。\nなんか貴族っぽい…かもしれない。";
			break;
			case "cat9":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "てぃっしゅ";
				CatUpInfoLabel.text = "耳が、ぺたんとしているねこ。\nおひるねが好き。";
			break;
			case "cat10":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "じゃん";
				CatUpInfoLabel.text = "もっふもふ！もっふもふ！\nおとなしくて、ちょっぴりさみしがり屋。";
			break;
			case "cat11":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぶり";
				CatUpInfoLabel.text = "のんびりさん。…とみせかけて\nじつはすご腕のネズミはんたー。";
			break;
			case "cat12":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ひまらやん";
				CatUpInfoLabel.text = "たぬきじゃないよ、ねこだよ。\nゴロゴロするのが好き。";
			break;
			case "cat13":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "べんさん";
				CatUpInfoLabel.text = "ヒョウみたいな模様をしている。\n高いところと水あそびが大すき。";
			break;
			case "cat14":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぺるしゃ";
				CatUpInfoLabel.text = "ふさふさの毛をしてる、おじーちゃん。\n喋りだしそうに見えて、やっぱり喋らない。";
			break;
			case "cat15":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "まんちかん";
				CatUpInfoLabel.text = "足が短いねこ。\n明るく元気なお茶目さん。";
			break;
			case "cat16":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "じゃがいも";
				CatUpInfoLabel.text = "ワイルドな毛の人なつこいねこ。\n長くてふさふさのしっぽが、じまん。";
			break;
			case "cat17":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "らぐー";
				CatUpInfoLabel.text = "やさしくて、飼い主にじゅうじゅん。\n狩りよりお昼寝のほうが好き。";
			break;
			case "cat18":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "まふぃん";
				CatUpInfoLabel.text = "あたまがよくて、にんげんが好き。\nさわりごこちの良い、長い毛をもってる。";
			break;
			case "cat19":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ろしあん";
				CatUpInfoLabel.text = "さみしがりの、つんでれさん。\nくーるびゅーてぃ…？";
			break;
			case "cat20":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "すふぃんくす";
				CatUpInfoLabel.text = "全身に毛がないねこ。\nこうきしんおうせいで、遊ぶの大すき。";
			break;
			case "cat21":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ばーみー";
				CatUpInfoLabel.text = "茶色い、すべすべな毛のねこ。\nちいさな声で、やさしいせいかく。";
			break;
			case "cat22":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぼんべ";
				CatUpInfoLabel.text = "つやつやの黒いぼでぃ。\nやみ夜に光る金色の目が、かっこいい。";
			break;
			case "cat23":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "たーきー";
				CatUpInfoLabel.text = "右と左で目の色がちがうねこ。\n自由気まま、まいぺーす。";
			break;
			case "cat24":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "まんくす";
				CatUpInfoLabel.text = "しっぽの短いねこ。\nちょっぴり、ひっこみじあん。";
			break;
			case "cat25":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "そまり";
				CatUpInfoLabel.text = "きれいな赤毛のねこ。\n今日も陽気におさんぽおさんぽ。";
			break;
			case "cat26":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぼぶ";
				CatUpInfoLabel.text = "しっぽが短くて、クルってしてる。\n箱をみると、うずうずするらしい。";
			break;
			case "cat27":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "わいや";
				CatUpInfoLabel.text = "かたくてちぢれた毛をしてる。\nちょっぴり、ぷらいどが高め。";
			break;
			case "cat28":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "らぱーま";
				CatUpInfoLabel.text = "毛が、やわらかくて巻き巻き。\nのんびり甘えんぼうさん。";
			break;
			case "cat29":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "といがー";
				CatUpInfoLabel.text = "わいはトラや！\nトラになるんや！";
			break;
			case "cat30":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "まう";
				CatUpInfoLabel.text = "背中に水玉もようがあるねこ。\nなぜかよく目があう…。";
			break;
			case "cat31":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ちっく";
				CatUpInfoLabel.text = "お鼻のつぶれた足のみじかいねこ。\nちょっぴりこわがり。";
			break;
			case "cat32":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ばーまん";
				CatUpInfoLabel.text = "手足の色がちがうねこ。\nどっしりしたからだの、じょうぶなこ。";
			break;
			case "cat33":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "さばんな";
				CatUpInfoLabel.text = "大きなからだの、やせいみあふれるねこ。\n足がながいし、胴もながい。どや。";
			break;
			case "cat34":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "せるか";
				CatUpInfoLabel.text = "くるくるまきまきの毛。\nやんちゃであまえんぼさん。";
			break;
			case "cat35":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぴくしー";
				CatUpInfoLabel.text = "がんじょうで、じょうぶなからだのねこ。\nしっぽがちょっぴり、みじかめ。";
			break;
			case "cat36":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "にーず";
				CatUpInfoLabel.text = "すらっとしたからだの、びじんさん。\n見た目とはちがって、おちゃめな一面も。";
			break;
			case "cat37":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "でっかいぼぶ";
				CatUpInfoLabel.text = "でっかい！ぼぶでっかい！\nたぶん、ねこ。";
			break;
			case "cat38":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "みけ";
				CatUpInfoLabel.text = "ちょっとわがままお姫さま。\nねぇねぇ構いなさいよ。のねこパンチ。";
			break;
			case "cat39":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "さびー";
				CatUpInfoLabel.text = "つつましやかな、せいかく。\nでもたまに、しっとしちゃう。";
			break;
			case "cat40":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ちんちら";
				CatUpInfoLabel.text = "きれい好きなねこ。\nこうみえて、いちばんご長寿さん。";
			break;
			case "cat41":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ぱーてぃねこ";
				CatUpInfoLabel.text = "クリアおめでとう！\n今夜はぱーてぃーだ！";
			break;
			case "cat42":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "にんじゃ";
				CatUpInfoLabel.text = "かべや天井に忍んでいる。\nでもかくれるのは、へたっぴ。";
			break;
			case "cat43":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "おゆうぎねこ";
				CatUpInfoLabel.text = "あっ、木なので、お気になさらず。\n片目でたまに、ﾁﾗｯﾁﾗｯ。";
			break;
			case "cat44":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "長くつねこ";
				CatUpInfoLabel.text = "長くつに住んでるねこ。\nもうそろそろ長くつの妖精になりそう。";
			break;
			case "cat45":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "かげねこ";
				CatUpInfoLabel.text = "じっと身をひそませて、\n主が動くのといっしょに動くのです。";
			break;
			case "cat46":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "おそうじねこ";
				CatUpInfoLabel.text = "ホームベースに戻ったなら\nおそうじ、すたんばいおっけー！";
			break;
			case "cat47":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ケーキねこ";
				CatUpInfoLabel.text = "けーきかとおもった？ねこだよ！\nざんねんだったなふははー";
			break;
			case "cat48":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ゆうれいねこ";
				CatUpInfoLabel.text = "さみしくなって、この世に出てきちゃったねこ。\nでもふだんは、その姿はだれにも見えない。";
			break;
			// The cases here are not in numeric order: cat51 comes before cat49 and cat50. This
			// changes nothing at runtime, because a switch matches each case by its value.
			case "cat51":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "らすぼすねこ";
				CatUpInfoLabel.text = "よくぞここまできたな。\nまぁ、ゆっくりするが良い。\nえっ？もうおわり？エンディングいっちゃう？";
			break;
			case "cat49":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "かんとく";
				CatUpInfoLabel.text = "さぁさ、はじまりますよ。\n３，２，１…";
			break;
			case "cat50":
				CatUpSprite.spriteName = CatName;
				CatUpSprite.MakePixelPerfect();
				CatUpNameLabel.text = "ありがとねこ";
				CatUpInfoLabel.text = "みんなを見つけてくれて、ありがと。\nお礼にお花、あげる。\nまた、あそんでね。";
			break;
		}

	}
}
