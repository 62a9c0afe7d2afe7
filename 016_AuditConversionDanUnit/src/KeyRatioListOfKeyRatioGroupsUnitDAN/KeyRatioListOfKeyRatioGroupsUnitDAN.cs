// Unit KeyRatioListOfKeyRatioGroupsUnitDAN (not in the tree): the Danish key ratio groups of the key ratio dialog (key
// ratios, income statement, balance sheet). The Danish key ratio definitions are not in the tree (see also
// AuditKeyRatioUnit.TAuditKeyRatioDan), so the factory refuses.
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace KeyRatioListOfKeyRatioGroupsUnitDAN
{
	public enum TKeyRatioGroupsTypeDAN { krgtKEYRATIO, krgtINCOMESTATEMENT, krgtBALANCESHEET }
}

namespace KeyRatioListOfKeyRatioGroupsUnitDAN.Units
{
	[TUnitName("KeyRatioListOfKeyRatioGroupsUnitDAN")]
	public sealed partial class KeyRatioListOfKeyRatioGroupsUnitDAN
	{
		/// <summary>The groups of GroupsType; KeyRatioType is set to the kind of key ratio they are.</summary>
		public static TObjectList FactoryListOfKeyRatioGroupsDAN(TKeyRatioGroupsTypeDAN GroupsType, ref string KeyRatioType)
		{
			throw new System.NotSupportedException("The Danish key ratio groups (" + GroupsType + ") are not in this program.");
		}
	}
}
