// Units the WPF template guide (TemplateGuideWPFViewModel.cs) names only in its uses clause: empty namespaces,
// as src/UsesOnlyUnits.cs has for the other files.
namespace AuditStepModelsUnit { }
namespace FinancialYearUnit { }
namespace Cyvevia.Web.TigerConnection { }
namespace MvControlsDefinedTypesUnit { }
namespace MvRoutineDescriptionModelUnit { }
namespace TigerConnectionUnit.Tiger { }
namespace WeltaTix.Serviceplattform.Json.Baseclasses { }
namespace ConversionConstsUnit { static class VertokTools { } }
namespace Cyvevia.Storage.Mru { }
