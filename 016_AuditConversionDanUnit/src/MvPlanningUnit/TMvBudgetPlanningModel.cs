/*
 * Describes a budget planning page as a grid of operations and keeps that grid in step with the
 * staff on an assignment grid and with a Budget.xml template. PageFactory builds the grid with
 * seven fixed columns, code through cost-last-year. Staff columns, one per person and identified
 * by a GUID, are inserted after those seven. InitPage first adds or removes staff columns, then
 * fills the rows from the template when the grid has none. The static helpers find the grid under
 * "/root/years[1]/" and read from it by column position or by column name.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace MvPlanningUnit
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.VclRtl;
	
	using AuditSyncMainUnit;
	using BaseAppStorageUnit;
	using EBaseAppStorage2MvExchangeUnit;
	using EDataUnit;
	using ENavUnit;
	using EReportViewControlsUnit;
	using EXmlIs;
	using MvGridUIConfigUnit;
	using MvXmlHelperTypesUnit;
	using MvXmlUnit;
	using UnitStringUtils;
	using XmlIs;
	using MvExchangeProtocolUnit;
	using MvExchangeUnit;
	using MvModelUnit;
	using InfoPanelUnit;
	using MvModelViewControlsUnit;
	using MvNavigationTreeUnit;
	using MvStdModelsUnit;
	using AuditPreferencesUnit;
	using MvAuditStepModelsUnit;
	using MvAuditConstsAndTypesUnit;
	using MvAuditPreferencesUnit;
	using MvPlanningPreferenceUnit;
	using StateConstConstantsUnit;
	using AuditTrialViewUnit;
	using VisualConfigUnit;
	using AuditReportGeneratorUnit;
	using TrialViewTemplateUnit;
	using ReTypes;
	using ReTypesEx;
	using ReTypesIs;
	using XmlHelpTypesUnit;
	using CYVEVIAExchangeXmlHelperTypesUnit;
	using MvGridUIConfigParserUnit;
	using MvTemplateControlsUnit;
	using MvStaticGridBrickUnit;
	using PrintOwnReportUnit;
	using OwnReportTypesUnit;
	using AuditMainUnit;
	using MvUtilsUnit;
	using AuditStorageUnit;
	using StdModelsUnit;
	using MvPlanningDataUnit;
	using ReUtils;
	using ReqUnit;
	
	public partial class TMvBudgetPlanningModel : TMvPlanningModel
	{
		public const string cBudgetGrid = "budget-grid";
		public const string cBudgetOperationCode = "code";
		public const string cBudgetOperationText = "text";
		public const string cBudgetPersonHours = "hours";
		public const string cBudgetOperationHours = "tot-operation-hours";
		public const string cBudgetOperationStart = "start";
		public const string cBudgetOperationEnd = "end";
		public const string cBudgetOperationCost = "cost";
		public const string cBudgetOperationCostLastYear = "cost-last-year";
		/// <summary>
		/// Count of fixed columns created in PageFactory before the first staff column, so staff
		/// person Index sits at column 7 + Index.
		/// </summary>
		public const byte cColumnBeforeFirstAssignmentGuid = 7;
		
		/// <summary>
		/// Column order here defines the seven fixed positions that
		/// cColumnBeforeFirstAssignmentGuid counts. Adding, removing or reordering a fixed column
		/// shifts every staff column index. The annotations string is added to the page itself, not
		/// to the grid.
		/// </summary>
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			TGridMd GridMd = base.AddModel(new TGridMd(TMvBudgetPlanningModel.cBudgetGrid), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationCode, new TStrMd(TMvBudgetPlanningModel.cBudgetOperationCode)), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationText, new TStrMd(TMvBudgetPlanningModel.cBudgetOperationText)), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationHours, new TFloatMd(TMvBudgetPlanningModel.cBudgetOperationHours)), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationStart, new TStrMd(TMvBudgetPlanningModel.cBudgetOperationStart)), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationEnd, new TStrMd(TMvBudgetPlanningModel.cBudgetOperationEnd)), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationCost, new TFloatMd(TMvBudgetPlanningModel.cBudgetOperationCost)), true);
			GridMd.AddModel(new TColMd(TMvBudgetPlanningModel.cBudgetOperationCostLastYear, new TFloatMd(TMvBudgetPlanningModel.cBudgetOperationCostLastYear)), true);
			base.AddModel(new TStrMd("annotations"), true);
		}
		
		/// <summary>
		/// Staff columns are synchronized on every open, but template rows are loaded only when the
		/// grid is empty, so rows already present are kept.
		/// </summary>
		public override void InitPage(TMvFormItemMd ItemMd)
		{
			TMvBudgetPlanningModel.UpdateAssignmentStaffInBudget(TObjectHelper.ClassType(this) as BudgetPlanningKind, TMvUtil.GetAppStorageUnitFromModel(ItemMd));
			TGridMd BudgetGridMd = TMvBudgetPlanningModel.GetBudgetGrid(TObjectHelper.ClassType(this) as BudgetPlanningKind, TMvUtil.GetAppStorageUnitFromModel(ItemMd));
			if (BudgetGridMd.RowCount() == 0)
			{
				TMvBudgetPlanningModel.UpdateBudgetRowsFromTemplate(TObjectHelper.ClassType(this) as BudgetPlanningKind, TMvUtil.GetAppStorageUnitFromModel(ItemMd));
			}
		}
		
		public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
		{
		}
		
		public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
		{
			return new TReportGeneratorData();
		}
		
		
		/// <summary>
		/// Looks for the planning model in the first year node and returns its child named
		/// "budget-grid". Returns null when that planning model is not found.
		/// </summary>
		[TMethod(0x00000004)]
		public static TGridMd GetBudgetGrid(BudgetPlanningKind Self, TBaseAppStorageUnit AppStorageUnit)
		{
			ModelNode PlanningMd = TMvPlanningModel.GetPlanningModel(Self, AppStorageUnit, "/root/years[1]/");
			if (PlanningMd != null)
			{
				return (TGridMd) PlanningMd.GetModelWithAddress(TMvBudgetPlanningModel.cBudgetGrid);
			}
			else
			{
				return null;
			}
		}
		
		[TMethod(0x00000004)]
		public static void UpdateAssignmentStaffInBudget(BudgetPlanningKind Self, TBaseAppStorageUnit AppStorageUnit)
		{
			int I = 0;
			TGridMd BudgetGridMd = TMvBudgetPlanningModel.GetBudgetGrid(Self, AppStorageUnit);
			TGridMd AssignmentEntryGrid = TMvUtil.GetGridModel(AppStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
			if (BudgetGridMd != null && AssignmentEntryGrid != null)
			{
				//  delete non-existing users
				for (int _stop = (BudgetGridMd.ModelCount() - 1), I_ = _stop; I_ >= 0; I_--)
				{
					I = I_;
					if (BudgetGridMd.GetModel(I) is TGuidColMd)
					{
						string AssignmentGuid = BudgetGridMd.GetModel(I).Id;
						if (!(TMvBudgetPlanningModel.GuidExistsInGrid(AssignmentEntryGrid, AssignmentGuid)))
						{
							BudgetGridMd.DeleteModel(I, true);
						}
					}
				}
				//  add new
				for (int _stop_0 = (AssignmentEntryGrid.RowCount() - 1), I__0 = 0; I__0 <= _stop_0; I__0++)
				{
					I = I__0;
					// Each staff row's value is taken from the assignment grid's first column at
					// that row and passed with the row index, so a new column is placed at 7 + row
					// index. Columns whose GUID already exists are skipped by AddAssignmentColumn.
					TMvBudgetPlanningModel.AddAssignmentColumn(BudgetGridMd, I, ((TStrMd) AssignmentEntryGrid.GetModel(0).GetModel(I)).Value);
				}
			}
		}
		
		[TMethod(0x00000004)]
		public static int NumberOfAssignmentStaffInBudget(BudgetPlanningKind Self, TBaseAppStorageUnit AppStorageUnit)
		{
			// Counts every column past the seven fixed ones; for example, 10 columns give 3 staff
			// persons.
			return TMvBudgetPlanningModel.GetBudgetGrid(Self, AppStorageUnit).ModelCount() - TMvBudgetPlanningModel.cColumnBeforeFirstAssignmentGuid;
		}
		
		[TMethod(0x00000004)]
		public static string GetGuidForAssignmentStaffPerson(BudgetPlanningKind Self, TBaseAppStorageUnit AppStorageUnit, int Index)
		{
			TGridMd BudgetGridMd = TMvBudgetPlanningModel.GetBudgetGrid(Self, AppStorageUnit);
			// Index 0 maps to column 7. An index past the last column returns an empty string
			// instead of failing.
			if (BudgetGridMd.ModelCount() > (TMvBudgetPlanningModel.cColumnBeforeFirstAssignmentGuid + Index))
			{
				return BudgetGridMd.GetModel(TMvBudgetPlanningModel.cColumnBeforeFirstAssignmentGuid + Index).Id;
			}
			else
			{
				return "";
			}
		}
		
		[TMethod(0x00000004)]
		public static string CalculateNamedColumn(BudgetPlanningKind Self, TBaseAppStorageUnit AppStorageUnit, string ColumnName, double MultiplyFactor, int NoOfDecimals)
		{
			string @result = "";
			double Sum = 0;
			int I = 0;
			TGridMd BudgetGridMd = TMvBudgetPlanningModel.GetBudgetGrid(Self, AppStorageUnit);
			ModelNode GridRow = null;
			if (BudgetGridMd.FindModel(ColumnName, ref GridRow, false))
			{
				for (int _stop = (GridRow.ModelCount() - 1), I_ = 0; I_ <= _stop; I_++)
				{
					I = I_;
					Sum = Sum + ((TFloatMd) GridRow.GetModel(I)).Value * MultiplyFactor;
				}
				@result = TFormatHandler.FormatNumber(Sum, false, NoOfDecimals, NoOfDecimals, true, false);
			}
			else
			{
				@result = "";
			}
			return @result;
		}
		
		[TMethod(0x00000004)]
		public static void UpdateBudgetRowsFromTemplate(BudgetPlanningKind Self, TBaseAppStorageUnit AppStorageUnit)
		{
			string FileVersion = null;
			string AppVersion = null;
			TGridMd BudgetGrid = TMvBudgetPlanningModel.GetBudgetGrid(Self, AppStorageUnit);
			// All current rows, together with their hours and costs, are discarded before
			// reloading, so values typed into the grid do not survive this call.
			while (BudgetGrid.RowCount() > 0)
			{
				BudgetGrid.DeleteRow(0);
			}
			IXMLDocument XmlDoc = new TXMLDocument(null);
			XmlDoc.SetOptions(default(TXMLDocOptions));
			XmlDoc.SetActive(true);
			// Whitespace is preserved both in the wrapper's parse options and on the underlying
			// DOM, so text read from the nodes keeps its surrounding spaces.
			XmlDoc.SetParseOptions(XmlDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
			((IDOMParseOptions) XmlDoc.GetDOMDocument()).preserveWhiteSpace = true;
			XmlDoc.LoadFromFile(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "Budget.xml");
			IXMLNode RootNode = XmlDoc.GetDocumentElement();
			IXMLNode MetadataNode = RootNode.GetChildNodes().FindNode("metadata");
			if (MetadataNode != null)
			{
				IXMLNode AppVersionNode = MetadataNode.GetChildNodes().FindNode("app-version");
				if (AppVersionNode != null)
				{
					AppVersion = AppVersionNode.GetText();
				}
				else
				{
					AppVersion = "";
				}
				IXMLNode FileVersionNode = MetadataNode.GetChildNodes().FindNode("file-version");
				if (FileVersionNode != null)
				{
					FileVersion = FileVersionNode.GetText();
				}
				else
				{
					FileVersion = "";
				}
				IXMLNode DataNode = RootNode.GetChildNodes().FindNode("data");
				if (DataNode != null)
				{
					// Starts at the first "row" child and then walks all later siblings. Element
					// nodes named "row" are loaded and any other siblings are skipped.
					IXMLNode RowNode = DataNode.GetChildNodes().FindNode("row");
					if (RowNode != null)
					{
						do
						{
							if (RowNode.GetNodeType() == TNodeType.ntElement && string.CompareOrdinal(RowNode.GetLocalName(), "row") == 0)
							{
								// After AddRow, the new row is at RowCount() - 1, and each
								// column's cell at that index is filled: code from the "code"
								// element and text from the "operation" element.
								BudgetGrid.AddRow();
								ModelNode ChildMd = default(ModelNode);
								if (BudgetGrid.FindModel(TMvBudgetPlanningModel.cBudgetOperationCode, ref ChildMd, false))
								{
									IXMLNode CodeNode = RowNode.GetChildNodes().FindNode(TMvBudgetPlanningModel.cBudgetOperationCode);
									string CodeText = CodeNode.GetText();
									ChildMd = ChildMd.GetModel(BudgetGrid.RowCount() - 1);
									((TStrMd) ChildMd).Value = CodeText;
								}
								if (BudgetGrid.FindModel(TMvBudgetPlanningModel.cBudgetOperationText, ref ChildMd, false))
								{
									string OperationText = RowNode.GetChildNodes().FindNode("operation").GetText();
									ChildMd = ChildMd.GetModel(BudgetGrid.RowCount() - 1);
									((TStrMd) ChildMd).Value = OperationText;
								}
							}
							RowNode = RowNode.NextSibling();
						}
						while (!(RowNode == null));
					}
				}
			}
		}
		
		
		public TMvBudgetPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}
		
		[TIdentifier("CreateXml")]
		public TMvBudgetPlanningModel(IXMLNode ModelElement, string FileVersion, ModelNode.OptionalModelFlag Flags = default(ModelNode.OptionalModelFlag)) : base(ModelElement, FileVersion, Flags)
		{
		}
		
		/// <summary>
		/// Ordinal, case-sensitive search of the grid's "guid" column. It returns false when that
		/// column does not exist.
		/// </summary>
		private static bool GuidExistsInGrid(TGridMd aGridMd, string Guid)
		{
			int X = 0;
			bool Found = false;
			string S = null;
			ModelNode ChildMd = default(ModelNode);
			Found = false;
			if (aGridMd.FindModel("guid", ref ChildMd, false))
			{
				for (int _stop = (ChildMd.ModelCount() - 1), X_ = 0; X_ <= _stop; X_++)
				{
					X = X_;
					S = ((TStrMd) ChildMd.GetModel(X)).Value;
					if (string.CompareOrdinal(S, Guid) == 0)
					{
						Found = true;
						break;
					}
				}
			}
			return Found;
		}
		
		/// <summary>
		/// Inserts a GUID-identified column at 7 + Index whose cells are "hours" floats starting at
		/// 0, unless a model with that GUID as its identifier is already present in the grid.
		/// </summary>
		private static void AddAssignmentColumn(TGridMd aGridMd, int Index, string Guid)
		{
			ModelNode ChildMd = default(ModelNode);
			if (!(aGridMd.FindModel(Guid, ref ChildMd, false)))
			{
				aGridMd.InsertColumn(TMvBudgetPlanningModel.cColumnBeforeFirstAssignmentGuid + Index, new TGuidColMd(Guid, new TFloatMd(TMvBudgetPlanningModel.cBudgetPersonHours, 0)));
			}
		}
	}
}
