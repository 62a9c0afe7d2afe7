// TImportColumn of NoTextImportFormUnit (not in the tree): a column of the text import form's list view that carries
// the kind of data the user assigned to it (TImportColumnKind), so the import reads each column by its kind.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace NoTextImportFormUnit
{
	public class TImportColumn : TListColumn
	{
		internal TImportColumnKind FKind;

		public TImportColumn(TListColumns Collection) : base(Collection)
		{
		}

		public TImportColumnKind Kind
		{
			get { return FKind; }
			set { FKind = value; }
		}

		/// <summary>Sizes the column to the wider of its caption and its cells.</summary>
		public void AutoFit()
		{
			if (ListView != null) AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
		}
	}
}
