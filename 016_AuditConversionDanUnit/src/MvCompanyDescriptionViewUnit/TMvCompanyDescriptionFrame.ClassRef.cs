// Missing piece of MvCompanyDescriptionViewUnit (not in the tree): the static instance of the frame's class reference
// that its class constructor sets (TMvCompanyDescriptionFrame.Factory.cs).
namespace MvCompanyDescriptionViewUnit
{
	public partial class TMvCompanyDescriptionFrame
	{
		public partial class MvCompanyDescriptionFrameFactory
		{
			public static MvCompanyDescriptionFrameFactory MvCompanyDescriptionFrameFactoryInstance;
		}
	}
}
