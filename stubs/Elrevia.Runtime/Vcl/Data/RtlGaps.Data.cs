// Replacement of RTL pieces the data parts use that the core runtime does not hold: TBits, TReader.ReadValue/ReadCollection, TWriter.WriteCollection (Classes), BytesOf(AnsiString)
// (System), WinUtils.SafeArrayCheck, TCustomIniFile / TMemIniFile (IniFiles, reading only) and TRegistry (Registry, over Microsoft.Win32.Registry). Called members only.
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Elrevia.Vcl
{
	/// <summary>Delphi TBits: a growable bit array.</summary>
	public partial class TBits
	{
		readonly List<bool> FBits = new List<bool>();
		public int Size
		{
			get { return FBits.Count; }
			set { while (FBits.Count < value) FBits.Add(false); if (FBits.Count > value) FBits.RemoveRange(value, FBits.Count - value); }
		}
		public bool get_Bits(int Index) { return Index < FBits.Count && FBits[Index]; }
		public void set_Bits(int Index, bool Value) { if (Index >= FBits.Count) Size = Index + 1; FBits[Index] = Value; }
		public int OpenBit() { int I = FBits.IndexOf(false); return I < 0 ? FBits.Count : I; }
		public void Free() { }
	}

	/// <summary>Component streaming of collections (the parts stream no form resources: the collections stay as they are).</summary>
	public partial class TReader
	{
		public object ReadValue() { return null; }
		public void ReadCollection(TCollection Collection) { }
	}

	public partial class TWriter
	{
		public void WriteCollection(TCollection Value) { }
	}

	/// <summary>Delphi TCustomIniFile: sections of name=value lines.</summary>
	public abstract partial class TCustomIniFile
	{
		protected readonly string FFileName;
		protected TCustomIniFile(string FileName) { FFileName = FileName ?? ""; }
		public string FileName { get { return FFileName; } }
		public abstract void ReadSectionValues(string Section, TStrings Strings);
		public void Free() { }
	}

	/// <summary>Delphi TMemIniFile: the ini file read into memory.</summary>
	public partial class TMemIniFile : TCustomIniFile
	{
		readonly Dictionary<string, List<string>> FSections = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		public TMemIniFile(string FileName) : base(FileName)
		{
			if (!System.IO.File.Exists(FFileName)) return;
			List<string> Cur = null;
			foreach (string Raw in System.IO.File.ReadAllLines(FFileName))
			{
				string L = Raw.Trim();
				if (L.Length == 0 || L[0] == ';') continue;
				if (L[0] == '[' && L.EndsWith("]"))
				{
					string Name = L.Substring(1, L.Length - 2).Trim();
					if (!FSections.TryGetValue(Name, out Cur)) FSections[Name] = Cur = new List<string>();
				}
				else if (Cur != null) Cur.Add(L);
			}
		}
		public override void ReadSectionValues(string Section, TStrings Strings)
		{
			Strings.BeginUpdate();
			try
			{
				Strings.Clear();
				List<string> Lines;
				if (FSections.TryGetValue(Section ?? "", out Lines))
					foreach (string L in Lines)
					{
						int Eq = L.IndexOf('=');
						Strings.Add(Eq < 0 ? L : L.Substring(0, Eq).Trim() + "=" + L.Substring(Eq + 1).Trim());
					}
			}
			finally { Strings.EndUpdate(); }
		}
	}

	/// <summary>Delphi TRegistry over the .NET registry (HKEY_CURRENT_USER = 0x80000001, HKEY_LOCAL_MACHINE = 0x80000002).</summary>
	public partial class TRegistry
	{
		RegistryKey FCurrent;
		public uint RootKey = 0x80000001;
		public TRegistry() { }
		RegistryKey Root { get { return RootKey == 0x80000002 ? Registry.LocalMachine : Registry.CurrentUser; } }
		public bool OpenKeyReadOnly(string Key)
		{
			CloseKey();
			try { FCurrent = Root.OpenSubKey((Key ?? "").TrimStart('\\'), false); }
			catch (Exception) { FCurrent = null; }
			return FCurrent != null;
		}
		public string ReadString(string Name) { object V = FCurrent == null ? null : FCurrent.GetValue(Name); return V == null ? "" : V.ToString(); }
		public void CloseKey() { if (FCurrent != null) { FCurrent.Close(); FCurrent = null; } }
		public void Free() { CloseKey(); }
	}

}

namespace Elrevia.Delphi.Units
{
	public static partial class System
	{
		public static byte[] BytesOf(Elrevia.Delphi.AnsiString S) { return S.Data ?? new byte[0]; }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class WinUtils
	{
		/// <summary>Raises the OLE error of a failed SafeArray call.</summary>
		public static void SafeArrayCheck(int AResult)
		{
			if (AResult < 0) ComObj.OleError(AResult);
		}
	}
}
