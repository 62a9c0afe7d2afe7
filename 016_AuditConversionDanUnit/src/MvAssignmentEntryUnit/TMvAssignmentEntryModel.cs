/*
 * Builds and maintains the data model behind an assignment-entry form: a staff grid of the people
 * on the assignment, a fourteen-row list of other services, date and fee fields, and a budget grid
 * whose seven fixed operation columns are followed by one hours column per staff guid. PageFactory
 * creates the model tree, and InitPage then aligns the budget's per-person columns with the staff
 * grid, loading template rows from Budget.xml when the budget is empty. Static helpers find the
 * form's model through the storage unit and read or write staff rows, matched by guid or by
 * initials. Budget rows are costed as hours times each person's tariff, columns are summed into
 * formatted text, and ConvertYear resets a budget for a new year.
 */
namespace MvAssignmentEntryUnit {
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using AuditBasicUnit;
	using AuditFormMdUnit;
	using AuditReportGeneratorUnit;
	using AuditStorageUnit;
	using BaseAppStorageUnit;
	using CustMsgUnit;
	using ExtentEndlessFrameUnit;
	using MvAuditStepModelsUnit;
	using MvModelUnit;
	using MvModelViewControlsUnit;
	using MvNavigationTreeUnit;
	using MvUtilsUnit;
	using PrintOwnReportUnit;
	using ReTypes;
	using SignatureFrameUnit;
	using TopPanelFrameUnit;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	public partial class TMvAssignmentEntryModel : TAuditFormMd {
		public const string cBudgetPersonHours = "hours";
		public const string cBudgetGrid = "budget-grid";
		public const string cBudgetOperationCode = "code";
		public const string cBudgetOperationText = "text";
		public const string cBudgetOperationHours = "tot-operation-hours";
		public const string cBudgetOperationStart = "start";
		public const string cBudgetOperationEnd = "end";
		public const string cBudgetOperationCost = "cost";
		public const string cBudgetOperationCostLastYear = "cost-last-year";
		/// <summary>
		/// Number of fixed budget columns that PageFactory adds before any person column: code,
		/// text, total hours, start, end, cost and cost-last-year. The first per-person hours
		/// column therefore sits at zero-based index 7, and every index helper below adds this
		/// offset.
		/// </summary>
		public const byte cColumnBeforeFirstAssignmentGuid = 7;
		public const string cAssignmentEntryBudgetAnnotations = "annotations";
		/// <summary>
		/// Initial value of the "LockSignedNodes" flag that PageFactory adds to the page model.
		/// </summary>
		public const bool cDefaultLockValue = true;
		/// <summary>
		/// Finds the grid at GridListAddress under aModel, or creates it with a label-text column
		/// and a checkbox column. It then appends one row and writes LabelText into that row's
		/// label cell. The cell path uses the new one-based RowCount, so the third call builds
		/// "labeltext-edit[3]". Because later calls with the same address reuse the grid, repeated
		/// calls grow one grid row by row. The column default takes LabelText only from the call
		/// that created the grid.
		/// </summary>
		internal void GridListFactory(ModelNode aModel, string GridListAddress, string LabelText) {
            TGridMd aGridList;
            ModelNode rowMd;
            IAddress address = new TAddress();
            address.SetPath(GridListAddress);
            aGridList = aModel.GetModelWithAddress(address) as TGridMd;
            if (aGridList == null) {
                aGridList = new TGridMd(GridListAddress);
                aGridList.AddModel(new TColMd("labeltext-edit", new TStrMd("", LabelText)), true);
                aGridList.AddModel(new TColMd("chkbox", new TBoolMd("", false, true)), true);
                aModel.AddModel(aGridList, true);
            }
            aGridList.AddRow();
            address.SetPath("labeltext-edit[" + SysUtils.IntToStr(aGridList.RowCount()) + "]");
            rowMd = aGridList.GetModelWithAddress(address);
            ((TStrMd)rowMd).Value = LabelText;
        }
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption) {
            ModelNode aModel = this;
            // Sets up the top panel models: the caption with guide text looked up by the item's
            // guide text number, then the approval, client-signature and auditor-signature parts,
            // all starting empty.
            TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber));
            TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0);
            TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
            TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
            TAuditStorageUnit aStorageUnit = (TAuditStorageUnit)TMvUtil.GetAppStorageUnitFromModel(ItemMd);
            // The form id comes from the metadata of this object's class, cast to
            // AssignmentEntryFormInfo. The cast yields null if that metadata is of another type.
            TExtentEndlessFrame.EstablishModels(TExtentEndlessFrame.FrameHost.Default, aStorageUnit, this, (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as AssignmentEntryFormInfo).HardCodedFormId());
            // AssignmentGridModelFactory returns a grid only when it has to create one, so this
            // adds a new staff grid.
            TGridMd assignmentstaffGridMd = AssignmentGridModelFactory(aModel, "assignmentstaff-model-endless");
            aModel.AddModel(assignmentstaffGridMd, true);
            aModel.AddModel(new TBoolMd("multiuser-chkbox", false, true), true);
            aModel.AddModel(new TBoolMd("LockSignedNodes", cDefaultLockValue, true), true);
            aModel.AddModel(new TDateMd("elected-start-date", 0), true);
            aModel.AddModel(new TDateMd("elected-end-date", 0), true);
            // Each call appends one empty row to the same "other-services-endless" grid. The
            // fourteen calls therefore leave a single grid with fourteen rows.
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            GridListFactory(aModel, "other-services-endless", "");
            aModel.AddModel(new TStrMd("other-services-annotationstext-memo", ""), true);
            // Column order here sets the layout that cColumnBeforeFirstAssignmentGuid relies on.
            // Adding, removing or reordering fixed columns moves where person columns are inserted
            // and counted.
            TGridMd budgetGridMd = new TGridMd(cBudgetGrid, "");
            budgetGridMd.AddModel(new TColMd(cBudgetOperationCode, new TStrMd(cBudgetOperationCode)), true);
            budgetGridMd.AddModel(new TColMd(cBudgetOperationText, new TStrMd(cBudgetOperationText)), true);
            budgetGridMd.AddModel(new TColMd(cBudgetOperationHours, new TFloatMd(cBudgetOperationHours)), true);
            budgetGridMd.AddModel(new TColMd(cBudgetOperationStart, new TStrMd(cBudgetOperationStart)), true);
            budgetGridMd.AddModel(new TColMd(cBudgetOperationEnd, new TStrMd(cBudgetOperationEnd)), true);
            budgetGridMd.AddModel(new TColMd(cBudgetOperationCost, new TFloatMd(cBudgetOperationCost)), true);
            budgetGridMd.AddModel(new TColMd(cBudgetOperationCostLastYear, new TFloatMd(cBudgetOperationCostLastYear)), true);
            aModel.AddModel(budgetGridMd, true);
            aModel.AddModel(new TStrMd(cAssignmentEntryBudgetAnnotations, ""), true);
            aModel.AddModel(new TFloatMd("audit-fees", 0), true);
            aModel.AddModel(new TFloatMd("fee-for-other-tasks", 0), true);
            aModel.AddModel(new TFloatMd("fee-in-total", 0), true);
        }
		/// <summary>
		/// Staff columns are brought in line first, then the rows are built from the template
		/// when the budget grid has no rows yet.
		/// </summary>
		public override void InitPage(TMvFormItemMd ItemMd) {
            UpdateAssignmentStaffInBudget(TMvUtil.GetAppStorageUnitFromModel(ItemMd));
            // Both helpers reach the budget through the first year's model in storage, not through
            // this instance, so the storage unit is resolved again from ItemMd for each call.
            TGridMd budgetGridMd = GetBudgetGrid(TMvUtil.GetAppStorageUnitFromModel(ItemMd));
            if (budgetGridMd.RowCount() == 0) {
                UpdateBudgetRowsFromTemplate(TMvUtil.GetAppStorageUnitFromModel(ItemMd));
            }
        }
		public TMvAssignmentEntryModel GetAssignmentEntryModel() {
            return this;
        }
		/// <summary>
		/// Builds the staff grid with guid, name, personal code, position, initials, employee
		/// number, tariff, password, title and number columns. Guid must stay first:
		/// UpdateAssignmentStaffInBudget reads guids from column 0. The return value is only the
		/// newly created grid. When a grid already exists at the address, the result is null.
		/// </summary>
		public static TGridMd AssignmentGridModelFactory(ModelNode aModel, string GridListAddress) {
            TGridMd resultGridMd;
            TGridMd aGridMd = null;
            IAddress address = new TAddress();
            address.SetPath(GridListAddress);
            resultGridMd = aModel.GetModelWithAddress(address) as TGridMd;
            if (resultGridMd == null) {
                resultGridMd = new TGridMd(GridListAddress);
                resultGridMd.AddModel(new TColMd("guid", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("first-name-edit", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("surname-edit", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("perscode-edit", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("value-position-strcombo", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("initials-edit", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("employeno-edit", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("tariff-floatedit", new TFloatMd("", 0)), true);
                resultGridMd.AddModel(new TColMd("password", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("titlevalue-position-strcombo", new TStrMd("", "")), true);
                resultGridMd.AddModel(new TColMd("mneno-edit", new TStrMd("", "")), true);
                aGridMd = resultGridMd;
            }
            return aGridMd;
        }
		/// <summary>
		/// Builds a lower-cased model path from aYear used as a prefix (callers here pass
		/// "/root/years[1]/"), the form info's group string, a slash and the hard-coded form id. It
		/// then casts whatever model TMvUtil.GetModel finds there.
		/// </summary>
		public static TMvAssignmentEntryModel GetAssignmentEntryModel(TBaseAppStorageUnit AppStorageUnit, string aYear) {
            return (TMvAssignmentEntryModel)TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + AssignmentEntryFormInfo.Instance.GroupString() + "/" + AssignmentEntryFormInfo.Instance.HardCodedFormId()));
        }
		/// <summary>
		/// Uses the item's own year string as the path prefix, so the model found belongs to that
		/// item's year.
		/// </summary>
		public static TMvAssignmentEntryModel GetAssignmentEntryModel(TMvFormItemMd ItemMd) {
            return GetAssignmentEntryModel(TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr());
        }
		/// <summary>
		/// Does nothing when no storage unit is given. Unlike PageFactory, which passes the form
		/// id, this passes the caller's caption as the last argument.
		/// </summary>
		public void EstablishExtentModel(TBaseAppStorageUnit AppStorageUnit, ModelNode IteMd, string aFormCaption) {
            if (AppStorageUnit != null) {
                TAuditStorageUnit auditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
                TExtentEndlessFrame.EstablishModels(TExtentEndlessFrame.FrameHost.Default, auditStorageUnit, this, aFormCaption);
            }
        }
		/// <summary>
		/// Walks the first year's staff grid and returns "first-name surname" for the first row
		/// whose guid matches aGuid and which has at least one name part. A row with an empty first
		/// name and surname "B" gives " B". The result is null when the grid is missing or empty,
		/// or when no row qualifies.
		/// </summary>
		public static string GetAssignmetPersonFrGuid(TBaseAppStorageUnit AppStorageUnit, string aGuid) {
            string resultStr = null;
            TGridMd assignmententryGridMd =
                (TGridMd)GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/").
					GetModelWithAddress("assignmentstaff-model-endless");
            if ((assignmententryGridMd == null) || (assignmententryGridMd.RowCount() <= 0)) {
            }
            else {
                int GridRow = 1;
                int tmpRow = assignmententryGridMd.RowCount();
                // _count_ starts at RowCount, so the loop visits rows 1 to RowCount exactly once,
                // using one-based grid rows.
                int _count_ = tmpRow - GridRow + 1;
                while (_count_-- > 0) {
                    string first_name = TMvUtil.GetGridCellStrValue(assignmententryGridMd, "first-name-edit", GridRow);
                    string surname = TMvUtil.GetGridCellStrValue(assignmententryGridMd, "surname-edit", GridRow);
                    string guid = TMvUtil.GetGridCellStrValue(assignmententryGridMd, "guid", GridRow);
                    if ((guid == aGuid) && ((first_name != "") || (surname != ""))) {
                        resultStr = first_name + " " + surname;
                        break;
                    }
                    GridRow++;
                }
            }
            return resultStr;
        }
		/// <summary>
		/// Appends a staff row to the first year's grid. It then fills the new last row, addressed
		/// by RowCount, with names, personal code, number, title, initials and a new guid. Nothing
		/// is added when the grid is not found.
		/// </summary>
		public static bool SetAssignmet_Person(TBaseAppStorageUnit AppStorageUnit, string aFirstName, string aSurName, string aSSN, string aMNENumber, 
			int AuditorTypeId, [DefaultParameterValue(0)] int ComboBoxIndex) {
            bool resultBool = false;
            TGridMd assignmententryGridMd =
                (TGridMd)GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/").
					GetModelWithAddress("assignmentstaff-model-endless");
            if (assignmententryGridMd == null) {
            }
            else {
                assignmententryGridMd.AddRow();
                TMvUtil.SetGridCell(assignmententryGridMd, "first-name-edit", assignmententryGridMd.RowCount(), aFirstName);
                TMvUtil.SetGridCell(assignmententryGridMd, "surname-edit", assignmententryGridMd.RowCount(), aSurName);
                TMvUtil.SetGridCell(assignmententryGridMd, "perscode-edit", assignmententryGridMd.RowCount(), aSSN);
                TMvUtil.SetGridCell(assignmententryGridMd, "mneno-edit", assignmententryGridMd.RowCount(), aMNENumber);
                // Only auditor type ids 7 and 8 set a title text. Any other id leaves the title
                // cell at its column default.
                int _ilocalexpr = AuditorTypeId;
                switch (_ilocalexpr) {
                    case 7:
                        TMvUtil.SetGridCell(assignmententryGridMd, "titlevalue-position-strcombo", assignmententryGridMd.RowCount(), 
							"Registreret revisor");
                        break;
                    case 8:
                        TMvUtil.SetGridCell(assignmententryGridMd, "titlevalue-position-strcombo", assignmententryGridMd.RowCount(),
							"Statsautoriseret revisor");
                        break;
                }
                // Initials are the upper-cased first letters of first name and surname, so "ab"
                // and "cd" give "AC". UpdatePasswordOnUser later matches rows on this value.
                string signature = SysUtils.AnsiUpperCase(Elrevia.Delphi.Units.System.Copy(aFirstName, 1, 1) + 
					Elrevia.Delphi.Units.System.Copy(aSurName, 1, 1));
                TMvUtil.SetGridCell(assignmententryGridMd, "initials-edit", assignmententryGridMd.RowCount(), signature);
                // The fresh guid is the key that links this person to a budget hours column and to
                // GetAssignmetPersonFrGuid lookups.
                string AGuid = TAuditBasic.CreateGUID(false);
                TMvUtil.SetGridCell(assignmententryGridMd, "guid", assignmententryGridMd.RowCount(), AGuid);
            }
            return resultBool;
        }
		/// <summary>
		/// Decides whether the staff grid may be filled anew, and empties it when it may. The
		/// result is true, with the grid untouched, when storage or the model is missing or the
		/// grid has no rows. It is also true, after DeleteAllRows, for a single row with an empty
		/// first name or any rows while ConvertingFromOldFile. It is false when the grid holds a
		/// named person, or several rows, and no conversion is running.
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool CheckIfToSetAssignedtRoles(AssignmentEntryFormInfo Self, TBaseAppStorageUnit AppStorageUnit,
				[DefaultParameterValue(false)] bool ConvertingFromOldFile) {
            bool resultBool = true;
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            if (AuditStorageUnit != null) {
                TMvFormItemMd AssignmentEntryMd =
                    AuditStorageUnit.AuditManager.FindTreeItemMd(AssignmentEntryFormInfo.Instance, AssignmentEntryFormInfo.Instance.HardCodedFormId());
                TMvAssignmentEntryModel AssignmentEntryModel = GetAssignmentEntryModel(AssignmentEntryMd);
                if (AssignmentEntryModel != null) {
                    TGridMd gridMd = (TGridMd)AssignmentEntryModel.GetModelWithAddress("assignmentstaff-model-endless");
                    int noOfRows = gridMd.RowCount();
                    if (noOfRows == 1) {
                        string first_name = TMvUtil.GetGridCellStrValue(gridMd, "first-name-edit", gridMd.RowCount());
                        if ((first_name == "") || ConvertingFromOldFile) {
                            gridMd.DeleteAllRows();
                            resultBool = true;
                        }
                        else {
                            resultBool = false;
                        }
                    }
                    else if (noOfRows > 1) {
                        if (ConvertingFromOldFile) {
                            gridMd.DeleteAllRows();
                            resultBool = true;
                        }
                        else {
                            resultBool = false;
                        }
                    }
                }
            }
            return resultBool;
        }
		/// <summary>
		/// Adds nothing to the own-report page for this form.
		/// </summary>
		public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage) {
		}
		/// <summary>
		/// Report generation yields an empty data object for this form.
		/// </summary>
		public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings) {
			return new TReportGeneratorData();
		}
		/// <summary>
		/// Writes Password into the first staff row whose initials equal Signature. Later rows with
		/// the same initials are left unchanged, and nothing changes when no row matches or the
		/// grid is missing or empty.
		/// </summary>
		public static void UpdatePasswordOnUser(TBaseAppStorageUnit AppStorageUnit, string Signature, string Password) {
            TGridMd tmpGridMd = (TGridMd)GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/").GetModelWithAddress("assignmentstaff-model-endless");
            if ((tmpGridMd != null) && (tmpGridMd.RowCount() > 0)) {
                int GridRow = 1;
                int tmpRow = tmpGridMd.RowCount();
                int _count_ = tmpRow - GridRow + 1;
                while (_count_-- > 0) {
                    string initials = TMvUtil.GetGridCellStrValue(tmpGridMd, "initials-edit", GridRow);
                    if (initials == Signature) {
                        TMvUtil.SetGridCell(tmpGridMd, "password", GridRow, Password);
                        break;
                    }
                    GridRow++;
                }
            }
        }
		/// <summary>
		/// Forces the unit-level class constructor to run before this type is first used, so unit
		/// initialisation precedes any model creation.
		/// </summary>
		static TMvAssignmentEntryModel() {
			RuntimeHelpers.RunClassConstructor(typeof(Units.MvAssignmentEntryUnit).TypeHandle);
		}
		public TMvAssignmentEntryModel(TMvFormItemMd ItemMd) : base(ItemMd) {
        }
		/// <summary>
		/// Rebuilds the model from a stored XML element; the attribute ties this constructor to the
		/// CreateXml identifier.
		/// </summary>
		[TIdentifierAttribute("CreateXml")]
		public TMvAssignmentEntryModel(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(ModelNode.OptionalModelFlag.ImEmpty)] ModelNode.OptionalModelFlag ImplicitTag) : base(ModelElement, FileVersion, ImplicitTag) {
        }
		/// <summary>
		/// Returns null when the first year's assignment-entry model cannot be found. Callers other
		/// than UpdateAssignmentStaffInBudget and ConvertYear use the result without a null check.
		/// </summary>
		public static TGridMd GetBudgetGrid(TBaseAppStorageUnit AppStorageUnit) {
            ModelNode aModel = GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/");
            if (aModel != null) {
                return (TGridMd)aModel.GetModelWithAddress(cBudgetGrid);
            }
            else {
                return null;
            }
        }
		/// <summary>
		/// Makes the budget's person columns match the staff grid in two passes. First it removes
		/// guid columns whose guid no longer appears in the staff grid. Then it inserts a column
		/// for each staff row that lacks one. The staff grid is read from a fixed address under the
		/// first year, and nothing happens if either grid is missing.
		/// </summary>
		public static void UpdateAssignmentStaffInBudget(TBaseAppStorageUnit AppStorageUnit) {
            int Index;
            TGridMd assignmentEntryGridMd = GetBudgetGrid(AppStorageUnit);
            TGridMd staffEntryGridMd = MvUtilsUnit.TMvUtil.GetGridModel(AppStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
            if ((assignmentEntryGridMd != null) && (staffEntryGridMd != null)) {
                // Walks columns from last to first so that deleting one does not shift the indexes
                // still to be visited.
                for (Index = assignmentEntryGridMd.ModelCount() - 1; Index >= 0; Index--) {
                    if (assignmentEntryGridMd.GetModel(Index) is TGuidColMd) {
                        string Guid = assignmentEntryGridMd.GetModel(Index).Id;
                        if (!CheckIfGuidExists(staffEntryGridMd, Guid)) {
                            assignmentEntryGridMd.DeleteModel(Index, true);
                        }
                    }
                }
                for (Index = 0; Index <= staffEntryGridMd.RowCount() - 1; Index++) {
                    // Column 0 of the staff grid is its guid column, and its Index-th child is
                    // that row's guid. Example: with staff guids A, B, C and only B in the budget,
                    // A is inserted at 7 (B moves to 8), B is skipped and C goes in at 9, giving
                    // A, B, C in staff order.
                    InsertGuidColumn(assignmentEntryGridMd, Index, (staffEntryGridMd.GetModel(0).GetModel(Index) as TStrMd).Value);
                }
            }
        }
		/// <summary>
		/// Counts person columns as total columns minus the seven fixed ones, so a budget with 10
		/// columns reports 3 people. It expects the budget grid to exist.
		/// </summary>
		public static int NumberOfAssignmentStaffInBudget(TBaseAppStorageUnit AppStorageUnit) {
            return GetBudgetGrid(AppStorageUnit).ModelCount() - cColumnBeforeFirstAssignmentGuid;
        }
		/// <summary>
		/// Index is zero-based over person columns, so Index 0 reads column 7. With 9 columns,
		/// Index 1 returns column 8's guid and Index 2 returns "", because 9 is not greater than 9.
		/// </summary>
		public static string GetGuidForAssignmentStaffPerson(TBaseAppStorageUnit AppStorageUnit, int Index) {
            TGridMd gridMd = GetBudgetGrid(AppStorageUnit);
            if (gridMd.ModelCount() > (cColumnBeforeFirstAssignmentGuid + Index)) {
                return gridMd.GetModel(cColumnBeforeFirstAssignmentGuid + Index).Id;
            }
            else {
                return "";
            }
        }
		/// <summary>
		/// Sums every cell of the named budget column times MultiplyFactor. It formats the total
		/// with NoOfDecimals as both the minimum and maximum number of decimals. Cells 2.5 and 4
		/// with factor 100 give 650. The result is "" when the column is missing, and an
		/// OverflowException is raised as soon as the running total becomes NaN or infinite.
		/// </summary>
		public static string CalculateNamedColumn(TBaseAppStorageUnit AppStorageUnit, [In] string ColumnName, double MultiplyFactor, int NoOfDecimals) {
            double AccumulatedValue = 0;
            TGridMd gridMd = GetBudgetGrid(AppStorageUnit);
            string resultStr;
            ModelNode ColMd = default;
            if (gridMd.FindModel(ColumnName, ref ColMd, false)) {
                // Cells are cast to TFloatMd, so only float columns such as hours or cost can be
                // summed here.
                for (int Index = 0; Index <= ColMd.ModelCount() - 1; Index++) {
                    AccumulatedValue = AccumulatedValue + (((TFloatMd)ColMd.GetModel(Index)).Value * MultiplyFactor);
                    if (double.IsNaN(AccumulatedValue) || double.IsInfinity(AccumulatedValue)) throw new OverflowException();
                }
                resultStr = TFormatHandler.FormatNumber(AccumulatedValue, false, NoOfDecimals, NoOfDecimals, true, false);
            }
            else {
                resultStr = "";
            }
            return resultStr;
        }
		/// <summary>
		/// Recomputes one budget row's total hours and cost from its person columns. Row is
		/// one-based: cells are read at child Row - 1 and totals are written with SetGridCell at
		/// Row. Example: 3 hours at tariff 500 and 2 hours at tariff 800 give 5 hours and cost
		/// 3100.
		/// </summary>
		public static void CalculateBudgetRow(TBaseAppStorageUnit AuditStorageUnit, int Row) {
            int Index;
            TGridMd gridMd = GetBudgetGrid(AuditStorageUnit);
            double operationTotalHours = 0;
            double operationCost = 0;
            for (Index = 0; Index <= gridMd.ModelCount() - 1; Index++) {
                if (gridMd.GetModel(Index) is TGuidColMd) {
                    TFloatMd hoursMd;
                    hoursMd =(TFloatMd)gridMd.GetModel(Index).GetModel(Row - 1);
                    // Zero-hour cells add nothing, so the person lookup for the tariff is made
                    // only for cells with hours.
                    if (hoursMd.Value != 0) {
                        TAssignmentPerson assignmentPerson;
                        TSignatureFrame.
							AssignmentstaffSignersFromGuid( AuditStorageUnit, gridMd.GetModel(Index).Id, out assignmentPerson);
                        double tariff = assignmentPerson.Tariff;
                        operationTotalHours = operationTotalHours + hoursMd.Value;
                        // Each running sum is checked after each step so that a NaN or infinite
                        // total raises OverflowException instead of being stored.
                        if (double.IsNaN(operationTotalHours) || double.IsInfinity(operationTotalHours)) throw new OverflowException();
                        operationCost = operationCost + (hoursMd.Value * tariff);
                        if (double.IsNaN(operationCost) || double.IsInfinity(operationCost)) throw new OverflowException();
                    }
                }
            }
            TMvUtil.SetGridCell(gridMd, cBudgetOperationHours, Row, operationTotalHours);
            TMvUtil.SetGridCell(gridMd, cBudgetOperationCost, Row, operationCost);
        }
		/// <summary>
		/// Linear scan of the staff grid's "guid" column. The result is false when that column is
		/// missing or no cell equals Guid.
		/// </summary>
		private static bool CheckIfGuidExists(TGridMd aGridMd, string Guid) {
            bool resultBool = false;
            ModelNode gridColMd = default;
            if (aGridMd.FindModel("guid", ref gridColMd, false)) {
                for (int Index = 0; Index <= gridColMd.ModelCount() - 1; Index++) {
                    string value = ((TStrMd)gridColMd.GetModel(Index)).Value;
                    if (value == Guid) {
                        resultBool = true;
                        break;
                    }
                }
            }
            return resultBool;
        }
		/// <summary>
		/// Replaces all budget rows with the operations listed in Budget.xml in the executable's
		/// folder. The file is loaded with whitespace preserved. Only each row's "code" and
		/// "operation" children are copied into the code and text cells, and the other columns keep
		/// their defaults. If the file has no metadata or data element, the grid is left with no
		/// rows.
		/// </summary>
		public static void UpdateBudgetRowsFromTemplate(TBaseAppStorageUnit AppStorageUnit) {
            TGridMd gridMd = GetBudgetGrid(AppStorageUnit);
            while (gridMd.RowCount() > 0) gridMd.DeleteRow(0);
            IXMLDocument xmlDoc = new TXMLDocument(null);
            xmlDoc.SetOptions(0);
            xmlDoc.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
            xmlDoc.LoadFromFile(SysUtils.ExtractFilePath(Forms.Application.ExeName) + "Budget.xml");
            IXMLNode rootNode = xmlDoc.GetDocumentElement();
            IXMLNode metadataNode = rootNode.GetChildNodes().FindNode("metadata");
            if (metadataNode != null) {
                IXMLNode AppVersionNode = metadataNode.GetChildNodes().FindNode("app-version");
                string AppVersion;
                if (AppVersionNode != null) {
                    AppVersion = AppVersionNode.GetText();
                }
                else {
                    AppVersion = "";
                }
                IXMLNode FileVersionNode = metadataNode.GetChildNodes().FindNode("file-version");
                string FileVersion;
                if (FileVersionNode != null) {
                    FileVersion = FileVersionNode.GetText();
                }
                else {
                    FileVersion = "";
                }
                IXMLNode dataNode = rootNode.GetChildNodes().FindNode("data");
                if (dataNode != null) {
                    // Starts at the first "row" child and follows siblings, skipping non-element
                    // nodes and elements with other names, so each row element adds exactly one
                    // grid row.
                    IXMLNode rowXmlNode = dataNode.GetChildNodes().FindNode("row");
                    if (rowXmlNode != null) {
                        do {
                            if ((rowXmlNode.GetNodeType() == TNodeType.ntElement)
								&& (rowXmlNode.GetLocalName() == "row")) {
                                gridMd.AddRow();
                                string txtVal;
                                ModelNode cellMd = default;
                                if (gridMd.FindModel(cBudgetOperationCode, ref cellMd, false)) {
                                    txtVal = rowXmlNode.GetChildNodes().FindNode(cBudgetOperationCode).GetText();
                                    // cellMd first holds the column that FindModel found and is
                                    // then replaced by that column's cell for the new row, at
                                    // zero-based index RowCount - 1. The next FindModel call sets
                                    // cellMd again.
                                    cellMd = cellMd.GetModel(gridMd.RowCount() - 1);
                                    ((TStrMd)cellMd).Value = txtVal;
                                }
                                if (gridMd.FindModel(cBudgetOperationText, ref cellMd, false)) {
                                    txtVal = rowXmlNode.GetChildNodes().FindNode("operation").GetText();
                                    cellMd = cellMd.GetModel(gridMd.RowCount() - 1);
                                    ((TStrMd)cellMd).Value = txtVal;
                                }
                            }
                            rowXmlNode = rowXmlNode.NextSibling();
                        } while (rowXmlNode != null) ;
                    }
                }
            }
        }
		/// <summary>
		/// Prepares a budget for a new year: start and end go back to their column defaults, each
		/// row's cost is copied into cost-last-year, and every person hours cell is set to 0. Code,
		/// text, total hours and cost keep their values until CalculateBudgetRow runs again, and
		/// nothing happens when the budget grid is missing.
		/// </summary>
		public static void ConvertYear(TBaseAppStorageUnit AppStorageUnit) {
            int Index, colIdx;
            TGridMd gridMd = GetBudgetGrid(AppStorageUnit);
            if (gridMd != null) {
                TColMd startColMd = (TColMd)gridMd.GetModelWithAddress(cBudgetOperationStart);
                TColMd endColMd = (TColMd)gridMd.GetModelWithAddress(cBudgetOperationEnd);
                TColMd costColMd = (TColMd)gridMd.GetModelWithAddress(cBudgetOperationCost);
                TColMd costLastYearColMd = (TColMd)gridMd.GetModelWithAddress(cBudgetOperationCostLastYear);
                for (Index = 0; Index <= gridMd.RowCount() - 1; Index++) {
                    ((TStrMd)startColMd.get_Value(Index)).Value = ((TStrMd)startColMd.DefaultValue).Value;
                    ((TStrMd)endColMd.get_Value(Index)).Value = ((TStrMd)endColMd.DefaultValue).Value;
                    ((TFloatMd)costLastYearColMd.get_Value(Index)).Value = ((TFloatMd)costColMd.get_Value(Index)).Value;
                    for (colIdx = 0; colIdx <= gridMd.ModelCount() - 1; colIdx++) {
                        if (gridMd.GetModel(colIdx) is TGuidColMd) {
                            ((TFloatMd)gridMd.GetModel(colIdx).GetModel(Index)).Value = 0;
                        }
                    }
                }
            }
        }
		/// <summary>
		/// Inserts a person column only if no column with that guid id exists yet, so repeated
		/// syncs do not add duplicates. The column goes at 7 + Index, and its cells are float hours
		/// that start at 0.
		/// </summary>
		private static void InsertGuidColumn(TGridMd aGridMd, int Index, string Guid) {
            ModelNode dummy = default;
            if (!aGridMd.FindModel(Guid, ref dummy, false)) {
                aGridMd.InsertColumn(cColumnBeforeFirstAssignmentGuid + Index, new TGuidColMd(Guid, new TFloatMd(cBudgetPersonHours, 0)));
            }
        }
	}
}
