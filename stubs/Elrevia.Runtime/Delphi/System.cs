// Replacement of the Delphi-for-.NET System unit (Borland.Delphi.System): string routines (1-based), ParamStr,
// resource strings, class references of objects, unit finalization.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Elrevia.Delphi.Units
{
	public static partial class System
	{
		// ---- strings (1-based like Delphi) ----

		/// <summary>1-based position of SubStr in S, 0 when absent (ordinal compare).</summary>
		public static int Pos(string SubStr, string S)
		{
			if (string.IsNullOrEmpty(SubStr) || string.IsNullOrEmpty(S)) return 0;
			return S.IndexOf(SubStr, StringComparison.Ordinal) + 1;
		}

		public static int Pos(char SubStr, string S)
		{
			if (string.IsNullOrEmpty(S)) return 0;
			return S.IndexOf(SubStr) + 1;
		}

		/// <summary>Copy(S, Index, Count): 1-based, clipped to the string like Delphi.</summary>
		public static string Copy(string S, int Index, int Count)
		{
			if (S == null) return "";
			if (Index < 1) Index = 1;
			if (Count <= 0 || Index > S.Length) return "";
			if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
			return S.Substring(Index - 1, Count);
		}

		public static string Copy(string S, int Index) { return Copy(S, Index, int.MaxValue); }

		/// <summary>Delete(S, Index, Count): 1-based, clipped like Delphi.</summary>
		public static void Delete(ref string S, int Index, int Count)
		{
			if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
			if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
			S = S.Remove(Index - 1, Count);
		}

		/// <summary>Insert(Source, S, Index): 1-based; past the end appends.</summary>
		public static void Insert(string Source, ref string S, int Index)
		{
			if (string.IsNullOrEmpty(Source)) return;
			if (S == null) S = "";
			if (Index < 1) Index = 1;
			if (Index > S.Length + 1) Index = S.Length + 1;
			S = S.Insert(Index - 1, Source);
		}

		public static int Length(string S) { return S == null ? 0 : S.Length; }
		public static int Length(Array A) { return A == null ? 0 : A.Length; }

		/// <summary>Ordinal string compare, nil equal to '' (WStrCmp).</summary>
		public static int WStrCmp(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		public static int CompareStr(string S1, string S2) { return WStrCmp(S1, S2); }
		public static int CompareString(string S1, string S2) { return WStrCmp(S1, S2); }
		public static int CompareStrings(string S1, string S2) { return WStrCmp(S1, S2); }
		public static int CompareText(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.OrdinalIgnoreCase); }
		public static int AnsiCompareText(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCultureIgnoreCase); }

		/// <summary>One character as a string.</summary>
		public static string WStrFromWChar(char C) { return C.ToString(); }

		public static byte[] BytesOf(string S) { return Encoding.Default.GetBytes(S ?? ""); }
		public static string AnsiToString(byte[] Value) { return Value == null ? "" : Encoding.Default.GetString(Value).TrimEnd('\0'); }
		public static string AnsiToString(Elrevia.Delphi.AnsiString Value) { return AnsiToString(Value.Data); }

		// ---- ShortString / AnsiString ----

		/// <summary>The bytes of a ShortString (Data[0] = length) holding at most MaxLen characters of S.</summary>
		public static byte[] StringToShortStringData(string S, int MaxLen)
		{
			byte[] B = Encoding.Default.GetBytes(S ?? "");
			int N = global::System.Math.Min(B.Length, global::System.Math.Min(MaxLen, 255));
			byte[] R = new byte[N + 1];
			R[0] = (byte)N;
			Array.Copy(B, 0, R, 1, N);
			return R;
		}
		public static void StringToShortString(ref byte[] Dest, int MaxLen, string S)
		{
			byte[] B = StringToShortStringData(S, MaxLen);
			if (Dest == null || Dest.Length < B.Length) Dest = new byte[global::System.Math.Max(B.Length, MaxLen + 1)];
			Array.Copy(B, Dest, B.Length);
		}
		public static void CopyShortString(ref byte[] Dest, byte[] Source, int MaxLen)
		{
			int N = Source == null || Source.Length == 0 ? 0 : global::System.Math.Min(global::System.Math.Min(Source[0], Source.Length - 1), MaxLen);
			if (Dest == null || Dest.Length < N + 1) Dest = new byte[global::System.Math.Max(N + 1, MaxLen + 1)];
			Dest[0] = (byte)N;
			if (N > 0) Array.Copy(Source, 1, Dest, 1, N);
		}
		public static string ShortStringToString(byte[] Data)
		{
			if (Data == null || Data.Length == 0) return "";
			return Encoding.Default.GetString(Data, 1, global::System.Math.Min(Data[0], Data.Length - 1));
		}
		public static string ShortStringToString(Elrevia.Delphi.ShortString S) { return ShortStringToString(S.Data); }
		public static Elrevia.Delphi.ShortString MakeShortString(string S) { return new Elrevia.Delphi.ShortString(S); }
		/// <summary>An ANSI character array (from Index, at most Count, up to its first #0) as a string.</summary>
		public static string AnsiCharToString(byte[] Chars, int Index, int Count)
		{
			if (Chars == null) return "";
			int End = global::System.Math.Min(Chars.Length, Index + Count), N = Index;
			while (N < End && Chars[N] != 0) N++;
			return Encoding.Default.GetString(Chars, Index, N - Index);
		}
		/// <summary>S as a zero-terminated ANSI character array of at most MaxLen characters.</summary>
		public static void StringToAnsiChar(ref byte[] Dest, int MaxLen, string S)
		{
			byte[] B = Encoding.Default.GetBytes(S ?? "");
			int N = global::System.Math.Min(B.Length, MaxLen);
			if (Dest == null || Dest.Length < N + 1) Dest = new byte[N + 1];
			Array.Copy(B, Dest, N);
			Dest[N] = 0;
		}
		/// <summary>Copies the zero-terminated Source, at most MaxLen characters, zero-terminated into Dest.</summary>
		public static void StrLCopy(ref byte[] Dest, byte[] Source, int MaxLen)
		{
			int N = 0;
			while (Source != null && N < MaxLen && N < Source.Length && Source[N] != 0) N++;
			if (Dest == null || Dest.Length < N + 1) Dest = new byte[global::System.Math.Max(N + 1, MaxLen + 1)];
			if (N > 0) Array.Copy(Source, Dest, N);
			Dest[N] = 0;
		}
		/// <summary>ShortString bytes to string with a format; the text has no format of its own.</summary>
		public static string ShortStringToString(byte[] Data, string AFormat, IFormatProvider AProvider) { return ShortStringToString(Data); }

		// ---- program ----

		/// <summary>ParamStr(0) is the program, 1.. the command line arguments; '' beyond them.</summary>
		public static string ParamStr(int Index)
		{
			string[] Args = Environment.GetCommandLineArgs();
			if (Index == 0) return Assembly.GetEntryAssembly() != null ? Assembly.GetEntryAssembly().Location : (Args.Length > 0 ? Args[0] : "");
			return Index > 0 && Index < Args.Length ? Args[Index] : "";
		}

		public static int ParamCount() { return global::System.Math.Max(0, Environment.GetCommandLineArgs().Length - 1); }

		static readonly Random FRandom = new Random();
		public static int RandSeed;
		public static void Randomize() { }
		public static int Random(int Range) { lock (FRandom) return FRandom.Next(Range); }
		public static double Random() { lock (FRandom) return FRandom.NextDouble(); }

		public static int IOResult() { return 0; }
		public static int GetLastError() { return global::System.Runtime.InteropServices.Marshal.GetLastWin32Error(); }
		public static void GetDir(byte D, out string S) { S = Environment.CurrentDirectory; }

		// ---- resource strings ----

		/// <summary>Values of resourcestrings by key ("Unit:Ident"); a part may add its unit's values here.</summary>
		public static readonly Dictionary<string, string> ResourceStrings = new Dictionary<string, string>();

		/// <summary>The resourcestring of the key "Unit:Ident": a registered value, else the unit's string constant Ident
		/// (when it holds the text, not the key), else the embedded resource of the unit's assembly, else the identifier.</summary>
		public static string LoadResourceString(Type AUnit, string Key)
		{
			string Value;
			lock (ResourceStrings)
				if (ResourceStrings.TryGetValue(Key, out Value)) return Value;
			int Colon = Key.LastIndexOf(':');
			string Unit = Colon > 0 ? Key.Substring(0, Colon) : "";
			string Ident = Colon >= 0 ? Key.Substring(Colon + 1) : Key;
			FieldInfo F = AUnit != null ? AUnit.GetField(Ident, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static) : null;
			if (F != null && F.FieldType == typeof(string))
			{
				string V = (string)F.GetValue(null);
				if (V != Key) return V;
			}
			Assembly A = AUnit != null ? AUnit.Assembly : null;
			if (A != null && Unit != "")
				foreach (string Name in A.GetManifestResourceNames())
				{
					if (!Name.EndsWith(".resources") || !Name.StartsWith(Unit)) continue;
					try
					{
						string S = new ResourceManager(Name.Substring(0, Name.Length - ".resources".Length), A).GetString(Ident);
						if (S != null) return S;
					}
					catch (MissingManifestResourceException) { }
				}
			return Ident;
		}

		public static string LoadResString(Type AUnit, string Key) { return LoadResourceString(AUnit, Key); }

		// ---- class references ----

		/// <summary>The class reference of the object's class (typed dynamic: it passes under each name).</summary>
		public static dynamic GetMetaFromObject(object Obj) { return Elrevia.Delphi.TObjectHelper.ClassType(Obj); }
		public static dynamic ClassSource(object Obj) { return Elrevia.Delphi.TObjectHelper.ClassType(Obj); }
		public static dynamic ClassRefOf(object Obj) { return Elrevia.Delphi.TObjectHelper.ClassType(Obj); }
		public static dynamic GetMetaFromHandle(RuntimeTypeHandle Handle) { return Elrevia.Delphi.TObjectHelper.MetaOf(Type.GetTypeFromHandle(Handle)); }

		// ---- exceptions and unit initialization ----

		/// <summary>The exception being handled (ExceptObject), set by the translated try/except blocks.</summary>
		public static object CurrentException;
		public static object ExceptObject() { return CurrentException; }
		/// <summary>The exception being handled, under the name some handlers give it.</summary>
		public static object E { get { return CurrentException; } set { CurrentException = value; } }
		/// <summary>End of an exception handler: no exception is being handled any more.</summary>
		public static void DoneExcept() { CurrentException = null; }

		static readonly List<Elrevia.Delphi._FinalizeHandler> Finalizers = new List<Elrevia.Delphi._FinalizeHandler>();
		static bool FinalizersHooked;

		/// <summary>Registers a unit's finalization; they run in reverse order at process exit.</summary>
		public static void AddFinalizer(Elrevia.Delphi._FinalizeHandler Handler)
		{
			lock (Finalizers)
			{
				Finalizers.Add(Handler);
				if (!FinalizersHooked)
				{
					FinalizersHooked = true;
					AppDomain.CurrentDomain.ProcessExit += delegate { RunFinalizers(); };
				}
			}
		}

		/// <summary>Runs the registered unit finalizations, last registered first.</summary>
		public static void RunFinalizers()
		{
			Elrevia.Delphi._FinalizeHandler[] Hs;
			lock (Finalizers) { Hs = Finalizers.ToArray(); Finalizers.Clear(); }
			for (int I = Hs.Length - 1; I >= 0; I--)
				try { Hs[I](); } catch (global::System.Exception) { }
		}

		/// <summary>The System unit's own initialization (nothing to set up here).</summary>
		public static void __initializer() { }
	}
}

namespace Elrevia.Delphi.Runtime
{
	/// <summary>Run-time reflection helpers of the Delphi runtime: resource strings by unit type and key.</summary>
	public static partial class RunTimeReflectionHelper
	{
		public static string GetResourceString(Type AUnit, string Key) { return Elrevia.Delphi.Units.System.LoadResourceString(AUnit, Key); }
	}
}
