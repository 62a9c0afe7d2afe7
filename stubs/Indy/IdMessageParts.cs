// Replacement of the Indy unit IdMessageParts: the message part item, its collection and the part kinds.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace IdMessageParts
{
	public enum TIdMessagePartType { mptText, mptAttachment }

	[TUnitName("IdMessageParts")]
	public abstract partial class TIdMessagePart : TCollectionItem
	{
		public TIdMessagePart(TCollection Collection) : base(Collection) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdMessagePart : TCollectionItem.MetaTCollectionItem
		{
			public static MetaTIdMessagePart Instance;

			public MetaTIdMessagePart()
			{
				FInstanceTypeHandle = typeof(TIdMessagePart).TypeHandle;
				FClassParent = TCollectionItem.MetaTCollectionItem.Instance;
			}

			static MetaTIdMessagePart()
			{
				Instance = new TIdMessagePart.MetaTIdMessagePart();
				RuntimeHelpers.RunClassConstructor(typeof(TIdMessagePart).TypeHandle);
			}

			//class function PartType: TIdMessagePartType; virtual; abstract;
			public virtual TIdMessagePartType PartType()
			{
				throw new EAbstractError("Abstract Error");
			}
		}
	}

	[TUnitName("IdMessageParts")]
	public partial class TIdMessageParts : TOwnedCollection
	{
		public TIdMessageParts(MarshalByRefObject AOwner) : base(AOwner, TIdMessagePart.MetaTIdMessagePart.Instance) { }
	}
}
