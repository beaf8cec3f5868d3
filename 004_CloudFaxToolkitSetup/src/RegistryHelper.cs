using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CloudFaxToolkit.Setup
{
	/// <summary>
	/// Every path used here is relative to HKEY_LOCAL_MACHINE, so each read or write needs the
	/// admin check in IsRunningAsAdmin to pass first.
	/// </summary>
	public static class RegistryHelper
	{
		/// <summary>
		/// Path segments under HKLM, kept as an array so the walkers can open one level at a time.
		/// Each install is stored as a numbered subkey beneath it.
		/// </summary>
		public readonly static string[] REGISTRY_CLOUDFAXTOOLKIT_INSTALL_PATH = { "SOFTWARE", "CloudFaxToolKit", "Install" };

		private static bool _isAdmin = false;

		#region Init "Install" Registry ------------------------------------------
		/// <summary>
		/// Throws when not running as admin. Returns an empty list when the Install key doesn't
		/// exist yet, and leaves out subkeys that CreateRegistryInstall can't parse.
		/// </summary>
		public static List<RegistryInstall> GetAllRegistryInstalls()
		{
			// User won't be able to edit the registry if this is a new install until they
			// restart the program.  So you have to test the registry tree.
			bool isAdmin = RegistryHelper.IsRunningAsAdmin();
			if (!isAdmin) {
				throw new Exception("You must run this program as an Administrator");
			}

			var key = RegistryHelper.REGISTRY_CLOUDFAXTOOLKIT_INSTALL_PATH;

			// See if we have the path in the registry

			bool pathExists = RegistryHelper.RegPathExists(key);
			if (!pathExists) {
				return new List<RegistryInstall>();
			} else {

				List<RegistryInstall> ret = new List<RegistryInstall>();

				using (RegistryKey registryKey = RegistryHelper.GetOrCreateKey(REGISTRY_CLOUDFAXTOOLKIT_INSTALL_PATH)) {

					// All sub key names of the install key
					string[] subKeyNames = registryKey.GetSubKeyNames();

					foreach (string subKeyName in subKeyNames) {
						using (RegistryKey subKey = registryKey.OpenSubKey(subKeyName)) {
							// The result is null when BasePath is missing or the date doesn't
							// parse. Such entries are dropped here, not reported.
							var regInstall = CreateRegistryInstall(subKey);
							if (regInstall != null) {
								ret.Add(regInstall);
							}
						}
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Rewrites the whole Install tree. Old numbered keys are deleted before new ones are
		/// written, so a failure partway through leaves fewer entries than before.
		/// </summary>
		public static bool PutAllRegistryInstalls(List<RegistryInstall> allRegistryInstalls)
		{
			// Remove all existing installs
			DeleteAllRegistryInstalls();

			var key = REGISTRY_CLOUDFAXTOOLKIT_INSTALL_PATH;

			// Create path if not exists
			RegistryKey masterKey = RegistryHelper.GetOrCreateKey(REGISTRY_CLOUDFAXTOOLKIT_INSTALL_PATH);
	
			// Remove duplicates and invalid options
			allRegistryInstalls = allRegistryInstalls.Where(i => i.IsValidBasePath).ToList();
			// Sorting newest first before the dedupe means that when two entries share a BasePath,
			// the most recent one is the one kept.
			allRegistryInstalls = allRegistryInstalls.OrderByDescending(i => i.InstallUTC).ToList();
			List<RegistryInstall> mod = new List<RegistryInstall>();
			foreach (RegistryInstall install in allRegistryInstalls) 
			{
				// BasePath is compared without regard to case, so "C:\Fax" and "c:\fax" count as
				// the same install.
				if (!mod.Select(vr => vr.BasePath.ToLower()).ToList().Contains(install.BasePath.ToLower())) {
					mod.Add(install);
				}
			}
			allRegistryInstalls = mod;

			// Sort by install UTC
			allRegistryInstalls = allRegistryInstalls.OrderByDescending(i => i.InstallUTC).ToList();

			// Save each install under its own numbered key.
			// Put the most recently installed app as number "1".			
			for (int i = 0; i < allRegistryInstalls.Count; i++)
			{
				// Keys are numbered from 1 and the newest install gets "1". For example, three
				// installs become subkeys 1, 2 and 3.
				string keyNum = (i + 1).ToString();
				List<string> pathXX = new List<string>();
				pathXX.AddRange(key);
				pathXX.Add(keyNum);

				RegistryKey keyXX = RegistryHelper.GetOrCreateKey(pathXX.ToArray());

				List<KeyValuePair<string, string>> keyValuePairs = allRegistryInstalls[i].GetKeyValuePairs().ToList();
				keyValuePairs.ForEach(j => keyXX.SetValue(j.Key, j.Value));
			}

			return true;
		}

		/// <summary>
		/// Creates the Install key if it is missing, so calling this on a fresh machine leaves an
		/// empty key behind.
		/// </summary>
		private static bool DeleteAllRegistryInstalls()
		{
			using (RegistryKey registryKey = RegistryHelper.GetOrCreateKey(REGISTRY_CLOUDFAXTOOLKIT_INSTALL_PATH)) {

				// All sub key names of the install key
				string[] subKeyNames = registryKey.GetSubKeyNames();

				foreach (string subKeyNameToBeDeleted in subKeyNames) {
					// Deletes the specific app version key and all values under it
					registryKey.DeleteSubKeyTree(subKeyNameToBeDeleted);
				}
			}

			return true;
		}
		#endregion Init Registry --------------------------------------------------

		#region Public Methods ------------------------------------------------
		/// <summary>
		/// The admin test checks for write access to a protected HKLM key. A true result is cached
		/// for the life of the process, but a false one is checked again on every call.
		/// </summary>
		public static bool IsRunningAsAdmin() {
			// Quick way to return.  Not thread safe solution, but what are you doing
			// changing the Registry in threads.

			// Once it's there.  It stays there until the program ends.  If they
			// remove admin rights when the program is running, this could still say it's
			// true until the user quits the program.  So basically we are assuming 
			// they don't do that.
			if (_isAdmin) return true;

			// try to access HKLM
			RegistryKey registryKey = null;
			string registryKeyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon\";
			try {
				if (Environment.Is64BitOperatingSystem) {
					registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
				} else {
					registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
				}
				// Opening the key writable is the actual test: it returns null or throws when the
				// process lacks rights.
				registryKey = registryKey.OpenSubKey(registryKeyPath, true);

				bool returnVal = registryKey != null;
				if (returnVal) {
					_isAdmin = true;
				}

				return returnVal;
			} catch (System.Security.SecurityException) {
				// no write access to the key
				return false;
			} catch {
				return false;
			} finally {
				// Safe to call this all the time even if "using()" statement is used.
				// From MSDN: RegistryKey objects should be explicitly closed by
				// calling the RegistryKey.Close method or by using a try/finally
				// block in order to guarantee its disposal when you are finished
				// with it.
				if (registryKey != null) {
					// Only the subkey is disposed here. The base key opened above is replaced
					// without being disposed.
					registryKey.Dispose();
				}
			}

		}

		/// <summary>
		/// Read the Registry value as a string. Returns null when the path is missing and an empty string when the value is missing.
		/// </summary>
		/// <returns></returns>
		public static string ReadKey(string keyValue, string keyPath) {
			// The path is split on single backslashes, so "SOFTWARE\\CloudFaxToolKit" becomes two
			// segments under HKLM.
			string[] elements = keyPath.Split('\\');
			return ReadKey(keyValue, elements);
		}
		/// <summary>
		/// Read the Registry value as a string. Returns null when the path is missing and an empty string when the value is missing.
		/// </summary>
		/// <returns></returns>
		public static string ReadKey(string keyValue, string[] keyPath) {

			bool pathExists = RegistryHelper.RegPathExists(keyPath);
			if (!pathExists) return null;

			// Creates if not exists
			RegistryKey key = RegistryHelper.GetOrCreateKey(keyPath);

			// This cast throws when the value exists but isn't a string, for example a DWORD.
			string val = (string)key.GetValue(keyValue, string.Empty);


			return val;
		}
		#endregion Public Methods ---------------------------------------------

		public static bool RegPathExists(string keyPath) {
			string[] keyPathlist = keyPath.Split('\\');
			var ret = RegPathExists(keyPathlist);
			return ret;
		}
		/// <summary>
		/// Walks down from HKLM one segment at a time. Segment names are matched against
		/// GetSubKeyNames without regard to case, as the registry itself does.
		/// </summary>
		private static bool RegPathExists(string[] keyPath) {

			RegistryKey key = Registry.LocalMachine;
			for (int i = 0; i < keyPath.Length; i++)
			{
				var subKeyName = keyPath[i];
				var subKeys = key.GetSubKeyNames();
				var match = subKeys.Contains(subKeyName, StringComparer.OrdinalIgnoreCase);
				if (!match) return false;

				RegistryKey subkey = key.OpenSubKey(subKeyName);
				if (subkey == null) return false;
				// If this destroys memory resourced, you have to clone the root key
				// and not just set key to each subkey, which should be released
				key.Dispose();
				key = subkey;

			}
			// This keeps the shared Registry.LocalMachine from being disposed when the path is
			// empty.
			if (key != Registry.LocalMachine) {
				key.Dispose();
			}
			return true;
		}
		public static RegistryKey GetOrCreateKey(string keyPath) {
			string[] keyPathlist = keyPath.Split('\\');
			var ret = GetOrCreateKey(keyPathlist);
			return ret;
		}
		/// <summary>
		/// Every intermediate key is opened writable and created when missing. The caller owns the
		/// returned key and must dispose it.
		/// </summary>
		private static RegistryKey GetOrCreateKey(string[] fullKeyPathElements) {

			bool isAdmin = RegistryHelper.IsRunningAsAdmin();
			if (!isAdmin) {
				throw new Exception("Not an Admin to interact with the Registry");
			}

			RegistryKey key = Registry.LocalMachine;
			for (int i = 0; i < fullKeyPathElements.Length; i++)
			{
				var subKeyName = fullKeyPathElements[i];
				var subKeys = key.GetSubKeyNames();

				RegistryKey keySubKey;
				// The match is case-sensitive, so a segment that differs only in case goes to
				// CreateSubKey, which opens the existing key rather than adding a duplicate.
				var match = subKeys.Contains(subKeyName);
				if (!match) {
					keySubKey = key.CreateSubKey(subKeyName, true);
				} else {
					keySubKey = key.OpenSubKey(subKeyName, true);
				}
				if (keySubKey == null) throw new Exception("Next Key " + subKeyName + " not created");
				// If this destroys memory resourced, you have to clone the root key
				// and not just set key to each subkey, which should be released
				key.Dispose();
				key = keySubKey;

			}
			return key;
		}

		/// <summary>
		/// Only String and ExpandString values are accepted. Any other kind throws out of this
		/// method and aborts GetAllRegistryInstalls.
		/// </summary>
		private static RegistryInstall CreateRegistryInstall(RegistryKey key)
		{
			string[] values = key.GetValueNames();

			Dictionary<string, string> dict = new Dictionary<string, string>();

			foreach (string value in values) {
				object xx = key.GetValue(value);
				var objType = key.GetValueKind(value);
				switch (objType)
				{
					case RegistryValueKind.String:
 					case RegistryValueKind.ExpandString:
						dict.Add(value, (string)xx);
						break;
					default:
						throw new NotSupportedException("Unsupported registry value kind: " + objType);
				}
			}
			try {
				// When InstallUTC is absent, the current UTC time is used as a fallback, so that
				// entry sorts as the newest.
				string installUtcString = DateTime.UtcNow.ToShortDateString() + " " + DateTime.UtcNow.ToShortTimeString();
				try {
					installUtcString = dict["InstallUTC"];
				} catch {

				}

				// A missing BasePath throws KeyNotFoundException, which the outer catch turns into
				// null.
				string basePath = dict["BasePath"];

				RegistryInstall install = new RegistryInstall();
				install.BasePath = basePath;
				// DateTime.Parse follows the current culture, so a stored date has to be in a
				// format that culture can read.
				install.InstallUTC = DateTime.Parse(installUtcString);
				return install;

			} catch {
				return null;
			}

		}
	}
}
