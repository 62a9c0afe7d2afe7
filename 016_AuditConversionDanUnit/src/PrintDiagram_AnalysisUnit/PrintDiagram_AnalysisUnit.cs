/*
 * Prints two audit printout pages for the diagram analysis. TPrintDiagram_AnalysisHead prints a
 * checklist, the conclusion memo and the attachment list. TPrintDiagram_Analysis renders the first
 * stored diagram through TMvDiagram_AnalysisFrame.CreateADiagram, then prints the conclusion and
 * summary memos. Headings come from a text file loaded into a string list, one heading per line.
 * The memos are read from the storage model under BasicAddress.
 */
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Samples;
using Elrevia.VclAdoDb;
using Elrevia.VclX;
using BaseAppStorageUnit;
using System.Drawing;
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using MvModelUnit;
using MvNavigationTreeUnit;
using AuditStorageUnit;
using AuditPrint;
using MvDiagram_AnalysisFrameUnit;
using AkReg;
using GraphDotNetImplementationAssembly;
using ReportTypesUnit;

namespace PrintDiagram_AnalysisUnit
{
	[Elrevia.Delphi.TUnitName("PrintDiagram_AnalysisUnit")]
	public partial class TPrintDiagram_AnalysisHead : AuditPrint.TAuditMvPrintout
	{
		[Elrevia.Delphi.TMethod(4u)]
		internal static void PrintBodyContentToReport(HeadClassRef Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			Elrevia.Vcl.TStringList List;
			
			List = new Elrevia.Vcl.TStringList();
			try
			{
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(List, "Diagram_Analysis_Head.txt") && List.Count > 1)
				{
					if (List.Count > 0)
						Report.PrintCheckList(List[0], MvFormItemMd);
					string Memo;
					Memo = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion-memo")).Value;
					// Adding "" turns a null Value into an empty string, so a null or empty memo
					// prints nothing.
					if (Memo + "" != "")
						Report.PrintMemo(List[1], Memo);
				}
			}
			finally
			{
				List.Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(HeadClassRef.Instance, BasicAddress, MvFormItemMd, Report);
		}
		
		/// <summary>
		/// Runs the unit's class constructor before this type is used.
		/// </summary>
		static TPrintDiagram_AnalysisHead()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDiagram_AnalysisUnit.Units.PrintDiagram_AnalysisUnit).TypeHandle);
		}
		
		public TPrintDiagram_AnalysisHead(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}
	
	
	[Elrevia.Delphi.TUnitName("PrintDiagram_AnalysisUnit")]
	public partial class TPrintDiagram_Analysis : AuditPrint.TAuditMvPrintout
	{
		[Elrevia.Delphi.TMethod(4u)]
		internal static void PrintBodyContentToReport(AnalysisClassRef Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			Elrevia.Vcl.TStringList List;
			GraphModule diagram;
			MvModelUnit.ModelNode Graphs;
			Elrevia.Vcl.TImage Image;
			GraphDataCarrier DataCarrier;
			
			List = new Elrevia.Vcl.TStringList();
			try
			{
				AuditPrint.Units.AuditPrint.FillStringListFromFile(List, "Diagram_Analysis.txt");
				diagram = new GraphModule();
				diagram.Init();
				Graphs = ((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "diagram-list");
				if (Graphs != null)
				{
					if (Graphs.ModelCount() > 0)
					{
						MvModelUnit.ModelNode aDiagram;
						
						aDiagram = Graphs.GetModel(0);
						MvDiagram_AnalysisFrameUnit.TMvDiagram_AnalysisFrame.CreateADiagram(MvDiagram_AnalysisFrameUnit.TMvDiagram_AnalysisFrame.FrameClassRef.Instance, aDiagram, out DataCarrier);
						// The printed chart has a fixed size of 600 x 350 at 300 dpi, without
						// gradient, whatever the screen size.
						DataCarrier.Dpi = 300.0;
						DataCarrier.UseGradient = false;
						DataCarrier.GraphWidth = 600;
						DataCarrier.GraphHeight = 350;
						DataCarrier.TitleColor = System.Drawing.Color.Black;
						DataCarrier.TitleColorTo = System.Drawing.Color.Black;
						DataCarrier.TitleTitleFont = new Font("Times New Roman", 12f);
						diagram.SetDataCarrier(DataCarrier);
						Image = new Elrevia.Vcl.TImage(null);
						try
						{
							string FileName;
							
							// The finally block deletes the temporary PNG even when rendering or
							// loading fails; the outer finally frees the image object.
							FileName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(CyveviaSystemUtils.TFileUtils.GetTempPath()) + AuditBasicUnit.TAuditBasic.CreateGUID(true) + ".png";
							try
							{
								diagram.GetGraphAsFile(FileName);
								Image.Picture.LoadFromFile(FileName);
							}
							finally
							{
								Elrevia.Vcl.Units.SysUtils.DeleteFile(FileName);
							}
							// The drawn size is pixels / Dpi * 300, so at Dpi 300 a picture 600
							// pixels wide is drawn 600 wide. Two default rows then separate the
							// picture from the memos.
							Report.DrawPicture(Image.Picture, 0.0, System.Convert.ToInt32(System.Convert.ChangeType(System.Math.Round(Image.Picture.Width / diagram.GetDataCarrier().Dpi * 300), typeof(int))), System.Convert.ToInt32(System.Convert.ChangeType(System.Math.Round(Image.Picture.Height / diagram.GetDataCarrier().Dpi * 300), typeof(int))));
							Report.NewRow(TRowSpacing.rsDefault, null);
							Report.NewRow(TRowSpacing.rsDefault, null);
						}
						finally
						{
							Image.Free();
						}
					}
				}
				string Memo;
				// Adding "" treats a null memo as empty, and List.Count guards each heading index.
				Memo = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion-memo")).Value;
				if (List.Count > 0 && Memo + "" != "")
					Report.PrintMemo(List[0], Memo);
				Memo = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "summary-memo")).Value;
				if (List.Count > 1 && Memo + "" != "")
					Report.PrintMemo(List[1], Memo);
			}
			finally
			{
				List.Free();
			}
		}
		
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(AnalysisClassRef.Instance, BasicAddress, MvFormItemMd, Report);
		}
		
		/// <summary>
		/// Runs the unit's class constructor before this type is used.
		/// </summary>
		static TPrintDiagram_Analysis()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintDiagram_AnalysisUnit.Units.PrintDiagram_AnalysisUnit).TypeHandle);
		}
		
		public TPrintDiagram_Analysis(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}
}
