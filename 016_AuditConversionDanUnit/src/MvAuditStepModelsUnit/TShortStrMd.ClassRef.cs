// The class reference of TShortStrMd (not in the tree; TShortStrMd.cs names it): makes a TShortStrMd from XML.
using System;
using System.Runtime.InteropServices;

namespace MvAuditStepModelsUnit
{
	public partial class TShortStrMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ShortStrMdRef : MvModelUnit.ModelNode.ModelClassRef
		{
			public static new ShortStrMdRef Instance;
			public ShortStrMdRef() { FInstanceTypeHandle = typeof(TShortStrMd).TypeHandle; FClassParent = MvModelUnit.ModelNode.ModelClassRef.Instance; }
			static ShortStrMdRef() { Instance = new ShortStrMdRef(); }
			public override object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.ModelNode.OptionalModelFlag Flag = default(MvModelUnit.ModelNode.OptionalModelFlag))
			{
				return new TShortStrMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
