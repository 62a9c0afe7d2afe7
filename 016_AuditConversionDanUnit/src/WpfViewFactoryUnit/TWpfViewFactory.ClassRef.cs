// The class references of TWpfViewFactory and its TCreator (the translator never emitted them): the Self argument of
// their class methods.
using Elrevia.Delphi;

namespace WpfViewFactoryUnit
{
	public partial class TWpfViewFactory
	{
		public partial class WpfViewFactoryMeta : ClassReference
		{
			public static readonly WpfViewFactoryMeta Instance = new WpfViewFactoryMeta { FInstanceTypeHandle = typeof(TWpfViewFactory).TypeHandle };
		}

		public partial class TCreator
		{
			public partial class CreatorMeta : ClassReference
			{
				public static readonly CreatorMeta Instance = new CreatorMeta { FInstanceTypeHandle = typeof(TCreator).TypeHandle };
			}
		}
	}
}
