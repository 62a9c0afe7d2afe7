// The class reference of TKeyRatioDlgForm (not in the tree): the Self its ShowDialog takes (TKeyRatio_Frame passes Instance).
using System.Runtime.InteropServices;

namespace KeyRatioDlgUnit
{
	public partial class TKeyRatioDlgForm
	{
		[ComVisible(false)]
		public partial class DialogSelfReference : Elrevia.Vcl.TForm.FormClassRef
		{
			public static new readonly DialogSelfReference Instance = new DialogSelfReference();
			public DialogSelfReference() { FInstanceTypeHandle = typeof(TKeyRatioDlgForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
