// The instance of TMEPModel's class reference (the model class references derive from it and name it as their parent,
// MvAuditStepModelsUnit.ClassRefs.cs's TReRowManagerModel.ReRowManagerModelFactory; the translator did not declare it).
namespace CYVEVIAModelUnit
{
	public partial class TMEPModel
	{
		public partial class CYVEVIAModelClassRef
		{
			public static CYVEVIAModelClassRef Instance = new CYVEVIAModelClassRef { FInstanceTypeHandle = typeof(TMEPModel).TypeHandle };
		}
	}
}
