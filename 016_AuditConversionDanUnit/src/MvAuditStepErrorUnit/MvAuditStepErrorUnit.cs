/*
 * Checks each audit post for four conditions and reports each one to the error registry, keyed per
 * post. SeekErrors walks the post list from TAuditStepHandler and looks up each post's work paper
 * to see whether it is signed. It then scans the post's steps once, folding each step into running
 * flags, and after the scan it calls UpdateErrorStatus four times with those flags. Each call has
 * its own key suffix, severity and Danish message. hasAllWhenWithStatus supplies the per-step
 * status test, and TExecuteAuditStep is the command handed to the registry for opening the post's
 * audit step view.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using AkReg.Sql;
using StringUnit;
using MvModelUnit;
using MvModelVisitorUnit;
using MvModelualizerTypesUnit;
using MvAuditStepModelsUnit;
using MvAuditStepConditionElementUnit;
using ErrorRegistrationUnit;
using StorageUtilsUnit;
using AuditAppUnit;

namespace MvAuditStepErrorUnit
{
	/// <summary>
	/// Error seeker for audit steps; the class has no fields, so every run rebuilds its flags from
	/// the storage.
	/// </summary>
	[TUnitName("MvAuditStepErrorUnit")]
	public class TAuditStepErrorHandler : IErrorSeeker
	{
		#region IErrorSeeker Members

		/// <summary>
		/// Nothing is reported when the storage or the post list is null, so no error entries are
		/// touched in that case.
		/// </summary>
		public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ErrorRegistrationUnit.TTimePoint TimePoint)
		{
            if (AppStorageUnit != null)
            {
                TPostMd aPostMd;
                TStepMd aStepMd;
                bool idVal;
                bool hasAnyConditionMissing;

                ModelNode StepPostsList = TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);

                if (StepPostsList != null)
                {
                    // Posts are visited by index from 0 to ModelCount()-1; an empty list runs no
                    // iterations.
                    for (int idp = 0; idp <= StepPostsList.ModelCount() - 1; idp++)
                    {
                        int ArrayLen = 0;
                        String ArrPath = "";

                        aPostMd = (TPostMd)StepPostsList.GetModel(idp);
                        // If this lookup returns null the post counts as unsigned, which keeps the
                        // no-status warning off for it.
                        ModelNode WorkPaperMd = MvWorkPaperUnit.TMvWorkPaperModel.GetWorkPaperModel(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, AppStorageUnit, "/root/years[1]/", aPostMd.Id);
                        Boolean hasSignature = WorkPaperMd != null &&
                                               (SignatureFrameUnit.TSignatureFrame.AuditRespSigned(WorkPaperMd) ||
                                                SignatureFrameUnit.TSignatureFrame.ClientRespSigned(WorkPaperMd) ||
                                                SignatureFrameUnit.TSignatureFrame.ApprovedBySigned(WorkPaperMd));

                        // These flags are reset for each post and only accumulate across its
                        // steps: once one turns true it stays true for that post.
                        bool hasAnyStepOnPostPaper = false;
                        bool hasStepWithNoStatus = false;
                        hasAnyConditionMissing = false;
                        bool hasAnyStep = false;
                        ModelNode StepsList = aPostMd.FindStepListMd();

                        for (int ids = 0; ids <= StepsList.ModelCount() - 1; ids++)
                        {
                            aStepMd = (TStepMd)StepsList.GetModel(ids);
                            // idVal records whether this step is shown on the post's workpaper; it
                            // feeds both the shown-step flag and the status check below.
                            idVal = aStepMd.ShowOnWorkpaper(aPostMd);
                            hasAnyStepOnPostPaper |= idVal;

                            // Once one step lacks needed data the flag is settled, so later steps
                            // skip the HasAllDataThatAreNeeded call.
                            if (!hasAnyConditionMissing)
                                hasAnyConditionMissing = !aStepMd.HasAllDataThatAreNeeded();

                            // Only shown steps count, and only on a signed paper. Example: signed
                            // paper, step 1 shown with every when-item statused leaves false; step
                            // 2 shown with one item at wssNoStatus makes it true, and it stays
                            // true for later steps.
                            hasStepWithNoStatus = hasSignature && (hasStepWithNoStatus || idVal && !hasAllWhenWithStatus(aStepMd));

                            // The newest template version (1.0.1 here; the unit named it 140) counts any step shown on the workpaper; other versions
                            // count only shown, non-analytic steps while substantive testing is
                            // not selected.
                            if (TAuditStepHandler.GetAuditStepVersion(AppStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer101)
                            {
                                // hasAnyStepOnPostPaper already accumulates, so copying it on each
                                // pass leaves hasAnyStep true from the first shown step on.
                                hasAnyStep = hasAnyStepOnPostPaper;
                            }
                            else
                            {
                                // Example: a shown, non-analytic step on a post whose substantive
                                // testing is stNotSelected sets the flag; a hidden step or an
                                // rtAnalytic step leaves it unchanged.
                                if (idVal && aPostMd.SubstantiveTesting == TSubstantiveTesting.stNotSelected && aStepMd.ReviewType != TReviewType.rtAnalytic)
                                    hasAnyStep = true;
                            }
                        }

                        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit,
                                                                                        aPostMd.Id + "{655CEF2B-C10E-4C24-964C-7BBDBDF7395E}",
                                                                                        aPostMd.Id,
                                                                                        ArrayLen > 0,
                                                                                        TValidationControlType.vcHint,
                                                                                        String.Format("På siden {0} mangler handlinger for væsentlige påstande [{1}]", aPostMd.Id, ArrPath),
                                                                                        "",
                                                                                        new TExecuteAuditStep(aPostMd.Id));


                        // Each report is keyed by the post id plus a fixed GUID suffix, so every
                        // post has its own entry per check, and the flag passed says whether the
                        // condition holds now. This warning's command opens the post's form
                        // instead of the audit step view.
                        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit,
                                                                                        aPostMd.Id + "{979BCA2D-7BF6-4A1D-8511-C53326AA5A9E}",
                                                                                        aPostMd.Id,
                                                                                        hasStepWithNoStatus,
                                                                                        TValidationControlType.vcWarning,
                                                                                        String.Format("På siden {0} findes handlinger uden status", aPostMd.Id),
                                                                                        "",
                                                                                      new NavigationViewTypesUnit.TExecuteMvForm(aPostMd.Id));

                        // Hint for a post set to stCheckAgainstAnnualReport that still has steps
                        // counted by hasAnyStep.
                        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit,
                                                                                        aPostMd.Id + "{47DAB58D-0A75-41E0-A4AC-757DD52E0994}",
                                                                                        aPostMd.Id,
                                                                                        aPostMd.SubstantiveTesting == TSubstantiveTesting.stCheckAgainstAnnualReport && hasAnyStep,
                                                                                        TValidationControlType.vcHint,
                                                                                        String.Format("{0} sat til \"Afstem til årsregnskab\" men handlinger er tilvalgt", aPostMd.Id),
                                                                                        "",
                                                                                        new TExecuteAuditStep(aPostMd.Id));

                        // Warning raised when any step of the post failed HasAllDataThatAreNeeded
                        // during the scan.
                        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit,
                                                                                       aPostMd.Id + "{3E5CE53D-4A8B-4EC0-A9EE-17E693DF9478}",
                                                                                       aPostMd.Id,
                                                                                       hasAnyConditionMissing,
                                                                                       TValidationControlType.vcWarning,
                                                                                       String.Format("I handlingsbanken for posten {0} findes handlinger som mangler enten tidspunkt for udførelse eller tilknytning af revisionsmål til den valgte handling.", aPostMd.Id),
                                                                                       "",
                                                                                       new TExecuteAuditStep(aPostMd.Id));
                    }
                }
            }
		}

		#endregion

        /// <summary>
        /// Returns false if any when-item of the step has status wssNoStatus, true otherwise,
        /// including for a step with no when-items. The loop runs to the end, but once the flag is
        /// false the condition cannot reset it.
        /// </summary>
        private static Boolean hasAllWhenWithStatus(TStepMd StepMd)
        {
            bool hasAllItemsSigned = true;

            for (int i = 0; i <= StepMd.WhenListCount() - 1; i++)
            {
                if (hasAllItemsSigned && StepMd[i].Status == ReTypes.TWhenStatusSet.wssNoStatus)
                    hasAllItemsSigned = false;
            }

            return hasAllItemsSigned;
        }
	}

	/// <summary>
	/// Registry command that remembers a post id and, when executed, queues the audit step view
	/// command for that post.
	/// </summary>
	internal class TExecuteAuditStep : IExecuteCommand
	{
		#region IExecuteCommand Members

		/// <summary>
		/// Post id captured at construction and passed unchanged as the queued command's argument.
		/// </summary>
		internal string FPost;
		public void Execute()
		{
			AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("AuditStepViewCommand", FPost);
		}

		#endregion

		public TExecuteAuditStep(string Post)
		{
			FPost = Post;
		}
	}
}
