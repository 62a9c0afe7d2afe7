// MvRoutineDescriptionUnit.TApplicationManager (not in the tree): the IT applications of one process page. The company's
// information system page keeps the applications ("applications": application, effective, connections = the ids of the
// process pages the application belongs to, as TMvAssignmentEntryFrame's merge reads them). The IT process shows every
// application and sets "effective"; another process shows the applications connected to it (their "effective" read
// only) and chooses them with UpdateApplicationConnections. The grid lives in the manager's own model manager; its
// cells read and write the company grid's cells (VirtualData), so the company page stays the one store.
using System;
using System.Windows.Forms;
using BaseAppStorageUnit;
using Elrevia.Vcl;
using MvCompanyDescriptionUnit;
using MvModelUnit;

namespace MvRoutineDescriptionUnit
{
	[Elrevia.Delphi.TUnitName("MvRoutineDescriptionUnit")]
	public partial class TApplicationManager : IApplicationProcessList
	{
		internal readonly TBaseAppStorageUnit FAppStorageUnit;
		internal readonly string FProcessName;
		internal readonly bool FIsItProcess;
		internal readonly TModelManager FModelManager;
		internal readonly TGridMd FGrid;

		public TApplicationManager(TBaseAppStorageUnit AppStorageUnit, string ProcessName, bool IsItProcess)
		{
			FAppStorageUnit = AppStorageUnit;
			FProcessName = ProcessName;
			FIsItProcess = IsItProcess;
			FModelManager = new TModelManager(null);
			FModelManager.Model = new ModelNode("tmp");
			FGrid = new TGridMd("applications");
			TStrMd Application = new TStrMd("application", "");
			Application.OnVirtualGetData = Md => Md.VirtualData is TStrMd ? ((TStrMd)Md.VirtualData).Value : "";
			Application.OnVirtualSetData = (Md, Value) => { if (Md.VirtualData is TStrMd) ((TStrMd)Md.VirtualData).Value = Value; };
			FGrid.AddModel(new TColMd("application", Application), true);
			TBoolMd Effective = new TBoolMd("effective", false, true);
			Effective.OnVirtualGetData = Md => Md.VirtualData is TBoolMd && ((TBoolMd)Md.VirtualData).Value;
			Effective.OnVirtualSetData = (Md, Value, State) => { if (Md.VirtualData is TBoolMd) ((TBoolMd)Md.VirtualData).Value = Value; };
			FGrid.AddModel(new TColMd("effective", Effective), true);
			FModelManager.Model.AddModel(FGrid, true);
			FillGrid();
		}

		public TGridMd Grid { get { return FGrid; } }
		public TModelManager ModelManager { get { return FModelManager; } }

		internal TGridMd CompanyGrid()
		{
			return TInformationSystemCompanyDescriptionModel.GetApplicationGrid(TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, FAppStorageUnit);
		}

		static TFldMd Cell(TGridMd Grid, string ColId, int Row) { return ((TColMd)Grid.GetModelWithAddress(ColId)).get_Value(Row); }

		/// <summary>Whether the application's comma list of process ids holds the process; Connect adds or removes it.</summary>
		internal bool IsConnected(TGridMd Company, int Row)
		{
			TStringList List = new TStringList();
			try { List.CommaText = ((TStrMd)Cell(Company, "connections", Row)).Value; return List.IndexOf(FProcessName) >= 0; }
			finally { List.Free(); }
		}

		internal void Connect(TGridMd Company, int Row, bool Connected)
		{
			TStrMd Connections = (TStrMd)Cell(Company, "connections", Row);
			TStringList List = new TStringList();
			try
			{
				List.CommaText = Connections.Value;
				int Index = List.IndexOf(FProcessName);
				if (Connected && Index < 0) List.Add(FProcessName);
				else if (!Connected && Index >= 0) List.Delete(Index);
				if (Connections.Value != List.CommaText) Connections.Value = List.CommaText;
			}
			finally { List.Free(); }
		}

		static bool IsEmptyRow(TGridMd Company, int Row) { return Elrevia.Vcl.Units.SysUtils.Trim(((TStrMd)Cell(Company, "application", Row)).Value) == ""; }

		/// <summary>One row per (connected) application of the company grid, its cells pointing at the company's.</summary>
		internal void FillGrid()
		{
			FGrid.DeleteAllRows();
			TGridMd Company = CompanyGrid();
			if (Company == null) return;
			for (int Row = 0; Row < Company.RowCount(); Row++)
			{
				if (IsEmptyRow(Company, Row) || (!FIsItProcess && !IsConnected(Company, Row))) continue;
				int NewRow = FGrid.AddRow();
				Cell(FGrid, "application", NewRow).VirtualData = Cell(Company, "application", Row);
				Cell(FGrid, "effective", NewRow).VirtualData = Cell(Company, "effective", Row);
			}
		}

		/// <summary>
		/// The process page's "applications connected to the process" button: the company's applications in a check list
		/// (ticked: connected to this process); OK stores the choice in their connections and refills the grid.
		/// </summary>
		public void UpdateApplicationConnections()
		{
			TGridMd Company = CompanyGrid();
			if (Company != null && !FIsItProcess)
			{
				TForm Dialog = new TForm(null) { Caption = "Applikationer tilknyttet processen", Width = 420, Height = 360, StartPosition = FormStartPosition.CenterParent };
				try
				{
					TCheckListBox List = new TCheckListBox(Dialog) { Left = 8, Top = 8, Width = 310, Height = 300 };
					TButton OkButton = new TButton(Dialog) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 326, Top = 8, Width = 75 };
					TButton CancelButton = new TButton(Dialog) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 326, Top = 38, Width = 75 };
					Dialog.Controls.AddRange(new Control[] { List, OkButton, CancelButton });
					Dialog.AcceptButton = OkButton;
					Dialog.CancelButton = CancelButton;
					for (int Row = 0; Row < Company.RowCount(); Row++)
					{
						if (IsEmptyRow(Company, Row)) continue;
						List.SetItemChecked(List.Items.AddObject(((TStrMd)Cell(Company, "application", Row)).Value, Cell(Company, "connections", Row)), IsConnected(Company, Row));
					}
					if (Dialog.ShowModal() == (int)TModalResult.mrOk)
						for (int Row = 0; Row < Company.RowCount(); Row++)
						{
							int Index = List.Items.IndexOfObject(Cell(Company, "connections", Row));
							if (Index >= 0) Connect(Company, Row, List.get_Checked(Index));
						}
				}
				finally
				{
					Dialog.Free();
				}
			}
			FillGrid();
		}
	}
}
