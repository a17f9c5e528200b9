using System;
using Microsoft.Win32;

namespace BelteVia
{
	/// <summary>
	/// Reads and writes the server's values under HKEY_CURRENT_USER\SOFTWARE\Branonor Pocket Remote
	/// Server: "Path" (the folder for metadata.txt, written by the installer) and the saved port
	/// and room.
	/// </summary>
	public class ModifyRegistry
	{
		private RegistryKey baseRegistryKey = Registry.CurrentUser;
		private string subKey = "SOFTWARE\\Branonor Pocket Remote Server";

		/// <summary>
		/// The value as a string, or null when the key or the value is missing.
		/// </summary>
		public string Read(string KeyName)
		{
			RegistryKey sk1 = baseRegistryKey.OpenSubKey(subKey);
			if (sk1 == null)
			{
				return null;
			}
			try
			{
				object value = sk1.GetValue(KeyName);
				return value == null ? null : value.ToString();
			}
			finally
			{
				sk1.Close();
			}
		}

		public void Write(string KeyName, string Value)
		{
			RegistryKey sk1 = baseRegistryKey.CreateSubKey(subKey);
			sk1.SetValue(KeyName, Value);
			sk1.Close();
		}
	}
}
