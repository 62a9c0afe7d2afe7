// What MvAuditStepModelsUnit.StepListsAndHandlers.cs's process and step-structure handlers call that is not in the tree: their class
// references (TAuditStepHandler passes ProcessHandlerRef.Instance / StructureHandlerRef.Instance) and the per-language banks
// (CnvToIncludeProcessSwe/Nor/EnuUnit: the processes; MvAuditStep_Swe/Enu_Unit: the posts and their steps). The banks'
// contents (the process and step texts of each country) are not in the tree: they add nothing.
using Elrevia.Delphi;
using MvModelUnit;

namespace CnvToIncludeProcessUnit
{
	public partial class TAuditStepWithProcessHandler
	{
		public sealed partial class ProcessHandlerRef : ObjectClassRef
		{
			public static readonly ProcessHandlerRef Instance = new ProcessHandlerRef { FInstanceTypeHandle = typeof(TAuditStepWithProcessHandler).TypeHandle };
		}
	}
}

namespace AuditStepStructureBaseUnit
{
	public partial class TAuditStepStructureHandler
	{
		public sealed partial class StructureHandlerRef : ObjectClassRef
		{
			public static readonly StructureHandlerRef Instance = new StructureHandlerRef { FInstanceTypeHandle = typeof(TAuditStepStructureHandler).TypeHandle };
		}
	}
}

namespace CnvToIncludeProcessSweUnit.Units
{
	[TUnitName("CnvToIncludeProcessSweUnit")]
	public sealed partial class CnvToIncludeProcessSweUnit
	{
		public static void SweProcesses(ModelNode AuditProcessList) { }
	}
}

namespace CnvToIncludeProcessNorUnit.Units
{
	[TUnitName("CnvToIncludeProcessNorUnit")]
	public sealed partial class CnvToIncludeProcessNorUnit
	{
		public static void NorProcesses(ModelNode AuditProcessList) { }
	}
}

namespace CnvToIncludeProcessEnuUnit.Units
{
	[TUnitName("CnvToIncludeProcessEnuUnit")]
	public sealed partial class CnvToIncludeProcessEnuUnit
	{
		public static void EnuProcesses(ModelNode AuditProcessList) { }
	}
}

namespace MvAuditStep_Swe_Unit.Units
{
	[TUnitName("MvAuditStep_Swe_Unit")]
	public sealed partial class MvAuditStep_Swe_Unit
	{
		public static void AddSwePosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { }
	}
}

namespace MvAuditStep_Enu_Unit.Units
{
	[TUnitName("MvAuditStep_Enu_Unit")]
	public sealed partial class MvAuditStep_Enu_Unit
	{
		public static void AddEnuPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { }
	}
}
