using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace ZenviNex
{
	/// <summary>
	/// The client's registry values, under HKEY_CURRENT_USER (keys are named as "\SOFTWARE\..."),
	/// and the trial's encoded date and the activation code of the device's owner.
	/// </summary>
	public class MyRegistry
	{
		private static readonly byte[] m_bytKey = Encoding.ASCII.GetBytes("ZnxTrial");

		private static RegistryKey Open(string key, bool writable)
		{
			return writable ? Registry.CurrentUser.CreateSubKey(key.TrimStart('\\'))
				: Registry.CurrentUser.OpenSubKey(key.TrimStart('\\'));
		}

		/// <summary>
		/// 0 when the value is there, 1 when it or its key is missing.
		/// </summary>
		public static int CheckRegEntry(string key, string value)
		{
			using (RegistryKey registryKey = Open(key, false))
			{
				return registryKey != null && registryKey.GetValue(value) != null ? 0 : 1;
			}
		}

		public static void GetStringValue(string key, string value, ref string data)
		{
			using (RegistryKey registryKey = Open(key, false))
			{
				data = registryKey == null ? null : Convert.ToString(registryKey.GetValue(value));
			}
		}

		public static void CreateValueString(string key, string value, string data)
		{
			using (RegistryKey registryKey = Open(key, true))
			{
				registryKey.SetValue(value, data);
			}
		}

		private static string Transform(ICryptoTransform transform, byte[] input, Func<byte[], string> output)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (CryptoStream crypto = new CryptoStream(stream, transform, CryptoStreamMode.Write))
				{
					crypto.Write(input, 0, input.Length);
				}
				return output(stream.ToArray());
			}
		}

		public string Encrypt(string text)
		{
			using (DES des = DES.Create())
			{
				return Transform(des.CreateEncryptor(m_bytKey, m_bytKey), Encoding.UTF8.GetBytes(text), Convert.ToBase64String);
			}
		}

		/// <summary>
		/// The text Encrypt was given, or null for what it did not write.
		/// </summary>
		public string Decrypt(string text)
		{
			try
			{
				using (DES des = DES.Create())
				{
					return Transform(des.CreateDecryptor(m_bytKey, m_bytKey), Convert.FromBase64String(text), Encoding.UTF8.GetString);
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The device owner's name from the control panel, or the user's name.
		/// </summary>
		public string GetOwner()
		{
			using (RegistryKey owner = Registry.CurrentUser.OpenSubKey("ControlPanel\\Owner"))
			{
				object name = owner == null ? null : owner.GetValue("Owner");
				return name is string ? ((string)name).Trim() : Environment.UserName;
			}
		}

		/// <summary>
		/// The ten digits that register this owner's copy.
		/// </summary>
		public string GenerateActivationCode(string owner)
		{
			using (SHA1 sha = SHA1.Create())
			{
				byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes("Branonor Pocket Remote:" + owner.Trim().ToUpperInvariant()));
				return (BitConverter.ToUInt64(hash, 0) % 10000000000UL).ToString("D10");
			}
		}
	}
}
