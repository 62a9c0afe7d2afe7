// TQueueCommand's class reference (not in the tree): the Self of its class methods (ClassName, InheritsFrom...).
using Elrevia.Delphi;

namespace CommandQueueUnit
{
	public abstract partial class TQueueCommand
	{
		public partial class QueueCommandMeta : ObjectClassRef
		{
			public static readonly QueueCommandMeta Instance = new QueueCommandMeta();
			public QueueCommandMeta() { FInstanceTypeHandle = typeof(TQueueCommand).TypeHandle; }
		}
	}
}
