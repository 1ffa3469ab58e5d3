/////////////////////////////////////////////////////////////////////////////
//  File:   Utility/PelmeviaCrypt.cs
//
//  Synopsis:
//      Reversible encryption of column values (TripleDES, base64 text).
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Security.Cryptography;
using System.Text;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Encrypts text to base64 and decrypts it back with TripleDES in its default mode and padding.
	/// Each call builds a new provider from the same fixed key material and IV, so Decrypt reverses
	/// Encrypt. Decrypt throws on text that is not base64 or was not produced by Encrypt.
	/// </summary>
	public static class PelmeviaCrypt
	{
		private static readonly byte[] m_key = Encoding.ASCII.GetBytes("Pelmevia.InventoryCloud");
		private static readonly byte[] m_iv = Encoding.ASCII.GetBytes("WtCrypt8");

		public static string Encrypt(string sText)
		{
			byte[] data = Encoding.UTF8.GetBytes(sText);
			return Convert.ToBase64String(Provider().CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
		}

		public static string Decrypt(string sText)
		{
			byte[] data = Convert.FromBase64String(sText);
			return Encoding.UTF8.GetString(Provider().CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
		}

		private static TripleDES Provider()
		{
			TripleDES des = TripleDES.Create();
			// MD5 yields a 16-byte digest, which is a valid two-key TripleDES key length; the IV
			// must be 8 bytes, the TripleDES block size.
			des.Key = new MD5CryptoServiceProvider().ComputeHash(m_key);
			des.IV = m_iv;
			return des;
		}
	}
}
