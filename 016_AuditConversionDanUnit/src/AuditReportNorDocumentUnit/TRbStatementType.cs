/*
 * This enum is a separate type from the one of the same name in AuditReportDanDocumentUnit,
 * although both start with stNotSet at 0.
 */
using BaseAppStorageUnit;

namespace AuditReportNorDocumentUnit
{
	#region AuditReportNorDocumentUnit.TRbStatementType
	[Elrevia.Delphi.TUnitName("AuditReportNorDocumentUnit")]
	public enum TRbStatementType : byte
	{
		stNotSet,
		stAksjeselskab
	}
	
	#endregion
	
} /* namespace AuditReportNorDocumentUnit */
