// Replacement of the dbExpress 4 metadata commands (Dbx.MetaData: GetTables, GetColumns, GetIndexes, GetIndexColumns,
// GetProcedures, GetProcedureParameters, GetSchemas, GetPackages, GetUsers) over the PostgreSQL catalog, returning
// the DBX4 metadata columns (TableName, ColumnName, IndexName, ProcedureName, ParameterMode, DbxDataType...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Npgsql;

namespace Elrevia.Data
{
	internal static class TDBXMetaDataReaders
	{
		internal static readonly string[] Commands = { "GetTables", "GetColumns", "GetIndexes", "GetIndexColumns", "GetProcedures",
			"GetProcedureParameters", "GetSchemas", "GetPackages", "GetUsers" };

		/// <summary>Splits "Command qualified.name rest" into the command, the name parts and the rest.</summary>
		static void Parse(string Text, out string Command, out List<string> Parts, out string Rest)
		{
			Text = (Text ?? "").Trim();
			int Sp = Text.IndexOf(' ');
			Command = Sp < 0 ? Text : Text.Substring(0, Sp);
			string Args = Sp < 0 ? "" : Text.Substring(Sp + 1);
			Parts = new List<string>();
			StringBuilder Cur = new StringBuilder();
			int I = 0;
			bool Any = false;
			while (I < Args.Length && Args[I] != ' ')
			{
				char C = Args[I];
				if (C == '"')
				{
					int J = I + 1;
					while (J < Args.Length)
					{
						if (Args[J] == '"' && J + 1 < Args.Length && Args[J + 1] == '"') { Cur.Append('"'); J += 2; continue; }
						if (Args[J] == '"') break;
						Cur.Append(Args[J]); J++;
					}
					I = J + 1;
					Any = true;
				}
				else if (C == '.') { Parts.Add(Cur.ToString()); Cur.Clear(); I++; Any = true; }
				else { Cur.Append(C); I++; Any = true; }
			}
			if (Any) Parts.Add(Cur.ToString());
			Rest = I < Args.Length ? Args.Substring(I + 1).Trim() : "";
		}

		static string Part(List<string> Parts, int Index) { return Index < Parts.Count && Parts[Index] != "" ? Parts[Index] : "%"; }

		static TDBXReader Query(TDBXConnection Connection, string SQL, params object[] Args)
		{
			using (NpgsqlCommand C = Connection.FConnection.CreateCommand())
			{
				C.Transaction = (NpgsqlTransaction)Connection.CurrentTransaction;
				C.CommandText = SQL;
				for (int I = 0; I < Args.Length; I++) C.Parameters.AddWithValue("a" + I, Args[I]);
				try
				{
					using (NpgsqlDataReader R = C.ExecuteReader()) return TDBXReader.Read(R);
				}
				catch (Exception E) { throw TDBXCommand.Wrap(E, TDBXErrorCodes.VendorError); }
			}
		}

		/// <summary>The dbExpress type code of a server type name.</summary>
		internal static int DbxType(string TypeName)
		{
			switch ((TypeName ?? "").ToLowerInvariant())
			{
				case "smallint": return TDBXDataTypes.Int16Type;
				case "integer": return TDBXDataTypes.Int32Type;
				case "bigint": return TDBXDataTypes.Int64Type;
				case "boolean": return TDBXDataTypes.BooleanType;
				case "real": case "double precision": case "money": return TDBXDataTypes.DoubleType;
				case "numeric": return TDBXDataTypes.BcdType;
				case "date": return TDBXDataTypes.DateType;
				case "time without time zone": case "time with time zone": return TDBXDataTypes.TimeType;
				case "timestamp without time zone": case "timestamp with time zone": return TDBXDataTypes.TimeStampType;
				case "bytea": return TDBXDataTypes.VarBytesType;
				default: return TDBXDataTypes.WideStringType;
			}
		}

		static void AddColumn(TDBXReader R, string Name, int DataType, Func<object[], object> Value)
		{
			TDBXValueType T = new TDBXValueType { Name = Name, DataType = DataType, Size = DataType == TDBXDataTypes.Int32Type ? 4 : 0 };
			R.FColumns.Add(T);
			for (int I = 0; I < R.FRows.Count; I++)
			{
				object[] Row = R.FRows[I];
				Array.Resize(ref Row, Row.Length + 1);
				Row[Row.Length - 1] = Value(Row);
				R.FRows[I] = Row;
			}
		}

		internal static bool IsProcedure(TDBXConnection Connection, string Name)
		{
			List<string> Parts; string Cmd, Rest;
			Parse("X " + Name.Replace(" ", ""), out Cmd, out Parts, out Rest);
			string Proc = Parts.Count == 0 ? Name : Parts[Parts.Count - 1];
			TDBXReader R = Query(Connection, "select p.prokind::text from pg_proc p where p.proname = @a0", Proc);
			return R.FRows.Count > 0 && "p".Equals(R.FRows[0][0]);
		}

		internal static TDBXReader Execute(TDBXConnection Connection, string Text)
		{
			string Command, Rest;
			List<string> Parts;
			Parse(Text, out Command, out Parts, out Rest);
			string Schema = Part(Parts, 1), Name = Part(Parts, 2), Sub = Part(Parts, 3);
			switch (Command)
			{
				case "GetTables":
				{
					TDBXReader R = Query(Connection,
						"select current_database()::text as \"CatalogName\", n.nspname::text as \"SchemaName\", c.relname::text as \"TableName\", " +
						"case when n.nspname in ('pg_catalog','information_schema') or n.nspname like 'pg\\_toast%' then 'SYSTEM TABLE' " +
						"when c.relkind in ('v','m') then 'VIEW' else 'TABLE' end as \"TableType\" " +
						"from pg_class c join pg_namespace n on n.oid = c.relnamespace " +
						"where c.relkind in ('r','p','v','m') and n.nspname like @a0 and c.relname like @a1 order by 2, 3", Schema, Name);
					if (Rest != "")
					{
						HashSet<string> Types = new HashSet<string>(Rest.ToUpperInvariant().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
						R.FRows.RemoveAll(Row => !Types.Contains(((string)Row[3]).Replace(" ", "")));
					}
					return R;
				}
				case "GetColumns":
				{
					TDBXReader R = Query(Connection,
						"select current_database()::text as \"CatalogName\", table_schema::text as \"SchemaName\", table_name::text as \"TableName\", " +
						"column_name::text as \"ColumnName\", data_type::text as \"TypeName\", " +
						"coalesce(character_maximum_length, numeric_precision, 0)::int as \"Precision\", coalesce(numeric_scale, 0)::int as \"Scale\", " +
						"ordinal_position::int as \"Ordinal\", column_default::text as \"DefaultValue\", (is_nullable = 'YES') as \"IsNullable\", " +
						"coalesce(column_default like 'nextval%', false) as \"IsAutoIncrement\" " +
						"from information_schema.columns where table_schema like @a0 and table_name like @a1 and column_name like @a2 " +
						"order by table_schema, table_name, ordinal_position", Schema, Name, Sub);
					AddColumn(R, "DbxDataType", TDBXDataTypes.Int32Type, Row => DbxType((string)Row[4]));
					return R;
				}
				case "GetIndexes":
					return Query(Connection,
						"select current_database()::text as \"CatalogName\", n.nspname::text as \"SchemaName\", t.relname::text as \"TableName\", " +
						"i.relname::text as \"IndexName\", coalesce(con.conname::text, '') as \"ConstraintName\", ix.indisprimary as \"IsPrimary\", " +
						"ix.indisunique as \"IsUnique\", true as \"IsAscending\" " +
						"from pg_index ix join pg_class i on i.oid = ix.indexrelid join pg_class t on t.oid = ix.indrelid " +
						"join pg_namespace n on n.oid = t.relnamespace left join pg_constraint con on con.conindid = ix.indexrelid and con.conrelid = t.oid " +
						"where n.nspname like @a0 and t.relname like @a1 order by 4", Schema, Name);
				case "GetIndexColumns":
					return Query(Connection,
						"select current_database()::text as \"CatalogName\", n.nspname::text as \"SchemaName\", t.relname::text as \"TableName\", " +
						"i.relname::text as \"IndexName\", a.attname::text as \"ColumnName\", k.ord::int as \"Ordinal\", true as \"IsAscending\" " +
						"from pg_index ix join pg_class i on i.oid = ix.indexrelid join pg_class t on t.oid = ix.indrelid " +
						"join pg_namespace n on n.oid = t.relnamespace " +
						"cross join lateral unnest(ix.indkey::int2[]) with ordinality as k(attnum, ord) " +
						"join pg_attribute a on a.attrelid = t.oid and a.attnum = k.attnum " +
						"where n.nspname like @a0 and t.relname like @a1 order by 4, 6", Schema, Name);
				case "GetProcedures":
				case "GetPackageProcedures":
					return Query(Connection,
						"select current_database()::text as \"CatalogName\", n.nspname::text as \"SchemaName\", p.proname::text as \"ProcedureName\", " +
						"case when p.prokind = 'p' then 'PROCEDURE' else 'FUNCTION' end as \"ProcedureType\" " +
						"from pg_proc p join pg_namespace n on n.oid = p.pronamespace where p.prokind in ('f','p') and n.nspname like @a0 and p.proname like @a1 order by 3",
						Schema, Name);
				case "GetProcedureParameters":
				case "GetPackageProcedureParameters":
				{
					TDBXReader R = Query(Connection,
						"select current_database()::text as \"CatalogName\", r.specific_schema::text as \"SchemaName\", r.routine_name::text as \"ProcedureName\", " +
						"coalesce(p.parameter_name, '')::text as \"ParameterName\", p.parameter_mode::text as \"ParameterMode\", p.data_type::text as \"TypeName\", " +
						"coalesce(p.character_maximum_length, p.numeric_precision, 0)::int as \"Precision\", coalesce(p.numeric_scale, 0)::int as \"Scale\", " +
						"p.ordinal_position::int as \"Ordinal\", true as \"IsNullable\" " +
						"from information_schema.routines r join information_schema.parameters p on p.specific_schema = r.specific_schema and p.specific_name = r.specific_name " +
						"where r.specific_schema like @a0 and r.routine_name like @a1 and coalesce(p.parameter_name, '') like @a2 " +
						"union all " +
						"select current_database()::text, r.specific_schema::text, r.routine_name::text, 'Result', 'RETURN', r.data_type::text, 0, 0, 0, true " +
						"from information_schema.routines r where r.routine_type = 'FUNCTION' and r.data_type not in ('record', 'void', 'USER-DEFINED') " +
						"and r.specific_schema like @a0 and r.routine_name like @a1 " +
						"and not exists (select 1 from information_schema.parameters p where p.specific_schema = r.specific_schema and p.specific_name = r.specific_name and p.parameter_mode in ('OUT', 'INOUT')) " +
						"order by 3, 9", Schema, Name, Sub);
					AddColumn(R, "DbxDataType", TDBXDataTypes.Int32Type, Row => DbxType((string)Row[5]));
					return R;
				}
				case "GetSchemas":
					return Query(Connection,
						"select current_database()::text as \"CatalogName\", nspname::text as \"SchemaName\" from pg_namespace where nspname like @a0 order by 2",
						Parts.Count > 1 ? Schema : Part(Parts, 0));
				case "GetPackages":
					return Query(Connection, "select ''::text as \"CatalogName\", ''::text as \"SchemaName\", ''::text as \"PackageName\" where false");
				case "GetUsers":
					return Query(Connection, "select rolname::text as \"UserName\" from pg_roles order by 1");
				default:
					throw new TDBXError(TDBXErrorCodes.NotSupported, "Metadata command not supported: " + Command);
			}
		}
	}
}
