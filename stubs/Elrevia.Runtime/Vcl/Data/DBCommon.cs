// Replacement of the VCL unit DBCommon: the SQL tokenizer and the helpers built on it (table name of a query,
// multi-table test, detail parameters, index of an ORDER BY).
using System;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.DBCommon")]
	public enum TSQLToken : byte
	{
		stUnknown, stTableName, stFieldName, stAscending, stDescending, stSelect, stFrom, stWhere, stGroupBy, stHaving,
		stUnion, stPlan, stOrderBy, stForUpdate, stEnd, stPredicate, stValue, stIsNull, stIsNotNull, stLike, stAnd, stOr,
		stNumber, stAllFields, stComment, stDistinct
	}

	[TUnitName("Elrevia.Vcl.DBCommon")]
	public enum IDENTIFIEROption : byte { idMixCase, idMakeUpperCase, idMakeLowerCase, idQuotedByExactChar }
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class DBCommon
	{
		static bool IsSection(TSQLToken T)
		{
			return T == TSQLToken.stSelect || T == TSQLToken.stFrom || T == TSQLToken.stWhere || T == TSQLToken.stGroupBy ||
				T == TSQLToken.stHaving || T == TSQLToken.stUnion || T == TSQLToken.stPlan || T == TSQLToken.stOrderBy || T == TSQLToken.stForUpdate;
		}

		static string ApplyCase(string S, IDENTIFIEROption IdOption)
		{
			switch (IdOption)
			{
				case IDENTIFIEROption.idMakeUpperCase: return S.ToUpperInvariant();
				case IDENTIFIEROption.idMakeLowerCase: return S.ToLowerInvariant();
				default: return S;
			}
		}

		/// <summary>The next token of SQL from 1-based position p (moved past it): its kind, and its text in Token.</summary>
		public static TSQLToken NextSQLTokenEx(string SQL, ref int p, out string Token, TSQLToken CurSection, IDENTIFIEROption IdOption)
		{
			SQL = SQL ?? "";
			Token = "";
			int I = p - 1;
			while (true)
			{
				while (I < SQL.Length && char.IsWhiteSpace(SQL[I])) I++;
				if (I + 1 < SQL.Length && SQL[I] == '-' && SQL[I + 1] == '-') { while (I < SQL.Length && SQL[I] != '\n') I++; continue; }
				if (I + 1 < SQL.Length && SQL[I] == '/' && SQL[I + 1] == '*') { int E = SQL.IndexOf("*/", I + 2); I = E < 0 ? SQL.Length : E + 2; continue; }
				break;
			}
			if (I >= SQL.Length) { p = I + 1; return TSQLToken.stEnd; }
			char C = SQL[I];
			// A '.' between the parts of a qualified name (schema.table) leads to the next part.
			if (C == '.' && I + 1 < SQL.Length && (char.IsLetter(SQL[I + 1]) || SQL[I + 1] == '_' || SQL[I + 1] == '"' || SQL[I + 1] == '[' || SQL[I + 1] == '`')) C = SQL[++I];
			TSQLToken Result;
			if (C == '\'')
			{
				int J = I + 1;
				while (J < SQL.Length && !(SQL[J] == '\'' && (J + 1 >= SQL.Length || SQL[J + 1] != '\''))) J += SQL[J] == '\'' ? 2 : 1;
				Token = SQL.Substring(I + 1, global::System.Math.Max(0, global::System.Math.Min(J, SQL.Length) - I - 1));
				I = J + 1;
				Result = TSQLToken.stValue;
			}
			else if (char.IsLetter(C) || C == '_' || C == '"' || C == '[' || C == '`')
			{
				StringBuilder B = new StringBuilder();
				bool Quoted = false;
				while (I < SQL.Length)
				{
					char D = SQL[I];
					if (D == '"' || D == '[' || D == '`')
					{
						char Close = D == '[' ? ']' : D;
						int J = SQL.IndexOf(Close, I + 1);
						if (J < 0) J = SQL.Length;
						B.Append(SQL, I + 1, J - I - 1);
						I = J + 1;
						Quoted = true;
					}
					else if (char.IsLetterOrDigit(D) || D == '_' || D == '$' || D == '#') { B.Append(D); I++; }
					else break;
				}
				Token = B.ToString();
				string L = Token.ToLowerInvariant();
				Result = TSQLToken.stUnknown;
				if (!Quoted)
				{
					int Save = I;
					string Next = PeekWord(SQL, ref Save);
					switch (L)
					{
						case "select": Result = TSQLToken.stSelect; break;
						case "from": Result = TSQLToken.stFrom; break;
						case "where": Result = TSQLToken.stWhere; break;
						case "having": Result = TSQLToken.stHaving; break;
						case "union": Result = TSQLToken.stUnion; break;
						case "plan": Result = TSQLToken.stPlan; break;
						case "distinct": Result = TSQLToken.stDistinct; break;
						case "and": Result = TSQLToken.stAnd; break;
						case "or": Result = TSQLToken.stOr; break;
						case "like": Result = TSQLToken.stLike; break;
						case "asc": case "ascending": Result = TSQLToken.stAscending; break;
						case "desc": case "descending": Result = TSQLToken.stDescending; break;
						case "null": Result = TSQLToken.stValue; break;
						case "group": if (Next == "by") { Result = TSQLToken.stGroupBy; I = Save; } break;
						case "order": if (Next == "by") { Result = TSQLToken.stOrderBy; I = Save; } break;
						case "for": if (Next == "update") { Result = TSQLToken.stForUpdate; I = Save; } break;
						case "is":
							if (Next == "null") { Result = TSQLToken.stIsNull; I = Save; }
							else if (Next == "not") { int S2 = Save; if (PeekWord(SQL, ref S2) == "null") { Result = TSQLToken.stIsNotNull; I = S2; } }
							break;
					}
				}
				if (Result == TSQLToken.stUnknown)
				{
					if (CurSection == TSQLToken.stFrom) Result = TSQLToken.stTableName;
					else Result = TSQLToken.stFieldName;
					if (!Quoted) Token = ApplyCase(Token, IdOption);
				}
			}
			else if (char.IsDigit(C))
			{
				int J = I;
				while (J < SQL.Length && (char.IsDigit(SQL[J]) || SQL[J] == '.')) J++;
				Token = SQL.Substring(I, J - I);
				I = J;
				Result = TSQLToken.stNumber;
			}
			else if (C == '*' && (CurSection == TSQLToken.stSelect))
			{
				Token = "*"; I++;
				Result = TSQLToken.stAllFields;
			}
			else if (C == ':' || C == '?')
			{
				int J = I + 1;
				if (C == ':') while (J < SQL.Length && (char.IsLetterOrDigit(SQL[J]) || SQL[J] == '_')) J++;
				Token = SQL.Substring(I, J - I);
				I = J;
				Result = TSQLToken.stValue;
			}
			else if ("=<>!".IndexOf(C) >= 0)
			{
				int J = I + 1;
				while (J < SQL.Length && "=<>".IndexOf(SQL[J]) >= 0) J++;
				Token = SQL.Substring(I, J - I);
				I = J;
				Result = TSQLToken.stPredicate;
			}
			else
			{
				Token = C.ToString();
				I++;
				Result = TSQLToken.stUnknown;
			}
			p = I + 1;
			return Result;
		}

		static string PeekWord(string SQL, ref int I)
		{
			int J = I;
			while (J < SQL.Length && char.IsWhiteSpace(SQL[J])) J++;
			int K = J;
			while (K < SQL.Length && (char.IsLetterOrDigit(SQL[K]) || SQL[K] == '_')) K++;
			I = K;
			return SQL.Substring(J, K - J).ToLowerInvariant();
		}

		public static TSQLToken NextSQLToken(string SQL, ref int p, out string Token, TSQLToken CurSection)
		{
			return NextSQLTokenEx(SQL, ref p, out Token, CurSection, IDENTIFIEROption.idMixCase);
		}

		/// <summary>The first table name after FROM, or "".</summary>
		public static string GetTableNameFromSQLEx(string SQL, IDENTIFIEROption IdOption)
		{
			int Start = 1;
			string Token;
			TSQLToken CurSection = TSQLToken.stUnknown, NextToken;
			do
			{
				NextToken = NextSQLTokenEx(SQL, ref Start, out Token, CurSection, IdOption);
				if (IsSection(NextToken)) CurSection = NextToken;
			} while (NextToken != TSQLToken.stEnd && NextToken != TSQLToken.stFrom);
			string Result = "";
			if (NextToken == TSQLToken.stFrom)
			{
				if (NextSQLTokenEx(SQL, ref Start, out Token, TSQLToken.stFrom, IdOption) == TSQLToken.stTableName)
				{
					Result = Token;
					while (Start - 1 < SQL.Length && SQL[Start - 1] == '.' && NextSQLTokenEx(SQL, ref Start, out Token, TSQLToken.stFrom, IdOption) == TSQLToken.stTableName)
						Result = Result + "." + Token;
				}
			}
			return Result;
		}

		public static string GetTableNameFromSQL(string SQL) { return GetTableNameFromSQLEx(SQL, IDENTIFIEROption.idMixCase); }

		public static string GetTableNameFromQuery(string SQL) { return GetTableNameFromSQL(SQL); }

		/// <summary>True when the FROM section names more than one table (a comma or a join), or the query is a union.</summary>
		public static bool IsMultiTableQuery(string SQL)
		{
			int Start = 1;
			string Token;
			TSQLToken CurSection = TSQLToken.stUnknown, T;
			int Tables = 0;
			do
			{
				T = NextSQLTokenEx(SQL, ref Start, out Token, CurSection, IDENTIFIEROption.idMixCase);
				if (T == TSQLToken.stUnion) return true;
				if (IsSection(T)) CurSection = T;
				else if (CurSection == TSQLToken.stFrom)
				{
					if (T == TSQLToken.stTableName)
					{
						string L = Token.ToLowerInvariant();
						if (L == "join") return true;
						if (L != "as" && L != "inner" && L != "left" && L != "right" && L != "outer" && L != "full" && L != "cross") Tables++;
					}
					else if (Token == ",") return true;
				}
			} while (T != TSQLToken.stEnd);
			return Tables > 2;
		}

		/// <summary>True when the SQL text holds a parameter marker ('?' or :Name) outside quotes.</summary>
		public static bool SQLRequiresParams(string SQL)
		{
			int Start = 1;
			string Token;
			TSQLToken T;
			do
			{
				T = NextSQLTokenEx(SQL, ref Start, out Token, TSQLToken.stUnknown, IDENTIFIEROption.idMixCase);
				if (T == TSQLToken.stValue && (Token == "?" || Token.StartsWith(":") && Token.Length > 1)) return true;
			} while (T != TSQLToken.stEnd);
			return false;
		}

		/// <summary>Adds "Param = ?" conditions for the detail parameters to the WHERE clause of SQL.</summary>
		public static string AddParamSQLForDetail(TParams Params, string SQL, bool Native, string QuoteChar = "")
		{
			if (Params == null || Params.Count == 0) return SQL;
			StringBuilder Cond = new StringBuilder();
			for (int I = 0; I < Params.Count; I++)
			{
				if (I > 0) Cond.Append(" and ");
				string Name = Params.get_Items(I).Name;
				Cond.Append(QuoteChar).Append(Name).Append(QuoteChar).Append(Native ? " = ?" : " = :" + Name);
			}
			int Start = 1, WherePos = 0, EndPos = (SQL ?? "").Length + 1;
			string Token;
			TSQLToken CurSection = TSQLToken.stUnknown, T;
			do
			{
				int Before = Start;
				T = NextSQLTokenEx(SQL, ref Start, out Token, CurSection, IDENTIFIEROption.idMixCase);
				if (T == TSQLToken.stWhere && WherePos == 0) WherePos = Start;
				if ((T == TSQLToken.stGroupBy || T == TSQLToken.stOrderBy || T == TSQLToken.stHaving || T == TSQLToken.stUnion || T == TSQLToken.stForUpdate) && EndPos > SQL.Length)
					EndPos = Before;
				if (IsSection(T)) CurSection = T;
			} while (T != TSQLToken.stEnd);
			if (WherePos > 0)
				return SQL.Substring(0, EndPos - 1) + " and " + Cond + (EndPos <= SQL.Length ? " " + SQL.Substring(EndPos - 1) : "");
			return SQL.Substring(0, EndPos - 1) + " where " + Cond + (EndPos <= SQL.Length ? " " + SQL.Substring(EndPos - 1) : "");
		}

		/// <summary>An index definition over the fields of the query's ORDER BY (null without one).</summary>
		public static TIndexDef GetIndexForOrderBy(string SQL, TDataSet DataSet)
		{
			int Start = 1;
			string Token;
			TSQLToken CurSection = TSQLToken.stUnknown, T;
			string Fields = "", Desc = "";
			do
			{
				T = NextSQLTokenEx(SQL, ref Start, out Token, CurSection, IDENTIFIEROption.idMixCase);
				if (IsSection(T)) CurSection = T;
				else if (CurSection == TSQLToken.stOrderBy)
				{
					if (T == TSQLToken.stFieldName)
					{
						string F = Token.IndexOf('.') >= 0 ? Token.Substring(Token.LastIndexOf('.') + 1) : Token;
						Fields = Fields == "" ? F : Fields + ";" + F;
					}
					else if (T == TSQLToken.stDescending && Fields != "")
					{
						string Last = Fields.Substring(Fields.LastIndexOf(';') + 1);
						Desc = Desc == "" ? Last : Desc + ";" + Last;
					}
				}
			} while (T != TSQLToken.stEnd);
			if (Fields == "") return null;
			TIndexDefs Defs = new TIndexDefs(DataSet);
			TIndexDef Result = Defs.AddIndexDef();
			Result.Name = "";
			Result.Fields = Fields;
			Result.DescFields = Desc;
			return Result;
		}
	}
}
