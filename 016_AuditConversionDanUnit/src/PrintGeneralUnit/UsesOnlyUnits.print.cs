// The units that print's printouts import (using ...) without naming a type in them (not in the tree): empty namespaces,
// so the using lines stand. Another file may declare the same namespace; empty declarations of one namespace join.
namespace VersionInfoUnit { }
namespace AppLangUnit { }
namespace AppStorageUnit { }
namespace BaseUtilsUnit { }
namespace Elrevia.Vcl.StdCtrls { }
namespace KeyOnPlanDlg.Units { }
namespace KeyOnPlanDlg2.Units { }
namespace GraphDataCarrierBaseUnit.Units { }
namespace GraphUtilityTypesUnit.Units { }
namespace GraphModuleBaseUnit.Units { }
namespace ExtentEndlessFrameUnit.Units { }
