/*
 * Shows a budget-planning grid in which up to five assignment-staff columns are visible at a time,
 * with hours and tariff fields and sum labels for each. FStartIndex is the first staff member
 * shown and FNoOfAssignmentStaff is the budget's staff count. The left and right buttons slide
 * this window of five over the staff list. After any move, SetButtonStatus,
 * UpdateAssignmentStaffColumns and CalculateColumnSums run in that order, so the buttons, column
 * bindings and sums all follow the new start. Model updates only recompute the sums. InitGui binds
 * the view, syncs the staff into the budget, counts them and then runs the same three steps.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace MvPlanning_BudgetViewUnit
{
  [TUnitName("MvPlanning_BudgetViewUnit")]
  public partial class TMvPlanning_BudgetFrame : TFrame, AuditMvViewUnit.IAuditViewGui
  {
    public TScrollBox BottomScrollBox;
    public TPanel BottomPanel;
    public TScrollBox ScrollBox1;
    public TLabel Label1;
    public TSpeedButton MoveRightSpeedButton;
    public TSpeedButton MoveLeftSpeedButton;
    public TLabel Label2;
    public TLabel Label3;
    public TLabel Label6;
    public TShape Shape2;
    public TShape Shape6;
    public TLabel Position1Label;
    public TLabel Position2Label;
    public TLabel Position3Label;
    public TLabel Position4Label;
    public TLabel Position5Label;
    public TLabel SumHoursCol1Label;
    public TLabel SumMoneyCol1Label;
    public TLabel SumHoursCol2Label;
    public TLabel SumMoneyCol2Label;
    public TLabel SumHoursCol3Label;
    public TLabel SumMoneyCol3Label;
    public TLabel SumHoursCol4Label;
    public TLabel SumMoneyCol4Label;
    public TLabel SumHoursCol5Label;
    public TLabel SumMoneyCol5Label;
    public TLabel TotalSumHoursLabel;
    public TLabel TotalSumMoneyLabel;
    public TLabel TotalSumMoneyLastYearLabel;
    public TLabel AnnotationsLabel;
    public TShape Shape3;
    public TShape Shape1;
    public MvEndlessControlUnit.TMvEndless BudgetMvEndless;
    public MvModelViewControlsUnit.TStrMvEdit CodeStrMvEdit;
    public MvModelViewControlsUnit.TStrMvEdit OperationStrMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Time1FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Time2FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Time3FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Time4FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Time5FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit SumTimeFloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit SumMoneyFloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit SumMoneyLastYearFloatMvEdit;
    public MvModelViewControlsUnit.TMvMemo MvMemo1;
    public MvModelViewControlsUnit.TFloatMvEdit Tariff1FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Tariff2FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Tariff3FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Tariff4FloatMvEdit;
    public MvModelViewControlsUnit.TFloatMvEdit Tariff5FloatMvEdit;
    public MvModelViewControlsUnit.TStrMvEdit StartDateStrMvEdit;
    public MvModelViewControlsUnit.TStrMvEdit EndDateStrMvEdit;
    public TPanel MainTopPanel;
    public MvViewUnit.TView PlanningModelView;
    internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    internal MvPlanningUnit.TMvBudgetPlanningModel FFormData;
    internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
    /// <summary>
    /// Index of the staff member in the first visible column; only the move buttons change it after
    /// InitGui resets it to 0.
    /// </summary>
    internal int FStartIndex;
    /// <summary>
    /// Staff count read once in InitGui, after the staff are synced into the budget.
    /// </summary>
    internal int FNoOfAssignmentStaff;
    /// <summary>
    /// Focus goes back to the grid before the window shifts one staff member to the left.
    /// </summary>
    public void MoveLeftSpeedButtonClick(object Sender)
    {
      BudgetMvEndless.SetFocus();
      --this.FStartIndex;
      this.SetButtonStatus();
      this.UpdateAssignmentStaffColumns();
      this.CalculateColumnSums();
    }

    public void MoveRightSpeedButtonClick(object Sender)
    {
      BudgetMvEndless.SetFocus();
      ++this.FStartIndex;
      this.SetButtonStatus();
      this.UpdateAssignmentStaffColumns();
      this.CalculateColumnSums();
    }

    /// <summary>
    /// Any update message from the planning view recomputes the column and total sums, so the
    /// labels track edits in the grid.
    /// </summary>
    public void PlanningModelViewUpdated(MvViewUnit.TView View, MvModelUnit.IObserverMessage Msg)
    {
      this.CalculateColumnSums();
    }

    /// <summary>
    /// Returns true only when the user answers yes to the delete confirmation.
    /// </summary>
    public bool BudgetMvEndlessDeleteEndlessRow(object Sender, int Row)
    {
        return (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(289, "Vil du slette linjen?", CYVEVIAMessagesUnit.TAskMsgBtn.amMsgBoxYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amMsgResYes);
    }

    /// <summary>
    /// Left is enabled only when the window has been moved. Right is enabled only while more than
    /// five staff remain from the start. For example, with 7 staff, start 0 gives 7 &gt; 5 and
    /// start 2 gives 5 &gt; 5, so the window stops at start 2. This keeps FStartIndex between 0 and
    /// count minus 5 whenever there are more than five staff.
    /// </summary>
    internal void SetButtonStatus()
    {
      this.MoveLeftSpeedButton.Enabled = this.FStartIndex > 0;
      this.MoveRightSpeedButton.Enabled = this.FNoOfAssignmentStaff - this.FStartIndex > 5;
    }

    /// <summary>
    /// The hint shows position, full name, person code and employee number, one per line.
    /// </summary>
    private static string _MakePositionHint(SignatureFrameUnit.TAssignmentPerson Person)
    {
      string result;
      result = Person.Position + "\r\n" + Person.FirstName + " " + Person.Surname + "\r\n" + Person.Perscode + "\r\n" + Person.Employeeno;
      return result;
    }

    /// <summary>
    /// Binds one of the five visible columns to the staff member at Column plus FStartIndex, or
    /// blanks and disables the column when there are not that many staff. The test uses Column
    /// alone. When there are more than five staff, the button limits keep Column plus FStartIndex
    /// below the count. With five or fewer, FStartIndex stays 0. Grid columns are offset by 2, so
    /// grid columns 0 and 1 are never touched here.
    /// </summary>
    private static void UpdateAssignmentStaffCol([In] TMvPlanning_BudgetFrame Self, int Column, TLabel PositionLabel, MvModelViewControlsUnit.TFloatMvEdit TariffCol, MvModelViewControlsUnit.TFloatMvEdit TimeCol)
    {
      string Guid;
      SignatureFrameUnit.TAssignmentPerson Person;
      string assignmentstaffModel = "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless/tariff-floatedit";
      if (Self.FNoOfAssignmentStaff > Column)
      {
        // The GUID identifies the staff member's time cells. The grid column and the time field
        // are both addressed by it, so the time field points at that member's cells under the grid
        // address.
        Guid = MvPlanningUnit.TMvBudgetPlanningModel.GetGuidForAssignmentStaffPerson(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, Self.FAppStorageUnit, Column + Self.FStartIndex);
        SignatureFrameUnit.TSignatureFrame.AssignmentstaffSignersFromGuid(Self.FAppStorageUnit, Guid, out Person);
        TimeCol.Address = Self.BudgetMvEndless.Address + "/" + Guid;
        Self.BudgetMvEndless.Columns.get_List((2 + Column)).Address = Guid;
        TimeCol.Enabled = true;
        Self.BudgetMvEndless.Columns.get_List((2 + Column)).Caption = Person.Sign;
        // The tariff comes from the member's own row in the assignment-staff grid model;
        // FoundInRow picks the index in the brackets.
        TariffCol.Address = assignmentstaffModel + "[" + SysUtils.IntToStr(Person.FoundInRow) + "]";
        TariffCol.Enabled = true;
        PositionLabel.Caption = SignatureFrameUnit.TSignatureFrame.ShortPosition(Person, false);
        PositionLabel.Hint = TMvPlanning_BudgetFrame._MakePositionHint(Person);
        PositionLabel.ShowHint = true;
      }
      else
      {
        // Clearing the addresses as well as the captions unbinds the unused column from the model,
        // and disabling its fields stops input.
        TimeCol.Address = "";
        Self.BudgetMvEndless.Columns.get_List((2 + Column)).Address = "";
        TimeCol.Enabled = false;
        Self.BudgetMvEndless.Columns.get_List((2 + Column)).Caption = "";
        PositionLabel.Caption = "";
        PositionLabel.ShowHint = false;
        TariffCol.Address = "";
        TariffCol.Enabled = false;
      }
    }

    /// <summary>
    /// Rebinds all five visible columns, then reconnects the grid so it picks up the new column and
    /// field addresses.
    /// </summary>
    internal void UpdateAssignmentStaffColumns()
    {
      TMvPlanning_BudgetFrame.UpdateAssignmentStaffCol(this, 0, this.Position1Label, this.Tariff1FloatMvEdit, this.Time1FloatMvEdit);
      TMvPlanning_BudgetFrame.UpdateAssignmentStaffCol(this, 1, this.Position2Label, this.Tariff2FloatMvEdit, this.Time2FloatMvEdit);
      TMvPlanning_BudgetFrame.UpdateAssignmentStaffCol(this, 2, this.Position3Label, this.Tariff3FloatMvEdit, this.Time3FloatMvEdit);
      TMvPlanning_BudgetFrame.UpdateAssignmentStaffCol(this, 3, this.Position4Label, this.Tariff4FloatMvEdit, this.Time4FloatMvEdit);
      TMvPlanning_BudgetFrame.UpdateAssignmentStaffCol(this, 4, this.Position5Label, this.Tariff5FloatMvEdit, this.Time5FloatMvEdit);
      this.BudgetMvEndless.ReconnectToView(null);
    }

    /// <summary>
    /// Looks up the staff member for the given index and gets the hours and money sums from the
    /// model for that member's named column. Hours are computed with 1.0 and money with the
    /// member's tariff, each with a different final flag.
    /// </summary>
    internal void CalculateColumn(int GuidColumnNo, ref string Hours, ref string Money)
    {
      double Tariff;
      string Guid = MvPlanningUnit.TMvBudgetPlanningModel.GetGuidForAssignmentStaffPerson(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, this.FAppStorageUnit, GuidColumnNo);
      SignatureFrameUnit.TAssignmentPerson person;
      SignatureFrameUnit.TSignatureFrame.AssignmentstaffSignersFromGuid(this.FAppStorageUnit, Guid, out person);
      Tariff = person.Tariff;
      Hours = MvPlanningUnit.TMvBudgetPlanningModel.CalculateNamedColumn(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, this.FAppStorageUnit, Guid, 1.0, 1);
      Money = MvPlanningUnit.TMvBudgetPlanningModel.CalculateNamedColumn(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, this.FAppStorageUnit, Guid, Tariff, 0);
    }

    /// <summary>
    /// The five column sums follow the current window. The three totals come from the model's named
    /// columns for total hours, cost and last year's cost, and do not depend on the window.
    /// </summary>
    internal void CalculateColumnSums()
    {
      string Value = null;
      string Value2 = null;
      this.CalculateColumn(this.FStartIndex + 0, ref Value, ref Value2);
      this.SumHoursCol1Label.Caption = Value;
      this.SumMoneyCol1Label.Caption = Value2;
      this.CalculateColumn(this.FStartIndex + 1, ref Value, ref Value2);
      this.SumHoursCol2Label.Caption = Value;
      this.SumMoneyCol2Label.Caption = Value2;
      this.CalculateColumn(this.FStartIndex + 2, ref Value, ref Value2);
      this.SumHoursCol3Label.Caption = Value;
      this.SumMoneyCol3Label.Caption = Value2;
      this.CalculateColumn(this.FStartIndex + 3, ref Value, ref Value2);
      this.SumHoursCol4Label.Caption = Value;
      this.SumMoneyCol4Label.Caption = Value2;
      this.CalculateColumn(this.FStartIndex + 4, ref Value, ref Value2);
      this.SumHoursCol5Label.Caption = Value;
      this.SumMoneyCol5Label.Caption = Value2;
      this.TotalSumHoursLabel.Caption = MvPlanningUnit.TMvBudgetPlanningModel.CalculateNamedColumn(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, this.FAppStorageUnit, "tot-operation-hours", 1.0, 1);
      this.TotalSumMoneyLabel.Caption = MvPlanningUnit.TMvBudgetPlanningModel.CalculateNamedColumn(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, this.FAppStorageUnit, "cost", 1.0, 0);
      this.TotalSumMoneyLastYearLabel.Caption = MvPlanningUnit.TMvBudgetPlanningModel.CalculateNamedColumn(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, this.FAppStorageUnit, "cost-last-year", 1.0, 0);
    }

    public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
    {
      FAppStorageUnit = AppStorageUnit;
      FFormData = (MvPlanningUnit.TMvBudgetPlanningModel)AuditFormMd;
      // ModelManager and BaseAddress must both be set before GetModel is used to initialise the
      // top panel.
      PlanningModelView.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
      PlanningModelView.BaseAddress = FFormData.GetAddress().GetAsString();
      TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
      MainTopPanel.Height = this.TopPanel_Frame.Init(FAppStorageUnit, PlanningModelView.GetModel(""), true);
      TopPanel_Frame.Align = TAlign.alClient;
      // ParentBackground is turned off so the panel's own colour from the scheme takes effect.
      BottomPanel.ParentBackground = false;
      BottomPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      BudgetMvEndless.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      BudgetMvEndless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      BudgetMvEndless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      BudgetMvEndless.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      BudgetMvEndless.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      BudgetMvEndless.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      // The window starts at the first staff member. The staff list is synced into the budget
      // before it is counted, so the count and the GUIDs used by the columns come from the same
      // list.
      FStartIndex = 0;
      MvPlanningUnit.TMvBudgetPlanningModel.UpdateAssignmentStaffInBudget(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, FAppStorageUnit);
      FNoOfAssignmentStaff = MvPlanningUnit.TMvBudgetPlanningModel.NumberOfAssignmentStaffInBudget(MvPlanningUnit.TMvBudgetPlanningModel.BudgetPlanningKind.Instance, FAppStorageUnit);
      SetButtonStatus();
      UpdateAssignmentStaffColumns();
      CalculateColumnSums();
      // Focus goes to the first control once the grid is fully bound and summed.
      SelectFirst();
    }

    public void DoneGui()
    {
    }

    /// <summary>
    /// Uses the help id found for this form data and frame class when the lookup succeeds;
    /// otherwise it returns the fixed budget-planning default.
    /// </summary>
    public string GetHelpId()
    {
      string HelpId;
      if (((AuditStorageUnit.TAuditStorageUnit) this.FAppStorageUnit).CountrySpecific.GetFormHelpId(this.FFormData, TControl.ClassName((TControl.MetaTControl)(object)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvPlanning_BudgetFrame.BudgetFrameClassMarker)), 0, out HelpId))
        return HelpId;
      else
        return "BudgetPlanning_MONITOR";
    }

    public TMvPlanning_BudgetFrame(Component AOwner)
      : base(AOwner)
    {
      CreateControls();
    }
  }
}
