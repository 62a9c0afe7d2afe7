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
		public partial class __nfeabaeb380c750a0c66c527f : TCollectionItem.__n60825413b35711fca7359582
		{
			public static new __nfeabaeb380c750a0c66c527f __nb235c1e93c71e7796b98d39c;

			public __nfeabaeb380c750a0c66c527f()
			{
				FInstanceTypeHandle = typeof(TIdReply).TypeHandle;
				FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
			}

			static __nfeabaeb380c750a0c66c527f()
			{
				__nb235c1e93c71e7796b98d39c = new TIdReply.__nfeabaeb380c750a0c66c527f();
				RuntimeHelpers.RunClassConstructor(typeof(TIdReply).TypeHandle);
			}

			//constructor Create(ACollection: TCollection; AReplyTexts: TIdReplies = nil);
			public virtual object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TCollection ACollection, [DefaultParameterValue(null)] TIdReplies AReplyTexts)
			{
				return IdClassFactory.Create(this, ACollection, AReplyTexts);
			}

			//constructor CreateWithReplyTexts(ACollection: TCollection; AReplyTexts: TIdReplies; AOption);
			public virtual object __n1dea7af701f2841c7b106454([DefaultParameterValue(null)] TCollection ACollection, [DefaultParameterValue(null)] TIdReplies AReplyTexts, [In] [DefaultParameterValue(default(__nfc4d602aa16170b89bda4c70))] __nfc4d602aa16170b89bda4c70 AOption)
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
		public TIdReplies(MarshalByRefObject AOwner) : this(AOwner, TIdReply.__nfeabaeb380c750a0c66c527f.__nb235c1e93c71e7796b98d39c) { }
		public TIdReplies(MarshalByRefObject AOwner, TIdReply.__nfeabaeb380c750a0c66c527f AReplyClass) : base(AOwner, AReplyClass) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class __n2d2ce9234e5b1bcef29c8780 : TOwnedCollection.__n8a68af197ef94bce945cea73
		{
			public static new __n2d2ce9234e5b1bcef29c8780 __nb235c1e93c71e7796b98d39c;

			public __n2d2ce9234e5b1bcef29c8780()
			{
				FInstanceTypeHandle = typeof(TIdReplies).TypeHandle;
				FClassParent = TOwnedCollection.__n8a68af197ef94bce945cea73.__nb235c1e93c71e7796b98d39c;
			}

			static __n2d2ce9234e5b1bcef29c8780()
			{
				__nb235c1e93c71e7796b98d39c = new TIdReplies.__n2d2ce9234e5b1bcef29c8780();
				RuntimeHelpers.RunClassConstructor(typeof(TIdReplies).TypeHandle);
			}

			//constructor Create(AOwner: TPersistent; const AReplyClass: TIdReplyClass);
			public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AOwner, [In, TAliasType(typeof(TIdReply.__nfeabaeb380c750a0c66c527f))] TIdReply.__nfeabaeb380c750a0c66c527f AReplyClass)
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
		public partial class __nfee3c4e627da0748d1294b50 : IdReply.TIdReply.__nfeabaeb380c750a0c66c527f
		{
			public static new __nfee3c4e627da0748d1294b50 __nb235c1e93c71e7796b98d39c;

			public __nfee3c4e627da0748d1294b50()
			{
				FInstanceTypeHandle = typeof(TIdReplyRFC).TypeHandle;
				FClassParent = IdReply.TIdReply.__nfeabaeb380c750a0c66c527f.__nb235c1e93c71e7796b98d39c;
			}

			static __nfee3c4e627da0748d1294b50()
			{
				__nb235c1e93c71e7796b98d39c = new TIdReplyRFC.__nfee3c4e627da0748d1294b50();
				RuntimeHelpers.RunClassConstructor(typeof(TIdReplyRFC).TypeHandle);
			}
		}
	}

	[TUnitName("IdReplyRFC")]
	public partial class TIdRepliesRFC : IdReply.TIdReplies
	{
		public TIdRepliesRFC(MarshalByRefObject AOwner) : base(AOwner, TIdReplyRFC.__nfee3c4e627da0748d1294b50.__nb235c1e93c71e7796b98d39c) { }
		public TIdRepliesRFC(MarshalByRefObject AOwner, IdReply.TIdReply.__nfeabaeb380c750a0c66c527f AReplyClass) : base(AOwner, AReplyClass) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class __ndd96175dad1df6eb5b9857aa : IdReply.TIdReplies.__n2d2ce9234e5b1bcef29c8780
		{
			public static new __ndd96175dad1df6eb5b9857aa __nb235c1e93c71e7796b98d39c;

			public __ndd96175dad1df6eb5b9857aa()
			{
				FInstanceTypeHandle = typeof(TIdRepliesRFC).TypeHandle;
				FClassParent = IdReply.TIdReplies.__n2d2ce9234e5b1bcef29c8780.__nb235c1e93c71e7796b98d39c;
			}

			static __ndd96175dad1df6eb5b9857aa()
			{
				__nb235c1e93c71e7796b98d39c = new TIdRepliesRFC.__ndd96175dad1df6eb5b9857aa();
				RuntimeHelpers.RunClassConstructor(typeof(TIdRepliesRFC).TypeHandle);
			}
		}
	}
}
