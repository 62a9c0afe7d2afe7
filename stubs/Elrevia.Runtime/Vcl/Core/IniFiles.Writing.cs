// Writing half of the Delphi TMemIniFile (IniFiles) that ControlWrapperAppVCL (002) builds its decode results in:
// WriteString/Integer/Float/Bool and the whole text through GetStrings/SetStrings (the reading half is in
// Vcl/Data/RtlGaps.Data.cs). Sections keep the order they were first written in.
using System;
using System.Collections.Generic;

namespace Elrevia.Vcl
{
	public partial class TMemIniFile
	{
		readonly List<string> FSectionOrder = new List<string>();

		List<string> SectionLines(string Section)
		{
			List<string> Lines;
			if (!FSections.TryGetValue(Section ?? "", out Lines))
			{
				FSections[Section ?? ""] = Lines = new List<string>();
				FSectionOrder.Add(Section ?? "");
			}
			return Lines;
		}

		IEnumerable<string> SectionNames()
		{
			foreach (string S in FSectionOrder)
				yield return S;
			foreach (string S in FSections.Keys)
				if (!FSectionOrder.Contains(S))
					yield return S;
		}

		public void WriteString(string Section, string Ident, string Value)
		{
			List<string> Lines = SectionLines(Section);
			string Line = Ident + "=" + Value;
			for (int I = 0; I < Lines.Count; I++)
			{
				int Eq = Lines[I].IndexOf('=');
				if (Eq >= 0 && string.Equals(Lines[I].Substring(0, Eq).Trim(), Ident, StringComparison.OrdinalIgnoreCase))
				{
					Lines[I] = Line;
					return;
				}
			}
			Lines.Add(Line);
		}

		public void WriteInteger(string Section, string Ident, int Value) { WriteString(Section, Ident, Value.ToString()); }

		public void WriteFloat(string Section, string Ident, double Value) { WriteString(Section, Ident, Elrevia.Vcl.Units.SysUtils.FloatToStr(Value)); }

		public void WriteBool(string Section, string Ident, bool Value) { WriteString(Section, Ident, Value ? "1" : "0"); }

		/// <summary>The whole file as lines: each section's header, then its lines.</summary>
		public void GetStrings(TStrings List)
		{
			List.BeginUpdate();
			try
			{
				List.Clear();
				foreach (string S in SectionNames())
				{
					List.Add("[" + S + "]");
					foreach (string L in FSections[S])
						List.Add(L);
				}
			}
			finally { List.EndUpdate(); }
		}

		/// <summary>Replaces the whole file by the lines of List (as read from a file).</summary>
		public void SetStrings(TStrings List)
		{
			FSections.Clear();
			FSectionOrder.Clear();
			List<string> Cur = null;
			for (int I = 0; I < List.Count; I++)
			{
				string L = List.get_Strings(I).Trim();
				if (L.Length == 0 || L[0] == ';') continue;
				if (L[0] == '[' && L.EndsWith("]"))
					Cur = SectionLines(L.Substring(1, L.Length - 2).Trim());
				else if (Cur != null)
					Cur.Add(L);
			}
		}
	}
}
