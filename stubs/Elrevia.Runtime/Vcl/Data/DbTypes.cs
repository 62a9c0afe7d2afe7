// Replacement of the VCL unit Db (types part): the enums, sets, events and exceptions of Data.DB.
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Db")]
	public enum TFieldType : byte
	{
		ftUnknown, ftString, ftSmallint, ftInteger, ftWord, ftBoolean, ftFloat, ftCurrency, ftBCD, ftDate, ftTime,
		ftDateTime, ftBytes, ftVarBytes, ftAutoInc, ftBlob, ftMemo, ftGraphic, ftFmtMemo, ftParadoxOle, ftDBaseOle,
		ftTypedBinary, ftCursor, ftFixedChar, ftWideString, ftLargeint, ftADT, ftArray, ftReference, ftDataSet,
		ftOraBlob, ftOraClob, ftVariant, ftInterface, ftIDispatch, ftGuid, ftTimeStamp, ftFMTBcd, ftFixedWideChar,
		ftWideMemo, ftOraTimeStamp, ftOraInterval
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public enum TDataSetState : byte
	{
		dsInactive, dsBrowse, dsEdit, dsInsert, dsSetKey, dsCalcFields, dsFilter, dsNewValue, dsOldValue, dsCurValue,
		dsBlockRead, dsInternalCalc, dsOpening
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public enum TDataEvent : byte
	{
		deFieldChange, deRecordChange, deDataSetChange, deDataSetScroll, deLayoutChange, deUpdateRecord, deUpdateState,
		deCheckBrowseMode, dePropertyChange, deFieldListChange, deFocusControl, deParentScroll, deConnectChange,
		deReconcileError, deDisabledStateChange
	}

	[TUnitName("Elrevia.Vcl.Db")] public enum TGetMode : byte { gmCurrent, gmNext, gmPrior }
	[TUnitName("Elrevia.Vcl.Db")] public enum TGetResult : byte { grOK, grBOF, grEOF, grError }
	[TUnitName("Elrevia.Vcl.Db")] public enum TBookmarkFlag : byte { bfCurrent, bfBOF, bfEOF, bfInserted }
	[TUnitName("Elrevia.Vcl.Db")] public enum TBlobStreamMode : byte { bmRead, bmWrite, bmReadWrite }
	[TUnitName("Elrevia.Vcl.Db")] public enum TParamType : byte { ptUnknown, ptInput, ptOutput, ptInputOutput, ptResult }
	[TUnitName("Elrevia.Vcl.Db")] public enum TParamBindMode : byte { pbByName, pbByNumber }
	[TUnitName("Elrevia.Vcl.Db")] public enum TUpdateKind : byte { ukModify, ukInsert, ukDelete }
	[TUnitName("Elrevia.Vcl.Db")] public enum TUpdateStatus : byte { usUnmodified, usModified, usInserted, usDeleted }
	[TUnitName("Elrevia.Vcl.Db")] public enum TUpdateMode : byte { upWhereAll, upWhereChanged, upWhereKeyOnly }
	[TUnitName("Elrevia.Vcl.Db")] public enum TUpdateAction : byte { uaFail, uaAbort, uaSkip, uaRetry, uaApplied }
	[TUnitName("Elrevia.Vcl.Db")] public enum TDataAction : byte { daFail, daAbort, daRetry }
	[TUnitName("Elrevia.Vcl.Db")] public enum TFieldKind : byte { fkData, fkCalculated, fkLookup, fkInternalCalc, fkAggregate }
	[TUnitName("Elrevia.Vcl.Db")] public enum TAutoRefreshFlag : byte { arNone, arAutoInc, arDefault }
	[TUnitName("Elrevia.Vcl.Db")] public enum TFieldChars : byte { }

	[Flags, TUnitName("Elrevia.Vcl.Db")] public enum TLocateOptions : byte { loCaseInsensitive = 1, loPartialKey = 2 }
	[Flags, TUnitName("Elrevia.Vcl.Db")] public enum TResyncMode : byte { rmExact = 1, rmCenter = 2 }
	[Flags, TUnitName("Elrevia.Vcl.Db")] public enum TFilterOptions : byte { foCaseInsensitive = 1, foNoPartialCompare = 2 }
	[Flags, TUnitName("Elrevia.Vcl.Db")] public enum TFieldAttributes : byte { faHiddenCol = 1, faReadonly = 2, faRequired = 4, faLink = 8, faUnNamed = 16, faFixed = 32 }
	[Flags, TUnitName("Elrevia.Vcl.Db")] public enum TProviderFlags : byte { pfInUpdate = 1, pfInWhere = 2, pfInKey = 4, pfHidden = 8 }
	[Flags, TUnitName("Elrevia.Vcl.Db")] public enum TIndexOptions : byte { ixPrimary = 1, ixUnique = 2, ixDescending = 4, ixCaseInsensitive = 8, ixExpression = 16, ixNonMaintained = 32 }

	/// <summary>TPSCommandType of the provider interface; the subranges other units declare (TSQLCommandType) convert
	/// to it by ordinal.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial struct TPSCommandType : IEquatable<TPSCommandType>
	{
		public readonly byte Ordinal;
		public TPSCommandType(int AOrdinal) { Ordinal = (byte)AOrdinal; }
		public static readonly TPSCommandType ctUnknown = new TPSCommandType(0), ctQuery = new TPSCommandType(1),
			ctTable = new TPSCommandType(2), ctStoredProc = new TPSCommandType(3), ctSelect = new TPSCommandType(4),
			ctInsert = new TPSCommandType(5), ctUpdate = new TPSCommandType(6), ctDelete = new TPSCommandType(7),
			ctDDL = new TPSCommandType(8);
		public static implicit operator TPSCommandType(Enum Value) { return new TPSCommandType(Convert.ToInt32(Value)); }
		public static implicit operator int(TPSCommandType Value) { return Value.Ordinal; }
		public static bool operator ==(TPSCommandType A, TPSCommandType B) { return A.Ordinal == B.Ordinal; }
		public static bool operator !=(TPSCommandType A, TPSCommandType B) { return A.Ordinal != B.Ordinal; }
		public bool Equals(TPSCommandType Other) { return Ordinal == Other.Ordinal; }
		public override bool Equals(object Obj) { return Obj is TPSCommandType && Equals((TPSCommandType)Obj); }
		public override int GetHashCode() { return Ordinal; }
	}

	[TUnitName("Elrevia.Vcl.Db")] public delegate void TDataSetNotifyEvent(TDataSet DataSet);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TDataSetErrorEvent(TDataSet DataSet, EDatabaseError E, ref TDataAction Action);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TFieldNotifyEvent(TField Sender);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TFieldGetTextEvent(TField Sender, ref string Text, bool DisplayText);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TFieldSetTextEvent(TField Sender, string Text);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TFilterRecordEvent(TDataSet DataSet, ref bool Accept);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TConnectChangeEvent(object Sender, bool Connecting);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TLoginEvent(object Sender, string Username, string Password);
	[TUnitName("Elrevia.Vcl.Db")] public delegate bool TLoginDialogExProc(string ADatabaseName, ref string AUserName, ref string APassword, bool NameReadOnly);
	[TUnitName("Elrevia.Vcl.Db")] public delegate bool TRemoteLoginDialogProc(ref string AUserName, ref string APassword);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TScreenCursorProc(int CursorType);
	[TUnitName("Elrevia.Vcl.Db")] public delegate void TDBApplicationHandleException(object Sender);

	/// <summary>EDatabaseError: the errors the data layer raises.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class EDatabaseError : Exception
	{
		public EDatabaseError() { }
		public EDatabaseError(string Msg) : base(Msg) { }
		public EDatabaseError(string Msg, Exception Inner) : base(Msg, Inner) { }
	}

	/// <summary>EUpdateError: an update that failed while resolving, with its error code and cause.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class EUpdateError : EDatabaseError
	{
		internal int FErrorCode, FPreviousError;
		internal Exception FOriginalException;
		public EUpdateError(string Msg, string Context, int ErrCode, int PrevError, Exception E) : base(Msg, E)
		{
			FErrorCode = ErrCode; FPreviousError = PrevError; FOriginalException = E;
		}
		public int ErrorCode { get { return FErrorCode; } }
		public int PreviousError { get { return FPreviousError; } }
		public Exception OriginalException { get { return FOriginalException; } }
	}
}

namespace Elrevia.Vcl
{
	/// <summary>Provider unit TPacketAttribute: an attribute a provider adds to its data packets.</summary>
	[TUnitName("Elrevia.Vcl.Provider")]
	public partial struct TPacketAttribute
	{
		public string Name;
		public object Value;
		public bool IncludeInDelta;
	}
}
