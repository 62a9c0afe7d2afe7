/*
 * Prints report lines in which each line groups account items, using one of two column layouts.
 * TSRegnskapReportItem.DoReport walks its Accounts list and asks each TAccountItem to print its
 * own row. It then prints a summary row for the line and adds the line's totals to running sums
 * that the caller passes by ref. When Show_UB is set, rows print a per-year value array (UBList)
 * across Num_Of_Years+1 columns. Otherwise rows print balances, movement, derived differences and,
 * for items, a percentage change. Each line's output is bracketed by NoPgBreakBegin and
 * NoPgBreakEnd.
 */
namespace ReSRegnskap
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	using AccountAnalysisTreeItemUnit;
	using FormatListUnit;
	using CyveviaFormattingUnit;
	using CyveviaRowFrameUnit;
	using FrameUnit;
	using CyveviaFrameUnit;
	using RowFrameUnit;
	using AuditPrint;
	using CyveviaRecordUnit;
	using CYVEVIAAssert;
	using Format_R_Unit;
	using ReportTypesUnit;
	using QueryAssert;
	using AccountsManagerUnit;
	using LicenseUIUnit;
	using LicenseUnit;
	using logging;
	using AuditAppUnit;
	using MvCustomerDataUnit;
	using NavigationStackUnit;
	using RunTime1_0_2_X;
	using AuditViewUnit;
	using WpfViewFactoryUnit;
	using ImportControlModelUnit;
	using CYVEVIAConstants;
	using MEPGUI;
	using InfoMessageForm;
	using FormActionUnit;
	using AuditModelManagerUnit;
	using AuditMapperUnit;
	using SimpleCheckoutUnit;
	using PrintHandlerIntfUnit;
	using CyveviaPrintManagerUnit;
	using TemplateManagementUnit;
	using UtilFunctionsUnit;
	using HintWrapUnit;
	using FindTaskUnit;
	using InfoMessageFormReport;
	using ReportFunctionsUnit;
	using MvPrintHandlerIntfUnit;
	using MvViewUnit;
	using AksjonærHjelpForm;
	using AkRegConnector;
	using RS1138_abstr_arvFrameUnit;
	using ErrorConsts;
	using CyveviaDescriptionForm;
	using Cyvevia.System;
	using InhouseDataAccess;
	using AppPluginInterface;
	using AuditAddIns;
	using AddInAccountsManagerPluginInterface;
	using ExportToAddInIntfUnit;
	using MvUtilFunctionsUnit;
	using WinApp;
	using MovableFormUnit;
	using LabeledAppId;
	using WritePeriodSettingsFormUnit;
	using DateTimePickerEnhancerUnit;
	using ApplicationModesUnit;
	using CYVEVIAFunctions;
	using AuditUtils;
	using ViewFactoryUnit;
	using CYVEVIAFunctionsMultiView;
	using AccountsForm;
	using InhouseRS001Connector;
	using CyveviaHintWrapUnit;
	using MvAuditOptionsUnit;
	using ExplorerFormUnit;
	using CYVEVIALocalization;
	using MvOptionsFormInterfaceUnit;
	using CYVEVIAStatus;
	using que;

	public partial class TAccountLedgerItem
	{
		public int AccountUniqueID;
		public double Ledger;
		/// <summary>
		/// Free and the class-level helpers below delegate to TObjectHelper; the static helpers
		/// take the metaclass as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(AccountLedgerItemMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(AccountLedgerItemMeta Self, String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(AccountLedgerItemMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(AccountLedgerItemMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(AccountLedgerItemMeta Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(AccountLedgerItemMeta Self, String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(AccountLedgerItemMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the ReSRegnskap unit's type initializer to run before this type is first used.
		/// </summary>
		static TAccountLedgerItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ReSRegnskap.Units.ReSRegnskap).TypeHandle);
		}
	}

	public partial class TSRegnskapReportItem
	{
		public int LineId;
		public string LineName;
		/// <summary>
		/// Holds TAccountItem entries; DoReport casts each element to that type.
		/// </summary>
		public TList Accounts;
		/// <summary>
		/// Creates Accounts here, so the list exists before DoReport or any caller adds items.
		/// </summary>
		public TSRegnskapReportItem()
		{
			Accounts = new TList();
		}

		/// <summary>
		/// Sum_LE, Sum_IB and Sum_UB accumulate across several lines and change only when this line
		/// has accounts. In Show_UB mode LE stays 0, so Sum_LE gains nothing from this line.
		/// </summary>
		public void DoReport(TSRegnskapReport Report, ref double Sum_LE, ref double Sum_IB, ref double Sum_UB, bool Show_UB, int Num_Of_Years)
		{
			int Tall;
			int i;
			int _to;
			double LE;
			double IB;
			TAccountItem Item;
			double[] UBList = null;
			// One number format shared by every NumberPrint in this method.
			TFormatFloat NF = new TFormatFloat(TShowZero.szVisAlleNuller, TShowThousandOptions.tsVisNoentusenSkilletegn2, "", false, TDecimalSeparator.dsPunktum, 2, 2, TFormatFloat.FloatFormatKind.ffZero);
			string Font = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afUnderForstaUtbrett);
			LE = 0;
			IB = 0;
			double UB = 0;
			Report.NoPgBreakBegin();
			// Loops i from 0 to Count-1; _to is bumped to Count so that the do-while stops after
			// the last index, and the whole loop is skipped when Accounts is empty.
			_to = Accounts.Count - 1;
			i = 0;
			if (_to >= i)
			{
				_to++;
				do
				{
					Item = (TAccountItem)(Accounts[i]);
					// The item prints its own row before its values are added to the line totals.
					Item.DoReport( Report, Show_UB, Num_Of_Years );
					if (Show_UB)
					{
						// Array.Resize keeps existing elements, so the per-year sums carry over
						// from earlier items. On the first item it creates a zero-filled array
						// from null. The Max call keeps the length from going negative.
						System.Array.Resize( ref UBList, System.Math.Max( Num_Of_Years + 1, 0 ) );
						for (Tall = 0; Tall <= Num_Of_Years; Tall++)
						{
							// Each Item.UBList needs at least Num_Of_Years+1 entries. Example:
							// items {100, 80} and {50, 20} with Num_Of_Years 1 give UBList {150,
							// 100}, so UB is 150 and IB is 100.
							UBList[Tall] = UBList[Tall] + Item.UBList[Tall];
						}

						UB = UBList[0];
						// IB is taken from index 1 only when at least one extra year exists;
						// otherwise it stays 0.
						if (Num_Of_Years > 0)
							IB = UBList[1];

						Report.NewRow( TRowSpacing.rsStandard, 3, null );
					} //end if
					else
					{
						// In this layout the totals are plain running sums of the items' Movement,
						// OpeningBalance and ClosingBalance.
						LE = LE + Item.Movement;
						IB = IB + Item.OpeningBalance;
						UB = UB + Item.ClosingBalance;
						Report.NewRow( TRowSpacing.rsStandard, 3, null );
					} //end
					// Adds a second, larger row advance after every item, whichever layout is
					// used.
					Report.NewRow( TRowSpacing.rsStandard, 6, null );
					i++;
				} 
				while (! (i == _to)); //end do-while
			} //end if

			// With no accounts, nothing is printed and the caller's sums stay unchanged; only the
			// page-break bracket is opened and closed.
			if (Accounts.Count > 0)
			{
				// Names shorter than 40 characters print in full, and a null name counts as length
				// 0. Longer names are cut to their first 36 characters plus "...", which gives 39
				// characters.
				if ( ( LineName == null ? 0 : LineName.Length ) < 40 )
				{
					// Blank text at positions 0, 27 and 42 fills the columns around the line name
					// printed at 12.
					Report.TextPrint( " ", 0, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
					Report.TextPrint( LineName, 12, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
					Report.TextPrint( " ", 27, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
					Report.TextPrint( " ", 42, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
				} //end if
				else
				{
						Report.TextPrint( " ", 0, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
						Report.TextPrint( LineName.Substring( 0, 36 ) + "...", 12, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
						Report.TextPrint( " ", 27, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
						Report.TextPrint( " ", 42, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
				} //end

				if (Show_UB)
				{
					// Prints index Length-Tall-1 at position 177-22*Tall. Example: Num_Of_Years 2
					// puts UBList[0] at 133, UBList[1] at 155 and UBList[2] at 177.
					for (Tall = Num_Of_Years; Tall >= 0; Tall--)
					{
						Report.NumberPrint( UBList[UBList.Length - Tall - 1], 177 - ( Tall * 22 ), Font, TTabAlignment.ta_rightjust, NF, null );
					} //end for

					Report.NewRow( TRowSpacing.rsStandard, 6, null );
				} //end if
				else
				{
					// Columns match the item rows. With LE 20, UB 120 and IB 100, this prints 100,
					// 20, 120, 100 and 20 at positions 75, 102, 115, 142 and 162. Unlike the item
					// rows, no percentage column is printed here.
					Report.NumberPrint( UB - LE, 75, Font, TTabAlignment.ta_rightjust, NF, null );
					Report.NumberPrint( LE, 102, Font, TTabAlignment.ta_rightjust, NF, null );
					Report.NumberPrint( UB, 115, Font, TTabAlignment.ta_rightjust, NF, null );
					Report.NumberPrint( IB, 142, Font, TTabAlignment.ta_rightjust, NF, null );
					Report.NumberPrint( UB - IB, 162, Font, TTabAlignment.ta_rightjust, NF, null );
					Report.NewRow( TRowSpacing.rsStandard, 6, null );
				} //end

				// Larger gap after the summary separates this line from the next one.
				Report.NewRow( TRowSpacing.rsStandard, 14, null );
				// The line's totals are added to the caller's sums only after the summary has
				// printed.
				Sum_LE = Sum_LE + LE;
				Sum_IB = Sum_IB + IB;
				Sum_UB = Sum_UB + UB;
			} //end
			// Closes the bracket opened by NoPgBreakBegin, whether or not any accounts were
			// printed.
			Report.NoPgBreakEnd();
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(SRegnskapReportItemMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(SRegnskapReportItemMeta Self, String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(SRegnskapReportItemMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(SRegnskapReportItemMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(SRegnskapReportItemMeta Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(SRegnskapReportItemMeta Self, String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(SRegnskapReportItemMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TSRegnskapReportItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ReSRegnskap.Units.ReSRegnskap).TypeHandle);
		}
	}

	public partial class TAccountItem
	{
		public double OpeningBalance;
		public double ClosingBalance;
		public double Movement;
		/// <summary>
		/// Per-year values used when Show_UB is set; both DoReport methods read indexes 0 to
		/// Num_Of_Years.
		/// </summary>
		public double[] UBList;
		public string Id;
		public string Name;
		public string Ref;
		public string Note;
		public TAccountItem()
		{
		}

		/// <summary>
		/// Prints one account row. When Show_UB is set it prints the per-year columns; otherwise it
		/// prints the balance columns and a percentage change. The caller advances the row
		/// afterwards.
		/// </summary>
		public void DoReport(TSRegnskapReport Report, bool Show_UB, int Num_Of_Years)
		{
			int Tall;
			TFormatFloat NF = new TFormatFloat(TShowZero.szVisAlleNuller, TShowThousandOptions.tsVisNoentusenSkilletegn2, "", false, TDecimalSeparator.dsPunktum, 2, 2, TFormatFloat.FloatFormatKind.ffZero);
			double Percent;
			string Font = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBakgr);
			// An Id of "0" leaves the account-number column blank.
			if (Id != "0")
				Report.TextPrint( Id, 0, Font, TTabAlignment.ta_leftjust );

			if (( Name == null ? 0 : Name.Length ) < 40)
			{
				Report.TextPrint( Name, 12, Font, TTabAlignment.ta_leftjust );
			} //end if
			else
			{
				// Truncation matches the line summary, giving 36 characters plus "...". Truncated
				// names print in the afUnderForstaUtbrett font rather than Font.
				Report.TextPrint( Name.Substring( 0, 36 ) + "...", 12, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
			} //end

			Report.TextPrint( Ref, 75, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
			Report.TextPrint( Note, 97, AuditPrint.Units.AuditPrint.CnvFontAlias( TAuditFontAlias.afUnderForstaUtbrett ), TTabAlignment.ta_leftjust );
			if (Show_UB)
			{
				for (Tall = Num_Of_Years; Tall >= 0; Tall--)
				{
					// Same column placement as the line summary, so item values line up under the
					// line totals.
					Report.NumberPrint( UBList[UBList.Length - Tall - 1], 177 - ( Tall * 22 ), Font, TTabAlignment.ta_rightjust, NF, null );
				} //end for
			} //end if
			else
			{
				// The first column is the closing balance minus the movement.
				Report.NumberPrint( ClosingBalance - Movement, 75, Font, TTabAlignment.ta_rightjust, NF, null );
				Report.NumberPrint( Movement, 102, Font, TTabAlignment.ta_rightjust, NF, null );
				Report.NumberPrint( ClosingBalance, 115, Font, TTabAlignment.ta_rightjust, NF, null );
				Report.NumberPrint( OpeningBalance, 142, Font, TTabAlignment.ta_rightjust, NF, null );
				Report.NumberPrint( ClosingBalance - OpeningBalance, 162, Font, TTabAlignment.ta_rightjust, NF, null );
				// Guards against division by zero. Example: opening 200 and closing 250 give 25.
				// Opening -200 and closing -250 also give 25, because the sign follows the
				// division.
				if (OpeningBalance != 0)
				{
					Percent = 100 * ( ClosingBalance - OpeningBalance ) / OpeningBalance;
				} //end if
				else
					Percent = 0;

				Report.NumberPrint( Percent, 182, Font, TTabAlignment.ta_rightjust, NF, null );
			} //end
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(AccountItemMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(AccountItemMeta Self, String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(AccountItemMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(AccountItemMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(AccountItemMeta Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(AccountItemMeta Self, String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(AccountItemMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TAccountItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReSRegnskap.Units.ReSRegnskap).TypeHandle);
		}
	}
}
