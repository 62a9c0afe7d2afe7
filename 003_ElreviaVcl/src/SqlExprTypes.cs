// The SqlExpr unit's own types that the translated files use and do not hold: TTransactionDesc, TSQLCommandType,
// TSQLSchemaInfo, SPParamDesc, the field-descriptor enums, the metaclasses, TSQLDataLink, TSQLBlobStream, the fields
// of TSQLMonitor and TSQLConnection.GetProcedureParams.
using System;
using System.ComponentModel;
using Elrevia.Data;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial struct TTransactionDesc
	{
		public uint TransactionID;
		public uint GlobalID;
		public TTransIsolationLevel IsolationLevel;
		public uint CustomIsolation;
	}

	/// <summary>ctQuery..ctStoredProc: the subrange of TPSCommandType (same ordinals).</summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public enum TSQLCommandType : byte { ctQuery = 1, ctTable = 2, ctStoredProc = 3 }

	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial struct TSQLSchemaInfo
	{
		public TSchemaType FType;
		public string ObjectName;
		public string Pattern;
		public string PackageName;
	}

	[TUnitName("Elrevia.Vcl.DBXpress")]
	public enum FLDVchk : byte { fldvNOCHECKS, fldvHASCHECKS, fldvUNKNOWN }

	[TUnitName("Elrevia.Vcl.DBXpress")]
	public enum FLDRights : byte { fldrREADWRITE, fldrREADONLY, fldrNONE, fldrUNKNOWN }

	/// <summary>The description of one stored-procedure parameter.</summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class SPParamDesc
	{
		public ushort iParamNum;
		public string szName = "";
		public TParamType iArgType;
		public TFieldType iDataType;
		public short iUnits1;
		public short iUnits2;
		public uint iLen;
		public void Free() { }
	}

	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TransactionItemClass : ClassReference
	{
		public TransactionItemClass() { FInstanceTypeHandle = typeof(TTransactionItem).TypeHandle; }
	}

	[TUnitName("Elrevia.Vcl.SqlExpr")]
	internal partial class IndexInfoLoaderClass : ClassReference
	{
		public IndexInfoLoaderClass() { FInstanceTypeHandle = typeof(IndexInfoLoader).TypeHandle; }
	}

	[TUnitName("Elrevia.Vcl.SqlExpr")]
	internal partial class IndexColumnClass : ClassReference
	{
		public IndexColumnClass() { FInstanceTypeHandle = typeof(IndexColumn).TypeHandle; }
	}

	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class FLDDescFactory : ClassReference
	{
		public FLDDescFactory() { FInstanceTypeHandle = typeof(TFLDDesc).TypeHandle; }
	}

	/// <summary>The link of a detail SQL data set to its master's data source: a master change reloads the params.</summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TSQLDataLink : TDetailDataLink
	{
		internal TCustomSQLDataSet FSQLDataSet;
		public TSQLDataLink(TCustomSQLDataSet ADataSet) { FSQLDataSet = ADataSet; }
		protected internal override void ActiveChanged() { if (FSQLDataSet.Active) FSQLDataSet.RefreshParams(); }
		protected internal override TDataSet GetDetailDataSet() { return FSQLDataSet; }
		protected internal override void RecordChanged(TField Field) { if (Field == null && FSQLDataSet.Active) FSQLDataSet.RefreshParams(); }
		protected internal override void CheckBrowseMode() { if (FSQLDataSet.Active) FSQLDataSet.CheckBrowseMode(); }
	}

	/// <summary>A read-only stream over the current value of a blob field of an SQL data set.</summary>
	[TUnitName("Elrevia.Vcl.SqlExpr")]
	public partial class TSQLBlobStream : TMemoryStream
	{
		internal TCustomSQLDataSet FDataSet;
		internal TBlobField FField;

		public TSQLBlobStream(TBlobField Field, TBlobStreamMode Mode = TBlobStreamMode.bmRead)
		{
			FField = Field;
			FDataSet = (TCustomSQLDataSet)Field.DataSet;
			if (Mode != TBlobStreamMode.bmRead) Db.DatabaseError(DBConsts.SDataSetReadOnly, FDataSet);
			if (!FDataSet.Eof)
			{
				byte[] Buffer = null;
				int Length = FDataSet.GetBlobFieldData(Field.FieldNo, ref Buffer);
				if (Length > 0) Write(Buffer, 0, Length);
				Position = 0;
			}
		}
	}

	public partial class TSQLMonitor
	{
		public partial class MonitorFactory
		{
			public static MonitorFactory Instance;
		}

		protected internal bool Disposed_;
		internal bool FActive, FAutoSave, FKeepConnection, FStreamedActive;
		internal string FFileName = "";
		internal int FMaxTraceCount, FTraceFlags;
		internal TStrings FTraceList;
		internal TTraceLogEvent FOnLogTrace;
		internal TTraceEvent FOnTrace;
		internal TSQLConnection FSQLConnection;
	}

	public partial class TSQLConnection
	{
		/// <summary>Reads the parameters of a stored procedure from the procedure-parameters schema into List
		/// (SPParamDesc entries in schema order; result-set parameters are left out).</summary>
		public void GetProcedureParams(string ProcedureName, string PackageName, string SchemaName, TList List)
		{
			TCustomSQLDataSet DataSet = OpenSchemaTable(TSchemaType.stProcedureParams, ProcedureName, "", PackageName, SchemaName);
			try
			{
				if (DataSet == null) Db.DatabaseErrorFmt(SqlConst.SStoredProcsNotSupported, new object[] { FDriverName }, null);
				while (!DataSet.Eof)
				{
					if (!SqlExpr.IsResultSetParameterType(this, DataSet))
					{
						SPParamDesc ArgDesc = new SPParamDesc();
						ArgDesc.iParamNum = (ushort)DataSet.FieldByName(SqlExpr.GetParameterPositionFieldName(this)).AsInteger;
						ArgDesc.szName = DataSet.FieldByName(SqlExpr.GetParameterNameFieldName(this)).AsString;
						ArgDesc.iArgType = SqlExpr.GetParameterType(this, DataSet, null);
						int DbxType = DataSet.FieldByName(SqlExpr.GetParameterDataTypeFieldName(this)).AsInteger;
						ArgDesc.iDataType = DbxType < SqlExpr.DataTypeMap.Length ? SqlExpr.DataTypeMap[DbxType] : TFieldType.ftUnknown;
						ArgDesc.iUnits1 = (short)DataSet.FieldByName(SqlExpr.GetParameterPrecisionFieldName(this)).AsInteger;
						ArgDesc.iUnits2 = (short)DataSet.FieldByName(SqlExpr.GetParameterScaleFieldName(this)).AsInteger;
						ArgDesc.iLen = (uint)DataSet.FieldByName(SqlExpr.GetParameterLengthFieldName(this)).AsInteger;
						SqlExpr.AdjustProcedureDataLength(ArgDesc);
						List.Add(ArgDesc);
					}
					DataSet.Next();
				}
			}
			finally
			{
				if (DataSet != null) FreeSchemaTable(DataSet);
			}
		}
	}

	/// <summary>The component states under the name SqlExpr uses.</summary>
	internal static class ComponentStateType
	{
		public const TComponentState csLoading = TComponentState.csLoading, csReading = TComponentState.csReading,
			csDesigning = TComponentState.csDesigning, csDestroying = TComponentState.csDestroying;
	}

	public partial class TSQLConnection
	{
		/// <summary>Closes the connection when nothing keeps it open: no KeepConnection, no transaction, not loading,
		/// and no data set of it active.</summary>
		internal void CheckDisconnect()
		{
			if (Connected && !(KeepConnection || InTransaction || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0))
			{
				for (int I = 0; I < DataSetCount; I++)
					if (GetDataSet(I).State != TDataSetState.dsInactive) return;
				Close();
			}
		}
	}

	public partial class TCustomSQLDataSet
	{
		/// <summary>Loads IndexDefs from the indexes schema of the data set's table (only IndexName when given): one
		/// definition per index whose columns are all fields of the data set.</summary>
		internal static void AddIndexDefs(TCustomSQLDataSet SourceDS, string IndexName)
		{
			TSQLConnection Connection = SourceDS.FSQLConnection;
			string TableName = SourceDS.PSGetTableName();
			if (Connection == null || string.IsNullOrEmpty(TableName)) return;
			SourceDS.FIndexDefs.Clear();
			TCustomSQLDataSet DataSet = Connection.OpenSchemaTable(TSchemaType.stIndexes, TableName, "", "", SourceDS.SchemaName);
			IndexInfoLoader Loader = new IndexInfoLoader();
			try
			{
				Loader.FSqlConnection = Connection;
				Loader.FGetIndexesText = DataSet.FDBXCommand.Text;
				Loader.Open();
				TField NameField = DataSet.FieldByName(SqlExpr.GetIndexFieldName(Connection));
				while (!DataSet.Eof)
				{
					string Name = NameField.AsString;
					string FieldNames = "";
					bool Ascending = true;
					if ((string.IsNullOrEmpty(IndexName) || string.Equals(IndexName, Name, StringComparison.OrdinalIgnoreCase)) && Loader.HasAllFieldNames(Name, SourceDS, ref FieldNames, ref Ascending))
					{
						TIndexOptions Options = 0;
						if (DataSet.FieldByName("IsPrimary").AsBoolean) Options |= TIndexOptions.ixPrimary;
						if (DataSet.FieldByName("IsUnique").AsBoolean) Options |= TIndexOptions.ixUnique;
						if (!Ascending) Options |= TIndexOptions.ixDescending;
						SourceDS.FIndexDefs.Add(Name, FieldNames, Options);
					}
					DataSet.Next();
				}
			}
			finally
			{
				Loader.Dispose();
				Connection.FreeSchemaTable(DataSet);
			}
			SourceDS.FIndexDefsLoaded = true;
		}

		/// <summary>Compares a field value with a key value as Locate does (strings optionally without case or by prefix).</summary>
		private static bool CompareValue(object FieldValue, object KeyValue, bool IsString, bool CaseInsensitive, bool PartialLength)
		{
			bool FieldNull = FieldValue == null || Variants.VarIsNull(FieldValue), KeyNull = KeyValue == null || Variants.VarIsNull(KeyValue);
			if (FieldNull || KeyNull) return FieldNull && KeyNull;
			if (IsString || FieldValue is string)
			{
				string F = Convert.ToString(FieldValue), K = Convert.ToString(KeyValue);
				if (PartialLength && F.Length > K.Length) F = F.Substring(0, K.Length);
				return string.Compare(F, K, CaseInsensitive ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture) == 0;
			}
			try { return Convert.ToDecimal(FieldValue is TDateTime ? ((TDateTime)FieldValue).Value : FieldValue) == Convert.ToDecimal(KeyValue is TDateTime ? ((TDateTime)KeyValue).Value : KeyValue); }
			catch (Exception) { return Equals(FieldValue, KeyValue); }
		}
	}

	public partial class TSQLTable
	{
		/// <summary>The ORDER BY list of the index IndexName (its fields, comma separated).</summary>
		private static string IndexOrder(TSQLTable Self, string IndexName)
		{
			if (!Self.FIndexDefsLoaded) AddIndexDefs(Self, "");
			TIndexDef Def = Self.IndexDefs.Find(IndexName);
			return Def.Fields.Replace(';', ',');
		}
	}
}
