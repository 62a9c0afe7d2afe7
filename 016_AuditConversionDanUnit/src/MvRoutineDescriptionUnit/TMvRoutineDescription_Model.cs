/*
 * Class-reference object for TMvRoutineDescription_Model that derives from the routine description
 * base reference and names that reference's RoutineByAddress instance as its parent. It adds the
 * form id "Routine" and overrides both build routes. GroupString is inherited, so it still reports
 * "routine-description". The static constructor stores the instance in
 * MvRoutineDescriptionFormModelFactoryInstance and then initialises the model class.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AppLogUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using System;
using DelphiHelper;
namespace MvRoutineDescriptionUnit
{
	public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MvRoutineDescriptionModelFactory : MvRoutineDescriptionBaseFactory
		{
			public MvRoutineDescriptionModelFactory()
			{
				// The base constructor ran first and set the handle to TMvRoutineDescriptionModel;
				// this line narrows it to the derived model.
				FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
				FClassParent = MvRoutineDescriptionBaseFactory.RoutineByAddress;
			}
		    static MvRoutineDescriptionModelFactory()
			{
				MvRoutineDescriptionFormModelFactoryInstance = new MvRoutineDescriptionModelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
			}
			public override System.String HardCodedFormId()
			{
				return "Routine";
			}
			public override System.Object Create(TMvFormItemMd ItemMd)
			{
				return new TMvRoutineDescription_Model(ItemMd);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TMvRoutineDescription_Model(ModelElement, FileVersion, Flag);
			}
		}
	}
}
