// What the translator did not declare for the routine description class references: their instance fields (their
// static constructors set them; the callers use RoutineByAddress and MvRoutineDescriptionModelFactory.Instance) and the
// constructors of TMvRoutineDescription_Model (its factory makes it from a form item or from the file's XML).
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
	public partial class TMvRoutineDescriptionModel
	{
		public partial class MvRoutineDescriptionBaseFactory { public static MvRoutineDescriptionBaseFactory RoutineByAddress; }
	}

	public partial class TMvRoutineDescription_Model
	{
		public partial class MvRoutineDescriptionModelFactory
		{
			public static MvRoutineDescriptionModelFactory MvRoutineDescriptionFormModelFactoryInstance;
			public static new MvRoutineDescriptionModelFactory Instance { get { return MvRoutineDescriptionFormModelFactoryInstance; } }
		}

		public TMvRoutineDescription_Model(TMvFormItemMd ItemMd) : base(ItemMd) { }

		public TMvRoutineDescription_Model(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag) { }
	}
}
