/*
 * Wraps PlayerPrefs so that both key names and values are stored encrypted. Each string is UTF-8
 * encoded, encrypted with Rijndael (CBC, PKCS7, 256-bit key and block) and saved as Base64.
 * Getters encrypt the plain key to locate the entry and decrypt what is stored there; setters
 * encrypt both. Integers are stored as decimal text and parsed back.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


class Crypt : MonoBehaviour {

	/// <summary>
	/// Both Encrypt and Decrypt use this key and IV, and lookups encrypt key names with them, so
	/// changing either makes every entry already saved unreachable.
	/// </summary>
	static string sKy = "KEY_PLACEHOLDER_0123456789ABCDEF";	//key
	static string sIV = "IV_PLACEHOLDER__0123456789ABCDEF";	//iv

	/// <summary>
	/// Returns def untouched when the encrypted key is absent; otherwise it returns the decrypted
	/// value.
	/// </summary>
	public static string GetString (string key, string def) {
		string ckey = Encrypt(key);
		if(PlayerPrefs.HasKey(ckey)) {
			return Decrypt (PlayerPrefs.GetString(ckey));
		}
		else {
			return def;
		}
	}

	/// <summary>
	/// Does not check for the key, so the entry is expected to exist.
	/// </summary>
	public static string GetString (string key) {
		string ckey = Encrypt(key);
		return Decrypt (PlayerPrefs.GetString(ckey));
	}
	
	/// <summary>
	/// int.Parse throws a FormatException if the decrypted text is not a number.
	/// </summary>
	public static int GetInt (string key) {
		string ckey = Encrypt(key);
		return int.Parse(Decrypt(PlayerPrefs.GetString(ckey)));
		}

	public static int GetInt (string key, int def) {
		string ckey = Encrypt(key);
		if(PlayerPrefs.HasKey(ckey)) {
			return int.Parse(Decrypt(PlayerPrefs.GetString(ckey)));
		}
		else {
			return def;
		}
	}

	/// <summary>
	/// Returns the stored ciphertext without decrypting it, or string.Empty when the entry is
	/// absent.
	/// </summary>
	public static string GetRaw(string key) {
		string ckey = Encrypt(key);
		if(PlayerPrefs.HasKey(ckey)) {
			return PlayerPrefs.GetString(ckey);
		}
		else {
			return string.Empty;
		}
	}

	public static void SetString(string key, string val) {
		string ckey = Encrypt(key);
		PlayerPrefs.SetString(ckey, Encrypt(val));
	}
	
	public static void SetInt(string key, int val) {
		string ckey = Encrypt(key);
		PlayerPrefs.SetString(ckey, Encrypt(val.ToString()));
	}

	public static bool HasKey(string key) {
		string ckey = Encrypt(key);
		return PlayerPrefs.HasKey (ckey);
	}

	// 文字列を暗号化パスワードで暗号化して、暗号化した文字列をBase64でエンコードして返す
	public static string Encrypt(string prm_text_to_encrypt)
	{
		// Example: "5" is 1 UTF-8 byte, PKCS7 pads it to one 32-byte block, and Base64 turns that
		// into 44 characters. With a fixed key, IV and settings, the same input always gives the
		// same output, which is what lets an encrypted key name find its entry again.
		string sEncrypted = prm_text_to_encrypt;
		
		// RijndaelManagedオブジェクトを作成
		RijndaelManaged objRijndael = new RijndaelManaged();
		
		// パディングモードをPaddingMode.PKCS7に設定（初期値）
		objRijndael.Padding = PaddingMode.PKCS7;
		// 暗号利用モードをCipherMode.CBCに設定（初期値）
		objRijndael.Mode = CipherMode.CBC;
		// 暗号化キーの長さを256bitに設定
		objRijndael.KeySize = 256;
		// ブロックサイズを256bitに設定
		objRijndael.BlockSize = 256;
		
		// 共有キーと初期化ベクトルを設定
		byte[] KeyByte = new byte[0];
		byte[] IVByte = new byte[0];
		// Each string must encode to exactly 32 bytes, to match KeySize and BlockSize of 256 bits,
		// or CreateEncryptor rejects it.
		KeyByte = System.Text.Encoding.UTF8.GetBytes(sKy);
		IVByte = System.Text.Encoding.UTF8.GetBytes(sIV);
		
		// オブジェクトの暗号化キーと初期化ベクトルを設定
		ICryptoTransform objTransform = objRijndael.CreateEncryptor(KeyByte, IVByte);
		
		byte[] byteEncrypted;
		
		// メモリストリームオブジェクトをインスタンス化
		MemoryStream objMemoryStream = new MemoryStream();
		
		// 暗号化ストリームオブジェクトをインスタンス化
		// 暗号化ストリームオブジェクトに対してメモリストリームオブジェクトを紐づけ
		// 同時に、暗号化オブジェクトと暗号モード：書き込み（暗号化する）を指定
		CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objTransform, CryptoStreamMode.Write);

		// 対象文字列をバイト型配列に代入
		byte[] tmpRes = System.Text.Encoding.UTF8.GetBytes(sEncrypted);

		// 暗号化ストリームに暗号化対象文字を出力
		objCryptoStream.Write(tmpRes, 0, tmpRes.Length);

		// バッファのクリア
		objCryptoStream.FlushFinalBlock();

		// メモリストリーム量取得
		byteEncrypted = objMemoryStream.ToArray();
		
		// Base64で暗号化した文字列を返す
		return Convert.ToBase64String(byteEncrypted);
	}
	
	/// <summary>
	/// Base64でエンコードされた文字列を復号化して返す
	/// </summary>
	public static string Decrypt(string prm_text_to_decrypt)
	{
		// Every setting must match Encrypt, or data already saved cannot be read. Example: 44
		// Base64 characters decode to 32 bytes, so the output buffer is 32 bytes; "5" fills one
		// byte, and the zero bytes after it are removed by the final trim.
		string sDecrypted = prm_text_to_decrypt;
		
		// RijndaelManagedオブジェクトを作成
		RijndaelManaged objRijndael = new RijndaelManaged();
		
		// パディングモードをPaddingMode.PKCS7に設定（初期値）
		objRijndael.Padding = PaddingMode.PKCS7;
		// 暗号利用モードをCipherMode.CBCに設定（初期値）
		objRijndael.Mode = CipherMode.CBC;
		// 暗号化キーの長さを256bitに設定
		objRijndael.KeySize = 256;
		// ブロックサイズを256bitに設定
		objRijndael.BlockSize = 256;
		
		// 共有キーと初期化ベクトルを設定
		byte[] KeyByte = new byte[0];
		byte[] IVByte = new byte[0];
		KeyByte = System.Text.Encoding.UTF8.GetBytes(sKy);
		IVByte = System.Text.Encoding.UTF8.GetBytes(sIV);
		
		// オブジェクトの暗号化キーと初期化ベクトルを設定
		ICryptoTransform objTransform = objRijndael.CreateDecryptor(KeyByte, IVByte);
		
		// Base64形式の文字列からバイト型配列を生成
		byte[] byteDecryptData = Convert.FromBase64String(sDecrypted);
		
		// 復号後データ出力用バイト配列を初期化（復号後のデータは、元のデータより長くなることはないため、
		// 暗号文のバイト配列のサイズで初期化しておけば、availableは、0以上の値となる
		byte[] byteDecryptResult = new byte[byteDecryptData.Length];
		
		// メモリストリームオブジェクトをインスタンス化
		// 引数に復号化用に変換したバイト配列を設定
		MemoryStream objMemoryStream = new MemoryStream(byteDecryptData);
		
		// 暗号化ストリームオブジェクトをインスタンス化
		// 暗号化ストリームオブジェクトに対してメモリストリームオブジェクトを紐づけ
		// 同時に、暗号化オブジェクトと暗号モード：読み込み（復号化する）を指定
		CryptoStream objCryptoStream = new CryptoStream(objMemoryStream, objTransform, CryptoStreamMode.Read);
				
		// 暗号化ストリームから、暗号化対象文字を読み込み
		objCryptoStream.Read(byteDecryptResult, 0, byteDecryptResult.Length);
				
		// 復号化して返す（暗号化する前の）未処理文字列をnullでトリム
		return System.Text.Encoding.UTF8.GetString(byteDecryptResult).TrimEnd(char.MinValue);
		
	}

}
