/*
 * Drives the on-screen character for dialogue and item close-ups. Start finds the frame, two
 * labels, a next marker and two sets of three expression sprites by object name, one set for
 * dialogue and one for item zoom, and hides them all. Start overwrites any values set on the
 * public fields, so every other method needs Start to have run first. CharaUpOn and ItemCharaUpOn
 * show the frame and swap to one expression, chosen by the strings "Normal", "Suprise" and
 * "Trouble". SerifuChange maps an item name, and sometimes the scene name, to an expression and
 * item text.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CharacterManager : MonoBehaviour
{
	//ボタンマネージャー
	BtnManager BM;
	
	public GameObject CharacterObj;
	//見せたくないシリフの時はこれをオフにする
	public GameObject SerifuFrameObj = null;
	public UILabel SerifuLabel = null;
	//アイテムを拡大しているときのメッセージラベル
	public UILabel SerifuItemLabel = null;
	public UISprite SerifuNextObj = null;
	
	//ジナンの基本キャラたち
	public UISprite SerifuJinanNormalObj = null;
	public UISprite SerifuJinanSurpriseObj = null;
	public UISprite SerifuJinanTroubleObj = null;
	
	//アイテムを拡大しているときのジナンの基本キャラたち
	public UISprite ItemJinaNormalObj = null;
	public UISprite ItemJinaSurpriseObj = null;
	public UISprite ItemJinaTrouboleObj = null;
	
	
	void Start ()
	{
		
		// GameObject.Find only returns active objects, so each named object must be active when
		// Start runs; otherwise GetComponent is called on null and throws. Each one is hidden
		// right after it is found, so the scene opens with no character or frame.
		BM = GameObject.Find ("BtnManager").GetComponent<BtnManager> ();
		
		//ビューが変わってもふまないラベルたちの参照をもつ
		SerifuLabel = GameObject.Find ("Serifu").GetComponent<UILabel> ();
		SerifuLabel.enabled = false;
		SerifuItemLabel = GameObject.Find ("SerifuItem").GetComponent<UILabel> ();	
		SerifuItemLabel.enabled = false;

		SerifuJinanNormalObj = GameObject.Find ("Serifu_Jinan_Normal_Base").GetComponent<UISprite> ();
		SerifuJinanNormalObj.gameObject.SetActive (false);
		SerifuJinanSurpriseObj = GameObject.Find ("Serifu_Jinan_Supri_Base").GetComponent<UISprite> ();
		SerifuJinanSurpriseObj.gameObject.SetActive (false);
		SerifuJinanTroubleObj = GameObject.Find ("Serifu_Jinan_Trouble_Base").GetComponent<UISprite> ();
		SerifuJinanTroubleObj.gameObject.SetActive (false);
		ItemJinaNormalObj = GameObject.Find ("Item_Jinan_Normal_Base").GetComponent<UISprite> ();
		ItemJinaNormalObj.gameObject.SetActive (false);
		ItemJinaSurpriseObj = GameObject.Find ("Item_Jinan_Supri_Base").GetComponent<UISprite> ();
		ItemJinaSurpriseObj.gameObject.SetActive (false);
		ItemJinaTrouboleObj = GameObject.Find ("Item_Jinan_Trouble_Base").GetComponent<UISprite> ();
		ItemJinaTrouboleObj.gameObject.SetActive (false);;
		SerifuNextObj = GameObject.Find ("SerifuNext").GetComponent<UISprite> ();
		SerifuNextObj.gameObject.SetActive (false);
		SerifuFrameObj = GameObject.Find ("SerifuFrame");
		SerifuFrameObj.SetActive (false);

	}
	
	//シリフ関連

	public void CharaUpOn (string CharaName)
	{

		SerifuFrameObj.SetActive (true);

		//今出しているキャラをオフにする
		if (SerifuJinanNormalObj.gameObject.activeSelf) {
			SerifuJinanNormalObj.gameObject.SetActive (false);
		} else if (SerifuJinanSurpriseObj.gameObject.activeSelf) {
			SerifuJinanSurpriseObj.gameObject.SetActive (false);
		} else if (SerifuJinanTroubleObj.gameObject.activeSelf) {
			SerifuJinanTroubleObj.gameObject.SetActive (false);
		}

		switch (CharaName) {
		case "Normal":
			SerifuJinanNormalObj.gameObject.SetActive (true);
			break;
		case "Suprise":
			SerifuJinanSurpriseObj.gameObject.SetActive (true);
			break;
		case "Trouble":
			SerifuJinanTroubleObj.gameObject.SetActive (true);
			break;

		// An unknown name only logs. The frame stays shown with no face, because the old sprite
		// was already hidden.
		default:
			Debug.Log ("NoSprite:" + CharaName);
			break;
		}
	}

	public void CharaUpOff (string CharaName)
	{

		// The frame is hidden for every name, even an unknown one. Only the named sprite is
		// switched off.
		SerifuFrameObj.SetActive (false);

		switch (CharaName) {
		case "Normal":
			SerifuJinanNormalObj.gameObject.SetActive (false);
			break;
		case "Suprise":
			SerifuJinanSurpriseObj.gameObject.SetActive (false);
			break;
		case "Trouble":
			SerifuJinanTroubleObj.gameObject.SetActive (false);
			break;

		default:
			Debug.Log ("NoSprite:" + CharaName);
			break;
		}
	}
	
	//アイテム拡大キャラ用に使う
	public void ItemCharaUpOn (string CharaName)
	{
		SerifuFrameObj.SetActive (true);

		// Same swap as CharaUpOn, but on the item-zoom set. The dialogue sprites are left as they
		// are.
		if (ItemJinaNormalObj.gameObject.activeSelf) {
			ItemJinaNormalObj.gameObject.SetActive (false);
		} else if (ItemJinaSurpriseObj.gameObject.activeSelf) {
			ItemJinaSurpriseObj.gameObject.SetActive (false);
		} else if (ItemJinaTrouboleObj.gameObject.activeSelf) {
			ItemJinaTrouboleObj.gameObject.SetActive (false);
		}



		switch (CharaName) {
		case "Normal":
			ItemJinaNormalObj.gameObject.SetActive (true);
			break;
		case "Suprise":
			ItemJinaSurpriseObj.gameObject.SetActive (true);
			break;
		case "Trouble":
			ItemJinaTrouboleObj.gameObject.SetActive (true);
			break;
			
		default:
			Debug.Log ("NoSprite:" + CharaName);
			break;
		}

	}
	
	//アイテム拡大キャラ用に使う
	public void ItemCharaUpOff (string CharaName)
	{
		// Unlike CharaUpOff, this leaves the frame shown and hides only the named item sprite.
		SerifuFrameObj.SetActive (true);

		switch (CharaName) {
		case "Normal":
			ItemJinaNormalObj.gameObject.SetActive (false);
			break;
		case "Suprise":
			ItemJinaSurpriseObj.gameObject.SetActive (false);
			break;
		case "Trouble":
			ItemJinaTrouboleObj.gameObject.SetActive (false);
			break;
			
		default:
			Debug.Log ("NoSprite:" + CharaName);
			break;
		}

	}
	
	//ドラッグしているときはほかのキャラを消す
	public void ItemUpCharaChange ()
	{
		//今出しているキャラを消す
		if (SerifuJinanNormalObj.gameObject.activeSelf) {
			// Only the UISprite component is disabled and the GameObject stays active.
			// ItemBackCharaChange relies on activeSelf still being true to tell which face to
			// enable again.
			SerifuJinanNormalObj.enabled = false;
		} else if (SerifuJinanSurpriseObj.gameObject.activeSelf) {
			SerifuJinanSurpriseObj.enabled = false;
		} else if (SerifuJinanTroubleObj.gameObject.activeSelf) {
			SerifuJinanTroubleObj.enabled = false;
		}
		
	}
	
	public void ItemBackCharaChange ()
	{
		//今出しているキャラをだす
		if (SerifuJinanNormalObj.gameObject.activeSelf) {
			// Undoes ItemUpCharaChange. The dialogue face found by activeSelf gets its sprite
			// enabled again.
			SerifuJinanNormalObj.enabled = true;
		} else if (SerifuJinanSurpriseObj.gameObject.activeSelf) {
			SerifuJinanSurpriseObj.enabled = true;
		} else if (SerifuJinanTroubleObj.gameObject.activeSelf) {
			SerifuJinanTroubleObj.enabled = true;
		}
		
		//今出しているキャラを消す
		if (ItemJinaNormalObj.gameObject.activeSelf) {
			ItemJinaNormalObj.gameObject.SetActive (false);
		} else if (ItemJinaSurpriseObj.gameObject.activeSelf) {
			ItemJinaSurpriseObj.gameObject.SetActive (false);
		} else if (ItemJinaTrouboleObj.gameObject.activeSelf) {
			ItemJinaTrouboleObj.gameObject.SetActive (false);
		}
		
	}

	public void SerifuOff ()
	{
		// Hides all six sprites whatever their state, then the frame. The labels are not touched.
		SerifuJinanNormalObj.gameObject.SetActive (false);
		SerifuJinanSurpriseObj.gameObject.SetActive (false);
		SerifuJinanTroubleObj.gameObject.SetActive (false);
		ItemJinaNormalObj.gameObject.SetActive (false);
		ItemJinaSurpriseObj.gameObject.SetActive (false);
		ItemJinaTrouboleObj.gameObject.SetActive (false);
		
		SerifuFrameObj.SetActive (false);
	}
	
	//シリフ変える
	public void SerifuChange (string Name)
	{

		// Each known case first calls ItemCharaUpOn, which shows the frame and sets the face, then
		// sets SerifuItemLabel.text. Nothing here enables the label, which Start disabled.
		switch (Name) {

		// For "key", the text depends on Application.loadedLevelName. The scene checks are
		// separate ifs, but the names differ, so at most one matches. In a scene that is not
		// listed, for example "st5", the label keeps whatever text it had before.
		case "key":
			ItemCharaUpOn ("Normal");
			if (Application.loadedLevelName == "st2") {
					SerifuItemLabel.text = "僕の髪に絡み付いてた鍵にゃん。";
			}

			if (Application.loadedLevelName == "st3") {
					SerifuItemLabel.text = "鍵踏んでたにゃ。\nどうりで無いはずにゃ。。";
			}

			if (Application.loadedLevelName == "st14") {
					SerifuItemLabel.text = "鍵が落ちてたにゃん。\n拾ったにゃん。";
			}

			if (Application.loadedLevelName == "st15") {
					SerifuItemLabel.text = "やっとドアの鍵を見つけたにゃん。";
			}

			if (Application.loadedLevelName == "st16") {
					SerifuItemLabel.text = "やっとドアの鍵を見つけたにゃん。";
			}

			if (Application.loadedLevelName == "st17") {
					SerifuItemLabel.text = "庭に落ちてた鍵にゃん。";
			}

			if (Application.loadedLevelName == "st19") {
					SerifuItemLabel.text = "やっとドアの鍵を見つけたにゃん。";
			}

			if (Application.loadedLevelName == "st21") {
					SerifuItemLabel.text = "分厚かった鍵が潰れたにゃん。\nこれで普通の鍵になったにゃん！";
			}

			if (Application.loadedLevelName == "st24") {
					SerifuItemLabel.text = "鍵だにゃん。";
			}

			if (Application.loadedLevelName == "st26") {
					SerifuItemLabel.text = "鍵だにゃん。";
			}

			if (Application.loadedLevelName == "st29") {
					SerifuItemLabel.text = "鍵だにゃん。";
			}
			
				break;

		case "st1_manjyu_front":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "ニャミマの肉球まんじゅうだにゃん。\nこれでドアの鍵が開くかもしれないにゃん。";
				break;

		case "st3_umabou":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "うま棒にゃん！\n食べたいにゃん！";
				break;
	
		case "st8_memo_ss":
			ItemCharaUpOn ("Normal");
				// A default text is set first and then replaced in st8, st14, st27 or st30. In
				// "st13" the default stays.
				SerifuItemLabel.text = "今日は分からないにゃん。";
			if (Application.loadedLevelName == "st8") {
					SerifuItemLabel.text = "なんて書いてあるにゃん。";
			}

			if (Application.loadedLevelName == "st14") {
					SerifuItemLabel.text = "ポケットから\nメモが出てきたにゃん。";
			}

			if (Application.loadedLevelName == "st27") {
					SerifuItemLabel.text = "メモがあったにゃん？";
			}

			if (Application.loadedLevelName == "st30") {
					SerifuItemLabel.text = "何て書かれてるにゃん？";
			}

				break;
			
		case "st11_spray":
			ItemCharaUpOn ("Normal");
				SerifuItemLabel.text = "スプレーだにゃん！\n一度こういうので\n落書きしてみたかったにゃん！";
				break;
			
		case "st13_memo_1_ss":
			// The memo cases use the Trouble face; the other items mostly use Normal.
			ItemCharaUpOn ("Trouble");
				SerifuItemLabel.text = "難しそうなメモだにゃん・・・。";
				break;
			
		case "st13_memo_2_ss":
			ItemCharaUpOn ("Trouble");
				SerifuItemLabel.text = "難しそうなメモだにゃん・・・。";
				break;
			
		case "st13_memo_3_ss":
			ItemCharaUpOn ("Trouble");
			SerifuItemLabel.text = "難しそうなメモだにゃん・・・。";
			break;
		
		case "st14_cushion_1":
			ItemCharaUpOn ("Normal");
				SerifuItemLabel.text = "ふかふかのクッションにゃん。\n寝るとき使うために\n持ってきたにゃん。";
				break;

		case "st14_step":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "脚立だにゃん。\n使い方を間違えると\n危ないにゃん。";
			break;

		case "st15_ball":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "僕が今日履いてる靴は\nキック力激増シューズにゃん！パワーを見せてあげるから\nボールをかしてにゃん！";
			break;
			
		case "st15_key_up":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "どこの鍵だにゃん？";
			break;
			
		case "st16_cat_hand":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "まご・・・\n猫の手だにゃん。";
			break;
			
		case "st17_key_engawa":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "鍵を見つけたにゃん！\n何か書いてあるにゃん。";
			break;
			
		case "st17_key_fake":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "部屋で拾った鍵だにゃ・・・\nに・・にせものだにゃん！！\nむかつくにゃん！！！！";
			break;
			
		case "st18_arrow_1":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "ダーツの矢にゃん！\n投げたいにゃん！";
			break;
			
		case "st18_tab":
			// The only case that shows the Suprise face.
			ItemCharaUpOn ("Suprise");
			SerifuItemLabel.text = "タライだにゃん。\nびっくりしたにゃん・・・。\n・・・痛かったにゃん・・・。";
			break;
			
		case "st18_tab_water":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "水を入れたにゃん。";
			break;
			
		case "st19_coin":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "コインが落ちてたにゃん\nラッキーだにゃん！";
			break;
			
		case "st21_bar":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "バールみたいだにゃん。\n何かに使えるかもにゃん！";
			break;
			
		case "st21_key":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "鍵だにゃ・・・\nなんだか分厚いにゃん。";
			break;
			
		case "st22_watch":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "麻酔銃だにゃ。\nこれで針が飛ばせるにゃ！";
			break;
			
		case "st23_cloth":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "ぞうきんだにゃ。\nお掃除するやつにゃん。！";
			break;
			
		case "st24_memo_ss":
			ItemCharaUpOn ("Trouble");
			SerifuItemLabel.text = "難しそうなメモだにゃん・・・";
			break;
			
		case "st26_driver":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "ドライバだにゃん。\nこれでネジが外せたりできるにゃん。";
			break;
			
		case "st28_bone":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "骨が鍵になってるにゃん！";
			break;

		case "st28_chicken_1":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "まだ焼かれていないニャミチキだにゃん。";
			break;

		case "st28_chicken_2":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "おいしそうに焼けたにゃんー♪\n食べたいにゃんー♪";
			break;

		case "st28_lens":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "追跡機能のついたレンズだにゃん。\nメガネにはめて使うにゃん！";
			break;

		case "st29_boad":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "激走スケボーだにゃん。\nとっても早くてカッコイイんだにゃん！";
			break;

		case "st29_kabuto":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "にゃんだかカッコイイにゃんー！";
			break;

		case "st30_match":
			ItemCharaUpOn ("Normal");
			SerifuItemLabel.text = "マッチだにゃん。\n危ないから気をつけて使うにゃん。";
			break;
			
		// An unknown name only logs. The face and the label text are left unchanged.
		default:
			Debug.Log ("NoSprite:" + Name);
			break;
		}//switch end
	}//SerifuChange end
	
	//他のアニメ・・・


	public IEnumerator GoColor255 (tk2dSprite sprite, float sec, Action cb)
	{
		// Run this as a coroutine. aTime grows by half the frame time, so the fade takes about
		// twice sec. For example, sec = 1 at 60 fps takes about 120 frames. Red, green and blue
		// rise from near 0 to aTime/sec while alpha is kept. If sec is zero or less, the loop is
		// skipped and cb runs at once.
		float aTime = 0.0f;
		
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (aTime / sec, aTime / sec, aTime / sec, sprite.color.a);
			yield return 0;
		}
		
		// cb is optional and is called once, after the colour has reached sec.
		if (cb != null) {	
			cb ();	
		}
		
		// The coroutine ends one frame after the callback.
		yield return 0;
	}
}
