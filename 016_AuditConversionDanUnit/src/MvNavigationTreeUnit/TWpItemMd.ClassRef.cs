// The class reference of TWpItemMd (its nest is not in the tree): makes the word-processor item
// from the model XML; the static fields are the instances the callers pass as the class argument.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
	public partial class TWpItemMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class WpItemMdMeta : ItemMdClassRef
		{
			public static new WpItemMdMeta Instance;
			public WpItemMdMeta() { FInstanceTypeHandle = typeof(TWpItemMd).TypeHandle; FClassParent = ItemMdClassRef.Instance; }
			static WpItemMdMeta() { Instance = new WpItemMdMeta(); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TWpItemMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
