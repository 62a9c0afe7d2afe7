/*
 * Defines the fundamental-data form model of an audit. PageFactory fills the model with client,
 * address, phone, share and registration fields, a top panel, and grids for shareholders, owners,
 * authorized signatories, real owners and a service checklist. Static helpers find a stored
 * instance of this model through a lowercased path key, then append or update grid rows or prune
 * real-owner rows. Those helpers depend on the grid names and column order that PageFactory
 * creates, since several read cells by column position. The remaining statics map combo indexes to
 * sales and employee bands, raise or clear validation warnings, and test whether a company type is
 * stored.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace MvFundamentalDataUnit
{
	[Elrevia.Delphi.TUnitName("MvFundamentalDataUnit")]
	public partial class TMvFundamentalDataModel : AuditFormMdUnit.TAuditFormMd 
	{
		/// <summary>
		/// Finds or creates the two-column grid at GridListAddress under aModel, then appends one
		/// row whose label cell holds LabelText; the checkbox column defaults to false. Repeated
		/// calls with the same address reuse the grid, so each call adds exactly one row.
		/// </summary>
		internal void EstablishListFactory(MvModelUnit.ModelNode aModel, string GridListAddress, string LabelText)
		{
			MvModelUnit.TGridMd grid;
			MvModelUnit.ModelNode labelCell;
			MvModelUnit.IAddress address = new MvModelUnit.TAddress();
			// The address object is used twice: first to look up the grid under aModel, then to
			// address a cell inside that grid.
			address.SetPath(GridListAddress);
			// The as-cast gives null both when nothing is found at the address and when the node
			// found is not a grid; in either case a new grid is built.
			grid = aModel.GetModelWithAddress(address) as MvModelUnit.TGridMd;
			if (grid == null)
			{
				grid = new MvModelUnit.TGridMd(GridListAddress);
				// The column templates carry the creating call's LabelText as their default
				// string, but every row's label is still set explicitly below.
				grid.AddModel(new MvModelUnit.TColMd("labeltext", new MvModelUnit.TStrMd("", LabelText)), true);
				grid.AddModel(new MvModelUnit.TColMd("chkbox", new MvModelUnit.TBoolMd("", false, true)), true);
				aModel.AddModel(grid, true);
			}
			// After AddRow the row count is the new total, and that number becomes the path index:
			// on the third call the path is labeltext[3].
			grid.AddRow();
			address.SetPath("labeltext[" + Elrevia.Vcl.Units.SysUtils.IntToStr(grid.RowCount()) + "]");
			// The cell is cast to TStrMd because the labeltext column was created with a string
			// template.
			labelCell = grid.GetModelWithAddress(address);
			((MvModelUnit.TStrMd)labelCell).Value = LabelText;
		}
		
		public TMvFundamentalDataModel GetFundamentalModel()
		{
			return this;
		}
		
		/// <summary>
		/// Builds the form's whole field tree on this model: top-panel entries, flat fields keyed
		/// by name, four grids each seeded with one empty row, and the service checklist.
		/// </summary>
		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			// self is this model viewed as a ModelNode, so AddModel below attaches each field
			// directly to it.
			MvModelUnit.ModelNode self = this;
			// The basic top panel gets the caption and a guide text, which is looked up by the
			// item's GuideTextNumber among the customer override messages.
			TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber));
			// The approval section and both sign-and-date sections start with empty names and a
			// zero date. DeleteOldRealOwner also treats a zero date as unset.
			TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)(0));
			TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)(0), false);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)(0), false);
			// The flat string fields for client, address and contact data all start empty.
			self.AddModel(new MvModelUnit.TStrMd("clientnumber-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("firmname-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("corporate-idno-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("company-type-combo", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("contact-person-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("address-street-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("address-street-2-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("address-zipcode-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("address-town-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("address-country-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("email-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("web-addr-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("telephone-prefix-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("telephone-ac-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("telephone-number-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("telephone-ext-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("cellphone-prefix-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("cellphone-ac-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("cellphone-number-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("cellphone-ext-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("fax-prefix-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("fax-ac-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("fax-number-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("fax-ext-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("authorized-signatory-1-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("authorized-signatory-2-edit", ""), true);
			// This date field is created without an explicit initial value, unlike the other date
			// fields, which pass zero.
			self.AddModel(new MvModelUnit.TDateMd("date-of-registration-dateedit"), true);
			self.AddModel(new MvModelUnit.TStrMd("parent-domicile-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("parent-company-idno-edit", ""), true);
			// The numeric share fields start at 0.0 or 0.
			self.AddModel(new MvModelUnit.TFloatMd("nominal-value-edit", 0.0), true);
			self.AddModel(new MvModelUnit.TFloatMd("share-participation-value", 0.0), true);
			self.AddModel(new MvModelUnit.TIntMd("no-of-a-shares-intedit", 0), true);
			self.AddModel(new MvModelUnit.TIntMd("no-of-a-votes-intedit", 0), true);
			self.AddModel(new MvModelUnit.TIntMd("no-of-b-shares-intedit", 0), true);
			self.AddModel(new MvModelUnit.TIntMd("no-of-b-votes-intedit", 0), true);
			self.AddModel(new MvModelUnit.TStrMd("sales-interval-combo", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("employee-interval-combo", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("business-code-edit", ""), true);
			// Import metadata follows: import date, source application, file name, import form and
			// checksum, then the closing-account import markers.
			self.AddModel(new MvModelUnit.TDateMd("date-of-file-import-dateedit", (TDateTime)(0)), true);
			self.AddModel(new MvModelUnit.TStrMd("application-name-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("file-name-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("importform-of-acc-data", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("file-checksum", ""), true);
			self.AddModel(new MvModelUnit.TBoolMd("closing-acc_rowmanager-file-import-executedbybk", false, true), true);
			self.AddModel(new MvModelUnit.TDateMd("closing-acc-rowmanager-date-of-file-import-dateedit", (TDateTime)(0)), true);
			self.AddModel(new MvModelUnit.TDateMd("closing-acc-accmanager-date-of-file-import-dateedit", (TDateTime)(0)), true);
			self.AddModel(new MvModelUnit.TDateMd("closing-acc-fundamentaldata-date-of-file-import-dateedit", (TDateTime)(0)), true);
			self.AddModel(new MvModelUnit.TStrMd("closing-acc-file-name-edit", ""), true);
			// The shareholder grid has seven columns and is seeded with one empty row before it is
			// attached.
			MvModelUnit.TGridMd shareholderGrid;
			shareholderGrid = new MvModelUnit.TGridMd("stock-and-shareholders");
			shareholderGrid.AddModel(new MvModelUnit.TColMd("firstname", new MvModelUnit.TStrMd("", "")), true);
			shareholderGrid.AddModel(new MvModelUnit.TColMd("last_companyname", new MvModelUnit.TStrMd("", "")), true);
			shareholderGrid.AddModel(new MvModelUnit.TColMd("ssn", new MvModelUnit.TStrMd("", "")), true);
			shareholderGrid.AddModel(new MvModelUnit.TColMd("a-share-amount", new MvModelUnit.TIntMd("", 0)), true);
			shareholderGrid.AddModel(new MvModelUnit.TColMd("a-share-votes", new MvModelUnit.TIntMd("", 0)), true);
			shareholderGrid.AddModel(new MvModelUnit.TColMd("b-share-amount", new MvModelUnit.TIntMd("", 0)), true);
			shareholderGrid.AddModel(new MvModelUnit.TColMd("b-share-votes", new MvModelUnit.TIntMd("", 0)), true);
			shareholderGrid.AddRow();
			self.AddModel(shareholderGrid, true);
			// grid is reused for the next three grids, and each is added to self before the
			// variable is reassigned.
			MvModelUnit.TGridMd grid;
			// Owners columns, in order: name, ssn, function, startdate, enddate. SetOwner_Person
			// fills them by column name.
			grid = new MvModelUnit.TGridMd("owners");
			grid.AddModel(new MvModelUnit.TColMd("name", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("ssn", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("function", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("startdate", new MvModelUnit.TDateMd("startdate", (TDateTime)(0))), true);
			grid.AddModel(new MvModelUnit.TColMd("enddate", new MvModelUnit.TDateMd("enddate", (TDateTime)(0))), true);
			grid.AddRow();
			self.AddModel(grid, true);
			// The authorized-signatory grid has the owners layout without ssn.
			// SetAuthorizedsignatory_Person fills it by column name.
			grid = new MvModelUnit.TGridMd("authorizedsignatory");
			grid.AddModel(new MvModelUnit.TColMd("name", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("function", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("startdate", new MvModelUnit.TDateMd("startdate", (TDateTime)(0))), true);
			grid.AddModel(new MvModelUnit.TColMd("enddate", new MvModelUnit.TDateMd("enddate", (TDateTime)(0))), true);
			grid.AddRow();
			self.AddModel(grid, true);
			self.AddModel(new MvModelUnit.TStrMd("termsauthorizedsignatory", ""), true);
			// Column order matters here: SetRealOwner, SetEmptyRealOwner and DeleteOldRealOwner
			// read cells by position, with id at 0, name at 1, startdate at 4 and enddate at 5.
			grid = new MvModelUnit.TGridMd("realowners");
			grid.AddModel(new MvModelUnit.TColMd("id", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("name", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("ownership", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("votingrights", new MvModelUnit.TStrMd("", "")), true);
			grid.AddModel(new MvModelUnit.TColMd("startdate", new MvModelUnit.TDateMd("startdate", (TDateTime)(0))), true);
			grid.AddModel(new MvModelUnit.TColMd("enddate", new MvModelUnit.TDateMd("enddate", (TDateTime)(0))), true);
			grid.AddRow();
			self.AddModel(grid, true);
			// The integer totals for A and B share amounts and votes start at zero.
			self.AddModel(new MvModelUnit.TIntMd("a-share-amount-sum", 0), true);
			self.AddModel(new MvModelUnit.TIntMd("a-share-votes-sum", 0), true);
			self.AddModel(new MvModelUnit.TIntMd("b-share-amount-sum", 0), true);
			self.AddModel(new MvModelUnit.TIntMd("b-share-votes-sum", 0), true);
			self.AddModel(new MvModelUnit.TStrMd("bookkeeping-agency-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("consult-edit", ""), true);
			self.AddModel(new MvModelUnit.TStrMd("Telephone-edit", ""), true);
			// All five calls share one address, so the first call creates the checklist grid and
			// each call adds one row. The result is five labelled rows with unchecked boxes.
			EstablishListFactory(self, "establishlist-endless", "Bogføring");
			EstablishListFactory(self, "establishlist-endless", "Regnskabsafslutning");
			EstablishListFactory(self, "establishlist-endless", "Opstilling af regnskab");
			EstablishListFactory(self, "establishlist-endless", "Skatteregnskab");
			EstablishListFactory(self, "establishlist-endless", "Indberetning af moms og løn mv");
		}
		
		/// <summary>
		/// Fetches this model from app storage by a key made of aYear, the group string, a slash
		/// and the hard-coded form id, lowercased as a whole. With aYear "/root/years[1]/" the key
		/// starts with that prefix followed directly by the group string. The cast requires the
		/// stored model to be of this class.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TMvFundamentalDataModel GetFundamentalModel(FormGroupKey Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear)
		{
			return (TMvFundamentalDataModel)MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + Self.HardCodedFormId()));
		}
		
		/// <summary>
		/// Resolves the storage unit and year string from the navigation item, then delegates to
		/// the keyed overload.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TMvFundamentalDataModel GetFundamentalModel(FormGroupKey Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
		{
			return GetFundamentalModel(Self, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr());
		}
		
		/// <summary>
		/// Maps a sales-interval index to its band text. Index 0 gives an empty string and 1 to 8
		/// give the bands from below 1 MDKK to above 499 MDKK. Any other index, negatives included,
		/// returns false with Text emptied.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool GetSalesInterval(FormGroupKey Self, int Index, ref string Text)
		{
			bool result = true;
			switch (Index)
			{
				case 0:
					Text = "";
					break;
				case 1:
					Text = "< 1 MDKK";
					break;
				case 2:
					Text = "1 - 2 MDKK";
					break;
				case 3:
					Text = "2 - 4 MDKK";
					break;
				case 4:
					Text = "5 - 9 MDKK";
					break;
				case 5:
					Text = "10 - 49 MDKK";
					break;
				case 6:
					Text = "50 - 99 MDKK";
					break;
				case 7:
					Text = "100 - 499 MDKK";
					break;
				case 8:
					Text = "> 499 MDKK";
					break;
				default:
					result = false;
					Text = "";
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same scheme as GetSalesInterval for employee counts. Index 0 is empty, 1 to 8
		/// run from 0 - 4 up to &gt; 499, and any other index returns false with Text cleared.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool GetEmployeeInterval(FormGroupKey Self, int Index, ref string Text)
		{
			bool result = true;
			switch (Index)
			{
				case 0:
					Text = "";
					break;
				case 1:
					Text = "0 - 4";
					break;
				case 2:
					Text = "5 - 9";
					break;
				case 3:
					Text = "10 - 19";
					break;
				case 4:
					Text = "20 - 49";
					break;
				case 5:
					Text = "50 - 99";
					break;
				case 6:
					Text = "100 - 199";
					break;
				case 7:
					Text = "200 - 499";
					break;
				case 8:
					Text = "> 499";
					break;
				default:
					result = false;
					Text = "";
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Writes a person into the owners grid of the model stored under /root/years[1]/. The
		/// cells at row index RowCount() get the joined first and last name, SSN, function and
		/// dates, and then a row is appended. Unlike the other setters, it uses the shared
		/// FormGroupKey instance instead of a parameter. The result is default(bool), so it returns
		/// false on every path.
		/// </summary>
		public static bool SetOwner_Person(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aFirstName, string aSurName, string aSSN, string aFunction, TDateTime aStartDate, TDateTime aEndDate)
		{
			MvModelUnit.TGridMd grid;
			grid = (MvModelUnit.TGridMd)GetFundamentalModel(TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("owners");
			// When the model has no owners node, the cast yields null and nothing is written.
			if (grid != null)
			{
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "name", grid.RowCount(), aFirstName + " " + aSurName);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "ssn", grid.RowCount(), aSSN);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "function", grid.RowCount(), aFunction);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "startdate", grid.RowCount(), aStartDate);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "enddate", grid.RowCount(), aEndDate);
				// Here the row is appended after the writes, the reverse of the order in
				// SetRealOwner.
				grid.AddRow();
			}
			bool result = default(bool);
			return result;
		}
		
		/// <summary>
		/// Follows the SetOwner_Person pattern for the authorized-signatory grid, without an SSN,
		/// and also returns false on every path.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool SetAuthorizedsignatory_Person(FormGroupKey Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aFirstName, string aSurName, string aFunction, TDateTime aStartDate, TDateTime aEndDate)
		{
			MvModelUnit.TGridMd grid;
			grid = (MvModelUnit.TGridMd)GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("authorizedsignatory");
			if (grid != null)
			{
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "name", grid.RowCount(), aFirstName + " " + aSurName);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "function", grid.RowCount(), aFunction);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "startdate", grid.RowCount(), aStartDate);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "enddate", grid.RowCount(), aEndDate);
				grid.AddRow();
			}
			bool result = default(bool);
			return result;
		}
		
		/// <summary>
		/// Adds or updates a real owner, keyed by id, in the model stored under /root/years[1]/.
		/// The loop compares column 0 of each row with aId. At the first match it updates the name,
		/// start date and end date and then stops; ownership and voting rights are left unchanged.
		/// With no match, a row is appended and its cells are set by column name. Returns false on
		/// every path.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool SetRealOwner(FormGroupKey Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aId, string aFirstName, string aSurName, TDateTime aStartDate, TDateTime aEndDate)
		{
			MvModelUnit.TGridMd grid;
			int row;
			bool found;
			grid = (MvModelUnit.TGridMd)GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners");
			found = false;
			row = 0;
			// The loop ends at the first match or after the last row; GetCell indexes rows from 0
			// here.
			while (!(found) && row < grid.RowCount())
			{
				// A WStrCmp result of 0 means the stored id equals aId, so an empty aId matches a
				// seeded row whose id is still empty.
				if (Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd)grid.GetCell(0, row)).Value, aId) == 0)
				{
					((MvModelUnit.TStrMd)grid.GetCell(1, row)).Value = aFirstName + " " + aSurName;
					((MvModelUnit.TDateMd)grid.GetCell(4, row)).Value = aStartDate;
					((MvModelUnit.TDateMd)grid.GetCell(5, row)).Value = aEndDate;
					found = true;
				}
				row++;
			}
			if (!found)
			{
				// AddRow runs before the writes, so RowCount() already includes the new row when
				// its cells are addressed.
				grid.AddRow();
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "id", grid.RowCount(), aId);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "name", grid.RowCount(), aFirstName + " " + aSurName);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "startdate", grid.RowCount(), aStartDate);
				MvUtilsUnit.TMvUtil.SetGridCell(grid, "enddate", grid.RowCount(), aEndDate);
			}
			bool result = default(bool);
			return result;
		}

		/// <summary>
		/// Removes every real-owner row whose id is empty. It walks from the last row to the first,
		/// so a deletion never shifts a row not yet visited. For example, ids "", "A", "" lose
		/// index 2 and then index 0, leaving "A". With an empty grid, row starts at -1 and the loop
		/// is skipped.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static void SetEmptyRealOwner(FormGroupKey Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			int row;
			MvModelUnit.TGridMd grid;
			grid = (MvModelUnit.TGridMd)GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners");
			row = grid.RowCount() - 1;
			if (row >= 0)
			{
				do
				{
					if (Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd)grid.GetCell(0, row)).Value, "") == 0)
					{
						grid.DeleteRow(row);
					}
					row--;
				} while (!(row < 0));
			}
		}

		/// <summary>
		/// Deletes real-owner rows whose end date is set (above zero) and earlier than
		/// StartFinancialDate. A zero end date counts as open, so that row stays, and an end date
		/// equal to StartFinancialDate also stays because the comparison is strict. The walk runs
		/// backwards for the same reason as in SetEmptyRealOwner.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static void DeleteOldRealOwner(FormGroupKey Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TDateTime StartFinancialDate)
		{
			int row;
			MvModelUnit.TGridMd grid;
			grid = (MvModelUnit.TGridMd)GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners");
			row = grid.RowCount() - 1;
			if (row >= 0)
			{
				do
				{
					TDateTime endDate;
					endDate = ((MvModelUnit.TDateMd)grid.GetCell(5, row)).Value;
					if (endDate > (TDateTime)(0) && endDate < StartFinancialDate)
					{
						grid.DeleteRow(row);
					}
					row--;
				} while (!(row < 0));
			}
		}

		/// <summary>
		/// Updates two warning entries for this form in the error registry of the given storage.
		/// The first is raised when either the start or the end of financial year 1 is empty: the
		/// ternary yields 1 in that case, and != 0 turns that into true. The second is raised when
		/// the company id number is empty. Each call passes a TExecuteMvForm for this form's id
		/// along with its texts.
		/// </summary>
		public static void AuditErrorsControles(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{BCC8605C-77D5-426B-AF69-934EFE931C28}", TMvFundamentalDataModel.FormGroupKey.Instance.HardCodedFormId(), (Elrevia.Delphi.Units.System.WStrCmp(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, 1), "") != 0 && Elrevia.Delphi.Units.System.WStrCmp(CompDataUnit.TCompData.GetEndFinancialYear(AppStorageUnit, 1), "") != 0 ? 0 : 1) != 0, ErrorRegistrationUnit.TValidationControlType.vcWarning, "Regnskabsår mangler.", "For at kunne gennemføre revisionen skal der oprettes et regnskabsår", new NavigationViewTypesUnit.TExecuteMvForm(TMvFundamentalDataModel.FormGroupKey.Instance.HardCodedFormId()));
			ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{4F72A12C-0592-46F1-A510-B18395D58D7B}", TMvFundamentalDataModel.FormGroupKey.Instance.HardCodedFormId(), (Elrevia.Delphi.Units.System.WStrCmp(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), "") == 0 ? 1 : 0) != 0, ErrorRegistrationUnit.TValidationControlType.vcWarning, "Klientnr. mangler.", "CVR-nr mangler", new NavigationViewTypesUnit.TExecuteMvForm(TMvFundamentalDataModel.FormGroupKey.Instance.HardCodedFormId()));
		}
		
		/// <summary>
		/// Returns true when no company type is stored. The inner comparison with Aktieselskab is
		/// true on both branches, so the expression reduces to the negation of companyType being
		/// non-empty, and the initial true is always overwritten.
		/// </summary>
		public static bool TestIfCompanyNOTChoosen(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result;
			string companyType;
			result = true;
			companyType = CompDataUnit.TCompData.GetCompanyType(AppStorageUnit);
			result = (Elrevia.Delphi.Units.System.WStrCmp(companyType, "") != 0 && (Elrevia.Delphi.Units.System.WStrCmp(companyType, "Aktieselskab") != 0 || Elrevia.Delphi.Units.System.WStrCmp(companyType, "Aktieselskab") == 0)) == false;
			return result;
		}

		/// <summary>
		/// Creates a model for a navigation item. This constructor adds no fields itself.
		/// </summary>
		public TMvFundamentalDataModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}

		/// <summary>
		/// Rebuilds the model from a stored XML element and file version, passing every argument to
		/// the base class unchanged.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateXml")]
		public TMvFundamentalDataModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.ModelNode.OptionalModelFlag aFlag = default(MvModelUnit.ModelNode.OptionalModelFlag)) : base(ModelElement, FileVersion, aFlag)
		{
		}
	}
}
