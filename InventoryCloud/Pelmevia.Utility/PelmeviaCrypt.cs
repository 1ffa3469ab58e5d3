/////////////////////////////////////////////////////////////////////////////
//  File:   Utility/PelmeviaCrypt.cs
//
//  Synopsis:
//      Reversible encryption of column values (data protection with the
//      user's key kept by the system, base64 text).
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Security.Cryptography;
using System.Text;

namespace Pelmevia.Utility
{
	public static class PelmeviaCrypt
	{
		public static string Encrypt(string sText)
		{
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(sText), null, DataProtectionScope.CurrentUser));
		}

		public static string Decrypt(string sText)
		{
			return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(sText), null, DataProtectionScope.CurrentUser));
		}
	}
}
