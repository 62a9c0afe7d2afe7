/*
 * Defines the first summary review form and the fields it adds, which are memo texts, last-year
 * copies and flags for where texts are included. It also checks that every special inherent risk
 * is covered by a special-risk audit step. HasSpecialRiskWithoutAction walks the registered risks,
 * and PostsHaveSpecialRiskAction checks each risk's connected posts. AuditErrorsControles turns
 * the outcome into a warning in the error registry, tied to this form.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvSummaryReviewUnit
{
	public partial class TMvSummaryReviewOneModel : TMvSummaryReviewModel
	{
		override public void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, string FormCaption)
		{
			// The base fields are added first, and this form's fields are appended after them.
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new MvModelUnit.TStrMd("significant-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("summation-memo", ""), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-pm-summary", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-letter-summary", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-modified-summary", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-pm-conclusion2", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-letter-conclusion2", false, true), true);
			AddModel(new MvModelUnit.TBoolMd("add-to-modified-conclusion2", false, true), true);
			AddModel(new MvModelUnit.TStrMd("summation-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("affirmation-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("conclusionofrisk-memo-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("minutes-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("minutes-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("update-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("update-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("summary-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("summary-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("conclusion-memo", ""), true);
			AddModel(new MvModelUnit.TStrMd("conclusion-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("conclusion-caption", ""), true);
			AddModel(new MvModelUnit.TStrMd("meeting-notes", ""), true);
			AddModel(new MvModelUnit.TStrMd("meeting-notes-last-year", ""), true);
			AddModel(new MvModelUnit.TStrMd("changes-memo", ""), true);
		}


		public TMvSummaryReviewOneModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}


		private static bool HasSpecialRiskWithoutAction(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result = false;
			// Collects the inherent special-risk entries over the group-sorted form list; a null
			// or empty collection leads straight to false.
			RiskFrameUnit.IFormRiskList MyFormRiskList = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, ReTypes.TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), "", true, "");
			if ((MyFormRiskList != null) && (MyFormRiskList.FormRiskCount > 0))
			{
				for (int RiskIndex = 0, _stop_ = MyFormRiskList.FormRiskCount - 1; RiskIndex <= _stop_; RiskIndex++)
				{
					RiskFrameUnit.TFormRisks MyFormRisk = MyFormRiskList[RiskIndex];
					for (int Index = 0, _stop_1 = MyFormRisk.RiskCount - 1; Index <= _stop_1; Index++)
					{
						RiskFrameUnit.TInherentRiskObj MyRisk = (RiskFrameUnit.TInherentRiskObj)MyFormRisk[Index];
						// Stops at the first entry marked as special risk whose connected posts
						// lack a special-risk step; each entry is cast to TInherentRiskObj.
						if (MyRisk.SpecialRisk && !PostsHaveSpecialRiskAction(AppStorageUnit, MyRisk.PostConnections))
						{
							result = true;
							return result;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Post is comma-separated text, and the result is true only if every listed post has at
		/// least one step with a special-risk when-entry. An empty Post gives no iterations and
		/// returns false.
		/// </summary>
		private static bool PostsHaveSpecialRiskAction(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
		{
			bool result = false;
			TList MyStepList = new TList();
			TList MyList = new TObjectList();
			TStringList PostsList = new TStringList();
			try
			{
				PostsList.CommaText = Post;
				for (int PostIndex = 0, _stop_ = PostsList.Count - 1; PostIndex <= _stop_; PostIndex++)
				{
					// Result is reset for each post, so one covered post cannot cover another. For
					// "A,B" where only A has such a step, A gives true, B gives false, and the
					// loop stops.
					result = false;
					// The step list is cleared before each lookup so that steps from the previous
					// post are not counted again.
					MyStepList.Clear();
					TMvSummaryReviewModel.GetStepModelList(TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance, AppStorageUnit, PostsList.get_Strings(PostIndex), MyStepList, MyList);
					for (int StepIndex = 0, _stop_1 = MyStepList.Count - 1; StepIndex <= _stop_1; StepIndex++)
					{
						MvAuditStepModelsUnit.TStepMd MyStep = (MvAuditStepModelsUnit.TStepMd)MyStepList.get_Items(StepIndex);
						for (int Index = 0, _stop_2 = MyStep.WhenListCount() - 1; Index <= _stop_2; Index++)
						{
							if (MyStep[Index].SpecialRisk)
								result = true;
						}
					}
					if (!result)
						break;
				}
			}
			finally
			{
				// All three lists are created here and freed in finally, so they are released even
				// if a step lookup throws.
				MyStepList.Free();
				MyList.Free();
				PostsList.Free();
			}
			return result;
		}

		public static void AuditErrorsControles(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool VarAuditErrors = HasSpecialRiskWithoutAction(AppStorageUnit);
			// Passes the computed flag as the warning's state under a fixed key and this form's
			// id, with an action that opens the form.
			ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{D3C2C11C-E012-45CA-8043-ECA2A3FCC99A}", TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId(), VarAuditErrors, ErrorRegistrationUnit.TValidationControlType.vcWarning, "Betydelig risiko er registreret men ingen handling er valgt", "", new NavigationViewTypesUnit.TExecuteMvForm(TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()));
		}

		[TIdentifierAttribute("CreateXml")]
		public TMvSummaryReviewOneModel(IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.ModelNode.OptionalModelFlag aReadMode = 0) : base(ModelElement, FileVersion, aReadMode)
		{
		}

	}
}
