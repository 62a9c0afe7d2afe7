/*
 * Class-reference object for TMvRoutineDescriptionModel, chained under the audit form model
 * factory's shared instance and itself the parent of further routine description references. It
 * reports the group "routine-description" and builds models from a form item model or from XML.
 * The static constructor stores its instance in RoutineByAddress, which derived references read as
 * their parent, and then initialises the model class.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AppLogUnit;
using AuditFormMdUnit;
using AuditMvViewUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using System;
using DelphiHelper;
namespace MvRoutineDescriptionUnit
{
	public partial class TMvRoutineDescriptionModel : TAuditFormMd
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MvRoutineDescriptionBaseFactory : TAuditFormMd.AuditFormMdFactory
		{
			public MvRoutineDescriptionBaseFactory()
			{
				FInstanceTypeHandle = typeof(TMvRoutineDescriptionModel).TypeHandle;
				FClassParent = TAuditFormMd.AuditFormMdFactory.AuditFormMdFactoryInstance;
			}
		    static MvRoutineDescriptionBaseFactory()
			{
				RoutineByAddress = new MvRoutineDescriptionBaseFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionModel).TypeHandle);
			}
			public override System.String GroupString()
			{
				// Derived references that do not override this method report the same group.
				return "routine-description";
			}
			public override System.Object Create(TMvFormItemMd ItemMd)
			{
				return new TMvRoutineDescriptionModel(ItemMd);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TMvRoutineDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
