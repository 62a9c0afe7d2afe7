/*
 * Modal dialog for naming a report, with optional panels for year dependency, a reference, and a
 * list of earlier reports made from the same template. ShowDlg creates the form, Init copies the
 * caller's values into the controls, fills the list and sizes the form to the visible panels, and
 * on OK Done copies the values back before the form is freed. Checking list entries and pressing
 * delete removes those models from the word processor model manager and reports each id through an
 * optional callback. Closing with OK is blocked for a blank name and asks for confirmation when a
 * report with that title already exists.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ReportNameFormUnit
{
	[TUnitNameAttribute("ReportNameFormUnit")]
	public partial class TReportNameForm : Elrevia.Vcl.TForm
	{
		/// <summary>Shows OK and cancels.</summary>
		public Elrevia.Vcl.TButton OkButton;
		public Elrevia.Vcl.TButton CancelButton;
		public Elrevia.Vcl.TButton HelpButton;
		/// <summary>panel containg all for entering report</summary>
		public Elrevia.Vcl.TPanel FieldsPanel;
		public Elrevia.Vcl.TPanel NamePanel;
		public Elrevia.Vcl.TEdit ReportNameEdit;
		public Elrevia.Vcl.TLabel ReportLabel;
		/// <summary>panel containing previous and old reports</summary>
		public Elrevia.Vcl.TPanel PrevReportsPanel;
		/// <summary>label for the checkboxlist</summary>
		public Elrevia.Vcl.TLabel PreviousReportsLabel;
		/// <summary>list of previous reports</summary>
		public Elrevia.Vcl.TCheckListBox PrevReportsCheckListBox;
		public Elrevia.Vcl.TButton DeleteReportsButton;
		/// <summary>panel containing the year dependency check box</summary>
		public Elrevia.Vcl.TPanel ConnectionPanel;
		/// <summary>check box for choosing year dependency</summary>
		public Elrevia.Vcl.TCheckBox YearDepCheckBox;
		/// <summary>panel containing the reference edit and label for the reference
		/// edit</summary>
		public Elrevia.Vcl.TPanel ReferencePanel;
		/// <summary>label for the reference edit</summary>
		public Elrevia.Vcl.TLabel ReferenceLabel;
		/// <summary>edit field for entering reference</summary>
		public Elrevia.Vcl.TEdit ReferenceEdit;

		/// <summary>owner module</summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>guid for the referenced template if any</summary>
		internal string FTemplateGuid;
		/// <summary>enables caller to decide which panels to show</summary>
		internal TReportNameFormOptions FOptions;
		/// <summary>
		/// Optional callback; when it is null, deletions happen without notification.
		/// </summary>
		internal TReportDeleted FOnReportDeleted;
		/// <summary>Deletes the chosen items from list and notifies callback</summary>
		public void DeleteReportsButtonClick(object Sender)
		{
			int i;
			// Walks backwards so deleting entry i does not shift entries not yet visited.
			for (i = PrevReportsCheckListBox.Count - 1; i >= 0; i--)
			{
				if (PrevReportsCheckListBox.get_Checked(i))
				{
					// Each list entry's object is the TInteger holding the model identifier, added
					// in Init.
					TInteger LIntegerValue = (TInteger) PrevReportsCheckListBox.Items.get_Objects(i);
					// The entry is removed, the model deleted and the callback notified before the
					// wrapper is freed, because its Value is still needed until then.
					PrevReportsCheckListBox.Items.Delete(i);
					((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).WpModelManager.DeleteModel(LIntegerValue.Value);
					ReportDeleted(LIntegerValue.Value);
					LIntegerValue.Free();
				}
			}
		}

		/// <summary>Checks to see if the entered report exists already.</summary>
		public void FormCloseQuery(object Sender, ref bool CanClose)
		{
			AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
			string LReportName;
			// Duplicate checks use the application's active storage unit, not FAppStorageUnit.
			LAuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			// Only an OK close is validated; Cancel and other results close without checks.
			if (ModalResult == TModalResult.mrOk)
			{
				// A name that is empty after trimming, such as "  ", keeps the dialog open with no
				// message.
				CanClose = false;
				LReportName = Elrevia.Vcl.Units.SysUtils.Trim(ReportNameEdit.Text);
				if (LReportName != "")
				{
					if (AuditWpRoutinesUnit.TWpRoutines.FindWpWithTitle(LAuditStorageUnit, LReportName, YearDepCheckBox.Checked, 0) != null)
					{
						// Yes to the overwrite question lets the dialog close; No keeps it open.
						CanClose = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(204, "Rapporten findes allerede. Vil du overskrive?", CYVEVIAMessagesUnit.TAskMsgBtn.mbYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.mrYes;
					}
					else
					{
						CanClose = true;
					}
				}
			}
		}

		/// <summary>Call help if F1 is hit</summary>
		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key 112 is the Windows virtual-key code for F1, and Shift equal to 0 means no
			// modifier keys are held.
			if (Key == 112 && Shift == 0)
			{
				HelpButtonClick(Sender);
			}
		}

		public void HelpButtonClick(object Sender)
		{
			HelpSystemUnit.THelpSystem.ShowHelp("EditReportName");
		}

		/// <summary>Calls the callback- if set</summary>
		/// <remarks>This is made into a procedure so that the same method may be used in
		/// several procedures</remarks>
		internal void ReportDeleted(int WpId)
		{
			if (FOnReportDeleted != null)
			{
				FOnReportDeleted(WpId);
			}
		}

		/// <summary>init method to be invoked right after creation</summary>
		internal void Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string TemplateGuid, ref string ReportName, ref bool YearDep, ref string Reference, TReportNameFormOptions Options, TReportDeleted OnReportDeleted)
		{
			int I = 0;
			WordProcessorModelUnit.TWordProcessorModel LModel;
			AuditWpAttributeUnit.TAuditWpAttribute LWpAttribute;
			int LEndFinYear;
			string LFinString;
			int FormHeight;
			FAppStorageUnit = AppStorageUnit;
			FTemplateGuid = TemplateGuid;
			FOptions = Options;
			ReportNameEdit.Text = ReportName;
			YearDepCheckBox.Checked = YearDep;
			ReferenceEdit.Text = Reference;
			FOnReportDeleted = OnReportDeleted;
			int tempVar = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).WpModelManager.ModelsCount - 1;
			int tempVar2 = 0;
			if (tempVar >= tempVar2)
			{
				int tempVar3 = tempVar + 1;
				do
				{
					LModel = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).WpModelManager.get_Models(I);
					LWpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(LModel);
					// Lists only documents not connected to a template whose TemplateDocIdGuid
					// equals TemplateGuid exactly, by ordinal comparison.
					if (!AuditWpRoutinesUnit.TWpRoutines.IsWpConnectedToTemplate(LModel) && System.String.Compare(TemplateGuid, LWpAttribute.TemplateDocIdGuid, System.StringComparison.Ordinal) == 0)
					{
						if (!LWpAttribute.IsConnectedToFinancialYear)
						{
							// Entries not tied to a financial year get an empty bracket suffix.
							LFinString = " []";
						}
						else
						{
							// The index is shifted by one before the lookup, so FinancialYearIndex
							// 0 asks for year 1.
							LEndFinYear = LWpAttribute.FinancialYearIndex + 1;
							LFinString = " [" + CompDataUnit.TCompData.GetEndFinancialYear(AppStorageUnit, LEndFinYear) + "]";
						}
						// A TInteger is allocated for each listed entry; the delete handler frees
						// it when the entry is removed.
						PrevReportsCheckListBox.Items.AddObject(LModel.Title + LFinString,  new TInteger(LModel.Identifier));
					}
					I++;
				} while (!(I == tempVar3));
			}
			// Base height is the name panel plus an 8-pixel margin plus the non-client area
			// (Height minus ClientHeight); each enabled option then adds its panel's height.
			FormHeight = NamePanel.Height + 8 + (Height - ClientHeight);
			if ((Options & TReportNameFormOptions.rnfoShowYearDependent) != 0)
			{
				FormHeight = FormHeight + ConnectionPanel.Height;
			}
			if ((Options & TReportNameFormOptions.rnfoShowReference) != 0)
			{
				FormHeight = FormHeight + ReferencePanel.Height;
			}
			if ((Options & TReportNameFormOptions.rnfoPrevInstances) != 0)
			{
				FormHeight = FormHeight + PrevReportsPanel.Height;
			}
			// The height never goes below the help button's bottom plus 8; for example, 150 with
			// the button at top 120 and height 25 becomes 153.
			FormHeight = (int) checked((long) System.Math.Round((double) Elrevia.Vcl.Units.Math.Max(FormHeight, HelpButton.Top + HelpButton.Height + 8)));
			// Panel visibility follows the same option flags used for the height, so hidden panels
			// add no space.
			ConnectionPanel.Visible = (Options & TReportNameFormOptions.rnfoShowYearDependent) != 0;
			ReferencePanel.Visible = (Options & TReportNameFormOptions.rnfoShowReference) != 0;
			PrevReportsPanel.Visible = (Options & TReportNameFormOptions.rnfoPrevInstances) != 0;
			Height = FormHeight;
		}

		/// <summary>call after showmodal</summary>
		internal void Done(ref string ReportName, ref bool YearDep, ref string Reference)
		{
			// Copies the name as typed, without trimming, even though the close check trimmed it.
			ReportName = ReportNameEdit.Text;
			YearDep = YearDepCheckBox.Checked;
			Reference = ReferenceEdit.Text;
		}

		/// <summary>
		/// Returns true only when the dialog closes with OK; otherwise the ref arguments keep the
		/// caller's values.
		/// </summary>
		public static bool ShowDlg(ReportNameFormMeta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string TemplateGuid, ref string ReportName, ref bool YearDep, ref string Reference, TReportNameFormOptions Options, [Optional, DefaultParameterValue(null)] TReportDeleted OnReportDeleted)
		{
			TReportNameForm LReportNameForm;
			bool Result;
			LReportNameForm = null;
			Result = false;
			// Created without an owner, so the finally block below is what frees it, even when
			// Init or ShowModal throws.
			LReportNameForm = new TReportNameForm(null);
			try
			{
				LReportNameForm.Init(AppStorageUnit, TemplateGuid, ref ReportName, ref YearDep, ref Reference, Options, OnReportDeleted);
				if (LReportNameForm.ShowModal() == (int) TModalResult.mrOk)
				{
					LReportNameForm.Done(ref ReportName, ref YearDep, ref Reference);
					Result = true;
				}
			}
			finally
			{
				LReportNameForm.Free();
			}
			return Result;
		}

		static TReportNameForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ReportNameFormUnit.Units.ReportNameFormUnit).TypeHandle);
		}

		public TReportNameForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{}

		[TIdentifierAttribute("CreateNew")]
		public TReportNameForm(System.ComponentModel.Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, [Optional, DefaultParameterValue(default(Elrevia.Vcl.TCustomForm.CustomFormCreateOption))][In] Elrevia.Vcl.TCustomForm.CustomFormCreateOption Option) : base(AOwner, Dummy, Option)
		{}
	}

	/// <summary>simple class to wrap an integervalue in a tobject</summary>
	internal partial class TInteger
	{
		/// <summary>value of the variable</summary>
		internal int FValue;

		/// <summary>
		/// Lets an integer model id be stored as the object of a list entry.
		/// </summary>
		public TInteger(int Value)
		{
			FValue = Value;
		}

		[Browsable(false)]
		public int Value
		{
			get
			{
				return FValue;
			}
			set
			{
				FValue = value;
			}
		}

		/// <summary>
		/// Frees the wrapper through TObjectHelper; DeleteReportsButtonClick calls it after
		/// removing the entry.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return (ObjectClassRef)TObjectHelper.ClassType(this);
		}

		public static string ClassName(TInteger.IntegerMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TInteger.IntegerMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(TInteger.IntegerMeta Self)
		{
			return (ObjectClassRef)TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TInteger.IntegerMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TInteger.IntegerMeta Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TInteger.IntegerMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TInteger.IntegerMeta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the same unit class constructor as the form, so unit initialization happens
		/// whichever type is used first.
		/// </summary>
		static TInteger()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ReportNameFormUnit.Units.ReportNameFormUnit).TypeHandle);
		}
	}
}
