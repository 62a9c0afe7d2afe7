/*
 * Error seeker that passes all of its checking to TMvSummaryReviewOneModel.AuditErrorsControles
 * for the given storage.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using AkReg.Sql;
using StringUnit;
using MvModelUnit;
using MvModelualizerTypesUnit;
using HbRevisionsManagerUnit;
using S2BaseVarUnit;
using WorkpageRowUnit;
using FundamentalDataUnit;
using MvAuditStepConditionElementUnit;
using TemplateStepUnit;
using CyveviaCaptionUnit;
using MvAuditStepExtendedElementUnit;
using DirtyWorkpageElementUnit;
using MvAuditStepModelsUnit;
using ErrorRegistrationUnit;
using BaseAppModelUnit;
using StorageUtilsUnit;
using MvWorkPaperUnit;
using AuditStorageUnit;

namespace MvSummaryReviewUnit
{
	[TUnitName("MvSummaryReviewUnit")]
	public class TFundamentalDataErrorHandler : IErrorSeeker
	{
		#region IErrorSeeker Members

		public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ErrorRegistrationUnit.TTimePoint TimePoint)
		{
			if(AppStorageUnit!=null)
            {
                // A null storage is skipped; any other storage must be a TAuditStorageUnit, since
                // the cast throws otherwise.
                AuditStorageUnit.TAuditStorageUnit LAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
				TMvSummaryReviewOneModel.AuditErrorsControles(LAppStorageUnit);
            }
		}

		#endregion
	}
}
