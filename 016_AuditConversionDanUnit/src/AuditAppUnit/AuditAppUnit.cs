/*
 * Declares the application's state vocabulary: a status enum with a matching flag set, plus enums
 * for extended functions, menu state, resource ids, write status and connection type. The internal
 * structs each group a few values, such as a local file name with a client id, or a storage unit
 * with a save-as flag.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using AuditStorageUnit;
using StorageTypes;
using CyveviaSystemTypes;

namespace AuditAppUnit
{
	#region AuditAppUnit.TAppStatus
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	public enum TAppStatus : byte
	{
		asLoadingStorageUnit,
		asFileShare,
		asKlientFileTransfer,
		asDocumentListDialog,
		asVersion2006To2008Conv,
		asSieImport,
		asAppUpStarting,
		asDeleteAll,
		asDestroying,
		asNewDocument,
		asError
	}
	
	#endregion
	
	#region AuditAppUnit.TAppStatusSet
	/// <summary>
	/// Each flag is 1 shifted left by the ordinal of the TAppStatus member of the same name, so
	/// asDestroying, ordinal 8, is 256. Eleven members need more than eight bits, which is why this
	/// set is a ushort.
	/// </summary>
	[Elrevia.Delphi.TSetElementType(typeof(TAppStatus))]
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	[System.Flags]
	[System.Serializable]
	public enum TAppStatusSet : ushort
	{
		/// <summary>
		/// None is the empty set. Test a status with a bitwise AND against its flag, because
		/// several statuses can be set at once.
		/// </summary>
		None = 0,
		asLoadingStorageUnit = 1,
		asFileShare = 2,
		asKlientFileTransfer = 4,
		asDocumentListDialog = 8,
		asVersion2006To2008Conv = 16,
		asSieImport = 32,
		asAppUpStarting = 64,
		asDeleteAll = 128,
		asDestroying = 256,
		asNewDocument = 512,
		asError = 1024
	}
	
	#endregion
	
	#region AuditAppUnit.TExtededFunction
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	public enum TExtededFunction : byte
	{
		efMultiUser,
		efTransactionAnalysis
	}
	
	#endregion
	
	#region AuditAppUnit.TMenuState
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	public enum TMenuState : byte
	{
		msNormalFileActive,
		msTemplateFileActive
	}
	
	#endregion
	
	#region AuditAppUnit.TResourceId
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	public enum TResourceId : byte
	{
		ridAuditStepViewCaption
	}
	
	#endregion
	
	#region AuditAppUnit.TWriteStatus
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	public enum TWriteStatus : byte
	{
		/// <summary>
		/// wsNone is 0, which is what default(TWriteStatus) gives.
		/// </summary>
		wsNone,
		wsAutoStore,
		wsTemplateREM,
		wsNormalWKA
	}
	
	#endregion
	
	#region AuditAppUnit.TAppConnectionType
	[Elrevia.Delphi.TUnitName("AuditAppUnit")]
	public enum TAppConnectionType : byte
	{
		actNone,
		actKlient,
		actBureau
	}
	
	#endregion
	[StructLayout(LayoutKind.Auto)]
	internal struct LocalFileClient
	{
		public String LocalFileName;
		public String ClientId;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct StorageMetaHolder
	{
		public TStorageMetaData MetaData;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct AuditOperationResult
	{
		public bool Result;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct FileNameOptions
	{
		public bool ForceUserName;
		public TMEPApplicationId FileNameHead;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct AuditSaveAsRequest
	{
		public TAuditStorageUnit AuditStorageUnit;
		public bool SaveAs;
	}
	
	
} /* namespace AuditAppUnit */
