// Replacement of the translator's helper unit DelphiHelper: DelphiSystem is the Delphi System unit under another
// name (016 names it so); each member forwards to Elrevia.Delphi.Units.System.
using System;

namespace DelphiHelper
{
	public static partial class DelphiSystem
	{
		/// <summary>The class reference of an object (its ClassType).</summary>
		public static dynamic ClassSource(object Obj) { return Elrevia.Delphi.TObjectHelper.ClassType(Obj); }
		public static dynamic GetMetaFromObject(object Obj) { return Elrevia.Delphi.Units.System.GetMetaFromObject(Obj); }
		public static int Pos(string SubStr, string S) { return Elrevia.Delphi.Units.System.Pos(SubStr, S); }
		public static int WStrCmp(string S1, string S2) { return Elrevia.Delphi.Units.System.WStrCmp(S1, S2); }
		public static string Copy(string S, int Index, int Count) { return Elrevia.Delphi.Units.System.Copy(S, Index, Count); }
		public static string AnsiCharToString(byte[] Bytes, int Index, int Count) { return Elrevia.Delphi.Units.System.AnsiCharToString(Bytes, Index, Count); }
		public static object CurrentException { get { return Elrevia.Delphi.Units.System.CurrentException; } }
		public static byte[] BytesOf(string S) { return Elrevia.Delphi.Units.System.BytesOf(S); }
		public static int ParamCount() { return Elrevia.Delphi.Units.System.ParamCount(); }
		public static string ParamStr(int Index) { return Elrevia.Delphi.Units.System.ParamStr(Index); }
	}
}
