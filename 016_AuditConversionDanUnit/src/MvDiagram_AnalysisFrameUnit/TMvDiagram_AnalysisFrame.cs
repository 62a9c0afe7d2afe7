/*
 * Shows one multi-year diagram form. It builds a chart model from the audit storage, renders it to
 * a PNG through the graph module and loads that image into PolynomialDiagramImage, next to the
 * conclusion and summary memos. InitGui must run first, because it sets FAppStorageUnit and
 * FFormData, which the other methods read. Update_ButtonClick asks the diagram engine for a fresh
 * graph container, keeps it in FDiagramContainerMd and stores it in the form's "diagram-list";
 * InitDiagram and ChangeScale redraw from that stored entry. CreateADiagram is static, and the
 * printout also calls it to turn a graph container into chart data.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples;
using Elrevia.VclAdoDb;
using Elrevia.VclX;
using System.ComponentModel;
using System.Drawing;
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;
using AkReg;
using CompDataUnit;
using ColorStyleUnit;

namespace MvDiagram_AnalysisFrameUnit
{
	[Elrevia.Delphi.TUnitName("MvDiagram_AnalysisFrameUnit")]
	public partial class TMvDiagram_AnalysisFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public MvModelViewControlsUnit.TMvLinkLabel GetPrevYears_Conclusion_MvLinkLabel;
		public MvModelViewControlsUnit.TMvLinkLabel GetPrevYears_Summary_MvLinkLabel;
		public Elrevia.Vcl.TPanel MainTopPanel;
		public Elrevia.Vcl.TPanel Main_DiagramPanel;
		public Elrevia.Vcl.TScrollBox BottomScrollBox;
		public MvViewUnit.TView Diagram_AnalysisModelView;
		public Elrevia.Vcl.TPanel BottomPanel;
		public Elrevia.Vcl.TPanel PolyDiagramPanel;
		public Elrevia.Vcl.TPanel DiagramButton_Panel;
		public Elrevia.Vcl.TButton Update_Button;
		public Elrevia.Vcl.TImage PolynomialDiagramImage;
		public Elrevia.Vcl.TPanel ConclusionPanel;
		public Elrevia.Vcl.TShape Shape2;
		public Elrevia.Vcl.TLabel ConclusionLabel;
		public MvModelViewControlsUnit.TMvMemo ConclusionTextMvMemo;
		public MvModelViewControlsUnit.TMvCheckBox Print_Description_to_PM_MvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
		public Elrevia.Vcl.TPanel SummaryPanel;
		public Elrevia.Vcl.TShape Shape4;
		public Elrevia.Vcl.TLabel SummaryText_Label;
		public MvModelViewControlsUnit.TMvMemo SummaryText_MvMemo;
		public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Summary_MvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToLetterSummaryMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToModifiedSummaryMvCheckBox;
		/// <summary>
		/// Last scale ratio M / D taken in ChangeScale; InitGui resets it to 1.0.
		/// </summary>
		internal double FScaleRatio;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// Form model. Its Id selects which graph is built, and its addresses hold the diagram list
		/// and the memo texts.
		/// </summary>
		internal MvDiagram_AnalysisUnit.TMvDiagram_AnalysisModel FFormData;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		/// <summary>
		/// Graph container currently drawn. Update_ButtonClick sets it from a fresh build, and
		/// InitDiagram sets it from the first "diagram-list" entry.
		/// </summary>
		internal MvModelUnit.ModelNode FDiagramContainerMd;
		
		/// <summary>
		/// Rebuilds the diagram only when journal entries exist for financial year 1 of the active
		/// storage. Otherwise it shows wrong-usage message 1498 and leaves the current diagram as
		/// it is.
		/// </summary>
		public void Update_ButtonClick(object Sender)
		{
			AuditStorageUnit.TAuditStorageUnit Storage;
			MvModelUnit.ModelNode diagramContainerMd;
			
			Storage = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			if (!AMUtilitiesUnit.TAMUtilities.CheckPresenceOfJournalEntrys(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(Storage, 1), CompDataUnit.TCompData.GetEndFinancialYearTDateTime(Storage, 1), Storage.AccountsManager))
			{
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.WrongUsage, 1498, "Du har ikke importeret en SIE4-fil.\r\n" + "\r\n" + "For at kunne anvende Flerårsdiagram, Test af transaktioner eller kontrolspørgsmål, kræves at en SIE4-fil, med alle transaktioner, er importeret i revisionsfilen.", "", "");
			}
			else
			{
				string diagramName;
				Diagram_AnalysisEngineUnit.TGraphSetting graphDef = default;
				diagramName = "";
				graphDef.ChangeSign = false;
				graphDef.Trend = Diagram_AnalysisEngineUnit.TTrend.ttNo;
				diagramContainerMd = null;
				// The first matching form id wins. graph1, graph3 and graph4 use the YTKrTitle
				// caption, which later makes CreateADiagram divide values by 1000, and graph2 uses
				// YProcTitle. An id that matches none leaves diagramContainerMd null, so nothing
				// is drawn or saved.
				if (ThisForm("graph1"))
				{
					graphDef.DiagramName = diagramName;
					graphDef.YAxCaption = AuditAppRes.Properties.Resources.Diagram_Analysis_YTKrTitle;
					diagramContainerMd = Diagram_AnalysisUnit.TDiagramAnalysis.CreateGraph1Md(FAppStorageUnit, graphDef);
				}
				else
				{
					if (ThisForm("graph2"))
					{
						graphDef.DiagramName = diagramName;
						graphDef.YAxCaption = AuditAppRes.Properties.Resources.Diagram_Analysis_YProcTitle;
						diagramContainerMd = Diagram_AnalysisUnit.TDiagramAnalysis.CreateGraph2Md(FAppStorageUnit, graphDef);
					}
					else
					{
						if (ThisForm("graph3"))
						{
							graphDef.DiagramName = diagramName;
							graphDef.YAxCaption = AuditAppRes.Properties.Resources.Diagram_Analysis_YTKrTitle;
							diagramContainerMd = Diagram_AnalysisUnit.TDiagramAnalysis.CreateGraph3Md(FAppStorageUnit, graphDef);
						}
						else
						{
							if (ThisForm("graph4"))
							{
								graphDef.DiagramName = diagramName;
								graphDef.YAxCaption = AuditAppRes.Properties.Resources.Diagram_Analysis_YTKrTitle;
								// graph4 asks for a tt1 trend only when more than one financial
								// year exists; otherwise graphDef keeps ttNo.
								if (CompDataUnit.TCompData.GetFinancialYearCount(FAppStorageUnit) > 1)
								{
									graphDef.Trend = Diagram_AnalysisEngineUnit.TTrend.tt1;
								}
								diagramContainerMd = Diagram_AnalysisUnit.TDiagramAnalysis.CreateGraph4Md(FAppStorageUnit, graphDef);
							}
						}
					}
				}
				// The new container is kept only if its first graph has a "coordinate-list" with
				// at least 12 points. With 11 or fewer points, suggestion 1496 is shown and the
				// stored diagram is neither replaced nor redrawn. A first graph that is missing or
				// has no children is ignored without a message.
				if (diagramContainerMd != null)
				{
					MvModelUnit.ModelNode Dates;
					
					Dates = diagramContainerMd.GetModel(0);
					if (Dates != null)
					{
						if (Dates.ModelCount() > 0)
						{
							MvModelUnit.ModelNode Dates2;
							
							Dates2 = Dates.GetModelWithAddress("coordinate-list");
							if (Dates2 != null && Dates2.ModelCount() > 11)
							{
								// The field must be set before SaveGraph, because SaveGraph stores
								// FDiagramContainerMd into the form model.
								FDiagramContainerMd = diagramContainerMd;
								CreateDiagram(FDiagramContainerMd);
								SaveGraph();
							}
							else
							{
								CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Suggestion, 1496, "Det finns endast tolv perioder inlästa. Diagrammet kommer att bli tomt och kommer inte att visas.", "", "");
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Removes the first entry of "diagram-list", if there is one, and then appends
		/// FDiagramContainerMd. A list that held zero or one entry therefore ends up holding
		/// exactly the new container.
		/// </summary>
		public void SaveGraph()
		{
			MvModelUnit.ModelNode Graphs;
			
			Graphs = FFormData.GetModelWithAddress("diagram-list");
			if (Graphs != null)
			{
				if (Graphs.ModelCount() > 0)
				{
					Graphs.DeleteModel(0, true);
				}
			}
			Graphs.AddModel(FDiagramContainerMd, true);
		}
		
		/// <summary>
		/// Appends the stored "conclusion-last-year" text to the conclusion memo.
		/// </summary>
		public void GetPrevYears_Conclusion_MvLinkLabelClick(object Sender)
		{
			InsertLastYearMemoText(ConclusionTextMvMemo, "conclusion-last-year");
		}
		
		/// <summary>
		/// Appends the stored "summary-last-year" text to the summary memo.
		/// </summary>
		public void GetPrevYears_Summary_MvLinkLabelClick(object Sender)
		{
			InsertLastYearMemoText(SummaryText_MvMemo, "summary-last-year");
		}
		
		/// <summary>
		/// Embeds a TTopPanel_Frame over MainTopPanel's bounds. InitGui later sets its height and
		/// aligns it to the client area.
		/// </summary>
		internal void Init()
		{
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this);
			TopPanel_Frame.BoundsRect = MainTopPanel.BoundsRect;
			TopPanel_Frame.Parent = MainTopPanel;
			TopPanel_Frame.Visible = true;
			PolyDiagramPanel.Caption = "";
		}
		
		/// <summary>
		/// Always returns true.
		/// </summary>
		internal bool FilterNavigationKeys()
		{
			bool result;
			result = true;
			return result;
		}
		
		/// <summary>
		/// Always returns false, whatever aDateName is.
		/// </summary>
		internal bool DiagramExist(string aDateName)
		{
			bool result;
			result = false;
			return result;
		}
		
		/// <summary>
		/// Renders aGraphMd into PolynomialDiagramImage through a temporary PNG in the temp folder,
		/// named with a new GUID. The finally block deletes the file even when rendering or loading
		/// fails. A null aGraphMd gives a carrier with no series, so the chart is empty.
		/// </summary>
		internal void CreateDiagram(MvModelUnit.ModelNode aGraphMd)
		{
			GraphDotNetImplementationAssembly.GraphModule graphObj;
			string fileName = null;
			GraphDotNetImplementationAssembly.GraphDataCarrier dataCarrier;
			
			graphObj = new GraphDotNetImplementationAssembly.GraphModule();
			graphObj.Init();
			CreateADiagram(FrameClassRef.Instance, aGraphMd, out dataCarrier);
			dataCarrier.Dpi = Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch;
			// Sizes are given in 96-dpi units: an image 600 pixels wide at 120 pixels per inch
			// gives 600 / 120 * 96 = 480.
			dataCarrier.GraphWidth = System.Convert.ToInt32(System.Convert.ChangeType(System.Math.Round((double)PolynomialDiagramImage.Width / Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch * 96), typeof(int)));
			dataCarrier.GraphHeight = System.Convert.ToInt32(System.Convert.ChangeType(System.Math.Round((double)PolynomialDiagramImage.Height / Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch * 96), typeof(int)));
			dataCarrier.TitleColor = System.Drawing.Color.Black;
			dataCarrier.TitleColorTo = System.Drawing.Color.Black;
			dataCarrier.TitleTitleFont = new Font("Times New Roman", 12f);
			graphObj.SetDataCarrier(dataCarrier);
			try
			{
				fileName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(CyveviaSystemUtils.TFileUtils.GetTempPath()) + AuditBasicUnit.TAuditBasic.CreateGUID(true) + ".png";
				graphObj.GetGraphAsFile(fileName);
				PolynomialDiagramImage.Picture.LoadFromFile(fileName);
			}
			finally
			{
				Elrevia.Vcl.Units.SysUtils.DeleteFile(fileName);
			}
		}
		
		/// <summary>
		/// Returns true when aForm occurs anywhere in FFormData.Id, so both "graph1" and
		/// "-conclusion" match the id "graph1-conclusion". An empty aForm always gives false.
		/// </summary>
		internal bool ThisForm(string aForm)
		{
			bool result;
			if (aForm != "")
				result = Elrevia.Delphi.Units.System.Pos(aForm, FFormData.Id) > 0;
			else
				result = false;
			return result;
		}
		
		/// <summary>
		/// Reads the string model at aAddress and, if it is not empty, appends it to the memo's
		/// text through AddTextToMemoText. A missing model adds nothing. The memo gets focus before
		/// its text changes.
		/// </summary>
		internal void InsertLastYearMemoText(MvModelViewControlsUnit.TMvMemo aMemo, string aAddress)
		{
			MvModelUnit.ModelNode Model2;
			string s;
			
			Model2 = FFormData.GetModelWithAddress(aAddress);
			if (Model2 != null)
				s = ((MvModelUnit.TStrMd)Model2).Value;
			else
				s = "";
			// Adding "" turns a null Value into an empty string, so both null and empty texts are
			// skipped.
			if (s + "" != "")
			{
				aMemo.SetFocus();
				aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, s);
			}
		}
		
		/// <summary>
		/// Redraws from the first container in "diagram-list", or draws an empty chart when the
		/// list has no entries.
		/// </summary>
		internal void InitDiagram()
		{
			MvModelUnit.ModelNode Graphs;
			
			Graphs = FFormData.GetModelWithAddress("diagram-list");
			if (Graphs.ModelCount() > 0)
			{
				FDiagramContainerMd = Graphs.GetModel(0);
				CreateDiagram(FDiagramContainerMd);
			}
			else
				CreateDiagram(null);
		}
		
		/// <summary>
		/// Stores M / D as the scale ratio. After the base class has resized the controls, it
		/// redraws the diagram at the new image size. When D is 0 the ratio is infinite, or NaN for
		/// 0 / 0, and OverflowException is raised before any rescaling.
		/// </summary>
		protected internal override void ChangeScale(int M, int D)
		{
			double ratio;
			ratio = Convert.ToDouble(M) / Convert.ToDouble(D);
			if (!double.IsInfinity(ratio) && !double.IsNaN(ratio))
				FScaleRatio = ratio;
			else
				throw new System.OverflowException();
			base.ChangeScale(M, D);
			InitDiagram();
		}
		
		/// <summary>
		/// Binds the frame to the storage and the form model, then sets up the view, the top panel
		/// and the colours. TopPanel_Frame.Init returns the height used for MainTopPanel, so Init
		/// must have created the frame before that call.
		/// </summary>
		public void InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			FScaleRatio = 1.0;
			FAppStorageUnit = AppStorageUnit;
			FFormData = (MvDiagram_AnalysisUnit.TMvDiagram_Analysis_Model)AuditFormMd;
			Init();
			Diagram_AnalysisModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
			Diagram_AnalysisModelView.BaseAddress = FFormData.GetAddress().GetAsString();
			BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, Diagram_AnalysisModelView.GetModel(""), true);
			TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
			// Conclusion forms hide the update button and rebuild the diagram from current data
			// each time they open. Other forms show the stored diagram.
			if (ThisForm("-conclusion"))
			{
				DiagramButton_Panel.Visible = false;
				DiagramButton_Panel.Enabled = false;
				Update_ButtonClick(this);
			}
			else
				InitDiagram();
			// Captions for both checkbox groups come from CompDataUnit. The third, add-to-modified
			// box of each group is shown only when GetShowThirdCBAddToModified returns true.
			CompDataUnit.TCompData.SetCbCaption(Print_Description_to_PM_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
			AddToModifiedMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			CompDataUnit.TCompData.SetCbCaption(Print_to_PM_Summary_MvCheckBox, AddToLetterSummaryMvCheckBox, AddToModifiedSummaryMvCheckBox);
			AddToModifiedSummaryMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
		}
		
		public void DoneGui()
		{
		}
		
		/// <summary>
		/// A country-specific help id takes precedence. Otherwise each base graph id and its
		/// "-conclusion" variant share one fixed help id, and any other id gives null.
		/// </summary>
		public string GetHelpId()
		{
			string result;
			string SubFormId = default;
			
			if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out SubFormId))
				result = SubFormId;
			else
				if (FFormData.Id == "graph1" || FFormData.Id == "graph1-conclusion")
					result = "APTAResultGraph";
				else
					if (FFormData.Id == "graph2" || FFormData.Id == "graph2-conclusion")
						result = "APTABGrossGraph";
					else
						if (FFormData.Id == "graph3" || FFormData.Id == "graph3-conclusion")
							result = "APTALiquidityGraph";
						else
							if (FFormData.Id == "graph4" || FFormData.Id == "graph4-conclusion")
								result = "APTAReviewGraph";
							else
								result = null;
			return result;
		}
		
		/// <summary>
		/// Builds chart data from a container of graphs. DataCarrier is always created, and a null
		/// or empty container leaves it with no series. Each graph adds one series keyed by
		/// "graph-name". Its X values, axis titles and GraphTitle overwrite those of earlier
		/// graphs, so the labels shown are the last graph's.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static void CreateADiagram(FrameClassRef Self, MvModelUnit.ModelNode DiagramContainerList, out GraphDotNetImplementationAssembly.GraphDataCarrier DataCarrier)
		{
			DataCarrier = new GraphDotNetImplementationAssembly.GraphDataCarrier();
			double[] YearValues;
			string[] XYearValues;
			double[] Values;
			double[] TopList;
			double[] BottomList;
			double[] index;
			int i;
			MvModelUnit.ModelNode Graph;
			MvModelUnit.ModelNode Dates;
			MvModelUnit.ModelNode Model3;
			string KeyForDataSerie;
			string CoordinateDate;
			Elrevia.Delphi.Currency CoordinateValue;
			string YValueTitle;
			string CreateDate;
			bool IsKrValue;
			Elrevia.Delphi.Currency ResultError;
			Diagram_AnalysisEngineUnit.TTrend TrendType;
			
			if ((DiagramContainerList != null) && DiagramContainerList.ModelCount() > 0)
			{
				int stop = DiagramContainerList.ModelCount();
				for (int graphIndex = 0; graphIndex < stop; ++graphIndex)
				{
					Graph = DiagramContainerList.GetModel(graphIndex);
					Dates = Graph.GetModelWithAddress("coordinate-list");
					KeyForDataSerie = MvUtilsUnit.TMvUtil.GetStrModelValue(Graph, "graph-name");
					ResultError = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(Graph, "result-error");
					YValueTitle = MvUtilsUnit.TMvUtil.GetStrModelValue(Graph, "yax-caption");
					TrendType = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.TrendStrToTrend(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, MvUtilsUnit.TMvUtil.GetStrModelValue(Graph, "trend-type"));
					CreateDate = MvUtilsUnit.TMvUtil.GetStrModelValue(Graph, "diagram-data-create-date");
					// Values plotted under the YTKrTitle caption are divided by 1000, so a
					// coordinate of 250000 becomes 250.
					IsKrValue = YValueTitle == AuditAppRes.Properties.Resources.Diagram_Analysis_YTKrTitle;
					DataCarrier.GraphTitle = CreateDate;
					YearValues = new double[Dates.ModelCount()];
					XYearValues = new string[Dates.ModelCount()];
					int stop2 = Dates.ModelCount();
					for (i = 0; i < stop2; ++i)
					{
						Model3 = Dates.GetModel(i);
						CoordinateValue = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(Model3, "coordinate-value");
						CoordinateDate = MvUtilsUnit.TMvUtil.GetStrModelValue(Model3, "coordinate-date");
						YearValues[i] = Elrevia.Vcl.Units.Math.IfThen(IsKrValue, (double)(CoordinateValue / (Elrevia.Delphi.Currency)1000), (double)CoordinateValue);
						XYearValues[i] = CoordinateDate;
					}
					DataCarrier.XAxisValues = XYearValues;
					DataCarrier.SetDataSerie(KeyForDataSerie, "", YearValues);
					DataCarrier.XAxisTitle = AuditAppRes.Properties.Resources.Diagram_Analysis_XTitle;
					DataCarrier.YAxisTitle = YValueTitle;
					// A tt1 trend adds three wave trends over the point indexes 0..n-1: the values
					// themselves, plus bands at value plus and minus result-error. The error is
					// divided by 1000 whatever the caption, so a result-error of 5000 on a point
					// of 250 gives bands at 255 and 245.
					if (TrendType == Diagram_AnalysisEngineUnit.TTrend.tt1)
					{
						Values = new double[Dates.ModelCount()];
						TopList = new double[Dates.ModelCount()];
						BottomList = new double[Dates.ModelCount()];
						index = new double[Dates.ModelCount()];
						ResultError = ResultError / (Elrevia.Delphi.Currency)1000;
						int stop3 = Dates.ModelCount();
						for (i = 0; i < stop3; ++i)
						{
							Values[i] = YearValues[i];
							TopList[i] = (double)((Elrevia.Delphi.Currency)YearValues[i] + ResultError);
							BottomList[i] = (double)((Elrevia.Delphi.Currency)YearValues[i] - ResultError);
							index[i] = i;
						}
						DataCarrier.AddTrend("", index, Values, 7, GraphDotNetImplementationAssembly.GraphTrendTypes.Wave);
						DataCarrier.AddTrend("", index, TopList, 7, GraphDotNetImplementationAssembly.GraphTrendTypes.Wave);
						DataCarrier.AddTrend("", index, BottomList, 7, GraphDotNetImplementationAssembly.GraphTrendTypes.Wave);
					}
				}
				// The legend is shown only when more than one series was added.
				DataCarrier.LegendVisible = DataCarrier.NoOfSeries() > 1;
			}
		}
		
		/// <summary>
		/// Runs the unit's class constructor so that unit-level initialization is done before this
		/// type is used.
		/// </summary>
		static TMvDiagram_AnalysisFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvDiagram_AnalysisFrameUnit.Units.MvDiagram_AnalysisFrameUnit).TypeHandle);
		}
		
		/// <summary>
		/// Creates the designed controls. Storage and form model stay unset until InitGui is
		/// called.
		/// </summary>
		public TMvDiagram_AnalysisFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CreateControls();
		}
	}
}
