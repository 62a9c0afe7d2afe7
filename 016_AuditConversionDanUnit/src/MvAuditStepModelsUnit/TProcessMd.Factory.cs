/*
 * Class-reference object, named ProcessHandles, that builds TProcessMd model nodes and names the
 * generic model class reference as its parent. Create passes an id, a caption and a PostTypeRef
 * string to the constructor, and CreateFromXml overrides the base XML route with the element, file
 * version and flag. The static constructor saves the instance in ProcessMdFactoryInstance before
 * initialising TProcessMd.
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
	public partial class TProcessMd : ModelNode
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ProcessHandles : ModelNode.ModelClassRef
		{
			public ProcessHandles()
			{
				// The handle names TProcessMd, not the factory's own type.
				FInstanceTypeHandle = typeof(TProcessMd).TypeHandle;
				FClassParent = ModelNode.ModelClassRef.Instance;
			}
		    static ProcessHandles()
			{
				ProcessMdFactoryInstance = new ProcessHandles();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TProcessMd).TypeHandle);
			}
			public virtual System.Object Create([System.Runtime.InteropServices.In]
			System.String Id, [System.Runtime.InteropServices.In] System.String Caption, [System.Runtime.InteropServices.In]
			System.String PostTypeRef)
			{
				return new TProcessMd(Id, Caption, PostTypeRef);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TProcessMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
