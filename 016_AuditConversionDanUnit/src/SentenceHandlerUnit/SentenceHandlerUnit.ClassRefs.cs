// The class references of unit SentenceHandlerUnit's classes (not in the tree; their class methods take them as Self).
// TSentenceHandler's: Default and Instance are the one reference under the two names the callers use.
using System.Runtime.InteropServices;

namespace SentenceHandlerUnit
{
	public partial class TSentenceHandler
	{
		[ComVisible(false)]
		public partial class SentenceHandlerKind : Elrevia.Delphi.ClassReference
		{
			public static readonly SentenceHandlerKind Instance = new SentenceHandlerKind();
			public static SentenceHandlerKind Default { get { return Instance; } }
			public SentenceHandlerKind() { FInstanceTypeHandle = typeof(TSentenceHandler).TypeHandle; }
		}
	}

	public partial class TSentenceList
	{
		[ComVisible(false)]
		public partial class TSentenceListClassType : Elrevia.Delphi.ClassReference
		{
			public TSentenceListClassType() { FInstanceTypeHandle = typeof(TSentenceList).TypeHandle; }
		}
	}

	public partial class TSentence
	{
		[ComVisible(false)]
		public partial class TSentenceClassType : Elrevia.Delphi.ClassReference
		{
			public TSentenceClassType() { FInstanceTypeHandle = typeof(TSentence).TypeHandle; }
		}
	}
}
