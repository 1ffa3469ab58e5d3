/////////////////////////////////////////////////////////////////////////////
//  File:   Utility/PelmeviaRegistry.cs
//
//  Synopsis:
//      Handle-style access to the registry: a key is opened to an int
//      handle (0 when it does not exist), read or written, then closed.
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Wraps registry keys in int handles. OpenKey stores an opened, writable key in a shared
	/// dictionary under the next handle number. The query and set methods look that key up by
	/// handle. CloseKey closes the key, removes it and zeroes the caller's variable. Handles start
	/// at 1, so 0 means no key. CreateKey works on the path directly and returns no handle, so a
	/// key it makes is read or written only after a later OpenKey.
	/// </summary>
	public static class PelmeviaRegistry
	{
		public enum RootKey
		{
			HKEY_CLASSES_ROOT = 0,
			HKEY_CURRENT_USER = 1,
			HKEY_LOCAL_MACHINE = 2,
			HKEY_USERS = 3
		}

		public enum KeyDisposition
		{
			CreatedNewKey = 1,
			OpenedExistingKey = 2
		}

		/// <summary>
		/// Open keys by handle. Every access goes through a lock on this dictionary because it and
		/// the handle counter are shared static state; a handle stays valid until CloseKey.
		/// </summary>
		private static readonly Dictionary<int, RegistryKey> m_htKeys = new Dictionary<int, RegistryKey>();
		private static int m_nNextHandle = 1;

		public static RootKey RootNameToValue(string sRootName)
		{
			return (RootKey)Enum.Parse(typeof(RootKey), sRootName, true);
		}

		/// <summary>
		/// OpenKey
		/// </summary>
		/// <returns>a handle to the key, or 0 when it does not exist.</returns>
		public static int OpenKey(RootKey root, string sSubKey)
		{
			// Leading backslashes are trimmed because the path is taken relative to the chosen
			// root. The key is opened writable so that SetValue works through the handle.
			RegistryKey key = Root(root).OpenSubKey(sSubKey.TrimStart('\\'), true);
			if (key == null)
			{
				return 0;
			}
			lock (m_htKeys)
			{
				m_htKeys.Add(m_nNextHandle, key);
				return m_nNextHandle++;
			}
		}

		public static void CreateKey(RootKey root, string sSubKey, string sClass, ref KeyDisposition disposition)
		{
			string sName = sSubKey.TrimStart('\\');
			RegistryKey existing = Root(root).OpenSubKey(sName);
			// The disposition comes from this probe, taken before CreateSubKey, because
			// CreateSubKey simply opens a key that already exists.
			disposition = existing == null ? KeyDisposition.CreatedNewKey : KeyDisposition.OpenedExistingKey;
			if (existing != null)
			{
				existing.Close();
			}
			Root(root).CreateSubKey(sName).Close();
		}

		public static void CloseKey(ref int hKey)
		{
			lock (m_htKeys)
			{
				RegistryKey key;
				if (m_htKeys.TryGetValue(hKey, out key))
				{
					key.Close();
					m_htKeys.Remove(hKey);
				}
			}
			// Zeroed even when the handle was unknown, so a second CloseKey on the same variable
			// does nothing.
			hKey = 0;
		}

		public static string QueryValueString(int hKey, string sValueName)
		{
			object value = Key(hKey).GetValue(sValueName);
			// A missing value reads as an empty string here, and as 0 in QueryValueInteger.
			return value == null ? "" : value.ToString();
		}

		public static int QueryValueInteger(int hKey, string sValueName)
		{
			object value = Key(hKey).GetValue(sValueName);
			return value == null ? 0 : Convert.ToInt32(value);
		}

		public static void SetValue(int hKey, string sValueName, string sValue)
		{
			Key(hKey).SetValue(sValueName, sValue, RegistryValueKind.String);
		}

		public static void SetValue(int hKey, string sValueName, int nValue)
		{
			Key(hKey).SetValue(sValueName, nValue, RegistryValueKind.DWord);
		}

		private static RegistryKey Key(int hKey)
		{
			lock (m_htKeys)
			{
				// An unknown or already closed handle throws KeyNotFoundException from the
				// dictionary indexer.
				return m_htKeys[hKey];
			}
		}

		private static RegistryKey Root(RootKey root)
		{
			switch (root)
			{
				case RootKey.HKEY_CLASSES_ROOT:		return Registry.ClassesRoot;
				case RootKey.HKEY_CURRENT_USER:		return Registry.CurrentUser;
				case RootKey.HKEY_USERS:			return Registry.Users;
				// Any value not matched above, including HKEY_LOCAL_MACHINE, maps to LocalMachine.
				default:							return Registry.LocalMachine;
			}
		}
	}
}
