// Missing pieces of AuditWpUtilsUnit (not in the tree): the class references of its classes (the Self of their class
// methods): TReWordProcessorAttribute.ObjectPointer, TReWordProcessorAttributeCreator.WordProcessorCreatorSelf,
// TWpUtils.WpUtilsKind.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AuditWpUtilsUnit
{
	public partial class TReWordProcessorAttribute
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ObjectPointer : ObjectClassRef
		{
			public static ObjectPointer Instance = new ObjectPointer();
			public ObjectPointer() { FInstanceTypeHandle = typeof(TReWordProcessorAttribute).TypeHandle; }
		}
	}

	public partial class TReWordProcessorAttributeCreator
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class WordProcessorCreatorSelf : ObjectClassRef
		{
			public static WordProcessorCreatorSelf Instance = new WordProcessorCreatorSelf();
			public WordProcessorCreatorSelf() { FInstanceTypeHandle = typeof(TReWordProcessorAttributeCreator).TypeHandle; }
		}
	}

	public partial class TWpUtils
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class WpUtilsKind : ObjectClassRef
		{
			public static WpUtilsKind Instance = new WpUtilsKind();
			public WpUtilsKind() { FInstanceTypeHandle = typeof(TWpUtils).TypeHandle; }
		}
	}
}
