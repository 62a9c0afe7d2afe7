// Dialogs of 016 opened by their callers (or, where nothing in the tree opens them, by their own class method) and
// answered through their controls by a timer, with the answer that reaches the caller: the routine description's
// control and "what can go wrong" dialogs, the attached-file dialogs, the small entry dialogs, the copy dialog and the
// checklist editor.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ActionControlFormUnit;
using ActionControlListFormUnit;
using ActionWcgwFormUnit;
using AddUrlFormUnit;
using AttachExternalFileFormUnit;
using ChangeExtFileDescriptionFormUnit;
using CheckListEditorFormUnit;
using CopyAllDlgUnit;
using EditSignFormUnit;
using AddPositionDlgUnit;
using ReConvertChoicesDlg;
using AuditStorageUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvUtilsUnit;
using Xunit;
using static AuditConversionDanUnit.Tests.SieAuditAppTests;

namespace AuditConversionDanUnit.Tests
{
	[Collection("modal dialogs")]
	public class DialogsATests : IDisposable
	{
		readonly string FDir = Path.Combine(Path.GetTempPath(), "dialogsa_" + Guid.NewGuid().ToString("N"));

		public DialogsATests() { Directory.CreateDirectory(FDir); }
		public void Dispose() { try { Directory.Delete(FDir, true); } catch (IOException) { } }

		/// <summary>Runs Open while a timer answers the dialogs it shows in turn: each step waits for the top visible form of
		/// the type named (a message box is "MessageBoxForm") and acts on it, outside the tick (Mono's timer does not tick
		/// again while its tick runs, so a dialog opened in the tick would get no answer). A form left waiting for 10 s is
		/// closed.</summary>
		static void Answering(Action Open, params (string Form, Action<Form> Act)[] Steps)
		{
			int I = 0, Idle = 0;
			string Stuck = null;
			Timer T = new Timer { Interval = 100 };
			T.Tick += (s, e) =>
			{
				Form F = Application.OpenForms.Cast<Form>().LastOrDefault(Fm => Fm.Visible);
				if (I < Steps.Length && F != null && F.GetType().Name == Steps[I].Form) { Idle = 0; Action<Form> Act = Steps[I++].Act; F.BeginInvoke(() => Act(F)); }
				else if (++Idle > 100 && F != null) { Stuck = F.GetType().Name + " " + F.Text + " at step " + I; F.Close(); }
			};
			T.Start();
			try { Open(); } finally { T.Dispose(); }
			Assert.Null(Stuck);
			Assert.Equal(Steps.Length, I);
		}

		/// <summary>A process of the audit file's audit template (where the template guide puts it) over a post type with two
		/// account claims, with its (empty) control and "what can go wrong" lists.</summary>
		static TProcessMd Process(TAuditStorageUnit AuditFile)
		{
			ModelNode Template = TMvUtil.AddModel(AuditFile, "/root/years[1]", new TMd("audit-template"));
			TPostTypeMd PostType = TMvUtil.AddModel(AuditFile, TMvUtil.AddModel(AuditFile, Template, new TMd("post-type-list")), new TPostTypeMd("debtors", "Debitorer", "{D1}", true, false));
			PostType.AddModel(new TShortStrMd("existence", "Eksistens", "E"), true);
			PostType.AddModel(new TShortStrMd("valuation", "Værdiansættelse", "V"), true);
			TProcessMd P = TMvUtil.AddModel(AuditFile, TMvUtil.AddModel(AuditFile, Template, new TMd("audit-process-list")), new TProcessMd("sales", "Salg", "debtors"));
			P.AddModel(new TMd("control-list"), true);
			P.AddModel(new TMd("wcgw-list"), true);
			return P;
		}

		[Fact]
		public void RoutineDescriptionsControlAndWcgwDialogsWriteTheProcess()
		{
			TAuditStorageUnit AuditFile = NewAuditFile();
			TProcessMd P = Process(AuditFile);
			MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame Page = new MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame(null) { FAppStorageUnit = AuditFile, FProcessMd = P };
			// the page's New control: cancelled adds nothing; typed and confirmed adds the control
			Answering(() => Page.NewControlButtonClick(null), ("TActionControlForm", F => ((TActionControlForm)F).CancelButton.PerformClick()));
			Assert.Equal(0, P.CtrlCount);
			Answering(() => Page.NewControlButtonClick(null), ("TActionControlForm", F =>
			{
				TActionControlForm D = (TActionControlForm)F;
				D.TextEdit.Text = "Kreditgrænse godkendes";
				D.AppRadioButton.Checked = true;
				D.TestControlCheckBox.Checked = true;
				D.TestOfControlEdit.Text = "Stikprøve";
				D.OkButton.PerformClick();
			}));
			Assert.Equal(1, P.CtrlCount);
			Assert.Equal(("Kreditgrænse godkendes", TTypeOfControl.tocApplicationControls, true, "Stikprøve"), (P[0].Text, P[0].TypeOfControl, P[0].TestIsOn, P[0].TestOfControl));
			// the page's control list (as its Show list button opens it): New opens the control dialog; the grid grows by a row
			int Rows = 0;
			Answering(() => TActionControlListForm.ShowDialog(TActionControlListForm.ListFormHost.ControlList, AuditFile, P),
				("TActionControlListForm", F => ((TActionControlListForm)F).NewButton.PerformClick()),
				("TActionControlForm", F => { TActionControlForm D = (TActionControlForm)F; D.TextEdit.Text = "Afstemning"; D.ManualRadioButton.Checked = true; D.OkButton.PerformClick(); }),
				("TActionControlListForm", F => { Rows = ((TActionControlListForm)F).DrawGrid.RowCount; ((TActionControlListForm)F).CloseButton.PerformClick(); }));
			Assert.Equal((2, 3), (P.CtrlCount, Rows));
			Assert.Equal(("Afstemning", TTypeOfControl.tocManualControls), (P[1].Text, P[1].TypeOfControl));
			// what can go wrong (the page's New / Change): the post type's claims and the process's controls are listed; the checks come back as references
			TWcgwMd W = new TWcgwMd("{W1}", "", true, false, "");
			bool Ok = false;
			string[] Claims = null;
			Answering(() => Ok = TActionWcgwForm.ShowDialog(TActionWcgwForm.ActionWcgwFormHost.ActionWcgwDefault, AuditFile, P, W, P.PostTypeRef), ("TActionWcgwForm", F =>
			{
				TActionWcgwForm D = (TActionWcgwForm)F;
				Claims = Enumerable.Range(0, D.AuditClaimsCheckListBox.Count).Select(I => D.AuditClaimsCheckListBox.Items.get_Strings(I)).ToArray();
				D.DescriptionEdit.Text = "Salg uden kreditgodkendelse";
				D.AuditClaimsCheckListBox.set_Checked(1, true);
				D.ControlsCheckListBox.set_Checked(0, true);
				D.OkButton.PerformClick();
			}));
			Assert.True(Ok);
			Assert.Equal(new[] { "Eksistens [E]", "Værdiansættelse [V]" }, Claims);
			Assert.Equal(("Salg uden kreditgodkendelse", "valuation", 1, P[0].Id), (W.Text, W.AccountClaimRefs, W.CtrlRefs.Count, W.CtrlRefs.get_Strings(0)));
		}

		[Fact]
		public void AttachedFileDialogsGiveBackTheDescriptionAndKind()
		{
			NewAuditFile(); // the open audit file, whose attached files the attach dialog looks for the name in
			string FileName = Path.Combine(FDir, "Aftale.txt");
			File.WriteAllText(FileName, "aftale");
			string Description = "", Url = "", Suggested = "";
			bool AsLink = false, YearIndep = false, Ok = true, YearIndepEnabled = true;
			// a folder dropped on the navigation tree is refused with its message, before any dialog
			Answering(() => Ok = TAttachExternalFileForm.ShowDlg(FDir, ref Description, ref AsLink, ref YearIndep), ("MessageBoxForm", F => F.Close()));
			Assert.False(Ok);
			Answering(() => Ok = TAttachExternalFileForm.ShowDlg(FileName, ref Description, ref AsLink, ref YearIndep), ("TAttachExternalFileForm", F =>
			{
				TAttachExternalFileForm D = (TAttachExternalFileForm)F;
				Suggested = D.DescriptionEdit.Text;
				D.YearIndependent_CheckBox.Checked = true;
				D.AsLinkCheckBox.Checked = true; // a link is never of this year only
				YearIndepEnabled = D.YearIndependent_CheckBox.Enabled;
				D.DescriptionEdit.Text = "Lejeaftale";
				D.OkButton.PerformClick();
			}));
			Assert.True(Ok);
			Assert.False(YearIndepEnabled);
			Assert.Equal(("Aftale.txt", "Lejeaftale", true, true), (Suggested, Description, AsLink, YearIndep));
			// a changed description: an empty one keeps the old
			Answering(() => Ok = TChangeExtFileDescriptionForm.ShowDlg(ref Description), ("TChangeExtFileDescriptionForm", F =>
			{
				((TChangeExtFileDescriptionForm)F).Description_Edit.Text = "";
				((TChangeExtFileDescriptionForm)F).Ok_Button.PerformClick();
			}));
			Assert.Equal((false, "Lejeaftale"), (Ok, Description));
			Answering(() => Ok = TChangeExtFileDescriptionForm.ShowDlg(ref Description), ("TChangeExtFileDescriptionForm", F =>
			{
				((TChangeExtFileDescriptionForm)F).Description_Edit.Text = "Lejeaftale 2024";
				((TChangeExtFileDescriptionForm)F).Ok_Button.PerformClick();
			}));
			Assert.Equal((true, "Lejeaftale 2024"), (Ok, Description));
			// a link: the address and its description on OK, nothing on Cancel
			Answering(() => Ok = TAddUrlForm.ShowDlg(ref Url, ref Description), ("TAddUrlForm", F =>
			{
				TAddUrlForm D = (TAddUrlForm)F;
				D.UrlEdit.Text = "https://example.dk/aftale";
				D.DescriptionEdit.Text = "Aftalen";
				D.OkButton.PerformClick();
			}));
			Assert.Equal((true, "https://example.dk/aftale", "Aftalen"), (Ok, Url, Description));
			Answering(() => Ok = TAddUrlForm.ShowDlg(ref Url, ref Description), ("TAddUrlForm", F =>
			{
				((TAddUrlForm)F).UrlEdit.Text = "x";
				((TAddUrlForm)F).CancelButton.PerformClick();
			}));
			Assert.Equal((false, "https://example.dk/aftale"), (Ok, Url));
		}

		[Fact]
		public void SignPositionAndConversionChoiceDialogsGiveBackWhatWasEntered()
		{
			string Sign = "ABC", Date = "2024-01-31", Position = "";
			bool Ok = true, UpdateAI = true, UseFI = true, UseFIEnabled = true;
			// signature and date: an emptied field changes nothing; else the date comes back in the date rules' form
			Answering(() => Ok = TEditSignForm.ShowDlg(ref Sign, ref Date), ("TEditSignForm", F =>
			{
				((TEditSignForm)F).Sign_Edit.Text = "";
				((TEditSignForm)F).Ok_Button.PerformClick();
			}));
			Assert.Equal((false, "ABC", "2024-01-31"), (Ok, Sign, Date));
			Answering(() => Ok = TEditSignForm.ShowDlg(ref Sign, ref Date), ("TEditSignForm", F =>
			{
				((TEditSignForm)F).Sign_Edit.Text = "JKL";
				((TEditSignForm)F).Date_Edit.Text = "20241231";
				((TEditSignForm)F).Ok_Button.PerformClick();
			}));
			Assert.Equal((true, "JKL", "2024-12-31"), (Ok, Sign, Date));
			// a new position's title on OK, none on Cancel
			Answering(() => Position = TAddPositionDlg.ShowDlg(TAddPositionDlg.AddPositionDlgClassRef.Default), ("TAddPositionDlg", F =>
			{
				((TAddPositionDlg)F).NewTitleEdit.Text = "Bogholder";
				((TAddPositionDlg)F).OkButton.PerformClick();
			}));
			Assert.Equal("Bogholder", Position);
			Answering(() => Position = TAddPositionDlg.ShowDlg(TAddPositionDlg.AddPositionDlgClassRef.Default), ("TAddPositionDlg", F => ((TAddPositionDlg)F).CancelButton.PerformClick()));
			Assert.Null(Position);
			// the conversion's choices: No turns the FI choice off
			Answering(() => TConvertChoicesDlg.ShowDlg(new TConvertChoicesDlg.ChoicesDlgSelf(), ref UpdateAI, ref UseFI), ("TConvertChoicesDlg", F =>
			{
				TConvertChoicesDlg D = (TConvertChoicesDlg)F;
				D.cb_UseFI.Checked = true;
				D.rbNo.Checked = true;
				UseFIEnabled = D.cb_UseFI.Enabled;
				D.OkButton.PerformClick();
			}));
			Assert.Equal((false, true, false), (UpdateAI, UseFI, UseFIEnabled));
		}

		[Fact]
		public void CopyDialogChecksBothFoldersBeforeItGivesThemBack()
		{
			string From = Path.Combine(FDir, "fra"), To = "", NotAFolder = Path.Combine(FDir, "fil.txt");
			File.WriteAllText(NotAFolder, "");
			bool Ok = false, OkEnabled = true;
			string Refused = null;
			Answering(() => Ok = TCopyAllDlg.DlgCopyAll(new TCopyAllDlg.MetaTCopyAllDlg(), ref From, ref To, 200, 201, ""),
				("TCopyAllDlg", F =>
				{
					TCopyAllDlg D = (TCopyAllDlg)F;
					OkEnabled = D.OKButton.Enabled; // no folder to copy to yet
					D.ToComboBox.Text = Path.Combine(NotAFolder, "til");
					D.OKButton.PerformClick();
				}),
				("MessageBoxForm", F => { Refused = F.Text; F.Close(); }),
				("TCopyAllDlg", F =>
				{
					((TCopyAllDlg)F).ToComboBox.Text = Path.Combine(FDir, "til");
					((TCopyAllDlg)F).OKButton.PerformClick();
				}));
			Assert.False(OkEnabled);
			Assert.Contains("10243", Refused);
			Assert.True(Ok);
			Assert.Equal((Path.Combine(FDir, "fra"), Path.Combine(FDir, "til")), (From, To));
			Assert.True(Directory.Exists(To));
		}

		[Fact]
		public void ChecklistEditorKeepsItsQuestionsInTheTemplateFile()
		{
			NewAuditFile(); // the application whose version the template states
			string Template = Path.Combine(FDir, "Lager.xcl");
			string[] Read = null;
			Answering(() => TCheckListEditorForm.ShowDlg(), ("TCheckListEditorForm", F =>
			{
				TCheckListEditorForm D = (TCheckListEditorForm)F;
				D.QuestionMemo.Text = "Er lageret optalt?";
				D.InsertAfterButton.PerformClick();
				D.QuestionMemo.Text = "Lager";
				D.MenuCheckBox.Checked = true;
				D.InsertAfterButton.PerformClick();
				D.MoveUpBitBtn.PerformClick(); // the menu first
				D.QuestionListBox.ItemIndex = 1;
				D.DeleteButton.PerformClick();
				D.QuestionListBox.ItemIndex = 0;
				D.QuestionMemo.Text = "Er lageret optalt den 31-12?";
				D.MenuCheckBox.Checked = false;
				D.InsertAfterButton.PerformClick();
				D.NoteCaptionEdit.Text = "Note";
				D.SaveTemplateFile(Template); // what Save does with the file its dialog gives
				D.NewButton.PerformClick();
				D.LoadTemplateFile(Template); // what Open does
				Read = Enumerable.Range(0, D.QuestionListBox.Count).Select(I => D.QuestionListBox.Items.get_Strings(I) + (((TCheckListItem)D.QuestionListBox.Items.get_Objects(I)).FIsMenu ? " (menu)" : "")).Append(D.NoteCaptionEdit.Text).ToArray();
				D.CloseButton.PerformClick();
			}));
			Assert.Equal(new[] { "Lager (menu)", "Er lageret optalt den 31-12?", "Note" }, Read);
		}

		/// <summary>A check list template with a question that has no id, loaded into the check list's grid (id, ver, menu,
		/// caption...): the question is read and the warning names its caption.</summary>
		[Fact]
		public void ChecklistTemplateQuestionWithoutIdIsNamedByItsCaption()
		{
			NewAuditFile();
			string Template = Path.Combine(FDir, "Uden id.xcl");
			Elrevia.Vcl.TMemoryStream Data = new Elrevia.Vcl.TMemoryStream();
			byte[] Xml = System.Text.Encoding.UTF8.GetBytes("<checklist><list><item><id></id><default>t</default><ver>1</ver><menu>f</menu><caption>Er lageret optalt?</caption></item></list></checklist>");
			Data.Write(Xml, 0, Xml.Length);
			TemplatesUnit.TTemplateHandler.SaveTemplate(Template, new TemplatesUnit.TTemplateMetaDataRec { TemplateType = TemplatesUnit.TTemplate.tpCheckList }, Data);
			TGridMd Grid = GenericCheckListFrameUnit.TGenericCheckListFrame.EstablishGridModels(GenericCheckListFrameUnit.TGenericCheckListFrame.CheckListFrameHost.Instance, null, GenericCheckListFrameUnit.TCheckListType.cltTemplateModel);
			string HelpKeyWord = "";
			Answering(() => GenericCheckListFrameUnit.TGenericCheckListFrame.LoadTemplateFile(GenericCheckListFrameUnit.TGenericCheckListFrame.CheckListFrameHost.Instance, Template, ref HelpKeyWord, null, Grid, true, false),
				("MessageBoxForm", F => F.Close()));
			Assert.Equal("Er lageret optalt?", ((TStrMd)((TColMd)Grid.FindModel("caption", false)).get_Value(0)).Value);
		}
	}
}
