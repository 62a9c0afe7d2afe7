// Missing pieces of GenericCheckListFrameUnit (not in the tree): the frame's class reference, which its class methods
// take as Self (the callers name its one instance Instance, ItItem and CheckListFrameId), and the record
// LoadTemplateFile hands to its jump-label helpers; the class reference of TMultCheckItem (its class methods' Self).
using Elrevia.Delphi;

namespace GenericCheckListFrameUnit
{
	public partial class TGenericCheckListFrame
	{
		public partial class CheckListFrameHost : ObjectClassRef
		{
			public static readonly CheckListFrameHost Instance = new CheckListFrameHost();
			public static readonly CheckListFrameHost ItItem = Instance, CheckListFrameId = Instance;
			public CheckListFrameHost() { FInstanceTypeHandle = typeof(TGenericCheckListFrame).TypeHandle; }
		}

		/// <summary>The form model the template is loaded into.</summary>
		internal struct FormModelHolder
		{
			public MvModelUnit.ModelNode FormMd;
		}
	}

	public partial class TMultCheckItem
	{
		public partial class CheckItemClassRef : ObjectClassRef
		{
			public static readonly CheckItemClassRef Instance = new CheckItemClassRef();
			public CheckItemClassRef() { FInstanceTypeHandle = typeof(TMultCheckItem).TypeHandle; }
		}
	}
}
