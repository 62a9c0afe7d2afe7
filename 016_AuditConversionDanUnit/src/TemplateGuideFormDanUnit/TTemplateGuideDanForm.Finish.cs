// The finish checks of TTemplateGuideDanForm that its code calls but the tree does not hold: OkToQuit (may the guide
// finish: SetButtonStatus enables "Afslut" by it), CheckForErrMsg (the status line tells what is still missing) and
// FormCloseQuery (on "Afslut", mrOk, the choices of the pages go into _TemplateGuideRec, which ShowDlg hands back and
// UpdateFromTemplate applies: the account-row template picked in LstAvsn with its metadata, keep intervals, the audit-step
// kind of GrpRtg and the own template of LstAtgTemplate, the status of GrpAsStatus, selection queries, and the document
// templates of the frame). Written from those callers and UpdateFromTemplate; the status texts are plain Danish ones made
// here.
namespace TemplateGuideFormDanUnit
{
	public partial class TTemplateGuideDanForm
	{
		/// <summary>What still keeps the guide from finishing, or "" when it may finish.</summary>
		private string MissingChoice()
		{
			if (!ChkBehallAvsn.Checked && (LstAvsn.ItemIndex < 0))
				return "Vælg en posttypeinddeling, eller behold den nuværende.";
			if (GrpRtg.ItemIndex < 0)
				return "Vælg handlinger.";
			if ((GrpRtg.ItemIndex == 4) && (LstAtgTemplate.ItemIndex < 0))
				return "Vælg en skabelon for handlinger.";
			return "";
		}

		internal bool OkToQuit()
		{
			return MissingChoice() == "";
		}

		internal void CheckForErrMsg()
		{
			PnlTxtMsg.Caption = MissingChoice();
		}

		public void FormCloseQuery(object Sender, ref bool CanClose)
		{
			if (DialogResult != System.Windows.Forms.DialogResult.OK)
				return;
			if (!ChkBehallAvsn.Checked && (LstAvsn.ItemIndex >= 0))
			{
				global::TemplateMetadataUnit.TTemplateMetadata Metadata = (global::TemplateMetadataUnit.TTemplateMetadata)FMetaDataList.get_Items(LstAvsn.ItemIndex);
				_TemplateGuideRec.NewAccountsManagerFilePath = Metadata.Filename;
				_TemplateGuideRec.NewAccountsManagerTemplateName = Metadata.Name;
				_TemplateGuideRec.NewAccountsManagerDescription = Metadata.Description;
			}
			_TemplateGuideRec.KeepIntervals = KeepIntervalsCheckBox.Checked;
			switch (GrpRtg.ItemIndex)
			{
				case 0: _TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenRevisionAuditStepTemplate; break;
				case 1: _TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenReviewAuditStepTemplate; break;
				case 2: _TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenUtvAuditStepTemplate; break;
				case 3: _TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenAssistanceAuditStepTemplate; break;
				case 4:
					_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate;
					_TemplateGuideRec.NewAuditStepTemplateFilePath = ((global::TemplatesUnit.TTemplateFile)_AuditStepTemplateList.get_Items(LstAtgTemplate.ItemIndex)).FileName;
					break;
				default: _TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoKeepAuditSteps; break;
			}
			switch (GrpAsStatus.ItemIndex)
			{
				case 1: _TemplateGuideRec.AuditStepStatus = global::TemplateGuideTypeUnit.TAuditStepOptions.asoMarkAllSteps; break;
				case 2: _TemplateGuideRec.AuditStepStatus = global::TemplateGuideTypeUnit.TAuditStepOptions.asoUnmarkAllSteps; break;
				default: _TemplateGuideRec.AuditStepStatus = global::TemplateGuideTypeUnit.TAuditStepOptions.asoKeepAuditSteps; break;
			}
			_TemplateGuideRec.UseSelectionQueries = UseSelectionQueriesCheckBox.Checked;
			if (TemplateFileListPanelFrame != null)
				UpdateWpTemplate();
		}
	}
}
