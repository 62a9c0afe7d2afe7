/*
 * Class-reference object for TWcgwMd model nodes, with the generic model class reference as
 * parent. Create forwards a Guid, text, two flags and an AccountClaimRefs string unchanged to the
 * constructor, and the CreateFromXml override rebuilds a node from XML for callers holding the
 * base reference. The static constructor sets WcgwMdFactoryInstance and then runs TWcgwMd's class
 * constructor.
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
	public partial class TWcgwMd : ModelNode
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class WcgwMdFactory : ModelNode.ModelClassRef
		{
			public WcgwMdFactory()
			{
				FInstanceTypeHandle = typeof(TWcgwMd).TypeHandle;
				FClassParent = ModelNode.ModelClassRef.Instance;
			}
		    static WcgwMdFactory()
			{
				// Set before the target's class constructor runs, so it is available during that
				// initialisation.
				WcgwMdFactoryInstance = new WcgwMdFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWcgwMd).TypeHandle);
			}
			public virtual System.Object Create([System.Runtime.InteropServices.In]
			System.String Guid, [System.Runtime.InteropServices.In] System.String Text, System.Boolean IsOn, System.Boolean SpecialRisk, [System.Runtime.InteropServices.In]
			System.String AccountClaimRefs)
			{
				return new TWcgwMd(Guid, Text, IsOn, SpecialRisk, AccountClaimRefs);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TWcgwMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
