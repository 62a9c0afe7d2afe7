// The class reference of TSelectHelpTextOptionsForm (not in the tree; TSelectHelpTextOptionsForm's unit names it).
using System.Runtime.InteropServices;

namespace SelectHelpTextOptionsFormUnit
{
	public partial class TSelectHelpTextOptionsForm
	{
		[ComVisible(false)]
		public partial class SelectHelpClassRef : Elrevia.Vcl.TForm.FormClassRef
		{
			public SelectHelpClassRef() { FInstanceTypeHandle = typeof(TSelectHelpTextOptionsForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
