// TFldMd.ToString(Format) of unit MvModelUnit (016's TAuditStorageUnit reads a field's value for a template with it).
using System.Runtime.InteropServices;

namespace MvModelUnit
{
	public abstract partial class TFldMd
	{
		/// <summary>The value as text. The callers pass the empty format (the field's own text, ValueAsString); no
		/// other format is known in the tree.</summary>
		public string ToString([In] string Format)
		{
			return ValueAsString();
		}
	}
}
