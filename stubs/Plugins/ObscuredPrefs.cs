// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (plain, working): values kept obscured in PlayerPrefs (hashed key, XOR + Base64 value).
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static readonly byte[] Mask = Encoding.UTF8.GetBytes("stand-in-obscured-prefs");

		static string Key (string key)
		{
			return "op_" + Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key)));
		}

		static byte[] Xor (byte[] data)
		{
			for (int i = 0; i < data.Length; i++) data[i] ^= Mask[i % Mask.Length];
			return data;
		}

		public static void SetString (string key, string value)
		{
			PlayerPrefs.SetString(Key(key), Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(value ?? ""))));
		}

		public static string GetString (string key)
		{
			if (!HasKey(key)) return "";
			return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(PlayerPrefs.GetString(Key(key)))));
		}

		public static void SetInt (string key, int value) { SetString(key, value.ToString()); }

		public static int GetInt (string key)
		{
			int v;
			return int.TryParse(GetString(key), out v) ? v : 0;
		}

		public static void SetBool (string key, bool value) { SetInt(key, value ? 1 : 0); }

		public static bool GetBool (string key) { return GetInt(key) == 1; }

		public static bool HasKey (string key) { return PlayerPrefs.HasKey(Key(key)); }

		public static void DeleteKey (string key) { PlayerPrefs.DeleteKey(Key(key)); }

		public static void Save () { PlayerPrefs.Save(); }
	}
}
