// Units that the shell's commands, import checks and views name only in their uses clauses (`using X;`) and that hold
// no type they use: empty namespaces, as src/UsesOnlyUnits.cs has for the other files.
namespace AccountRowManagerInterfaceUnit { }
namespace AddressManagerInterfaceUnit { }
namespace AppUtilsStorageUnit { }
namespace CyveviaAppControlsUnit { }
namespace CyveviaCalendarUtilUnit { }
namespace MerMainFormUnit { }
namespace MMLicenseHandler { }
namespace AuditErrorList { }
namespace Cyvevia.Utils.Exchange.Classes { }
namespace Cyvevia.Utils.Exchange.Sie { }
namespace CyveviaDataClassUnit { }
namespace CyveviaProgressUnit { }
namespace DatasetUnit { }
namespace LandStorageUnit { }
namespace MvDatasetDef { }
namespace MvDatasetUnit { }
namespace MvDataTypeUnit { }
namespace MvDateUnit { }
namespace SieAssembly { }
namespace ReportGeneratorUnit { }
namespace DevExpress.Office.PInvoke { }
namespace AttachedFileInterfacesUnit { }
namespace AttachedFileModelUnit { }
namespace ExternalFile { }
namespace IxviLia { }
namespace WeltaTix.Converters { }
// BaseDocumentUnit.TBaseDocument (the documents' base class, not in the tree) is named only in a using alias
// (SaveExtFileInArchiveToPlaceOutsideArchiveCommand's TDocumentUnit), which needs the type; nothing of it is used.
namespace BaseDocumentUnit { public class TBaseDocument { } }
