// Members of unit MvModelUnit under the forms 016's TAuditConversion calls them: a model deleted by its address text,
// a grid cell found by its column's id, a column's cell by index.
using System.Runtime.InteropServices;

namespace MvModelUnit
{
	public partial class TModelManager
	{
		/// <summary>Deletes the model at the address ("/root/..."; nothing when there is none; the root stays).</summary>
		public void DeleteModel([In] string Address)
		{
			ModelNode M = GetModelWithAddress(Address);
			if (M != null && M.FOwner != null) M.FOwner.DeleteModel(M.FOwner.FModels.IndexOf(M), true);
		}
	}

	public partial class TCustomGridMd
	{
		/// <summary>The cell of the column with id ColId at row Row (from 0).</summary>
		public TFldMd GetCell([In] string ColId, int Row) { return ((TColMd)FindModel(ColId, false)).get_Value(Row); }
	}

	public partial class TColMd
	{
		/// <summary>The cell of row Row (from 0).</summary>
		public TFldMd this[int Row] { get { return get_Value(Row); } }
	}
}
