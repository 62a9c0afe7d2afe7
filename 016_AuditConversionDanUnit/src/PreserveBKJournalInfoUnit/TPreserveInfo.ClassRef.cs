// The class reference of TPreserveInfo (not in the tree; TPreserveInfo's class methods take it as Self).
using System.Runtime.InteropServices;

namespace PreserveBKJournalInfoUnit
{
	public partial class TPreserveInfo
	{
		[ComVisible(false)]
		public partial class PreserveInfoRef : Elrevia.Delphi.ClassReference
		{
			public static readonly PreserveInfoRef Instance = new PreserveInfoRef();
			public PreserveInfoRef() { FInstanceTypeHandle = typeof(TPreserveInfo).TypeHandle; }
		}
	}
}
