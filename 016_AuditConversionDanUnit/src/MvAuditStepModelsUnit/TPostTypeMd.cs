/*
 * Class-reference object for the model node TPostTypeMd, linked to the generic model class
 * reference as parent. Create takes an id, a caption, a Guid and the Sort and Multiple booleans
 * and passes them unchanged to the constructor. The CreateFromXml override rebuilds a node from
 * XML, and the static constructor stores the shared instance before initialising TPostTypeMd.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using MvModelUnit;
using System;
using DelphiHelper;
namespace MvAuditStepModelsUnit
{
	public partial class TPostTypeMd : ModelNode
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class PostTypeMdFactory : ModelNode.ModelClassRef
		{
			public PostTypeMdFactory()
			{
				FInstanceTypeHandle = typeof(TPostTypeMd).TypeHandle;
				FClassParent = ModelNode.ModelClassRef.Instance;
			}
		    static PostTypeMdFactory()
			{
				PostTypeMdFactoryInstance = new PostTypeMdFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPostTypeMd).TypeHandle);
			}
			public virtual System.Object Create([System.Runtime.InteropServices.In]
			System.String Id, [System.Runtime.InteropServices.In] System.String Caption, [System.Runtime.InteropServices.In]
			System.String Guid, System.Boolean Sort, System.Boolean Multiple)
			{
				return new TPostTypeMd(Id, Caption, Guid, Sort, Multiple);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				// Reached through the base class reference, this override makes XML loading
				// produce a TPostTypeMd.
				return new TPostTypeMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
