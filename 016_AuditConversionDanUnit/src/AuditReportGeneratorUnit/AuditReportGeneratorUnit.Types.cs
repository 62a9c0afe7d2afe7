/*
 * Declares report-generator risk kinds, statuses and a flag set over the statuses. rgrkRisk is a
 * second name for rgrkNormal, so the risk kind has only three distinct values, 0 to 2.
 */
using System;
using Elrevia.Delphi;
using StorageTypes;
using CyveviaSystemTypes;

namespace AuditReportGeneratorUnit
{
	#region AuditReportGeneratorUnit.TReportGeneratorRiskKind
	[Elrevia.Delphi.TUnitName("AuditReportGeneratorUnit")]
	public enum TReportGeneratorRiskKind : byte
	{
		rgrkNormal,
		rgrkSpecial,
		rgrkControl,
		rgrkRisk = rgrkNormal // the report generator's name of the other (not special) inherent risks
	}
	
	#endregion
	
	#region AuditReportGeneratorUnit.TReportGeneratorStatus
	[Elrevia.Delphi.TUnitName("AuditReportGeneratorUnit")]
	public enum TReportGeneratorStatus : byte
	{
		rgsToPM,
		rgsLetterToBoard,
		rgsToModified
	}
	
	#endregion
	
	#region AuditReportGeneratorUnit.TReportGeneratorStatuses
	/// <summary>
	/// Each flag is 1 shifted by the status ordinal, so rgsToModified, ordinal 2, is 4, and all
	/// three together make 7.
	/// </summary>
	[Elrevia.Delphi.TSetElementType(typeof(TReportGeneratorStatus))]
	[Elrevia.Delphi.TUnitName("AuditReportGeneratorUnit")]
	[System.Flags]
	[System.Serializable]
	public enum TReportGeneratorStatuses : byte
	{
		rgsToPM = 1,
		rgsLetterToBoard = 2,
		rgsToModified = 4
	}
	
	#endregion
	
} /* namespace AuditReportGeneratorUnit */
