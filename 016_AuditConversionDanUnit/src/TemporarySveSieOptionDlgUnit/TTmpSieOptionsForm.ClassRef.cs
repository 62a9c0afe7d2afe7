// The class reference of TTmpSieOptionsForm (not in the tree; TTmpSieOptionsForm's unit names it).
using System.Runtime.InteropServices;

namespace TemporarySveSieOptionDlgUnit
{
	public partial class TTmpSieOptionsForm
	{
		[ComVisible(false)]
		public partial class SieOptionsSelfType : Elrevia.Vcl.TForm.FormClassRef
		{
			public SieOptionsSelfType() { FInstanceTypeHandle = typeof(TTmpSieOptionsForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
