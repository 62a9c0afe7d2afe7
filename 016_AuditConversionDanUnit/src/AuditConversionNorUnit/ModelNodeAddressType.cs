// ModelNode.GetAddressType (not in the tree): the kind of value a model node holds, as an address of a data provider
// reports it (CyveviaAddressInterfaceUnit.TAddressType): a bool model atBoolean, a date model atDateTime, a string
// model atString, anything else atUnknown. ModelNode stands in 010, which does not see CyveviaAddressInterfaceUnit
// (016), so the member stands here as an extension beside its callers (the Norwegian conversion).
namespace AuditConversionNorUnit
{
	internal static class ModelNodeAddressType
	{
		internal static CyveviaAddressInterfaceUnit.TAddressType GetAddressType(this MvModelUnit.ModelNode Md)
		{
			if (Md is MvModelUnit.TBoolMd) return CyveviaAddressInterfaceUnit.TAddressType.atBoolean;
			if (Md is MvModelUnit.TDateMd) return CyveviaAddressInterfaceUnit.TAddressType.atDateTime;
			if (Md is MvModelUnit.TStrMd) return CyveviaAddressInterfaceUnit.TAddressType.atString;
			return CyveviaAddressInterfaceUnit.TAddressType.atUnknown;
		}
	}
}
