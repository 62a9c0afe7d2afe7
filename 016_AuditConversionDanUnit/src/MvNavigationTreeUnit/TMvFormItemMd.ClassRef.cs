// The class reference of TMvFormItemMd (its nest is not in the tree): makes the form item
// from the model XML; the static fields are the instances the callers pass as the class argument.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
	public partial class TMvFormItemMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FormItemHandle : ItemMdClassRef
		{
			public static new FormItemHandle Instance;
			public FormItemHandle() { FInstanceTypeHandle = typeof(TMvFormItemMd).TypeHandle; FClassParent = ItemMdClassRef.Instance; }
			static FormItemHandle() { Instance = new FormItemHandle(); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvFormItemMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
