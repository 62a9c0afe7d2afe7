/*
 * Declares the option, action and state enumerations for service operations. TValidateOption,
 * TSecurityModifyParam and TStatOption each have a [Flags] set type that names it through
 * TSetElementType, and in every set the value of each member is 1 shifted left by the ordinal of
 * the element with the same name. The remaining enumerations have no set type and hold single
 * choices.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TValidateOption : byte
	{
		LimboTransactions,
		CheckDB,
		IgnoreChecksum,
		KillShadows,
		MendDB,
		SweepDB,
		ValidateDB,
		ValidateFull
	}
	
	/// <summary>
	/// Example: CheckDB has ordinal 1, so its set value is 1 &lt;&lt; 1 = 2; ValidateFull, ordinal
	/// 7, takes the top bit of the byte, 128.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TValidateOption))]
	[TUnitName("Elrevia.Vcl.IBServices")]
	[Flags]
	public enum TValidateOptions : byte
	{
		LimboTransactions = 1,
		CheckDB = 2,
		IgnoreChecksum = 4,
		KillShadows = 8,
		MendDB = 16,
		SweepDB = 32,
		ValidateDB = 64,
		ValidateFull = 128
	}
	
	/// <summary>
	/// NoGlobalAction is the last value, ordinal 3.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TTransactionGlobalAction : byte
	{
		CommitGlobal,
		RollbackGlobal,
		RecoverTwoPhaseGlobal,
		NoGlobalAction
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TTransactionAction : byte
	{
		CommitAction,
		RollbackAction
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TTransactionAdvise : byte
	{
		CommitAdvise,
		RollbackAdvise,
		UnknownAdvise
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TTransactionState : byte
	{
		LimboState,
		CommitState,
		RollbackState,
		UnknownState
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TSecurityAction : byte
	{
		ActionAddUser,
		ActionDeleteUser,
		ActionModifyUser,
		ActionDisplayUser
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TSecurityModifyParam : byte
	{
		ModifyFirstName,
		ModifyMiddleName,
		ModifyLastName,
		ModifyUserId,
		ModifyGroupId,
		ModifyPassword,
		ModifySystemUserName,
		ModifyGroupName,
		ModifyDefaultRole,
		ModifyDescription,
		ModifyActiveUser
	}
	
	/// <summary>
	/// This set uses ushort because its eleven members need bits up to 1 &lt;&lt; 10 = 1024, which
	/// a byte cannot hold.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementType(typeof(TSecurityModifyParam))]
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TSecurityModifyParams : ushort
	{
		ModifyFirstName = 1,
		ModifyMiddleName = 2,
		ModifyLastName = 4,
		ModifyUserId = 8,
		ModifyGroupId = 16,
		ModifyPassword = 32,
		ModifySystemUserName = 64,
		ModifyGroupName = 128,
		ModifyDefaultRole = 256,
		ModifyDescription = 512,
		ModifyActiveUser = 1024
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TShutdownMode : byte
	{
		Forced,
		DenyTransaction,
		DenyAttachment
	}
	
	[TUnitName("Elrevia.Vcl.IBServices")]
	public enum TStatOption : byte
	{
		DataPages,
		DbLog,
		HeaderPages,
		IndexPages,
		SystemRelations,
		RecordVersions,
		StatTables
	}
	
	/// <summary>
	/// StatTables has ordinal 6, giving 1 &lt;&lt; 6 = 64, so the seven members fit in a byte with
	/// the top bit unused.
	/// </summary>
	[Serializable]
	[Flags]
	[TUnitName("Elrevia.Vcl.IBServices")]
	[TSetElementType(typeof(TStatOption))]
	public enum TStatOptions : byte
	{
		DataPages = 1,
		DbLog = 2,
		HeaderPages = 4,
		IndexPages = 8,
		SystemRelations = 16,
		RecordVersions = 32,
		StatTables = 64
	}
}
