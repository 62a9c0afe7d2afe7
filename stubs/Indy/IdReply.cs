// Replacement of the Indy units IdReply and IdReplyRFC (reply part): the reply item and collection classes and
// their class references, on which the protocol replies (FTP, POP3) decide where a reply ends.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using IdBaseComponent;

namespace IdReply
{
	[TUnitName("IdReply")]
	public partial class TIdReply : TCollectionItem
	{
		/// <summary>The option the reply is created with (the translator's hashed name of the option type).</summary>
		public enum __nfc4d602aa16170b89bda4c70 { }

		public TIdReply(TCollection ACollection) : base(ACollection) { }
		public TIdReply(TCollection ACollection, TIdReplies AReplyTexts) : base(ACollection) { }
		public TIdReply(TCollection ACollection, TIdReplies AReplyTexts, __nfc4d602aa16170b89bda4c70 AOption) : base(ACollection) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdReply : TCollectionItem.MetaTCollectionItem
		{
			public static new MetaTIdReply Instance;

			public MetaTIdReply()
			{
				FInstanceTypeHandle = typeof(TIdReply).TypeHandle;
				FClassParent = TCollectionItem.MetaTCollectionItem.Instance;
			}

			static MetaTIdReply()
			{
				Instance = new TIdReply.MetaTIdReply();
				RuntimeHelpers.RunClassConstructor(typeof(TIdReply).TypeHandle);
			}

			//constructor Create(ACollection: TCollection; AReplyTexts: TIdReplies = nil);
			public virtual object Create([DefaultParameterValue(null)] TCollection ACollection, [DefaultParameterValue(null)] TIdReplies AReplyTexts)
			{
				return IdClassFactory.Create(this, ACollection, AReplyTexts);
			}

			//constructor CreateWithReplyTexts(ACollection: TCollection; AReplyTexts: TIdReplies; AOption);
			public virtual object CreateWithReplyTexts([DefaultParameterValue(null)] TCollection ACollection, [DefaultParameterValue(null)] TIdReplies AReplyTexts, [In] [DefaultParameterValue(default(__nfc4d602aa16170b89bda4c70))] __nfc4d602aa16170b89bda4c70 AOption)
			{
				return IdClassFactory.Create(this, ACollection, AReplyTexts, AOption);
			}

			//class function IsEndMarker(const ALine: string): Boolean; virtual; abstract;
			public virtual bool IsEndMarker([In] string ALine)
			{
				throw new EAbstractError("Abstract Error");
			}
		}
	}

	[TUnitName("IdReply")]
	public partial class TIdReplies : TOwnedCollection
	{
		public TIdReplies(MarshalByRefObject AOwner) : this(AOwner, TIdReply.MetaTIdReply.Instance) { }
		public TIdReplies(MarshalByRefObject AOwner, TIdReply.MetaTIdReply AReplyClass) : base(AOwner, AReplyClass) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdReplies : TOwnedCollection.MetaTOwnedCollection
		{
			public static new MetaTIdReplies Instance;

			public MetaTIdReplies()
			{
				FInstanceTypeHandle = typeof(TIdReplies).TypeHandle;
				FClassParent = TOwnedCollection.MetaTOwnedCollection.Instance;
			}

			static MetaTIdReplies()
			{
				Instance = new TIdReplies.MetaTIdReplies();
				RuntimeHelpers.RunClassConstructor(typeof(TIdReplies).TypeHandle);
			}

			//constructor Create(AOwner: TPersistent; const AReplyClass: TIdReplyClass);
			public virtual object Create(MarshalByRefObject AOwner, [In, TAliasType(typeof(TIdReply.MetaTIdReply))] TIdReply.MetaTIdReply AReplyClass)
			{
				return IdClassFactory.Create(this, AOwner, AReplyClass);
			}
		}
	}
}

namespace IdReplyRFC
{
	[TUnitName("IdReplyRFC")]
	public partial class TIdReplyRFC : IdReply.TIdReply
	{
		public TIdReplyRFC(TCollection ACollection) : base(ACollection) { }
		public TIdReplyRFC(TCollection ACollection, IdReply.TIdReplies AReplyTexts) : base(ACollection, AReplyTexts) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdReplyRFC : IdReply.TIdReply.MetaTIdReply
		{
			public static new MetaTIdReplyRFC Instance;

			public MetaTIdReplyRFC()
			{
				FInstanceTypeHandle = typeof(TIdReplyRFC).TypeHandle;
				FClassParent = IdReply.TIdReply.MetaTIdReply.Instance;
			}

			static MetaTIdReplyRFC()
			{
				Instance = new TIdReplyRFC.MetaTIdReplyRFC();
				RuntimeHelpers.RunClassConstructor(typeof(TIdReplyRFC).TypeHandle);
			}
		}
	}

	[TUnitName("IdReplyRFC")]
	public partial class TIdRepliesRFC : IdReply.TIdReplies
	{
		public TIdRepliesRFC(MarshalByRefObject AOwner) : base(AOwner, TIdReplyRFC.MetaTIdReplyRFC.Instance) { }
		public TIdRepliesRFC(MarshalByRefObject AOwner, IdReply.TIdReply.MetaTIdReply AReplyClass) : base(AOwner, AReplyClass) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdRepliesRFC : IdReply.TIdReplies.MetaTIdReplies
		{
			public static new MetaTIdRepliesRFC Instance;

			public MetaTIdRepliesRFC()
			{
				FInstanceTypeHandle = typeof(TIdRepliesRFC).TypeHandle;
				FClassParent = IdReply.TIdReplies.MetaTIdReplies.Instance;
			}

			static MetaTIdRepliesRFC()
			{
				Instance = new TIdRepliesRFC.MetaTIdRepliesRFC();
				RuntimeHelpers.RunClassConstructor(typeof(TIdRepliesRFC).TypeHandle);
			}
		}
	}
}
