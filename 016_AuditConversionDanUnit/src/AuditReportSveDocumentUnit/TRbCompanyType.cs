/*
 * Lists company types as 20 values, from ctNotSet at 0 to ctCOV_REV_OMST_F at 19. The values are
 * ordinals, so inserting a member shifts the number of every member after it.
 */
using BaseAppStorageUnit;

namespace AuditReportSveDocumentUnit
{
	#region AuditReportSveDocumentUnit.TRbCompanyType
	[Elrevia.Delphi.TUnitName("AuditReportSveDocumentUnit")]
	public enum TRbCompanyType : byte
	{
		ctNotSet,
		ctAB,
		ctEK,
		ctHB,
		ctKB,
		ctST_ar,
		ctST_bokslut,
		ctST_samm,
		ctRT_fors,
		ctRT_sam,
		ctRT_stift,
		ctBost,
		ctIdee,
		ctCOV_GRAN_OMST_MJJ,
		ctCOV_REV_OMST_MJJ,
		ctCOV_REV_OMST_FR_MJJ,
		ctCOV_REV_OMST_FA_MJJ,
		ctCOV_GRAN_OMST,
		ctCOV_REV_OMST,
		ctCOV_REV_OMST_F
	}
	#endregion
} /* namespace AuditReportSveDocumentUnit */
