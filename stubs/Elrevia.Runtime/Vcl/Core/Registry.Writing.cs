// Replacement of the Delphi unit Registry, the writing half 016's options use (TOptions: paths, analytics id):
// TRegistry.OpenKey (optionally creating the key), ValueExists, WriteString; over Microsoft.Win32.Registry
// (under Mono a file-backed store in the user's profile).
using System;
using Microsoft.Win32;

namespace Elrevia.Vcl
{
	public partial class TRegistry
	{
		/// <summary>Opens Key for reading and writing (a key path starting with \ is from the root, else relative to the
		/// open key, as in Delphi); CanCreate makes a missing key. False when it cannot be opened.</summary>
		public bool OpenKey(string Key, bool CanCreate)
		{
			Key = Key ?? "";
			RegistryKey Parent = (FCurrent == null || Key.StartsWith("\\")) ? Root : FCurrent;
			RegistryKey Opened = null;
			try
			{
				string Path = Key.TrimStart('\\');
				Opened = CanCreate ? Parent.CreateSubKey(Path) : Parent.OpenSubKey(Path, true);
			}
			catch (Exception E) when (E is System.Security.SecurityException || E is UnauthorizedAccessException || E is System.IO.IOException || E is ArgumentException)
			{
				Opened = null;
			}
			if (Opened == null) return false;
			CloseKey();
			FCurrent = Opened;
			return true;
		}

		public bool ValueExists(string Name) { return FCurrent != null && FCurrent.GetValue(Name) != null; }

		public void WriteString(string Name, string Value)
		{
			if (FCurrent == null) throw new Exception("Failed to set data for '" + Name + "'");
			FCurrent.SetValue(Name, Value ?? "", RegistryValueKind.String);
		}
	}
}
