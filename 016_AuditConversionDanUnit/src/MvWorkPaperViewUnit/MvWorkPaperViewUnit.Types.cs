// The helper types of unit MvWorkPaperViewUnit (its implementation section is not in the tree): a row of the selection
// query grid (TQueryRow), an older year's note shown in the previous-steps combo (TOldStepNotes) and the models that
// identify a work program row across a rebuild of the list (TActivationInfo); the frame's handlers of the report menu
// items of the selection query grid (ShowQueryWp, DeleteQueryWp: the item's Tag is the report's index in the row).
using System.Collections.Generic;

namespace MvWorkPaperViewUnit
{
	/// <summary>A row of the selection query grid: a post, a step or a query (RowItem), with the reports the query made.</summary>
	internal partial class TQueryRow
	{
		internal object FRowItem;
		internal readonly List<WordProcessorModelUnit.TWordProcessorModel> FWpList = new List<WordProcessorModelUnit.TWordProcessorModel>();

		internal TQueryRow(object RowItem)
		{
			FRowItem = RowItem;
		}

		internal object RowItem { get { return FRowItem; } }

		/// <summary>The number of reports the query made.</summary>
		internal int WpCount { get { return FWpList.Count; } }

		internal WordProcessorModelUnit.TWordProcessorModel this[int Index] { get { return FWpList[Index]; } }

		internal void AddWp(WordProcessorModelUnit.TWordProcessorModel WordprocessorModel)
		{
			FWpList.Add(WordprocessorModel);
		}
	}

	/// <summary>A step and one of its times of an earlier year, whose note the previous-steps combo shows.</summary>
	internal partial class TOldStepNotes
	{
		internal MvAuditStepModelsUnit.TStepMd FStepModel;
		internal MvAuditStepModelsUnit.TWhen FWhen;

		internal TOldStepNotes(MvAuditStepModelsUnit.TStepMd StepModel, MvAuditStepModelsUnit.TWhen When)
		{
			FStepModel = StepModel;
			FWhen = When;
		}
	}

	/// <summary>The models of a work program row (ActivateRow finds the row showing the same ones).</summary>
	internal partial struct TActivationInfo
	{
		internal MvAuditStepModelsUnit.TStepMd StepModel;
		internal MvAuditStepModelsUnit.TWhen When;
		internal AptaSelectionTypesUnit.TAptaSelectionQuery SelectionQuery;
		internal WordProcessorModelUnit.TWordProcessorModel ReportWpModel;

		internal void Init(MvAuditStepModelsUnit.TStepMd StepModel, MvAuditStepModelsUnit.TWhen When, AptaSelectionTypesUnit.TAptaSelectionQuery SelectionQuery, WordProcessorModelUnit.TWordProcessorModel ReportWpModel)
		{
			this.StepModel = StepModel;
			this.When = When;
			this.SelectionQuery = SelectionQuery;
			this.ReportWpModel = ReportWpModel;
		}
	}

	public partial class TMvWorkPaperFrame
	{
		/// <summary>Shows the report of the selected query that the menu item names.</summary>
		public void ShowQueryWp(object Sender)
		{
			int Index = SelectionQueriesStringGrid.Row;
			AuditWpRoutinesUnit.TWpDlg.ShowDlg(FAppStorageUnit, QueryRow(Index - 1)[((Elrevia.Vcl.TMenuItem)Sender).Tag]);
		}

		/// <summary>Deletes, once the user agrees, the report of the selected query that the menu item names.</summary>
		public void DeleteQueryWp(object Sender)
		{
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit;
			int Index = SelectionQueriesStringGrid.Row;
			WordProcessorModelUnit.TWordProcessorModel ReportModel = QueryRow(Index - 1)[((Elrevia.Vcl.TMenuItem)Sender).Tag];
			if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8732, Elrevia.Vcl.Units.SysUtils.Format("Vil slette rapporten \"%0:S\"?", new object[] { ReportModel.Title })) == 0)
			{
				AuditStorageUnit.WpModelManager.DeleteModel(ReportModel.Identifier);
				BuildGridList();
				UpdateSelectionGridRow(Index - 1);
				UpdateQueryGridRowHeights();
				UpdateSelectionQueryListButtonStatus();
			}
		}
	}
}
