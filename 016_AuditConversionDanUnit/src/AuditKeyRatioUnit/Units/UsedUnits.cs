// Units that the key-ratio unit classes (AuditKeyRatioUnit, AuditKeyRatioEnuUnit) name only in their uses clauses, and
// the unit classes of the units they run first, that are not in the tree: nothing of them is used, so each uses-only
// unit stands here as an empty namespace and each unit class as an empty class.
namespace RowAttributeInterfaceUnit { }
namespace RowAttributeNorUnit { }
namespace RowAttributeDanUnit { }
namespace RowAttributeEnuInterfaceUnit { }
namespace AccountRowManagerEnuUnit { }
namespace WorkpageRowAttributeEnuUnit { }
namespace SruRowAttributeEnuUnit { }
namespace KeyRatioRowAttributeEnuUnit { }
namespace PostKodRowAttributeEnuUnit { }
namespace CyveviaUtilsDeveloperExScreenUnit { }
namespace CountryBaseLabelSetManagerUnit { }
namespace CountryManagerUnit { }

namespace SimpleObjects.Units
{
	public sealed partial class SimpleObjects
	{
	}
}

namespace AuditKeyRatioNorUnit.Units
{
	public sealed partial class AuditKeyRatioNorUnit
	{
	}
}

namespace AuditKeyRatioDanUnit.Units
{
	public sealed partial class AuditKeyRatioDanUnit
	{
	}
}
