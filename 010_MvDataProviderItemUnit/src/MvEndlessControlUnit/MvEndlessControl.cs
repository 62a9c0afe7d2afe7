// The Mv grid control (MvEndlessControlUnit, not in the tree; 010 holds only its class references): a grid
// showing the rows of a grid model (TGridMd) at its Address, one grid column per model column, a title row on top.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;
using MvViewUnit;

namespace MvEndlessControlUnit
{
	/// <summary>How one column of the grid shows and edits its cells.</summary>
	public interface IEndlessColumnControl
	{
		string CellText(TFldMd Cell);
		void SetCellText(TFldMd Cell, [In] string Text);
	}

	/// <summary>One column of the grid: its title, width and the model column (by id) it shows.</summary>
	public partial class TEndlessColumn
	{
		public string Caption = "";
		public int Width = 64;
		public int MaxWidth;
		public string Address = "";
		public bool Visible = true;
		public bool ReadOnly;
		/// <summary>The column's editor: a column of no Address shows the model column its editor's address ends in.</summary>
		public IMvControl Control;
	}

	public partial class TEndlessColumns
	{
		internal readonly List<TEndlessColumn> FList = new List<TEndlessColumn>();
		internal TMvEndless FGrid;

		internal TEndlessColumns(TMvEndless Grid) { FGrid = Grid; }

		public int Count { get { return FList.Count; } }
		public TEndlessColumn get_List(int Index) { return FList[Index]; }
		public TEndlessColumn get_Items(int Index) { return FList[Index]; }
		public TEndlessColumn Add()
		{
			TEndlessColumn C = new TEndlessColumn();
			FList.Add(C);
			return C;
		}
		public void Delete(int Index) { FList.RemoveAt(Index); }
		public void Clear() { FList.Clear(); }
	}

	/// <summary>The column handlers known by the class of the column's cells.</summary>
	[TUnitName("MvEndlessControlUnit")]
	public partial class TRegisteredEndlessColumnHandlers : IDisposable
	{
		internal readonly Dictionary<Type, IEndlessColumnControl> FHandlers = new Dictionary<Type, IEndlessColumnControl>();

		public void Register(Type CellClass, IEndlessColumnControl Handler) { FHandlers[CellClass] = Handler; }

		/// <summary>The handler of the cell's class (or of its nearest registered base class).</summary>
		public IEndlessColumnControl Find(Type CellClass)
		{
			for (Type T = CellClass; T != null; T = T.BaseType)
			{
				IEndlessColumnControl H;
				if (FHandlers.TryGetValue(T, out H)) return H;
			}
			return null;
		}

		public void Dispose() { FHandlers.Clear(); }
	}

	/// <summary>
	/// The grid of a grid model: row 0 holds the column titles, row n the model's row n-1. A column shows the
	/// model column whose id is its Address (by default the model column of the same index). The user's edits
	/// are written to the cells through the column handlers.
	/// </summary>
	[TUnitName("MvEndlessControlUnit")]
	public partial class TMvEndless : TCustomDrawGrid, IMvControl
	{
		internal TView FView;
		internal string FAddress = "";
		internal TEndlessColumns FColumns;
		internal static readonly TRegisteredEndlessColumnHandlers FHandlers = new TRegisteredEndlessColumnHandlers();

		static TMvEndless()
		{
			FHandlers.Register(typeof(TFldMd), new MvModelViewControlsUnit.TBaseEndlessColumn());
		}

		public TMvEndless(Component AOwner) : base(AOwner)
		{
			FColumns = new TEndlessColumns(this);
			FixedCols = 0;
			DoubleBuffered = true;
		}

		/// <summary>A column is as wide as its TEndlessColumn (0 when hidden).</summary>
		public override int get_ColWidths(int Index)
		{
			if (Index >= FColumns.Count) return base.get_ColWidths(Index);
			TEndlessColumn C = FColumns.get_List(Index);
			return C.Visible ? C.Width : 0;
		}

		/// <summary>A cell shows its text (the column title in the title row).</summary>
		protected override void DrawCell(int ACol, int ARow, TRect Rect, TGridDrawState State)
		{
			if (OnSpecialDrawCellEvent != null && !OnSpecialDrawCellEvent(this, ACol, ARow, Rect, State)) return;
			Canvas.TextRect(Rect, Rect.Left + 2, Rect.Top + 2, GetCellText(ACol, ARow));
		}

		public TEndlessColumns Columns { get { return FColumns; } }

		/// <summary>The number of grid rows, the title row included.</summary>
		public int Rows { get { return RowCount; } }

		public string Address { get { return FAddress; } set { FAddress = value ?? ""; } }

		/// <summary>The grid model shown (null when the view has none at the address).</summary>
		public TCustomGridMd GridModel { get { return FView == null ? null : FView.GetModel(FAddress) as TCustomGridMd; } }

		/// <summary>Binds the grid to View (nil: to the view it has, reloading its rows, as the pages call it).</summary>
		public void ReconnectToView(TView View)
		{
			View = View ?? FView;
			if (FView != null) FView.RemoveControl(this);
			FView = View;
			if (FView != null) FView.AddControl(this);
			ModelChanged();
		}

		/// <summary>The model column shown in grid column Col (null when there is none).</summary>
		public TColMd ModelColumn(int Col)
		{
			TCustomGridMd G = GridModel;
			if (G == null) return null;
			if (Col < FColumns.Count && FColumns.get_List(Col).Address != "")
				return G.FindModel(FColumns.get_List(Col).Address, false) as TColMd;
			if (Col < FColumns.Count && FColumns.get_List(Col).Control != null)
				return G.FindModel(FColumns.get_List(Col).Control.Address.Substring(FColumns.get_List(Col).Control.Address.LastIndexOf('/') + 1), false) as TColMd;
			return Col < G.ColCount() ? G.GetColumn(Col) : null;
		}

		/// <summary>The cell shown at grid column Col, grid row Row (rows of data from 1).</summary>
		public TFldMd GetCell(int Col, int Row)
		{
			TColMd C = ModelColumn(Col);
			return C == null || Row < 1 || Row > C.ModelCount() ? null : C.get_Value(Row - 1);
		}

		/// <summary>The text shown in a cell: the column title in row 0, else the cell's value.</summary>
		public string GetCellText(int Col, int Row)
		{
			if (Row == 0) return Col < FColumns.Count ? FColumns.get_List(Col).Caption : "";
			TFldMd Cell = GetCell(Col, Row);
			if (Cell == null) return "";
			MvModelViewControlsUnit.TStrMvEdit Edit = Col < FColumns.Count ? FColumns.get_List(Col).Control as MvModelViewControlsUnit.TStrMvEdit : null;
			if (Edit != null && Edit.OnConvertMdTextToUiText != null) return Edit.OnConvertMdTextToUiText(Cell.ValueAsString());
			IEndlessColumnControl H = FHandlers.Find(Cell.GetType());
			return H == null ? Cell.ValueAsString() : H.CellText(Cell);
		}

		/// <summary>Writes the text the user entered to the cell.</summary>
		public void SetCellText(int Col, int Row, [In] string Text)
		{
			TFldMd Cell = GetCell(Col, Row);
			if (Cell == null || (Col < FColumns.Count && FColumns.get_List(Col).ReadOnly)) return;
			IEndlessColumnControl H = FHandlers.Find(Cell.GetType());
			if (H != null) H.SetCellText(Cell, Text);
		}

		/// <summary>The grid takes the model's shape: a column per model column, a row per model row.</summary>
		public void ModelChanged()
		{
			TCustomGridMd G = GridModel;
			if (G == null) return;
			int Cols = Math.Max(1, Math.Max(FColumns.Count, G.ColCount()));
			while (FColumns.Count < Cols) FColumns.Add().Caption = FColumns.Count < G.ColCount() ? G.GetColumn(FColumns.Count).Caption : "";
			ColCount = Cols;
			RowCount = G.RowCount() + 1;
			Invalidate();
		}

		/// <summary>Writes Text in Rect on the canvas (or, with CalcOnly, only measures it): aligned, wrapped at words with
		/// WordWrap, centred vertically with VCenter. Gives the text's height.</summary>
		public static int CalcOrDrawText(TypeInfoForTMvEndless Self, bool CalcOnly, TCanvas Canvas, TRect Rect, string Text, TAlignment Alignment, bool WordWrap, bool VCenter)
		{
			uint Format = Elrevia.Vcl.Units.Windows.DT_NOPREFIX;
			if (CalcOnly) Format |= Elrevia.Vcl.Units.Windows.DT_CALCRECT;
			if (WordWrap) Format |= Elrevia.Vcl.Units.Windows.DT_WORDBREAK;
			if (Alignment == TAlignment.taRightJustify) Format |= Elrevia.Vcl.Units.Windows.DT_RIGHT;
			if (Alignment == TAlignment.taCenter) Format |= 1; // DT_CENTER
			if (VCenter) Format |= 4 | 0x20; // DT_VCENTER | DT_SINGLELINE
			if (!CalcOnly) Canvas.FillRect(Rect);
			return Elrevia.Vcl.Units.Windows.DrawText(Canvas.Handle, Text, -1, ref Rect, Format);
		}
	}

	[TUnitName("MvEndlessControlUnit")]
	public partial class TMvInplaceEdit : TInplaceEdit
	{
		public TMvInplaceEdit(Component AOwner) : base(AOwner) { }
	}
}

namespace MvModelViewControlsUnit
{
	/// <summary>The plain column handler: a cell shows its value as text and takes a typed text as its value.</summary>
	internal partial class TBaseEndlessColumn : MvEndlessControlUnit.IEndlessColumnControl
	{
		public string CellText(TFldMd Cell)
		{
			if (Cell is TFloatMd) return TFormatHandler.FormatNumber(((TFloatMd)Cell).Value, true, 2, 2, true);
			if (Cell is TBoolMd) return ((TBoolMd)Cell).Value ? "X" : "";
			if (Cell is TDateMd) return new TDateFormatHandler().FormatDate(((TDateMd)Cell).Value);
			return Cell.ValueAsString();
		}

		public void SetCellText(TFldMd Cell, [In] string Text)
		{
			if (Cell is TStrMd) ((TStrMd)Cell).Value = Text;
			else if (Cell is TFloatMd) ((TFloatMd)Cell).Value = TFormatHandler.ParseNumber(Text);
			else if (Cell is TIntMd) ((TIntMd)Cell).Value = (int)Math.Round(TFormatHandler.ParseNumber(Text));
			else if (Cell is TBoolMd) ((TBoolMd)Cell).Value = (Text ?? "").Trim() != "";
			else if (Cell is TDateMd) ((TDateMd)Cell).Value = new TDateFormatHandler().ParseDate(Text);
		}
	}
}
