/*
 * Prints a tree of visual rows as an audit report. Print builds one printout around a row manager
 * and either previews it or prints it the requested number of times. Body walks the root's
 * children, and PrintVisibleRows recurses depth-first through them. Each row's caption is wrapped
 * over as many lines as needed, and account, split and sum rows also get two right-aligned values.
 * A hidden row is skipped along with all of its descendants.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace RowManagerPrintoutUnit
{
	using AuditPrint;
	using AccountVisualRows;
	using ReportGeneratorManagerUnit;
	using FormatListUnit;
	using CyveviaFormattingUnit;
	using SplitRowAttributeUnit;
	using SplitAccountRowAttributeUnit;
	using CustomVisualRows;
	using ReportTypesUnit;
	using MemoTextSplitUnit;
	using AuditStorageUnit;
	using BaseAppStorageUnit;
	using CyveviaSystemTypes;

	/// <summary>
	///Represents the Delphi class TRowManagerPrintout.
	///</summary>
	[TUnitName("RowManagerPrintoutUnit")]
	public partial class TRowManagerPrintout : TAuditPrintout
	{
		/// <summary>
		/// Source of the rows; only the Root's descendants are printed, never the Root itself.
		/// </summary>
		internal TVisualRowManager FRowManager;
		public override void Body()
		{
			// Base output runs before any row is printed.
			base.Body();
			for (int i = 0; i <= FRowManager.Root.ChildCount - 1; i++)
				PrintVisibleRows((TCustomVisualRow)FRowManager.Root.get_Children(i), 0);
		}

		[TMethod(4u)]
		public static void Print(TRowManagerPrintout.MetaTRowManagerPrintout Self, TBaseAppStorageUnit AppStorageUnit, TVisualRowManager RowManager, TReportBehaviour ReportBehaviour = TReportBehaviour.rrPrint, int NoOfPrintOuts = 1)
		{
			// Throws InvalidCastException if the storage unit is not a TAuditStorageUnit.
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;

			TRowManagerPrintout Doc = new TRowManagerPrintout(AuditStorageUnit, RowManager);
			// Preview ignores NoOfPrintOuts, and a count of zero or less prints nothing.
			if (ReportBehaviour == TReportBehaviour.rrPreview)
				TReportGeneratorManager.GetInstance().Preview(Doc);
			else
				for (int i = 0; i <= NoOfPrintOuts - 1; i++)
					TReportGeneratorManager.GetInstance().Print(Doc, null);
		}

		private void PrintVisibleRows(TCustomVisualRow Row, int xPos)
		{
			if (Row.Visible)
			{
				// A new formatter is made for each visible row, and the finally block frees it
				// even if printing throws.
				FormatListUnit.TFormatFloat DrFmt = new FormatListUnit.TFormatFloat(TShowZero.ShowValuesNotEqualZero, TShowThousandOptions.UseThousandAlways, "", false, TDecimalSeparator.Comma, 2, 2, default(FormatListUnit.TFormatFloat.FloatFormatKind));


				try
				{

					string FontAlias;
					// Data rows that disallow accounts use the sums font; all other rows use the
					// normal font.
					if ((Row is AccountVisualRows.TVisualRow) && (!(Row as AccountVisualRows.TVisualRow).DataRow.AccountsAllowed()))
						FontAlias = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.fonSums);
					else
						FontAlias = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.fonNormal);
					if (!string.IsNullOrEmpty(Row.Caption))
					{
						// The first wrapped line goes on the current row, and each later line
						// starts a new row at the same indent.
						TMemoLines MemoLines = LongTextSplit(Row.Caption, xPos, 115, FontAlias, false);
						TextPrint(MemoLines[0].JustGetText(), xPos, FontAlias);
						if (MemoLines.Count > 1)
						{
							for (int j = 1; j <= MemoLines.Count - 1; j++)
							{
								NewRow();
								TextPrint(MemoLines[j].JustGetText(), xPos, FontAlias);
							}
						}
					}
					// Rows that fail this test print only their caption.
					if ((((Row is AccountVisualRows.TVisualRow) && (Row as AccountVisualRows.TVisualRow).DataRow.AccountsAllowed()) || ((((((Row is TSplitRow) || (Row is TVisualAccountRow)) || (Row is TSplitAccountRow)) || (Row is TVisualSumRow))))))
					{
						NumberPrint(Row.VisualValues.Values[0], 135, FontAlias, TTabAlignment.RightAlign, DrFmt, null);
						NumberPrint(Row.VisualValues.Values[1], 170, FontAlias, TTabAlignment.RightAlign, DrFmt, null);
					}
					NewRow();
					// Each level is indented 3 more than its parent: the root's children print at
					// 0, their children at 3, and the next level at 6.
					for (int i = 0; i <= Row.ChildCount - 1; i++)
						PrintVisibleRows((TCustomVisualRow)Row.get_Children(i), xPos + 3);
				}
				finally
				{
					DrFmt.Free();
				}
			}
		}

		static TRowManagerPrintout()
		{
			// Forces the unit's static initialisation to run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.RowManagerPrintoutUnit).TypeHandle);
		}
	}
}
