/*
 * Builds chart models for an audit analysis view. Each graph method turns the account lists behind
 * fixed report rows into dated coordinate values, held in ModelNode trees tagged
 * "diagram-container", "diagram-data" and "coordinate-list". GetRowAsGUID maps a row to a fixed
 * GUID, GetAccountListFromRow asks the account manager for that row's accounts, and the analysis
 * engine singleton gathers period data and turns it into a chart model. Composite graphs build one
 * chart per row, keep each chart's "coordinate-list", and combine the values index by index into a
 * new list. Methods that take a start period treat zero as "not given" and then find the earliest
 * first period over their own rows. CreateGraph1Md computes one start over all rows and passes it
 * down, so its sub-charts share that start.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Diagram_AnalysisUnit
{
	/// <summary>
	/// Static chart builders with no fields of their own. State for one call lives in its
	/// parameters and in a small context struct that the graph method fills and then hands by ref
	/// to its helpers.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Diagram_AnalysisUnit")]
	public class TDiagramAnalysis
	{
		/// <summary>
		/// Builds one chart for rows IG3 to IG6 together. Their account lists are joined into a
		/// single list, so one gather call covers all four rows. Before the list goes to the
		/// 12-month chart builder, the method sets the graph name, the Y axis caption and
		/// ChangeSign false on aGraphSetting. The result is whatever Create12MonthChartModelList
		/// returns, which may be null.
		/// </summary>
		internal static MvModelUnit.ModelNode CreateGraph1_1Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// DiagramBaseContext carries the storage unit and the account manager into
			// GetEarliestPeriodRows3To6Base. a.AM must be set before that call, because the helper
			// reads it.
			DiagramBaseContext a = default(DiagramBaseContext);
			a.AppStorageUnit = AppStorageUnit;
			// The storage unit is cast to the audit subtype to reach its AccountsManager. A
			// storage unit of any other runtime type makes this cast throw InvalidCastException.
			a.AM = ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager;
			// A zero start period means the caller supplied none. The earliest first period over
			// rows IG3 to IG6 is used instead.
			if (FirstPeriod == (Elrevia.Delphi.TDateTime)0)
				FirstPeriod = GetEarliestPeriodRows3To6Base(ref a);
			Elrevia.Vcl.TObjectList difference_Period_DiaData;
			// The lists are joined in the order IG3, IG4, IG5, IG6. JoinAccountLists skips empty
			// lists, so a row without accounts adds no stray separator.
			string i = GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3);
			i = JoinAccountLists(i, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4));
			i = JoinAccountLists(i, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG5));
			i = JoinAccountLists(i, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG6));
			// A single gather call runs over the joined list from the resolved start period. The
			// engine's object list is passed unchanged to the chart builder.
			difference_Period_DiaData = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, i, FirstPeriod);
			// The names and the sign flag are set here so that the chart builder receives them
			// together with the data.
			aGraphSetting.GraphName = AuditAppRes.Properties.Resources.Diagram_Analysis_Products;
			aGraphSetting.YAxCaption = AuditAppRes.Properties.Resources.Diagram_Analysis_YTKrTitle;
			aGraphSetting.ChangeSign = false;
			return Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, difference_Period_DiaData);
		}

		/// <summary>
		/// Builds the chart for row IG2 alone, with ChangeSign true and the graph name from the
		/// Sales resource. YAxCaption is not assigned here, so the caption already in aGraphSetting
		/// is passed on as given.
		/// </summary>
		internal static MvModelUnit.ModelNode CreateGraph1_2Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			Elrevia.Vcl.TObjectList difference_Period_DiaData2;
			AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager = ((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AccountsManager;
			// When no start is given, the first period of IG2's own accounts is used. No other row
			// is consulted.
			if (FirstPeriod == (Elrevia.Delphi.TDateTime)0)
				FirstPeriod = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aAccountsManager, GetAccountListFromRow(AppStorageUnit, TRowType.rwIG2));
			// A start period equal to MaxDateTime skips gathering entirely, and null data is
			// handed to the chart builder. Whether CreateGraph1Md adds this chart then depends on
			// what that builder returns.
			if (FirstPeriod != Elrevia.Vcl.Units.SysUtils.MaxDateTime)
				difference_Period_DiaData2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aAccountsManager, GetAccountListFromRow(AppStorageUnit, TRowType.rwIG2), FirstPeriod);
			else
				difference_Period_DiaData2 = null;
			aGraphSetting.GraphName = AuditAppRes.Properties.Resources.Diagram_Analysis_Sales;
			// Only this single-row chart sets ChangeSign true. CreateGraph1_3Md and
			// CreateGraph1_4Md set it false.
			aGraphSetting.ChangeSign = true;
			return Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, AppStorageUnit, aGraphSetting, difference_Period_DiaData2);
		}

		/// <summary>
		/// Builds the chart for row IG7 with ChangeSign false and the graph name from the Staff
		/// resource. It follows the same steps as CreateGraph1_2Md: resolve the start from IG7 when
		/// none is given, skip gathering when the start equals MaxDateTime, then build the 12-month
		/// chart.
		/// </summary>
		internal static MvModelUnit.ModelNode CreateGraph1_3Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			Elrevia.Vcl.TObjectList difference_Period_DiaData;
			AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager = ((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AccountsManager;
			// The fallback start comes from IG7's accounts only.
			if (FirstPeriod == (Elrevia.Delphi.TDateTime)0)
				FirstPeriod = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aAccountsManager, GetAccountListFromRow(AppStorageUnit, TRowType.rwIG7));
			// MaxDateTime as start leaves the data null instead of gathering.
			if (FirstPeriod != Elrevia.Vcl.Units.SysUtils.MaxDateTime)
				difference_Period_DiaData = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, ((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AccountsManager, GetAccountListFromRow(AppStorageUnit, TRowType.rwIG7), FirstPeriod);
			else
				difference_Period_DiaData = null;
			aGraphSetting.GraphName = AuditAppRes.Properties.Resources.Diagram_Analysis_Staff;
			aGraphSetting.ChangeSign = false;
			return Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, AppStorageUnit, aGraphSetting, difference_Period_DiaData);
		}

		/// <summary>
		/// Builds the chart for row IG8 with ChangeSign false and the graph name from the Overheads
		/// resource. It uses the same start-period fallback and MaxDateTime skip as
		/// CreateGraph1_2Md and CreateGraph1_3Md.
		/// </summary>
		internal static MvModelUnit.ModelNode CreateGraph1_4Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			Elrevia.Vcl.TObjectList difference_Period_DiaData;
			AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager = ((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AccountsManager;
			// The fallback start comes from IG8's accounts only.
			if (FirstPeriod == (Elrevia.Delphi.TDateTime)0)
				FirstPeriod = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aAccountsManager, GetAccountListFromRow(AppStorageUnit, TRowType.rwIG8));
			// MaxDateTime as start leaves the data null instead of gathering.
			if (FirstPeriod != Elrevia.Vcl.Units.SysUtils.MaxDateTime)
				difference_Period_DiaData = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, ((AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit).AccountsManager, GetAccountListFromRow(AppStorageUnit, TRowType.rwIG8), FirstPeriod);
			else
				difference_Period_DiaData = null;
			aGraphSetting.GraphName = AuditAppRes.Properties.Resources.Diagram_Analysis_Overheads;
			aGraphSetting.ChangeSign = false;
			return Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, AppStorageUnit, aGraphSetting, difference_Period_DiaData);
		}

		/// <summary>
		/// Builds a derived chart whose value at each index is IG2 minus the sum of IG3 to IG6.
		/// Each of the five rows is first charted on its own, and each chart's "coordinate-list" is
		/// kept in the context. The lists are then merged point by point into a new "diagram-data"
		/// node. Returns null when none of the five charts yields a coordinate list.
		/// </summary>
		internal static MvModelUnit.ModelNode CreateGraph1_5Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// FiveRowDiagramContext holds the storage unit, the account manager and the five
			// per-row lists. GetMaxModelCountRows2To6 and GetCoordinateDateRows2To6 read them.
			FiveRowDiagramContext a = default(FiveRowDiagramContext);
			a.AppStorageUnit = AppStorageUnit;
			int c;
			MvModelUnit.ModelNode result;
			int l;
			MvModelUnit.ModelNode diagram_DiaData1_1, diagram_DiaData1_2, diagram_DiaData1_3, diagram_DiaData1_4, diagram_DiaData1_6;
			Elrevia.Delphi.Currency value0, value1, value2, duration, value3_;
			MvModelUnit.ModelNode mdPeriod, coordinateList;
			Elrevia.Delphi.Currency durationSum;
			Elrevia.Delphi.ShortString mdPeriodName;
			mdPeriodName.Data = new byte[256];
			// The per-row lists start null. Only rows whose chart was built get a list, and the
			// merge loop treats a null or empty list as zero.
			a.rwIG2_DiagramMdList = null;
			a.rwIG3_DiagramMdList = null;
			a.rwIG4_DiagramMdList = null;
			a.rwIG5_DiagramMdList = null;
			a.rwIG6_DiagramMdList = null;
			durationSum = (Elrevia.Delphi.Currency)0;
			value2 = (Elrevia.Delphi.Currency)0;
			value1 = (Elrevia.Delphi.Currency)0;
			value0 = (Elrevia.Delphi.Currency)0;
			duration = (Elrevia.Delphi.Currency)0;
			value3_ = (Elrevia.Delphi.Currency)0;
			// a.AM must be set before GetEarliestPeriodOfRows2To6Fields and the gather calls below
			// read it.
			a.AM = ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager;
			// grSetParam, with ChangeSign set true, is what the IG2 chart receives. The other four
			// chart calls pass aGraphSetting.
			Diagram_AnalysisEngineUnit.TGraphSetting grSetParam = aGraphSetting;
			grSetParam.ChangeSign = true;
			// A zero start means none was supplied. The earliest first period over IG2 to IG6 is
			// then used, so all five charts begin at the same period.
			if (FirstPeriod == (Elrevia.Delphi.TDateTime)0)
				FirstPeriod = GetEarliestPeriodOfRows2To6Fields(ref a);
			// Each row is gathered and charted in one nested call. A null chart leaves that row's
			// list null below.
			diagram_DiaData1_6 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, grSetParam, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG2), FirstPeriod));
			diagram_DiaData1_1 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3), FirstPeriod));
			diagram_DiaData1_2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4), FirstPeriod));
			diagram_DiaData1_3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG5), FirstPeriod));
			diagram_DiaData1_4 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG6), FirstPeriod));
			// Only the coordinate-list child of each chart is kept. The other nodes of the per-row
			// charts take no part in the merge.
			if (diagram_DiaData1_6 != null)
				a.rwIG2_DiagramMdList = diagram_DiaData1_6.GetModelWithAddress("coordinate-list");
			if (diagram_DiaData1_1 != null)
				a.rwIG3_DiagramMdList = diagram_DiaData1_1.GetModelWithAddress("coordinate-list");
			if (diagram_DiaData1_2 != null)
				a.rwIG4_DiagramMdList = diagram_DiaData1_2.GetModelWithAddress("coordinate-list");
			if (diagram_DiaData1_3 != null)
				a.rwIG5_DiagramMdList = diagram_DiaData1_3.GetModelWithAddress("coordinate-list");
			if (diagram_DiaData1_4 != null)
				a.rwIG6_DiagramMdList = diagram_DiaData1_4.GetModelWithAddress("coordinate-list");
			// If all five lists are missing, the method returns null, and CreateGraph1Md then
			// leaves this chart out.
			if (a.rwIG2_DiagramMdList != null || a.rwIG3_DiagramMdList != null || a.rwIG4_DiagramMdList != null || a.rwIG5_DiagramMdList != null || a.rwIG6_DiagramMdList != null)
			{
				// The header children are added in the same order as in CreateBaseMdInCalcDiag.
				// This node is returned without a diagram-container parent, so that CreateGraph1Md
				// can add it to its own container.
				result = new MvModelUnit.ModelNode("diagram-data");
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("diagram-data-create-date", aGraphSetting.DiagramName + CompDataUnit.TCompData.GetStandardDateName()), true);
				// The graph name is fixed from the TB resource; aGraphSetting.GraphName is not
				// used here.
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("graph-name", AuditAppRes.Properties.Resources.Diagram_Analysis_TB), true);
				// Because result is passed by ref, the later AddModel calls go to whatever node
				// result refers to after InsertErrorMd returns.
				Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.InsertErrorMd(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, ref result);
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("yax-caption", aGraphSetting.YAxCaption), true);
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("trend-type", Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.TrendToStr(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aGraphSetting.Trend)), true);
				coordinateList = result.AddModel(new MvModelUnit.ModelNode("coordinate-list"), true);
				// The point count is the length of the longest of the five lists. For example,
				// counts 12, 12, 0, 12 and 11 give 12.
				c = GetMaxModelCountRows2To6(ref a);
				int b = 0;
				// Setting l = c - 1 and then l++ makes the do-while run exactly c times, with b
				// from 0 to c - 1. For c = 12, l is 11, passes the guard and becomes 12, and b
				// runs 0..11. For c = 0 the guard fails and coordinate-list stays empty.
				l = c - 1;
				if (l >= b)
				{
					l++;
					do
					{
						// A list that is null or has no models contributes 0. A non-empty list is
						// read at index b even when it holds fewer than c models.
						if (a.rwIG2_DiagramMdList != null && a.rwIG2_DiagramMdList.ModelCount() > 0)
							value1 = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG2_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value1 = (Elrevia.Delphi.Currency)0;
						if (a.rwIG3_DiagramMdList != null && a.rwIG3_DiagramMdList.ModelCount() > 0)
							value2 = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG3_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value2 = (Elrevia.Delphi.Currency)0;
						if (a.rwIG4_DiagramMdList != null && a.rwIG4_DiagramMdList.ModelCount() > 0)
							value0 = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG4_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value0 = (Elrevia.Delphi.Currency)0;
						if (a.rwIG5_DiagramMdList != null && a.rwIG5_DiagramMdList.ModelCount() > 0)
							duration = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG5_DiagramMdList.GetModel(b), "coordinate-value");
						else
							duration = (Elrevia.Delphi.Currency)0;
						if (a.rwIG6_DiagramMdList != null && a.rwIG6_DiagramMdList.ModelCount() > 0)
							value3_ = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG6_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value3_ = (Elrevia.Delphi.Currency)0;
						// Worked example: IG2 100, IG3 20, IG4 30, IG5 10 and IG6 5 give 100 - (20
						// + 30 + 10 + 5) = 35. The arithmetic stays in Currency until the value is
						// stored as a double.
						durationSum = value1 - (value2 + value0 + duration + value3_);
						mdPeriod = new MvModelUnit.ModelNode("coordinate");
						// The date comes from the first row list, in order IG2 to IG6, that has a
						// model at index b.
						mdPeriod.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("coordinate-date", GetCoordinateDateRows2To6(ref a, b)), true);
						mdPeriod.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TFloatMd("coordinate-value", (double)durationSum), true);
						coordinateList.AddModel(mdPeriod, true);
						b = b + 1;
					} while (b != l);
				}
			}
			else
				result = null;
			return result;
		}

		/// <summary>
		/// Builds a chart whose value at each index is the sum of rows IG9, IG10 and IG11. It uses
		/// the same chart-then-merge steps as CreateGraph1_5Md, with graph-name taken from the
		/// Result resource. Returns null when none of the three charts yields a coordinate list.
		/// CreateGraph1Md calls it with the shared start, and CreateGraph4Md calls it with zero.
		/// </summary>
		internal static MvModelUnit.ModelNode CreateGraph1_6Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting, Elrevia.Delphi.TDateTime FirstPeriod)
		{
			// LateRowDiagramContext holds the storage unit, the account manager and the three
			// per-row lists that the helpers for rows 9 to 11 read.
			LateRowDiagramContext a = default(LateRowDiagramContext);
			a.AppStorageUnit = AppStorageUnit;
			MvModelUnit.ModelNode mdPeriod;
			int c;
			MvModelUnit.ModelNode result, diagram_DiaData1, diagram_DiaData2, diagram_DiaData3;
			Elrevia.Delphi.Currency value0, value1, value2;
			MvModelUnit.ModelNode mdPeriodData;
			Elrevia.Delphi.Currency value;
			int l;
			Elrevia.Delphi.ShortString mdPeriodName;
			mdPeriodName.Data = new byte[256];
			a.rwIG9_DiagramMdList = null;
			a.rwIG10_DiagramMdList = null;
			a.rwIG11_DiagramMdList = null;
			value = (Elrevia.Delphi.Currency)0;
			value0 = (Elrevia.Delphi.Currency)0;
			value1 = (Elrevia.Delphi.Currency)0;
			value2 = (Elrevia.Delphi.Currency)0;
			// ChangeSign is set on aGraphSetting itself before the three charts are built, and all
			// three calls receive that same argument.
			aGraphSetting.ChangeSign = true;
			a.AM = ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager;
			// A zero start means none was supplied. The earliest first period over IG9 to IG11 is
			// then used.
			if (FirstPeriod == (Elrevia.Delphi.TDateTime)0)
				FirstPeriod = GetEarliestPeriodOfRows9To11Fields(ref a);
			diagram_DiaData1 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG9), FirstPeriod));
			diagram_DiaData2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG10), FirstPeriod));
			diagram_DiaData3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG11), FirstPeriod));
			// Only each chart's coordinate-list is kept. A null chart leaves its row's list null,
			// and that row then counts as zero in the sum.
			if (diagram_DiaData1 != null)
				a.rwIG9_DiagramMdList = diagram_DiaData1.GetModelWithAddress("coordinate-list");
			if (diagram_DiaData2 != null)
				a.rwIG10_DiagramMdList = diagram_DiaData2.GetModelWithAddress("coordinate-list");
			if (diagram_DiaData3 != null)
				a.rwIG11_DiagramMdList = diagram_DiaData3.GetModelWithAddress("coordinate-list");
			// Returns null only when all three lists are missing; a single present row is enough
			// to build the chart.
			if (a.rwIG9_DiagramMdList != null || a.rwIG10_DiagramMdList != null || a.rwIG11_DiagramMdList != null)
			{
				result = new MvModelUnit.ModelNode("diagram-data");
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("diagram-data-create-date", aGraphSetting.DiagramName + CompDataUnit.TCompData.GetStandardDateName()), true);
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("graph-name", AuditAppRes.Properties.Resources.Diagram_Analysis_Result), true);
				Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.InsertErrorMd(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, ref result);
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("yax-caption", aGraphSetting.YAxCaption), true);
				result.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("trend-type", Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.TrendToStr(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aGraphSetting.Trend)), true);
				// Here mdPeriod holds the coordinate-list node, and each point is built in
				// mdPeriodData.
				mdPeriod = result.AddModel(new MvModelUnit.ModelNode("coordinate-list"), true);
				// The point count is the longest list's length. For example, counts 12, 10 and 0
				// give 12, and the loop below runs for b = 0..11.
				c = GetMaxModelCountRows9To11(ref a);
				int b = 0;
				l = c - 1;
				if (l >= b)
				{
					l++;
					do
					{
						// A null or empty list contributes 0. A non-empty list is read at index b
						// regardless of its own length.
						if (a.rwIG9_DiagramMdList != null && a.rwIG9_DiagramMdList.ModelCount() > 0)
							value0 = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG9_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value0 = (Elrevia.Delphi.Currency)0;
						if (a.rwIG10_DiagramMdList != null && a.rwIG10_DiagramMdList.ModelCount() > 0)
							value1 = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG10_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value1 = (Elrevia.Delphi.Currency)0;
						if (a.rwIG11_DiagramMdList != null && a.rwIG11_DiagramMdList.ModelCount() > 0)
							value2 = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG11_DiagramMdList.GetModel(b), "coordinate-value");
						else
							value2 = (Elrevia.Delphi.Currency)0;
						// Worked example: IG9 40, IG10 25 and IG11 -10 give 40 + 25 - 10 = 55.
						value = value0 + value1 + value2;
						mdPeriodData = new MvModelUnit.ModelNode("coordinate");
						// The date comes from the first of IG9, IG10 or IG11 that has a model at
						// index b.
						mdPeriodData.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("coordinate-date", GetCoordinateDateRows9To11(ref a, b)), true);
						mdPeriodData.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TFloatMd("coordinate-value", (double)value), true);
						mdPeriod.AddModel(mdPeriodData, true);
						b = b + 1;
					} while (b != l);
				}
			}
			else
				result = null;
			return result;
		}

		/// <summary>
		/// Builds the empty skeleton shared by CreateGraph2Md and CreateGraph3Md: a
		/// diagram-container holding one diagram-data node. That node gets a create date, an empty
		/// graph name, the error node, the Y caption and the trend type, and last an empty
		/// coordinate-list. The three nodes are returned through the ref parameters, overwriting
		/// what those variables held, so the caller can append points to CoordinateList.
		/// </summary>
		internal static void CreateBaseMdInCalcDiag(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref MvModelUnit.ModelNode result, ref MvModelUnit.ModelNode DiagramData, ref MvModelUnit.ModelNode CoordinateList, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting)
		{
			result = new MvModelUnit.ModelNode("diagram-container");
			DiagramData = result.AddModel(new MvModelUnit.ModelNode("diagram-data"), true);
			// The create-date text is the diagram name with the standard date name appended
			// directly, with no separator between them.
			DiagramData.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("diagram-data-create-date", aGraphSetting.DiagramName + CompDataUnit.TCompData.GetStandardDateName()), true);
			DiagramData.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("graph-name", ""), true);
			// DiagramData is passed by ref. The following AddModel calls go to whatever node it
			// refers to after InsertErrorMd returns.
			Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.InsertErrorMd(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, AppStorageUnit, ref DiagramData);
			DiagramData.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("yax-caption", aGraphSetting.YAxCaption), true);
			DiagramData.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("trend-type", Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.TrendToStr(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, aGraphSetting.Trend)), true);
			// The coordinate-list is added last, so it follows all the header children.
			CoordinateList = DiagramData.AddModel(new MvModelUnit.ModelNode("coordinate-list"), true);
		}

		/// <summary>
		/// Maps a report row to the fixed GUID string of its account row. Rows IG1 to IG11 and BG2
		/// each have one string. rwBG1 has two, chosen by the accounts template name stored in the
		/// storage unit's metadata. Any row outside the switch throws System.Exception.
		/// </summary>
		internal static string GetRowAsGUID(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TRowType aRow)
		{
			// The template name is read on every call, even though only rwBG1 uses it. The "as"
			// cast yields null for a storage unit of another type, and calling GetMetadataValue on
			// that null throws NullReferenceException.
			string accountTemplate = ((object)AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName);
			switch (aRow)
			{
				case TRowType.rwIG1:
					return "{10C43EF3-FF45-40D9-B611-658CB7ACB0D6}";
				case TRowType.rwIG2:
					return "{C76F6EFB-E59F-4CD2-B0BC-C1DF20928065}";
				case TRowType.rwIG3:
					return "{9D7F8D4C-464A-4C7F-A66E-901AA4B80115}";
				case TRowType.rwIG4:
					return "{53B21C42-A8FE-46A3-BE4E-27F4AAD8E5B3}";
				case TRowType.rwIG5:
					return "{C146C675-B7F4-47B8-BA47-742B0BDC1AA2}";
				case TRowType.rwIG6:
					return "{19A5256E-219D-4F86-BDE1-5FB40231BC2C}";
				case TRowType.rwIG7:
					return "{35E88C66-4585-4A4C-8A42-CD72344AADA0}";
				case TRowType.rwIG8:
					return "{03D309C2-D32A-4ED5-B08C-08F5953CD40E}";
				case TRowType.rwIG9:
					return "{5DDD8C51-BD3D-4395-A3C3-9445475ECB9F}";
				case TRowType.rwIG10:
					return "{10C43EF3-FF45-40D9-B611-658CB7ACB0D6}";
				case TRowType.rwIG11:
					return "{28658DE5-9089-4EE6-9E96-197EC23D676D}";
				case TRowType.rwBG1:
					// rwBG1 gets the first GUID only when the template name compares equal under
					// WStrCmp to one of the six listed names. Any other template name gets the
					// second GUID.
					if (Elrevia.Delphi.Units.System.WStrCmp(accountTemplate, "K2_ABBAS20xx") == 0 || Elrevia.Delphi.Units.System.WStrCmp(accountTemplate, "K2_EFBAS20xx") == 0 || Elrevia.Delphi.Units.System.WStrCmp(accountTemplate, "K2_HBBAS20xx") == 0 || Elrevia.Delphi.Units.System.WStrCmp(accountTemplate, "BS_K2BAS20xx_2016") == 0 || Elrevia.Delphi.Units.System.WStrCmp(accountTemplate, "BS_K2_EFBAS20xx_2016") == 0 || Elrevia.Delphi.Units.System.WStrCmp(accountTemplate, "BS_K2_HBBAS20xx_2016") == 0)
						return "{E3414F06-C0F1-47B3-AEA3-E470D299F522}";
					else
						return "{8A33B1A1-8A28-4D52-A30B-B5D8DDA2CFC4}";
				case TRowType.rwBG2:
					return "{5960C669-6B46-42C2-BB89-7E2A4816846E}";
				// An unhandled row reaches this line and throws System.Exception.
				default:
					throw new System.Exception("AccountGroup do not exist in TDiagramAnalysis.GetGuidAccountGroup");
			}
		}

		/// <summary>
		/// Resolves the row to its GUID and asks the standard account manager for the accounts of
		/// that account row, returned as a string. The callers join these strings with
		/// JoinAccountLists and pass them to GetFirstPeriod and the gather calls.
		/// </summary>
		internal static string GetAccountListFromRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TRowType aRow)
		{
			string temp_str = "";
			temp_str = AccountUnit.TAccountManager.GetTaAccountListFromAccountRowManager(AccountUnit.TAccountManager.AccountManagerFactory.Standard, AppStorageUnit, GetRowAsGUID(AppStorageUnit, aRow));
			return temp_str;
		}

		internal static string GetTheFirstPeriod(AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string AccountList)
		{
			string result = default(string);
			return result;
		}

		/// <summary>
		/// Builds the full set of six charts into one diagram-container. One start period is
		/// computed first, the earliest first period over rows IG2 to IG11, and passed to every
		/// sub-chart so their axes start together. A nonzero start makes each sub-chart skip its
		/// own lookup. Charts are added in the order 1_2, 1_1, 1_3, 1_4, 1_5, 1_6, and a null chart
		/// is left out.
		/// </summary>
		public static MvModelUnit.ModelNode CreateGraph1Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting)
		{
			DiagramGraphContext a = default(DiagramGraphContext);
			a.AppStorageUnit = AppStorageUnit;
			a.AM = ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager;
			MvModelUnit.ModelNode result = new MvModelUnit.ModelNode("diagram-container");
			MvModelUnit.ModelNode diagram_DiaData1_1, diagram_DiaData1_2, diagram_DiaData1_3, diagram_DiaData1_4, diagram_DiaData1_5, diagram_DiaData1_6;
			// The context must have AppStorageUnit and AM set before this call, because the helper
			// reads both.
			Elrevia.Delphi.TDateTime FirstPeriod = GetEarliestPeriodOfAllGraphs(ref a);
			// The same aGraphSetting goes to every sub-chart. Each sub-chart assigns the GraphName
			// and ChangeSign values it needs before building, except that 1_5Md and 1_6Md write
			// graph-name into their own node.
			diagram_DiaData1_2 = CreateGraph1_2Md(a.AppStorageUnit, aGraphSetting, FirstPeriod);
			if (diagram_DiaData1_2 != null)
				result.AddModel(diagram_DiaData1_2, true);
			diagram_DiaData1_1 = CreateGraph1_1Md(a.AppStorageUnit, aGraphSetting, FirstPeriod);
			if (diagram_DiaData1_1 != null)
				result.AddModel(diagram_DiaData1_1, true);
			diagram_DiaData1_3 = CreateGraph1_3Md(a.AppStorageUnit, aGraphSetting, FirstPeriod);
			if (diagram_DiaData1_3 != null)
				result.AddModel(diagram_DiaData1_3, true);
			diagram_DiaData1_4 = CreateGraph1_4Md(a.AppStorageUnit, aGraphSetting, FirstPeriod);
			if (diagram_DiaData1_4 != null)
				result.AddModel(diagram_DiaData1_4, true);
			diagram_DiaData1_5 = CreateGraph1_5Md(a.AppStorageUnit, aGraphSetting, FirstPeriod);
			if (diagram_DiaData1_5 != null)
				result.AddModel(diagram_DiaData1_5, true);
			diagram_DiaData1_6 = CreateGraph1_6Md(a.AppStorageUnit, aGraphSetting, FirstPeriod);
			if (diagram_DiaData1_6 != null)
				result.AddModel(diagram_DiaData1_6, true);
			// A ModelCount below 1 means every sub-chart returned null. In that case null is
			// returned rather than an empty container.
			if (result.ModelCount() < 1)
				result = null;
			return result;
		}

		/// <summary>
		/// Builds a percentage chart from rows IG2, IG3 and IG4: at each index the value is (IG2 -
		/// IG3 - IG4) / IG2 * 100. IG2 is charted with ChangeSign true through grSetParam. If the
		/// IG2 chart is missing, a message built from the NetSalesAreEmpty resource is shown and
		/// null is returned. If all three coordinate lists are missing, null is returned with no
		/// message.
		/// </summary>
		public static MvModelUnit.ModelNode CreateGraph2Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting)
		{
			// ThreeRowDiagramContext carries the storage unit, the account manager and the three
			// per-row lists to the helpers for rows 2 to 4.
			ThreeRowDiagramContext a = default(ThreeRowDiagramContext);
			MvModelUnit.ModelNode diagramContainer = default(MvModelUnit.ModelNode), diagramCurveData = default(MvModelUnit.ModelNode), coordinateList = default(MvModelUnit.ModelNode);
			double temp_double = default(double);
			a.AppStorageUnit = AppStorageUnit;
			int c;
			MvModelUnit.ModelNode mdPeriod, diagram_DiaData1, diagram_DiaData2, diagram_DiaData3;
			Elrevia.Delphi.Currency valueNS, valueGP, valueAE, resultLS;
			int l;
			Elrevia.Delphi.ShortString mdPeriodName;
			mdPeriodName.Data = new byte[256];
			a.rwIG2_DiagramMdList = null;
			a.rwIG3_DiagramMdList = null;
			a.rwIG4_DiagramMdList = null;
			resultLS = (Elrevia.Delphi.Currency)0;
			valueNS = (Elrevia.Delphi.Currency)0;
			valueGP = (Elrevia.Delphi.Currency)0;
			valueAE = (Elrevia.Delphi.Currency)0;
			a.AM = ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager;
			Diagram_AnalysisEngineUnit.TGraphSetting grSetParam;
			// The start period is always computed here as the earliest first period of IG2 to IG4;
			// no parameter can override it.
			Elrevia.Delphi.TDateTime FirstPeriod = GetEarliestPeriodRows2To4(ref a);
			grSetParam = aGraphSetting;
			grSetParam.ChangeSign = true;
			// Only the IG2 chart receives grSetParam with ChangeSign true; the IG3 and IG4 charts
			// receive aGraphSetting.
			diagram_DiaData1 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, grSetParam, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG2), FirstPeriod));
			diagram_DiaData2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3), FirstPeriod));
			diagram_DiaData3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.Create12MonthChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Difference_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4), FirstPeriod));
			// Only IG2's chart is tested here. Without IG2 every divisor would be zero, and the
			// loop below would emit no points.
			if (diagram_DiaData1 == null)
			{
				string arg0 = AuditAppRes.Properties.Resources.Diagram_Analysis_NetSalesAreEmpty;
				Elrevia.Vcl.TMsgDlgType arg1 = Elrevia.Vcl.TMsgDlgType.mtConfirmation;
				Elrevia.Vcl.TMsgDlgBtn[] arg2 = new Elrevia.Vcl.TMsgDlgBtn[1];
				arg2[0] = Elrevia.Vcl.TMsgDlgBtn.mbOK;
				// The dialog is of the confirmation type with a single OK button, and its return
				// value is not used.
				AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(arg0, arg1, arg2, 0);
				diagramContainer = null;
			}
			else
			{
				if (diagram_DiaData1 != null)
				{
					a.rwIG2_DiagramMdList = diagram_DiaData1.GetModelWithAddress("coordinate-list");
				}
				if (diagram_DiaData2 != null)
				{
					a.rwIG3_DiagramMdList = diagram_DiaData2.GetModelWithAddress("coordinate-list");
				}
				if (diagram_DiaData3 != null)
				{
					a.rwIG4_DiagramMdList = diagram_DiaData3.GetModelWithAddress("coordinate-list");
				}
				if (a.rwIG2_DiagramMdList != null || a.rwIG3_DiagramMdList != null || a.rwIG4_DiagramMdList != null)
				{
					// The container, its diagram-data node and the empty coordinate-list come back
					// through the ref arguments. Points are appended to coordinateList below.
					CreateBaseMdInCalcDiag(a.AppStorageUnit, ref diagramContainer, ref diagramCurveData, ref coordinateList, aGraphSetting);
					// The point count is the longest of the three lists. For example, counts 12,
					// 12 and 9 give 12.
					c = GetMaxModelCountRows2To4(ref a);
					int b = 0;
					l = c - 1;
					// The guard and l++ make the loop run c times with b from 0 to c - 1. When c
					// is 0 the container is returned with an empty coordinate-list.
					if (l >= b)
					{
						l++;
						do
						{
							// A null or empty list counts as 0 for that row at every index.
							if (a.rwIG2_DiagramMdList != null && a.rwIG2_DiagramMdList.ModelCount() > 0)
							{
								valueNS = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG2_DiagramMdList.GetModel(b), "coordinate-value");
							}
							else
							{
								valueNS = (Elrevia.Delphi.Currency)0;
							}
							if (a.rwIG3_DiagramMdList != null && a.rwIG3_DiagramMdList.ModelCount() > 0)
							{
								valueGP = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG3_DiagramMdList.GetModel(b), "coordinate-value");
							}
							else
							{
								valueGP = (Elrevia.Delphi.Currency)0;
							}
							if (a.rwIG4_DiagramMdList != null && a.rwIG4_DiagramMdList.ModelCount() > 0)
							{
								valueAE = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwIG4_DiagramMdList.GetModel(b), "coordinate-value");
							}
							else
							{
								valueAE = (Elrevia.Delphi.Currency)0;
							}
							// An index where IG2 is zero produces no point at all. The coordinate
							// list can therefore hold fewer than c points, and its dates can skip
							// periods.
							if (valueNS != (Elrevia.Delphi.Currency)0)
							{
								// Worked example: IG2 200, IG3 120 and IG4 30 give (200 - 120 -
								// 30) / 200 * 100 = 25. A negative result means IG3 plus IG4
								// exceed IG2.
								temp_double = (valueNS - valueGP - valueAE) / valueNS * 100d;
								// A NaN or infinite quotient raises OverflowException instead of
								// being stored. A zero divisor is already excluded by the check
								// above.
								if (double.IsNaN(temp_double) || double.IsInfinity(temp_double))
									throw new System.OverflowException();
								// The value passes through Currency before it is stored as a
								// double, so it keeps only Currency's precision.
								resultLS = (Elrevia.Delphi.Currency)temp_double;
								mdPeriod = new MvModelUnit.ModelNode("coordinate");
								// The date comes from the first of IG2, IG3 or IG4 that has a
								// model at index b.
								mdPeriod.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("coordinate-date", GetCoordinateDateRows2To4(ref a, b)), true);
								mdPeriod.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TFloatMd("coordinate-value", (double)resultLS), true);
								coordinateList.AddModel(mdPeriod, true);
							}

							b = b + 1;
						} while (b != l);
					}
				}
				else
				{
					diagramContainer = null;
				}
			}
			return diagramContainer;
		}

		/// <summary>
		/// Builds a chart of the sum of balance rows BG1 and BG2 at each index. It gathers totals
		/// with GatherData_Total_ToDiagram and charts them with CreatePeriodChartModelList rather
		/// than the 12-month difference path. Both rows use aGraphSetting unchanged. Returns null
		/// when neither row yields a coordinate list.
		/// </summary>
		public static MvModelUnit.ModelNode CreateGraph3Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting)
		{
			BalanceGroupDiagramContext a = default(BalanceGroupDiagramContext);
			MvModelUnit.ModelNode diagramContainer = default(MvModelUnit.ModelNode), diagramCurveData = default(MvModelUnit.ModelNode), coordinateList = default(MvModelUnit.ModelNode);
			a.AppStorageUnit = AppStorageUnit;
			int c;
			MvModelUnit.ModelNode mdPeriod, diagram_DiaData1, diagram_DiaData2;
			Elrevia.Delphi.Currency valueOMS, valueIS, resultSKG;
			int l;
			Elrevia.Delphi.ShortString mdPeriodName;
			mdPeriodName.Data = new byte[256];
			a.rwBG1_DiagramMdList = null;
			a.rwBG2_DiagramMdList = null;
			resultSKG = (Elrevia.Delphi.Currency)0;
			valueOMS = (Elrevia.Delphi.Currency)0;
			valueIS = (Elrevia.Delphi.Currency)0;
			a.AM = ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager;
			// The start period is always the earlier of the first periods of BG1 and BG2.
			Elrevia.Delphi.TDateTime FirstPeriod = GetEarliestPeriodBalanceRows(ref a);
			diagram_DiaData1 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.CreatePeriodChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Total_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwBG1), FirstPeriod));
			diagram_DiaData2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.CreatePeriodChartModelList(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AppStorageUnit, aGraphSetting, Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GatherData_Total_ToDiagram(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, ((AuditStorageUnit.TAuditStorageUnit)(object)a.AppStorageUnit).AccountsManager, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwBG2), FirstPeriod));
			// A null chart leaves its row's list null, and that row then counts as zero in the
			// sum.
			if (diagram_DiaData1 != null)
			{
				a.rwBG1_DiagramMdList = diagram_DiaData1.GetModelWithAddress("coordinate-list");
			}
			if (diagram_DiaData2 != null)
			{
				a.rwBG2_DiagramMdList = diagram_DiaData2.GetModelWithAddress("coordinate-list");
			}
			if (a.rwBG1_DiagramMdList != null || a.rwBG2_DiagramMdList != null)
			{
				// The skeleton container is created only when at least one balance list exists.
				CreateBaseMdInCalcDiag(a.AppStorageUnit, ref diagramContainer, ref diagramCurveData, ref coordinateList, aGraphSetting);
				// The point count is the longer of the two lists. For example, counts 8 and 6 give
				// 8.
				c = GetMaxModelCountBalanceRows(ref a);
				l = c - 1;
				a.I = 0;
				if (l >= a.I)
				{
					// The guard and l++ make the loop run c times with a.I from 0 to c - 1. When c
					// is 0 the loop is skipped.
					l++;
					do
					{
						if (a.rwBG1_DiagramMdList != null && a.rwBG1_DiagramMdList.ModelCount() > 0)
						{
							valueOMS = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwBG1_DiagramMdList.GetModel(a.I), "coordinate-value");
						}
						else
						{
							valueOMS = (Elrevia.Delphi.Currency)0;
						}
						if (a.rwBG2_DiagramMdList != null && a.rwBG2_DiagramMdList.ModelCount() > 0)
						{
							valueIS = (Elrevia.Delphi.Currency)MvUtilsUnit.TMvUtil.GetFloatModelValue(a.rwBG2_DiagramMdList.GetModel(a.I), "coordinate-value");
						}
						else
						{
							valueIS = (Elrevia.Delphi.Currency)0;
						}
						// Worked example: BG1 500 and BG2 -200 give 300.
						resultSKG = valueOMS + valueIS;
						mdPeriod = new MvModelUnit.ModelNode("coordinate");
						mdPeriod.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("coordinate-date", GetCoordinateDateBalanceRows(ref a, a.I)), true);
						mdPeriod.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TFloatMd("coordinate-value", (double)resultSKG), true);
						coordinateList.AddModel(mdPeriod, true);

						a.I = a.I + 1;
					} while (a.I != l);
				}
			}
			else
			{
				diagramContainer = null;
			}

			return diagramContainer;
		}

		/// <summary>
		/// Wraps the IG9 to IG11 sum chart from CreateGraph1_6Md in a diagram-container of its own.
		/// The zero start makes CreateGraph1_6Md find the earliest first period of those three rows
		/// itself. Returns null when that chart is null, so callers never receive an empty
		/// container.
		/// </summary>
		public static MvModelUnit.ModelNode CreateGraph4Md(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Diagram_AnalysisEngineUnit.TGraphSetting aGraphSetting)
		{
			MvModelUnit.ModelNode result;
			MvModelUnit.ModelNode diag_balans;
			diag_balans = CreateGraph1_6Md(AppStorageUnit, aGraphSetting, (Elrevia.Delphi.TDateTime)0);
			if (diag_balans != null)
			{
				result = new MvModelUnit.ModelNode("diagram-container");
				result.AddModel(diag_balans, true);
			}
			else
				result = null;
			return result;
		}

		/// <summary>
		/// Earliest first period over rows IG3 to IG6: GetFirstPeriod is called once per row's
		/// account list and the smallest value wins. The strict &lt; keeps the earlier row on ties.
		/// For example, IG3 7, IG4 3, IG5 5 and IG6 3 give 3, taken from IG4. The context is passed
		/// by ref, and only AM and AppStorageUnit are read.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodRows3To6([System.Runtime.InteropServices.In] ref DiagramGraphContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG5));
			Elrevia.Delphi.TDateTime temp_period3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG6));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			if (temp_period3 < result)
				result = temp_period3;
			return result;
		}

		/// <summary>
		/// Earliest first period over rows IG2 to IG6, by the same running minimum. Its only caller
		/// is GetEarliestPeriodOfAllGraphs; CreateGraph1_5Md uses the Fields variant, which takes a
		/// FiveRowDiagramContext.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodOfRows2To6([System.Runtime.InteropServices.In] ref DiagramGraphContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG2));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4));
			Elrevia.Delphi.TDateTime temp_period3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG5));
			Elrevia.Delphi.TDateTime temp_period4 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG6));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			if (temp_period3 < result)
				result = temp_period3;
			if (temp_period4 < result)
				result = temp_period4;
			return result;
		}

		/// <summary>
		/// Earliest first period over rows IG9 to IG11 for a DiagramGraphContext. Ties keep IG9's
		/// value.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodRows9To11([System.Runtime.InteropServices.In] ref DiagramGraphContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG9));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG10));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG11));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			return result;
		}

		/// <summary>
		/// Combines IG2, IG7, IG8 and the three helpers into the earliest first period over rows
		/// IG2 to IG11. Rows IG2 to IG6 are queried again through the helpers, which leaves the
		/// minimum unchanged. Each GetFirstPeriod call is evaluated before any comparison.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodOfAllGraphs([System.Runtime.InteropServices.In] ref DiagramGraphContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG2));
			Elrevia.Delphi.TDateTime temp_period = GetEarliestPeriodRows3To6(ref a);
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG7));
			Elrevia.Delphi.TDateTime temp_period3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG8));
			Elrevia.Delphi.TDateTime temp_period4 = GetEarliestPeriodOfRows2To6(ref a);
			Elrevia.Delphi.TDateTime temp_period5 = GetEarliestPeriodRows9To11(ref a);
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			if (temp_period3 < result)
				result = temp_period3;
			if (temp_period4 < result)
				result = temp_period4;
			if (temp_period5 < result)
				result = temp_period5;
			return result;
		}

		/// <summary>
		/// Joins two account-list strings with ", " and drops an empty side. For example, "A, B"
		/// and "C" give "A, B, C", and "" and "C" give "C". When both sides are empty the first
		/// test returns AddedList, which is then empty too.
		/// </summary>
		private static string JoinAccountLists(string OldList, string AddedList)
		{
			if (Elrevia.Delphi.Units.System.WStrCmp(OldList, "") == 0)
				return AddedList;
			else if (Elrevia.Delphi.Units.System.WStrCmp(AddedList, "") == 0)
				return OldList;
			else
				return OldList + ", " + AddedList;
		}

		/// <summary>
		/// Gives the same minimum over IG3 to IG6 as GetEarliestPeriodRows3To6, but for the
		/// DiagramBaseContext used by CreateGraph1_1Md.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodRows3To6Base([System.Runtime.InteropServices.In] ref DiagramBaseContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG5));
			Elrevia.Delphi.TDateTime temp_period3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG6));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			if (temp_period3 < result)
				result = temp_period3;
			return result;
		}

		/// <summary>
		/// Longest model count among the five row lists. A null or empty list is skipped, and 0 is
		/// returned when all are. For example, null, 12, 0, 10 and 12 give 12.
		/// </summary>
		private static int GetMaxModelCountRows2To6([System.Runtime.InteropServices.In] ref FiveRowDiagramContext a)
		{
			int result = 0;
			if (a.rwIG2_DiagramMdList != null && a.rwIG2_DiagramMdList.ModelCount() > 0)
				result = a.rwIG2_DiagramMdList.ModelCount();
			if (a.rwIG3_DiagramMdList != null && a.rwIG3_DiagramMdList.ModelCount() > 0)
				if (a.rwIG3_DiagramMdList.ModelCount() > result)
					result = a.rwIG3_DiagramMdList.ModelCount();
			if (a.rwIG4_DiagramMdList != null && a.rwIG4_DiagramMdList.ModelCount() > 0)
				if (a.rwIG4_DiagramMdList.ModelCount() > result)
					result = a.rwIG4_DiagramMdList.ModelCount();
			if (a.rwIG5_DiagramMdList != null && a.rwIG5_DiagramMdList.ModelCount() > 0)
				if (a.rwIG5_DiagramMdList.ModelCount() > result)
					result = a.rwIG5_DiagramMdList.ModelCount();
			if (a.rwIG6_DiagramMdList != null && a.rwIG6_DiagramMdList.ModelCount() > 0)
				if (a.rwIG6_DiagramMdList.ModelCount() > result)
					result = a.rwIG6_DiagramMdList.ModelCount();
			return result;
		}

		/// <summary>
		/// Returns the coordinate-date of the first list, in order IG2 to IG6, that has a non-null
		/// model at Index, or null when none has. GetModel(Index) is called once to test and once
		/// more to read.
		/// </summary>
		private static string GetCoordinateDateRows2To6([System.Runtime.InteropServices.In] ref FiveRowDiagramContext a, int Index)
		{
			string result = default(string);
			if (a.rwIG2_DiagramMdList != null && a.rwIG2_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG2_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG3_DiagramMdList != null && a.rwIG3_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG3_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG4_DiagramMdList != null && a.rwIG4_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG4_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG5_DiagramMdList != null && a.rwIG5_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG5_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG6_DiagramMdList != null && a.rwIG6_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG6_DiagramMdList.GetModel(Index), "coordinate-date");
			return result;
		}

		/// <summary>
		/// Earliest first period over rows IG2 to IG6 for CreateGraph1_5Md's context. Ties keep the
		/// earlier row.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodOfRows2To6Fields([System.Runtime.InteropServices.In] ref FiveRowDiagramContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG2));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4));
			Elrevia.Delphi.TDateTime temp_period3 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG5));
			Elrevia.Delphi.TDateTime temp_period4 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG6));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			if (temp_period3 < result)
				result = temp_period3;
			if (temp_period4 < result)
				result = temp_period4;
			return result;
		}

		/// <summary>
		/// Longest model count among IG9, IG10 and IG11, with null or empty lists skipped. For
		/// example, 12, 0 and null give 12.
		/// </summary>
		private static int GetMaxModelCountRows9To11([System.Runtime.InteropServices.In] ref LateRowDiagramContext a)
		{
			int result = 0;
			if (a.rwIG9_DiagramMdList != null && a.rwIG9_DiagramMdList.ModelCount() > 0)
				result = a.rwIG9_DiagramMdList.ModelCount();
			if (a.rwIG10_DiagramMdList != null && a.rwIG10_DiagramMdList.ModelCount() > 0)
				if (a.rwIG10_DiagramMdList.ModelCount() > result)
					result = a.rwIG10_DiagramMdList.ModelCount();
			if (a.rwIG11_DiagramMdList != null && a.rwIG11_DiagramMdList.ModelCount() > 0)
				if (a.rwIG11_DiagramMdList.ModelCount() > result)
					result = a.rwIG11_DiagramMdList.ModelCount();
			return result;
		}

		/// <summary>
		/// Date for a merged point: the first of IG9, IG10 or IG11 with a model at Index supplies
		/// it. The result is null when none has one.
		/// </summary>
		private static string GetCoordinateDateRows9To11([System.Runtime.InteropServices.In] ref LateRowDiagramContext a, int Index)
		{
			string result = default(string);
			if (a.rwIG9_DiagramMdList != null && a.rwIG9_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG9_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG10_DiagramMdList != null && a.rwIG10_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG10_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG11_DiagramMdList != null && a.rwIG11_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG11_DiagramMdList.GetModel(Index), "coordinate-date");
			return result;
		}

		/// <summary>
		/// Earliest first period over rows IG9 to IG11 for CreateGraph1_6Md's context, by running
		/// minimum.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodOfRows9To11Fields([System.Runtime.InteropServices.In] ref LateRowDiagramContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG9));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG10));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG11));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			return result;
		}

		/// <summary>
		/// Longest model count among IG2, IG3 and IG4. It returns 0 when all three are null or
		/// empty, which leaves CreateGraph2Md's coordinate list empty.
		/// </summary>
		private static int GetMaxModelCountRows2To4([System.Runtime.InteropServices.In] ref ThreeRowDiagramContext a)
		{
			int result = 0;
			if (a.rwIG2_DiagramMdList != null && a.rwIG2_DiagramMdList.ModelCount() > 0)
				result = a.rwIG2_DiagramMdList.ModelCount();
			if (a.rwIG3_DiagramMdList != null && a.rwIG3_DiagramMdList.ModelCount() > 0)
				if (a.rwIG3_DiagramMdList.ModelCount() > result)
					result = a.rwIG3_DiagramMdList.ModelCount();
			if (a.rwIG4_DiagramMdList != null && a.rwIG4_DiagramMdList.ModelCount() > 0)
				if (a.rwIG4_DiagramMdList.ModelCount() > result)
					result = a.rwIG4_DiagramMdList.ModelCount();
			return result;
		}

		/// <summary>
		/// Date for a percentage point: the first of IG2, IG3 or IG4 with a model at Index supplies
		/// it. The result is null when none has one.
		/// </summary>
		private static string GetCoordinateDateRows2To4([System.Runtime.InteropServices.In] ref ThreeRowDiagramContext a, int Index)
		{
			string result = default(string);
			if (a.rwIG2_DiagramMdList != null && a.rwIG2_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG2_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG3_DiagramMdList != null && a.rwIG3_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG3_DiagramMdList.GetModel(Index), "coordinate-date");
			else if (a.rwIG4_DiagramMdList != null && a.rwIG4_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwIG4_DiagramMdList.GetModel(Index), "coordinate-date");
			return result;
		}

		/// <summary>
		/// Earliest first period over rows IG2 to IG4 for CreateGraph2Md, by running minimum; ties
		/// keep IG2's value.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodRows2To4([System.Runtime.InteropServices.In] ref ThreeRowDiagramContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG2));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG3));
			Elrevia.Delphi.TDateTime temp_period2 = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwIG4));
			if (temp_period < result)
				result = temp_period;
			if (temp_period2 < result)
				result = temp_period2;
			return result;
		}

		/// <summary>
		/// Longer model count of the two balance lists, or 0 when both are null or empty.
		/// </summary>
		private static int GetMaxModelCountBalanceRows([System.Runtime.InteropServices.In] ref BalanceGroupDiagramContext a)
		{
			int result = 0;
			if (a.rwBG1_DiagramMdList != null && a.rwBG1_DiagramMdList.ModelCount() > 0)
				result = a.rwBG1_DiagramMdList.ModelCount();
			if (a.rwBG2_DiagramMdList != null && a.rwBG2_DiagramMdList.ModelCount() > 0)
				if (a.rwBG2_DiagramMdList.ModelCount() > result)
					result = a.rwBG2_DiagramMdList.ModelCount();
			return result;
		}

		/// <summary>
		/// The null test uses Index, but the read uses the context's I. CreateGraph3Md passes a.I
		/// as Index, so both refer to the same model there. The result is BG1's date when BG1 has a
		/// model at that index, otherwise BG2's, otherwise null.
		/// </summary>
		private static string GetCoordinateDateBalanceRows([System.Runtime.InteropServices.In] ref BalanceGroupDiagramContext a, int Index)
		{
			string result = default(string);
			if (a.rwBG1_DiagramMdList != null && a.rwBG1_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwBG1_DiagramMdList.GetModel(a.I), "coordinate-date");
			else if (a.rwBG2_DiagramMdList != null && a.rwBG2_DiagramMdList.GetModel(Index) != null)
				result = MvUtilsUnit.TMvUtil.GetStrModelValue(a.rwBG2_DiagramMdList.GetModel(a.I), "coordinate-date");
			return result;
		}

		/// <summary>
		/// Earlier of the first periods of BG1 and BG2; on a tie BG1's value is kept.
		/// </summary>
		private static Elrevia.Delphi.TDateTime GetEarliestPeriodBalanceRows([System.Runtime.InteropServices.In] ref BalanceGroupDiagramContext a)
		{
			Elrevia.Delphi.TDateTime result = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwBG1));
			Elrevia.Delphi.TDateTime temp_period = Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.GetFirstPeriod(Diagram_AnalysisEngineUnit.TDiagramAnalysEngine.DiagramAnalysEngineFactory.Instance, a.AM, GetAccountListFromRow(a.AppStorageUnit, TRowType.rwBG2));
			if (temp_period < result)
				result = temp_period;
			return result;
		}
	}
}
