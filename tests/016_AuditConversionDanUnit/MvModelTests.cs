// The Mv model behaviour 016's jobs rest on, through 016's own model classes: a model tree written to XML and read
// back, grid rows added/moved/deleted, changes reaching the observers, addresses resolving to models.
using System;
using System.Collections.Generic;
using Elrevia.Vcl;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvUtilsUnit;
using RemovedModels_SVE2006_Unit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class MvModelTests
	{
		sealed class TRecorder : IObserver
		{
			public readonly List<IObserverMessage> Messages = new List<IObserverMessage>();
			public void Changed(IObserverMessage Msg) { Messages.Add(Msg); }
			public string GetObserverName() { return "recorder"; }
		}

		/// <summary>The tree the audit file keeps: root, the indexed list of years, a year with a company model.</summary>
		static TModelManager NewAuditTree(out TMvCompanyInfoModel Company)
		{
			TModelManager Manager = new TModelManager(null);
			Manager.Model = new TMd("root");
			ModelNode Years = Manager.AddModel(Manager.Model, new TIndLstMd("years"));
			ModelNode Year = Manager.AddModel(Years, new TMd("year"));
			Company = Year.AddModel(new TMvCompanyInfoModel(TMvCompanyInfoModel.cCompanyInfoModel), true);
			Company.AddModel(new TStrMd(TMvCompanyInfoModel.cAccountingSystemEdit, ""), true);
			Company.AddModel(new TBoolMd(TMvCompanyInfoModel.cVoluntaryLiabilityChk, false, true), true);
			Company.AddModel(new TShortStrMd("risk", "Høj risiko", "H"), true);
			Company.AddModel(new TFloatMd("amount", 0), true);
			TGridMd Grid = Company.AddModel(new TGridMd(TMvCompanyInfoModel.cAgreementListEndless), true);
			Grid.AddModel(new TColMd("name", new TStrMd("name", "")), true);
			Grid.AddModel(new TColMd("date", new TDateMd("date", 0)), true);
			return Manager;
		}

		[Fact]
		public void ModelWrittenToXmlAndReadBackHoldsTheSameValues()
		{
			TMvCompanyInfoModel Company;
			TModelManager Manager = NewAuditTree(out Company);
			((TStrMd)Company.FindModel(TMvCompanyInfoModel.cAccountingSystemEdit)).Value = "Navision\r\nversion 5";
			((TBoolMd)Company.FindModel(TMvCompanyInfoModel.cVoluntaryLiabilityChk)).Value = true;
			((TShortStrMd)Company.FindModel("risk")).ShortValue = "HH";
			((TFloatMd)Company.FindModel("amount")).Value = 1234.5;
			TGridMd Grid = (TGridMd)Company.FindModel(TMvCompanyInfoModel.cAgreementListEndless);
			Grid.AddRow();
			Grid.AddRow();
			TMvUtil.SetGridCell(Grid, "name", 2, "Leasing");
			TMvUtil.SetGridCell(Grid, "date", 2, new Elrevia.Delphi.TDateTime(new DateTime(2024, 12, 31)));

			TMemoryStream Stream = new TMemoryStream();
			Manager.SaveToStream("2024.1", Stream, null);
			Stream.Position = 0;
			TModelManager Loaded = new TModelManager(null);
			string LoadedAppVersion = null;
			Loaded.OnManagerLoaded = (Sender, AppVersion, FileAppVersion) => LoadedAppVersion = FileAppVersion;
			Loaded.LoadFromStream("2025.1", Stream);
			Assert.Equal("2024.1", LoadedAppVersion);

			ModelNode C = Loaded.GetModelWithAddress("/root/years[1]/" + TMvCompanyInfoModel.cCompanyInfoModel);
			Assert.IsType<TMvCompanyInfoModel>(C);
			Assert.Equal("Navision\r\nversion 5", TXml.FilterCrLf(null, TMvUtil.GetStrModelValue(C, TMvCompanyInfoModel.cAccountingSystemEdit)));
			Assert.True(TMvUtil.GetBoolModelValue(C, TMvCompanyInfoModel.cVoluntaryLiabilityChk));
			TShortStrMd Risk = Assert.IsType<TShortStrMd>(C.FindModel("risk"));
			Assert.Equal("Høj risiko", Risk.Value);
			Assert.Equal("HH", Risk.ShortValue);
			Assert.Equal(1234.5, TMvUtil.GetFloatModelValue(C, "amount"));
			TGridMd G = Assert.IsType<TGridMd>(C.FindModel(TMvCompanyInfoModel.cAgreementListEndless));
			Assert.Equal(2, G.RowCount());
			Assert.Equal("Leasing", TMvUtil.GetGridCellStrValue(G, "name", 2));
			Assert.Equal(new DateTime(2024, 12, 31), TMvUtil.GetGridCellDateValue(TMvUtil.MetaTMvUtil.Instance, G, "date", 2).ToDateTime());
			// A row added to the read grid gets its cells from the columns' default values.
			G.AddRow();
			Assert.IsType<TDateMd>(G.GetCell(1, 2));
			Assert.Equal(3, G.RowCount());
		}

		[Fact]
		public void GridRowsAreAddedMovedAndDeletedInEveryColumn()
		{
			TMvCompanyInfoModel Company;
			TModelManager Manager = NewAuditTree(out Company);
			TGridMd Grid = (TGridMd)Company.FindModel(TMvCompanyInfoModel.cAgreementListEndless);
			foreach (string Name in new[] { "A", "B", "C" })
				TMvUtil.SetGridCell(Grid, "name", Grid.AddRow() + 1, Name);
			Assert.Equal(3, Grid.RowCount());

			Grid.Move(0, 2, true);
			Assert.Equal(new[] { "B", "C", "A" }, Names(Grid));

			Grid.DeleteRow(1);
			Assert.Equal(new[] { "B", "A" }, Names(Grid));
			Assert.Equal(2, Grid.GetColumn(1).ModelCount());

			Grid.InsertRow(0);
			Assert.Equal(new[] { "", "B", "A" }, Names(Grid));
			Assert.True(Grid.EmptyRow(0));

			// A column added to a grid with rows gets a cell in each row.
			Grid.InsertColInExistingGrid(Grid.ModelCount(), "password", new TStrMd("password", "x"));
			Assert.Equal(3, Grid.GetColumn(2).ModelCount());
			Assert.Equal("x", TMvUtil.GetGridCellStrValue(Grid, "password", 3));

			Grid.DeleteAllRows();
			Assert.Equal(0, Grid.RowCount());
			// Rows counted from 1: row 0 and a row past the last give the empty value.
			Assert.Equal("", TMvUtil.GetGridCellStrValue(Grid, "name", 0));
		}

		static string[] Names(TGridMd Grid)
		{
			string[] R = new string[Grid.RowCount()];
			for (int I = 0; I < R.Length; I++) R[I] = TMvUtil.GetGridCellStrValue(Grid, "name", I + 1);
			return R;
		}

		[Fact]
		public void ChangeOfAValueReachesTheObserversAndMarksTheManagerChanged()
		{
			TMvCompanyInfoModel Company;
			TModelManager Manager = NewAuditTree(out Company);
			Manager.Changed = false;
			int ChangedCalls = 0;
			Manager.OnChanged = M => ChangedCalls++;
			TRecorder Recorder = new TRecorder();
			Manager.AddObserver(Recorder);

			TStrMd System = (TStrMd)Company.FindModel(TMvCompanyInfoModel.cAccountingSystemEdit);
			System.Value = "C5";
			Assert.Single(Recorder.Messages);
			Assert.Equal(TObserverEvent.oeValueChanged, Recorder.Messages[0].GetEvent());
			Assert.Same(System, Manager.GetModelWithAddress(Recorder.Messages[0].GetAddress()));
			Assert.True(Manager.Changed);
			Assert.Equal(1, ChangedCalls);

			// The same value again is no change.
			System.Value = "C5";
			Assert.Single(Recorder.Messages);

			// While the observers are stopped, changes are not told.
			Manager.StopObservers();
			((TShortStrMd)Company.FindModel("risk")).Value = "Lav";
			Manager.StartObservers();
			Assert.Single(Recorder.Messages);

			// A row in a grid is told with the cell's row in its address.
			TGridMd Grid = (TGridMd)Company.FindModel(TMvCompanyInfoModel.cAgreementListEndless);
			Grid.AddRow();
			Grid.AddRow();
			Recorder.Messages.Clear();
			TMvUtil.SetGridCell(Grid, "name", 2, "Leje");
			Assert.Equal(1, Recorder.Messages[0].GetAddress().GetRow());
		}

		[Fact]
		public void AddressesReachModelsThroughIndexedLists()
		{
			TMvCompanyInfoModel Company;
			TModelManager Manager = NewAuditTree(out Company);
			ModelNode Years = Manager.GetModelWithAddress("/root/years");
			Manager.AddModel(Years, new TMd("year"));

			Assert.Same(Company, Manager.GetModelWithAddress("/root/years[1]/CompanyInfo"));
			Assert.Equal("/root/years[1]/CompanyInfo", Company.GetAddress().GetAsString());
			Assert.Same(Years.GetModel(1), Manager.GetModelWithAddress("/root/years[2]/"));
			Assert.Null(Manager.GetModelWithAddress("/root/years[3]/CompanyInfo"));
			Assert.Null(Manager.GetModelWithAddress("/other/years[1]"));
			// Relative to a model.
			Assert.Same(Company.FindModel("amount"), Years.GetModel(0).GetModelWithAddress("CompanyInfo/amount"));
		}

		/// <summary>The diagram analysis' rolling twelve-month chart over 14 months: a "coordinate" for each of months 12
		/// to 14, side by side under the coordinate list (added with the flag set), each with the sum of its twelve months.</summary>
		[Fact]
		public void ChartCoordinatesOfOneIdAreAllKept()
		{
			TObjectList Months = new TObjectList();
			for (int I = 1; I <= 14; I++)
				Months.Add(new Diagram_AnalysisEngineUnit.TDiagramData { Year = "2024", Month = I.ToString(), AccSummary = I });
			ModelNode Diagram = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance,
				null, new Diagram_AnalysisEngineUnit.TGraphSetting { GraphName = "Omsætning" }, Months);
			ModelNode List = Diagram.FindModel("coordinate-list");
			Assert.Equal(3, List.ModelCount());
			for (int I = 0; I < 3; I++)
			{
				Assert.Equal("coordinate", List.GetModel(I).Id);
				Assert.Equal(78.0 + 12 * I, TMvUtil.GetFloatModelValue(List.GetModel(I), "coordinate-value"));
			}
		}

		[Fact]
		public void ReadingXmlThatNamesAnUnknownModelClassFails()
		{
			TMemoryStream Stream = new TMemoryStream();
			byte[] Xml = System.Text.Encoding.UTF8.GetBytes("<mv-model><metadata><file-version>1.01</file-version></metadata><md><cs>TNoSuchModel</cs><id>root</id></md></mv-model>");
			Stream.Write(Xml, 0, Xml.Length);
			Stream.Position = 0;
			TModelManager Manager = new TModelManager(null);
			Assert.Throws<InvalidOperationException>(() => Manager.LoadFromStream("", Stream));
		}
	}
}
