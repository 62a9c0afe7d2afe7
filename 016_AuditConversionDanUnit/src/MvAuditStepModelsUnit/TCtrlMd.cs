/*
 * Class-reference object for the model node TCtrlMd, parented on the shared generic model class
 * reference. A node comes either from Create, which hands seven field values straight to the
 * matching constructor, or from CreateFromXml, which rebuilds it from an XML element, a file
 * version string and an optional flag. The static constructor fills Display before initialising
 * TCtrlMd.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Graphics;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using MvModelUnit;
using System;
using DelphiHelper;
namespace MvAuditStepModelsUnit
{
	public partial class TCtrlMd : ModelNode
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CtrlMdFactory : ModelNode.ModelClassRef
		{
			public CtrlMdFactory()
			{
				FInstanceTypeHandle = typeof(TCtrlMd).TypeHandle;
				FClassParent = ModelNode.ModelClassRef.Instance;
			}
		    static CtrlMdFactory()
			{
				Display = new CtrlMdFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlMd).TypeHandle);
			}
			public virtual System.Object Create([System.Runtime.InteropServices.In]
			System.String Guid, [System.Runtime.InteropServices.In] System.String Text, System.Boolean IsOn, System.Boolean SpecialRisk, TTypeOfControl TypeOfControl, System.Boolean TestIsOn, [System.Runtime.InteropServices.In]
			System.String TestOfControl)
			{
				return new TCtrlMd(Guid, Text, IsOn, SpecialRisk, TypeOfControl, TestIsOn, TestOfControl);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				// Overrides the XML route of the base model reference, so a caller holding that
				// base reference receives a TCtrlMd.
				return new TCtrlMd(ModelElement, FileVersion, Flag);
			}
		}
	}
}
