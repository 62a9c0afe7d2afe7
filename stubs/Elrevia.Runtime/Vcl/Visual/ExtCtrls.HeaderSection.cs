// Replacement of the VCL THeaderSection's Left/Right (ComCtrls): a header section's edges within its header control,
// from the column's place in the header (016's template dialog draws its list under the sections).
namespace Elrevia.Vcl
{
	public partial class THeaderSection
	{
		public int Left
		{
			get
			{
				int X = 0;
				System.Windows.Forms.ListView List = FColumn.ListView;
				if (List != null)
					for (int I = 0; I < FColumn.Index; I++)
						X += List.Columns[I].Width;
				return X;
			}
		}

		public int Right { get { return Left + Width; } }
	}
}

namespace Elrevia.Vcl
{
	public partial class THeaderSections
	{
		public THeaderSection this[int Index] { get { return get_Items(Index); } }
	}
}
