/*
 * A frame that shows one audit page: a top panel, a form checklist, a memo with its caption, and
 * three flags that choose which reports include the memo. InitGui must run before the frame is
 * shown. It connects the view to the storage unit's model manager and to the form's address, then
 * creates and sizes the two child frames. After that it picks which memo and which flags fit the
 * form being shown. DoneGui frees the two child frames that InitGui created. GetHelpId asks the
 * country-specific settings for a help id and falls back to a fixed one.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Samples.Spin;
using Elrevia.Delphi.Classes.Generics;
using Elrevia.Delphi.Generics;
using Elrevia.Delphi.Exceptions;
using MvControls1_0_R_Assembly.KeyBoardScrollUnit;
using MvControls1_0_R_Assembly.NewMaskEditUnit;
using CyveviaSystemUtils;
using CyveviaGuiUtils;
using CyveviaGuiAssembly.RoundDoubleUnit;
using Cyvevia.Utils.Exchange;
using Cyvevia.Gui.ValidationMessageBoxUnit;
using Cyvevia.Localization;
using AuditDelphiAssembly.AppRes;
using AuditAppRes.Properties;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using CompDataUnit;
using MvOtherInformationTopUnit;
using MvNavigationTreeUnit;

using MvDialogsUnit;
using BaseStructsUnit;
using MvControls1_0_R_Assembly.ArraysUnit;
using MepgrafDelphiAssembly;
using ReportTypesUnit;
using CyveviaGrafModelInterface;
using StorageUnit;
using MvUtilsUnit;
using AuditStorageUnit;
using ColorStyleUnit;
using AppResourceStrings.Properties;
using Bc.MvControls1_1_0_R.MvControl.MvSplitPanelUnit;
using FormCheckListFrameUnit;
using MvControls1_0_R_Assembly.AddNumberUnit;
using MvGuiUtilsUnit;
using MvGuiUtilsAssembly.IndicatorTimerUnit;
using MvSystemUtilsUnit;
using SimpleCheckoutUnit;

namespace MvOtherInformationTopFrameUnit
{
	[TUnitNameAttribute("MvOtherInformationTopFrameUnit")]
	public partial class TMvOtherInformationTopFrame : TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public TPanel BasePanel;
		public TPanel FormCheckList_Panel;
		public TScrollBox BottomScrollBox;
		public TPanel Description_Panel;
		public TPanel DescriptionMemo_Panel;
		public TShape Shape1;
		public TLabel Label1;
		public TMvMemo DescriptionTextMvMemo;
		public TView OtherInformationTopView;
		public TPanel MainTopPanel;
		public TMvCheckBox AddToModifiedMvCheckBox;
		public TMvCheckBox AddToLetterMvCheckBox;
		public TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;

		/// <summary>
		/// Set in InitGui and read later by GetHelpId; it must be a TAuditStorageUnit for the casts
		/// in both places.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal AuditFormMdUnit.TAuditFormMd FFormData;
		/// <summary>
		/// Both child frames are created in InitGui and freed in DoneGui.
		/// </summary>
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		internal FormCheckListFrameUnit.TFormCheckList_Frame FormCheckList_Frame;
		
		/// <summary>
		/// Must run before the frame is shown: it links the view to the model manager and the
		/// form's address, builds the child frames and sets captions. AuditFormMd is a
		/// TMvOtherInformationTopModel or a head or planning page shown with its own memo.
		/// </summary>
		public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{       // Her fikser vi litt preparatiffer for det som kommer
			FAppStorageUnit = AppStorageUnit;
			FFormData = AuditFormMd;
			OtherInformationTopView.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
			// The model manager and base address must be set before TopPanel_Frame.Init below,
			// which reads the root model through this view.
			OtherInformationTopView.BaseAddress = FFormData.GetAddress().GetAsString();
			
			// Create frames
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
			FormCheckList_Frame = new FormCheckListFrameUnit.TFormCheckList_Frame(FormCheckList_Panel);
			
			// Set color
			BasePanel.ParentBackground = false;//Avoid Windows Xp transparency (!)
			BasePanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			
			// Init frames
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, OtherInformationTopView.GetModel(""), true);
			TopPanel_Frame.Align = TAlign.alClient;
			FormCheckList_Frame.Init(FAppStorageUnit, FFormData.ItemMd);
			// Hides the checklist panel when the form has no checklist entries.
			FormCheckList_Panel.Visible = FormCheckList_Frame.FormsCheckListBox.Items.Count > 0;
			
			TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
			TCompData.SetConclusionMemoCaption(Label1);
			
			// This first visibility is later narrowed by the loop at the end, which can hide a box
			// but never show one.
			AddToModifiedMvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
			// A page of another form (a head or planning page with no view of its own) shows its own memo, the first of
			// these it has, and only the add-to flags it has.
			string[] Memos = { MvOtherInformationTopUnit.TMvOtherInformationTopModel.cConclusionMemo, "descriptiontext-memo", "observations-previous-audits-text", "annotations" };
			string[] Captions = { Label1.Caption, "Beskrivelse", "Forhold fra tidligere års revision", "Bemærkninger" };
			// FindIndex returns the first address the form holds, or -1. Memo > 0 leaves both 0
			// and -1 on the default conclusion memo. Example: a form holding only "annotations"
			// gives 3, so the memo binds to "annotations" and the caption becomes "Bemærkninger".
			int Memo = System.Array.FindIndex(Memos, A => FFormData.FindModel(A, false) != null);
			if (Memo > 0)
			{
				DescriptionTextMvMemo.Address = Memos[Memo];
				DescriptionTextMvMemo.ReconnectToView(OtherInformationTopView);
				Label1.Caption = Captions[Memo];
			}
			// A flag stays visible only if it was already visible and the form has a model at its
			// address.
			foreach (TMvCheckBox CheckBox in new[] { Print_to_PM_Conclusion_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox })
				CheckBox.Visible = CheckBox.Visible && (FFormData.FindModel(CheckBox.Address, false) != null);
		}
		
		
		/// <summary>
		/// Frees the child frames that InitGui created, so InitGui must have run first.
		/// </summary>
		public void DoneGui()
		{
			TopPanel_Frame.Free();
			FormCheckList_Frame.Free();
		}
		
		public string GetHelpId()
		{
			string helpText;
			// The form data and this frame's class name are the lookup keys;
			// "Startplanninghead_MONITOR" is returned when no help id is found.
			if(((FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).CountrySpecific.GetFormHelpId(FFormData, TControl.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as OtherInformationTopFrameFactory), 0, out helpText) == true)) return helpText; else return "Startplanninghead_MONITOR";
		}
		static TMvOtherInformationTopFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvOtherInformationTopFrameUnit).TypeHandle);
		}
		
		/// <summary>
		/// Builds the frame's controls; nothing is bound to data until InitGui.
		/// </summary>
		public TMvOtherInformationTopFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CreateControls();
		}
	}
}
