using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
namespace Mivolin.Common.Utility {
	/// <summary>
	/// Reads and writes string values by full path, e.g. "HKEY_LOCAL_MACHINE\\...". Missing or
	/// unreadable values come back as an empty string, never null.
	/// </summary>
	public class RegistryEditor : IRegistryEditor {
		/// <returns>Returns 0 (ERROR_SUCCESS) if successful; otherwise, a nonzero error code defined in Winerror.h. 
		// 	You can use the FormatMessage function with the FORMAT_MESSAGE_FROM_SYSTEM flag to get a generic description of the error.</returns>
		[DllImport("advapi32.dll")]
		private static extern uint RegOpenKeyEx(
			UIntPtr hKey,
			string lpSubKey,
			uint ulOptions,
			int samDesired,
			out int phkResult);

		[DllImport("advapi32.dll")]
		private static extern uint RegCloseKey(int hKey);

		[DllImport("advapi32.dll")]
		public static extern int RegQueryValueEx(int hKey, string lpValueName, int lpReserved, ref uint lpType, StringBuilder lpData, ref uint lpcbData);


		public static class RegHive {
			public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);
			public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
		}

		public enum RegSAM {
			QueryValue = 0x0001,
			SetValue = 0x0002,
			CreateSubKey = 0x0004,
			EnumerateSubKeys = 0x0008,
			Notify = 0x0010,
			CreateLink = 0x0020,
			WOW64_32Key = 0x0200,
			WOW64_64Key = 0x0100,
			WOW64_Res = 0x0300,
			Read = 0x00020019,
			Write = 0x00020006,
			Execute = 0x00020019,
			AllAccess = 0x000f003f

		}


		public string GetRegistryValue(string key) {
			return GetRegistryValue(key, string.Empty);
		}

		/// <summary>
		/// Gets the value of the key specified if it exists. If the value is missing, the default value will be returned.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>Returns the value specified by the key, the default value if not found.</returns>
		public string GetRegistryValueOrDefault(string key, string defaultValue) {
			return GetRegistryValue(key, string.Empty, defaultValue);
		}

		/// <summary>
		/// Checks a specific key exists.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>true if the key exists, false otherwise.</returns>
		public bool KeyExists(string key) {
			// Registry.GetValue returns null when the key is absent, and the "" default when only
			// the value is absent, so this tests the key only.
			object regKeyObject = (string)Microsoft.Win32.Registry.GetValue(key, string.Empty, "");
			return regKeyObject != null;
		}

		/// <summary>
		/// Sets the value of the key specified.
		/// </summary>
		/// <param name="key"></param>
		public void SetRegistryValue(string key, string value) {
			Microsoft.Win32.Registry.SetValue(key, string.Empty, value, Microsoft.Win32.RegistryValueKind.String);
		}

		/// <summary>
		/// Sets the value of the key specified.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>Sets the registry value, essentually creates the key if it is not found.</returns>
		public void SetRegistryValue(string key, string valueName, string value) {
			Microsoft.Win32.Registry.SetValue(key, valueName, value);
		}

		/// <summary>
		/// Gets the value of the key specified if it exists.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>Returns the value specified by the key, empty string if not found.</returns>
		[CoverageEx]
		public string GetRegistryValue(string key, string valueName) {
			// Set up return variable
			string regValue = string.Empty;

			// Any exception, such as a bad root name or denied access, is treated as "not found"
			// so the 32-bit fallback can still run.
			try {
				// Get the value from the specified key.
				regValue = (string)Registry.GetValue(key, valueName, "");

			}
			catch {
				regValue = string.Empty;
			}

			// If empty, this could be a 32bit app on a 64bit OS.
			if (string.IsNullOrEmpty(regValue) && Mivolin.Common.Utility.OSType.IsOS64Bit() && key.Contains("HKEY_LOCAL_MACHINE\\"))
			{
				// Patch: This app is running as a 32bit exe on a 64 bit OS, if reading the key from LOCAL_MACHINE, Wow6432Node gets inserted,
				// Need to update the key here because 2.NET does not support a way to get to the 32bit keys without using advapi32.dll calls.
				regValue = Get32BitRegKeyArchaic(key, valueName);
			}

			// Don't allow nulls.
			if (regValue == null)
				regValue = string.Empty;

			return regValue;
		}

		/// <summary>
		/// This will not work for HKEY_CURRENT_USER only keys, as no application store key can exist.
		/// </summary>
		/// <param name="keyName"></param>
		/// <param name="valueName"></param>
		/// <returns></returns>
		[CoverageEx]
		private string Get32BitRegKeyArchaic(string keyName, string valueName) {
			//This function forces a 32bit only patch... 
			keyName = keyName.Replace("HKEY_LOCAL_MACHINE\\", "");
			int hKey = 0;
			try {
				// WOW64_32Key makes the open use the 32-bit registry view. A nonzero result means
				// the key could not be opened, and the caller turns that null into an empty
				// string.
				uint ret = RegOpenKeyEx(RegistryEditor.RegHive.HKEY_LOCAL_MACHINE, keyName, 0, (int)(RegistryEditor.RegSAM.QueryValue | RegistryEditor.RegSAM.WOW64_32Key), out hKey);

				if (0 != ret)

					return null;

				uint type = 0;
				// The size is in bytes and is passed by ref, so the call can update it. Values
				// longer than the buffer are not read.
				uint size = 1024;
				StringBuilder ValueData = new StringBuilder(1024);
				RegQueryValueEx(hKey, valueName, 0, ref type, ValueData, ref size);
				String value = ValueData.ToString();
				return value;
			}
			catch {
				return string.Empty;
			}
			finally {
				// The handle stays 0 when the open fails, so only a handle that was really opened
				// is closed.
				if (0 != hKey)
					RegCloseKey(hKey);
			}

		}

		/// <summary>
		/// Gets the value of the key specified if it exists. If the value is missing, the default value will be returned.
		/// </summary>
		/// <param name="key"></param>
		/// <returns>Returns the value specified by the key, the default value if not found.</returns>
		public string GetRegistryValue(string key, string valueName, string defaultValue) {
			// An empty string counts as missing, so an existing empty value is overwritten with
			// the default.
			string regValue = GetRegistryValue(key, valueName);
			// Check and empty, if so, attempt to fix the empty regValue.
			if (string.IsNullOrEmpty(regValue)) {
				//No registry key, hence set a default value, not going to check the type coz chances are that if the key is empty, it means it doesn't exist.
				// Without the rights to write it (LOCAL_MACHINE for a user who is not an
				// administrator), the default is still returned.
				try {
					SetRegistryValue(key, valueName, defaultValue);
				}
				catch (UnauthorizedAccessException) {
				}
				catch (System.Security.SecurityException) {
				}
				regValue = defaultValue;
			}
			return regValue;
		}

		public Dictionary<string, string> GetRegistryValues(string key) {
			var values = new Dictionary<string, string>();

			//Only three keys are commonly used with this method, so we don't need to worry about remote machines, etc..
			//Handle the HKEY_CURRENT_USER case here.
			RegistryKey regKey = null;
			// Only the CURRENT_USER and LOCAL_MACHINE roots are handled. Any other path is looked
			// up under LOCAL_MACHINE.
			if (key.IndexOf("HKEY_CURRENT_USER") != -1)
				regKey = Registry.CurrentUser.OpenSubKey(key.Replace("HKEY_CURRENT_USER\\", ""));
			else
				regKey = Registry.LocalMachine.OpenSubKey(key.Replace("HKEY_LOCAL_MACHINE\\", ""));

			if (regKey != null) {
				string[] valueNames = regKey.GetValueNames();

				foreach (string name in valueNames) {
					// Skips the unnamed default value, whose name is empty. Each value is re-read
					// through GetRegistryValue, so non-string values come back empty.
					if (!string.IsNullOrEmpty(name))
						values.Add(name, GetRegistryValue(key, name));

				}
				regKey.Close();
			}
			return values;
		}

		public void DeleteKey(string key) {
			//Fix old keys, just in case and the machine is actually a 64 bit machine.
			var localMachineRegPath = "HKEY_LOCAL_MACHINE\\";
			// Only LOCAL_MACHINE keys are deleted. Other roots are left alone even when the key
			// exists.
			if (KeyExists(key))
				if (key.IndexOf(localMachineRegPath) != -1)
					//Start of subkey, is local machine branch
					DeleteLocalMachineRegistryKey(key.Replace(localMachineRegPath, string.Empty));
		}

		private static void DeleteLocalMachineRegistryKey(string key) {
			// Deletes the key and every subkey beneath it.
			Registry.LocalMachine.DeleteSubKeyTree(key);
		}
	}
}
