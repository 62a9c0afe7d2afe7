/*
 * Lists the controls of one process model in a three-column grid and lets the user add, edit and
 * delete them. Row 0 is a header, and grid row r shows control r - 1. Column 0 draws an on/off
 * image, column 1 the control text, and column 2 the number of WCGWs of the process that reference
 * the control, as counted by CountUse. New and Change open TActionControlForm.ShowDialog on a
 * control model and Delete removes the control from the process; each then adjusts the row count
 * and repaints. ShowDialog sets FProcessMd before ShowModal because FormShow and the cell drawing
 * read it.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.Forms;
using ScaleUtilsUnit;
using MvAuditStepModelsUnit;
using AuditBasicUnit;
using BaseAppStorageUnit;
using HelpSystemUnit;

namespace ActionControlListFormUnit
{
	[TUnitNameAttribute("ActionControlListFormUnit")]
	public partial class TActionControlListForm : TForm
	{
		public TButton ChangeButton;
		public TButton DeleteButton;
		public TButton CloseButton;
		public TButton NewButton;
		public TDrawGrid DrawGrid;
		public TImageList ImageList;
		public TButton HelpButton;
		public TShape Shape1;
		internal TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// Process whose controls are listed, set by ShowDialog. The storage unit beside it is
		/// passed on to the edit dialog.
		/// </summary>
		internal TProcessMd FProcessMd;
		
		public void NewButtonClick(System.Object Sender)
		{
			// A new control gets a fresh GUID, empty text and the on flag set. If the dialog is
			// cancelled, the control is freed here because it was never added to the process.
			TCtrlMd newCtrlMd = new TCtrlMd(TAuditBasic.CreateGUID(false), "", true, false, TTypeOfControl.tocBlank, false, "");
			if (ActionControlFormUnit.TActionControlForm.ShowDialog(ActionControlFormUnit.TActionControlForm.ActionControlFormHost.ActionControlDefault, FAppStorageUnit, FProcessMd, newCtrlMd))
			{
				this.FProcessMd.GetCtrlListMd().AddModel(newCtrlMd, true);
				// The extra row is for the header: with 3 controls the grid has 4 rows.
				this.DrawGrid.RowCount = this.FProcessMd.CtrlCount + 1;
				this.DrawGrid.Invalidate();
			}
			else newCtrlMd.Free();
		}
		
		public void ChangeButtonClick(System.Object Sender)
		{
			if (DrawGrid.Row > 0 && this.FProcessMd.CtrlCount > 0)
			{
				// The selected control is edited in place, so an accepted dialog needs only a
				// repaint and no change to the row count.
				TCtrlMd ctrlMd = this.FProcessMd[DrawGrid.Row - 1];
				if (ActionControlFormUnit.TActionControlForm.ShowDialog(ActionControlFormUnit.TActionControlForm.ActionControlFormHost.ActionControlDefault, FAppStorageUnit, FProcessMd, ctrlMd))
				{
					this.DrawGrid.Invalidate();
				}
			}
		}
		
		public void DeleteButtonClick(System.Object Sender)
		{
			if (DrawGrid.Row > 0 && this.FProcessMd.CtrlCount > 0)
			{
				this.FProcessMd.DeleteControl(this.FProcessMd[DrawGrid.Row - 1].Id);
				// The grid never drops below 2 rows: the header plus one row that draws blank when
				// the process has no controls.
				if (this.DrawGrid.RowCount > 2) this.DrawGrid.RowCount = this.DrawGrid.RowCount - 1;
				this.DrawGrid.Invalidate();
			}
		}
		
		public void DrawGridDrawCell(System.Object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State)
		{
			TCanvas canvas;
			int n;
			TCtrlMd ctrlMd;
			TImageList tmpImageList;
			string text = default;
			canvas = ((TDrawGrid)Sender).Canvas;
			// Header texts come from message ids; a column beyond 2 would draw an empty string.
			if (ARow == 0)
			{
				canvas.FillRect(Rect);
				switch (ACol)
				{
					case 0:
						text = TAuditBasic.GetMsgText(1346);
						break;
					case 1:
						text = TAuditBasic.GetMsgText(1347);
						break;
					case 2:
						text = TAuditBasic.GetMsgText(1348);
						break;
				}
				canvas.TextOut(Rect.Left + 4, Rect.Top + 2, text);
			}
			else
			{
				// Rows past CtrlCount occur only for the blank placeholder row, which draws empty
				// text and image 0.
				if (ARow <= this.FProcessMd.CtrlCount)
				{
					ctrlMd = this.FProcessMd[ARow - 1];
					switch (ACol)
					{
						case 1:
							text = ctrlMd.Text;
							break;
						case 2:
							text = SysUtils.IntToStr(CountUse(this, ctrlMd));
							break;
					}
					// Image index 1 marks a control that is on, and 0 marks one that is off.
					n = ctrlMd.IsOn ? 1 : 0;
				}
				else
				{
					text = "";
					n = 0;
				}
				if (ACol != 0)
				{
					canvas.TextOut(Rect.Left + 4, Rect.Top + 2, text);
				}
				else
				{
					// Above 96 DPI, a scaled copy of the image list is built for this one cell
					// using the factor PixelsPerInch / 96 (for example 1.5 at 144 DPI), and it is
					// freed right after drawing.
					if (Screen.PixelsPerInch > 96f)
					{
						tmpImageList = TScaleUtils.ScaleImageList(TScaleUtils.ClassHandle.RtfScale, this.ImageList, checked((double)Screen.PixelsPerInch / 96f), 1, Graphics.clWindow);
						try
						{
							tmpImageList.Draw(canvas, Rect.Left + 4, Rect.Top + 2, n, true);
						}
						finally
						{
							tmpImageList.Free();
						}
					}
					else this.ImageList.Draw(canvas, Rect.Left + 4, Rect.Top + 2, n, true);
				}
			}
		}
		
		public void FormShow(System.Object Sender)
		{
			// There are at least 2 rows even with no controls, so a data row always sits under the
			// header.
			if (this.FProcessMd.CtrlCount > 0) this.DrawGrid.RowCount = this.FProcessMd.CtrlCount + 1;
			else this.DrawGrid.RowCount = 2;
			this.DrawGrid.ColCount = 3;
			DrawGrid.set_ColWidths(0, 20);
			DrawGrid.set_ColWidths(1, 500);
			DrawGrid.set_ColWidths(2, 60);
			// Widths are set for 96 DPI and then scaled, so at 144 DPI the columns become 30, 750
			// and 90 pixels. The row height follows the measured text height plus 4.
			if (Screen.PixelsPerInch > 96f)
			{
				DrawGrid.Canvas.Font.Assign(this.DrawGrid.Font);
				this.DrawGrid.DefaultRowHeight = DrawGrid.Canvas.TextHeight("Ay") + 4;
				DrawGrid.set_ColWidths(0, checked((int)System.Math.Round(checked((double)DrawGrid.get_ColWidths(0) / 96f * Screen.PixelsPerInch))));
				DrawGrid.set_ColWidths(1, checked((int)System.Math.Round(checked((double)DrawGrid.get_ColWidths(1) / 96f * Screen.PixelsPerInch))));
				DrawGrid.set_ColWidths(2, checked((int)System.Math.Round(checked((double)DrawGrid.get_ColWidths(2) / 96f * Screen.PixelsPerInch))));
			}
		}
		
		public void HelpButtonClick(System.Object Sender)
		{
			THelpSystem.ShowHelp("ActionControlList_DLG");
		}
		
		public void FormKeyDown(System.Object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key code 112 with no modifier keys shows this form's help topic.
			if (Key == 112 && Shift == default(TShiftState)) this.HelpButtonClick(Sender);
		}
		
		[TMethodAttribute(4u)]
		public static void ShowDialog(ListFormHost Self, TBaseAppStorageUnit AppStorageUnit, TProcessMd ProcessMd)
		{
			TActionControlListForm ActionControlListForm;
			ActionControlListForm = new TActionControlListForm(null);
			try
			{
				ActionControlListForm.FAppStorageUnit = AppStorageUnit;
				ActionControlListForm.FProcessMd = ProcessMd;
				ActionControlListForm.ShowModal();
			}
			finally
			{
				ActionControlListForm.Free();
			}
		}
		
		public TActionControlListForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifierAttribute("CreateNew")]
		public TActionControlListForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}
		
		/// <summary>
		/// Counts the WCGWs of the process whose CtrlRefs contain the control's Id. For example,
		/// the result is 2 when two of three WCGWs reference it; with no WCGWs the loop does not
		/// run and the count is 0.
		/// </summary>
		private static int CountUse(TActionControlListForm Self, TCtrlMd CtrlMd)
		{
			int result;
			int i;
			int _to;
			int n;
			result = 0;
			n = Self.FProcessMd.WcgwCount - 1;
			_to = n;
			for (i = 0; i <= _to; i++)
			{
				if (Self.FProcessMd.get_Wcgws(i).CtrlRefs.IndexOf(CtrlMd.Id) >= 0) ++result;
			}
			return result;
		}
	}
}
