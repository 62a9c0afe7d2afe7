// Missing pieces of SharedFileListFormUnit (not in the tree) that its classes name: the class references of
// TSharedFormResObj, TSharedFileListForm and TFileListObj (the Self of their class methods) and the unit's class, whose
// class constructor they run; the unit has no initialization of its own.
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace SharedFileListFormUnit
{
	public partial class TSharedFormResObj
	{
		[ComVisible(false)]
		public partial class SharedFormResObjSelf : ObjectClassRef
		{
			public SharedFormResObjSelf() { FInstanceTypeHandle = typeof(TSharedFormResObj).TypeHandle; }
		}
	}

	public partial class TSharedFileListForm
	{
		[ComVisible(false)]
		public partial class SharedFileListFormSelf : Elrevia.Vcl.TForm.FormClassRef
		{
			public static readonly SharedFileListFormSelf Default = new SharedFileListFormSelf();
			public SharedFileListFormSelf() { FInstanceTypeHandle = typeof(TSharedFileListForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}

	public partial class TFileListObj
	{
		[ComVisible(false)]
		public partial class FileListObjSelf : ObjectClassRef
		{
			public FileListObjSelf() { FInstanceTypeHandle = typeof(TFileListObj).TypeHandle; }
		}
	}
}

namespace SharedFileListFormUnit.Units
{
	public sealed class SharedFileListFormUnit
	{
	}
}
