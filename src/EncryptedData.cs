/*
 * Keeps float, int and string values in memory keyed by integer id, encrypting each with AES under
 * a random key made per instance, or storing them plainly when encryption is off. Set methods
 * write through Encrypt and Get methods read back through Decrypt, so a value only round-trips
 * inside the instance that stored it. The constructor turns encryption off on iPhone and Android
 * players, and the keys are made lazily on the first Encrypt or Decrypt. Update, fed with frame
 * time, rebuilds the three tables every two seconds.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Collections;

/**
 * Simple user data storage class
 */
public class EncryptedData
{
	public EncryptedData ()
	{
		// On mobile players values are held as boxed numbers and raw strings, and Encrypt and
		// Decrypt pass data through unchanged.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.Android) {
			enabled = false;
		}
	}

	public void Setup ()
	{
		// k1 supplies the 16-byte IV and k2 the 32-byte key; because RandomString yields only
		// characters 0 to 127, ASCII encoding later turns each character into exactly one byte.
		k1 = RandomString (16);
		k2 = RandomString (32);
	}

	private string RandomString (int size)
	{
		StringBuilder builder = new StringBuilder ();
		char ch;

		byte[] randomBytes = new byte[size];
		using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider ()) {
			rng.GetBytes (randomBytes);
		}

		for (int i = 0; i < size; i++) {
			// Taking each random byte modulo 128 keeps it in the ASCII range, e.g. 200 becomes 72,
			// so no byte is lost when the string is encoded back.
			ch = System.Convert.ToChar (randomBytes [i] % 128);
			builder.Append (ch);
		}

		return builder.ToString ();
	}

	public void Update (float deltaTime)
	{
		if (!enabled)
			return;

		// Time accumulates across calls, and subtracting 2 instead of zeroing keeps any overshoot,
		// e.g. 2.3 leaves 0.3 toward the next rebuild.
		updateTime += deltaTime;

		// reset all hash tables every 2 seconds
		if (updateTime > 2) {
			// update floats
			Hashtable newHashFloats = new Hashtable (hashFloats.Count);

			// Each table is swapped for a new Hashtable holding the same ids with values passed
			// through ToString; Update only gets here with encryption on, when the stored values
			// are already strings, so the content stays the same.
			foreach (DictionaryEntry entry in hashFloats) {
				int kvInt = (int)(entry.Key);
				string kvStr = entry.Value.ToString ();
				newHashFloats [kvInt] = kvStr;
			}

			hashFloats = newHashFloats;

			// update ints
			Hashtable newHashInts = new Hashtable (hashInts.Count);

			foreach (DictionaryEntry entry in hashInts) {
				int kvInt = (int)(entry.Key);
				string kvStr = entry.Value.ToString ();
				newHashInts [kvInt] = kvStr;
			}

			hashInts = newHashInts;

			// update strings
			Hashtable newHashStrings = new Hashtable (hashStrings.Count);

			foreach (DictionaryEntry entry in hashStrings) {
				int kvInt = (int)(entry.Key);
				string kvStr = entry.Value.ToString ();
				newHashStrings [kvInt] = kvStr;
			}

			hashStrings = newHashStrings;

			// substract same time
			updateTime -= 2;
		}
	}

	public float SetFloat (int id, float val)
	{
		// With encryption off the float is stored boxed, which GetFloat unboxes; with it on, its
		// text form is encrypted.
		if (!enabled)
			hashFloats [id] = val;
		else
			hashFloats [id] = this.Encrypt (val.ToString ());

		return val;
	}

	public float GetFloat (int id)
	{
		if (!enabled)
			return hashFloats [id] == null ? 0 : (float)hashFloats [id];

		string data = (string)hashFloats [id];
		if (data != null && data != string.Empty) {
			// The value round-trips through its ToString text and float.Parse.
			return float.Parse (this.Decrypt (data));
		}

		return 0;
	}

	public int SetInt (int id, int val)
	{
		if (!enabled)
			hashInts [id] = val;
		else
			hashInts [id] = this.Encrypt (val.ToString ());

		return val;
	}

	public int GetInt (int id)
	{
		if (!enabled)
			return hashInts [id] == null ? 0 : (int)hashInts [id];

		string data = (string)hashInts [id];
		if (data != null && data != string.Empty) {
			return int.Parse (this.Decrypt (data));
		}

		return 0;
	}

	public string SetString (int id, string val)
	{
		// A null or empty string is stored as string.Empty when encrypting, and GetString turns
		// that back into string.Empty.
		if (!enabled)
			hashStrings [id] = val;
		else
			hashStrings [id] = this.Encrypt (val);

		return val;
	}

	public string GetString (int id)
	{
		if (!enabled)
			return hashStrings [id] == null ? string.Empty : (string)hashStrings [id];

		string data = (string)hashStrings [id];
		if (data != null && data != string.Empty) {
			return this.Decrypt (data);
		}

		return string.Empty;
	}


	////////////////////////////////////////////////////////////////////////////
	// PRIVATE METHODS
	////////////////////////////////////////////////////////////////////////////

	string Encrypt (string data)
	{
		// Empty input maps to an empty string, which the getters treat as no value.
		if (data == null || data == string.Empty)
			return string.Empty;

		if (!enabled)
			return data;

		// Keys are made lazily, so values can be stored without calling Setup first.
		if (k1 == string.Empty)
			Setup ();

		// The Rijndael instance is made once and reused; the 16-byte IV matches its default
		// 128-bit block and the 32-byte key gives AES-256.
		if (aes == null) {
			aes = Rijndael.Create ();
			aes.Padding = PaddingMode.PKCS7;
			aes.IV = Encoding.ASCII.GetBytes (k1);
			aes.Key = Encoding.ASCII.GetBytes (k2);
		}

		aesEncryptor = aes.CreateEncryptor ();
		// Text is encoded as UTF-16, PKCS7-padded to whole 16-byte blocks and Base64 encoded, e.g.
		// "1.5" is 6 bytes, one padded block, 24 Base64 characters.
		byte[] rawData = Encoding.Unicode.GetBytes (data);
		MemoryStream ms = new MemoryStream ();
		CryptoStream cs = new CryptoStream (ms, aesEncryptor, CryptoStreamMode.Write);
		cs.Write (rawData, 0, rawData.Length);
		cs.FlushFinalBlock ();
		cs.Close ();
		byte[] result = ms.ToArray ();
		ms.Close ();
		return System.Convert.ToBase64String (result);
	}

	string Decrypt (string data)
	{
		if (data == null || data == string.Empty)
			return string.Empty;

		if (!enabled)
			return data;

		if (k1 == string.Empty)
			Setup ();

		// Input decoding to fewer than 8 bytes is rejected with ArgumentException before
		// decryption; invalid Base64 throws from Convert.
		byte[] result = System.Convert.FromBase64String (data);
		if (result.Length < 8)
			throw new System.ArgumentException ("Invalid input data");

		if (aes == null) {
			aes = Rijndael.Create ();
			aes.Padding = PaddingMode.PKCS7;
			aes.IV = Encoding.ASCII.GetBytes (k1);
			aes.Key = Encoding.ASCII.GetBytes (k2);
		}

		aesDecryptor = aes.CreateDecryptor ();
		MemoryStream ms = new MemoryStream ();
		CryptoStream cs = new CryptoStream (ms, aesDecryptor, CryptoStreamMode.Write);
		cs.Write (result, 0, result.Length);
		cs.FlushFinalBlock ();
		cs.Close ();
		byte[] finalresult = ms.ToArray ();
		ms.Close ();
		// Decoding with the same UTF-16 encoding restores the original text.
		return Encoding.Unicode.GetString (finalresult);
	}

	////////////////////////////////////////////////////////////////////////////
	// MEMBER VARIABLES
	////////////////////////////////////////////////////////////////////////////

	// PUBLIC

	public bool enabled = true;

	// PRIVATE

	float updateTime = 0;

	// buffers
	Hashtable hashFloats = new Hashtable ();

	/// <summary>
	/// Int values keyed by id, boxed or encrypted like the float table.
	/// </summary>
	Hashtable hashInts = new Hashtable ();

	Hashtable hashStrings = new Hashtable ();

	/// <summary>
	/// IV source text; empty means Setup has not run yet.
	/// </summary>
	string k1 = string.Empty;

	string k2 = string.Empty;

	/// <summary>
	/// Created on first use, it keeps the IV and key in place at that time, so a later Setup call
	/// does not change it.
	/// </summary>
	Rijndael aes = null;

	/// <summary>
	/// Replaced on every Encrypt and Decrypt call respectively.
	/// </summary>
	ICryptoTransform aesEncryptor = null;

	ICryptoTransform aesDecryptor = null;
}
