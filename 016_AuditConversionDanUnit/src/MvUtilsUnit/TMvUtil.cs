// The Mv framework unit MvUtilsUnit (not in the tree), first part: TMvUtil's helpers over the model tree (the
// values of a model's children, the cells of a grid by column id and row).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MvModelUnit;

namespace MvUtilsUnit
{
	[TUnitName("MvUtilsUnit")]
	public partial class TMvUtil
	{
		/// <summary>The class reference of TMvUtil (passed as Self to its class methods).</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTMvUtil : ClassReference
		{
			public static MetaTMvUtil Instance;
			public MetaTMvUtil() { FInstanceTypeHandle = typeof(TMvUtil).TypeHandle; }
			static MetaTMvUtil() { Instance = new MetaTMvUtil(); }
		}

		// ---- the values of the children of a model (by id); a missing child gives the empty value

		public static string GetStrModelValue(ModelNode Model, [In] string Id)
		{
			TStrMd M = Model == null ? null : Model.FindModel(Id, false) as TStrMd;
			return M == null ? "" : M.Value;
		}

		public static double GetFloatModelValue(ModelNode Model, [In] string Id)
		{
			TFloatMd M = Model == null ? null : Model.FindModel(Id, false) as TFloatMd;
			return M == null ? 0 : M.Value;
		}

		public static int GetIntModelValue(ModelNode Model, [In] string Id)
		{
			TIntMd M = Model == null ? null : Model.FindModel(Id, false) as TIntMd;
			return M == null ? 0 : M.Value;
		}

		public static bool GetBoolModelValue(ModelNode Model, [In] string Id)
		{
			TBoolMd M = Model == null ? null : Model.FindModel(Id, false) as TBoolMd;
			return M != null && M.Value;
		}

		public static TDateTime GetDateModelValue(ModelNode Model, [In] string Id)
		{
			TDateMd M = Model == null ? null : Model.FindModel(Id, false) as TDateMd;
			return M == null ? new TDateTime(0) : M.Value;
		}

		// ---- grid cells: the column by its id, the row counted from 1

		/// <summary>The cell of column ColId at Row (from 1), null when the grid has no such column or row.</summary>
		public static TFldMd GetGridCell(ModelNode Grid, [In] string ColId, int Row)
		{
			TColMd Col = Grid == null ? null : Grid.FindModel(ColId, false) as TColMd;
			if (Col == null || Row < 1 || Row > Col.ModelCount()) return null;
			return Col.get_Value(Row - 1);
		}

		public static string GetGridCellStrValue(ModelNode Grid, [In] string ColId, int Row)
		{
			TFldMd C = GetGridCell(Grid, ColId, Row);
			return C == null ? "" : C.ValueAsString();
		}

		public static double GetGridCellFloatValue(ModelNode Grid, [In] string ColId, int Row)
		{
			TFldMd C = GetGridCell(Grid, ColId, Row);
			return C == null ? 0 : C.ValueAsFloat();
		}

		public static int GetGridCellIntValue(ModelNode Grid, [In] string ColId, int Row)
		{
			TIntMd C = GetGridCell(Grid, ColId, Row) as TIntMd;
			return C == null ? 0 : C.Value;
		}

		public static bool GetGridCellBoolValue(ModelNode Grid, [In] string ColId, int Row)
		{
			TBoolMd C = GetGridCell(Grid, ColId, Row) as TBoolMd;
			return C != null && C.Value;
		}

		[TMethod(4)]
		public static TDateTime GetGridCellDateValue(MetaTMvUtil Self, ModelNode Grid, [In] string ColId, int Row)
		{
			TDateMd C = GetGridCell(Grid, ColId, Row) as TDateMd;
			return C == null ? new TDateTime(0) : C.Value;
		}

		/// <summary>Sets the cell of column ColId at Row (from 1); nothing when there is no such cell.</summary>
		public static void SetGridCell(ModelNode Grid, [In] string ColId, int Row, [In] string Value)
		{
			TFldMd C = GetGridCell(Grid, ColId, Row);
			if (C is TStrMd) ((TStrMd)C).Value = Value;
		}

		public static void SetGridCell(ModelNode Grid, [In] string ColId, int Row, bool Value)
		{
			TBoolMd C = GetGridCell(Grid, ColId, Row) as TBoolMd;
			if (C != null) C.Value = Value;
		}

		public static void SetGridCell(ModelNode Grid, [In] string ColId, int Row, double Value)
		{
			TFldMd C = GetGridCell(Grid, ColId, Row);
			if (C is TFloatMd) ((TFloatMd)C).Value = Value;
			else if (C is TIntMd) ((TIntMd)C).Value = (int)Math.Round(Value);
		}

		public static void SetGridCell(ModelNode Grid, [In] string ColId, int Row, TDateTime Value)
		{
			TDateMd C = GetGridCell(Grid, ColId, Row) as TDateMd;
			if (C != null) C.Value = Value;
		}

		// ---- id lists held as comma text

		/// <summary>True when Id is one of the comma-separated ids of List.</summary>
		public static bool ExistInList([In] string Id, [In] string List)
		{
			foreach (string S in (List ?? "").Split(','))
				if (S.Trim() == Id) return true;
			return false;
		}

		/// <summary>List with Id put in (Exists) or taken out (not Exists).</summary>
		public static string SetStrInList(bool Exists, [In] string Id, [In] string List)
		{
			System.Collections.Generic.List<string> L = new System.Collections.Generic.List<string>();
			foreach (string S in (List ?? "").Split(','))
				if (S.Trim() != "" && S.Trim() != Id) L.Add(S.Trim());
			if (Exists) L.Add(Id);
			return string.Join(",", L.ToArray());
		}
	}
}
