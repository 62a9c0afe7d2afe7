/*
 * Moves data from the 2020_1 layout to 2020_2 by finding one existing navigation item through a
 * fixed GUID and attaching two new generic checklist form items beneath it. Each new item is first
 * wrapped by SetAmountOfDocumentation with the small-documentation handle and its own
 * documentation set.
 */
using Elrevia.Delphi;
namespace AuditConversionDanUnit {
	public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion {
		/// <summary>
		/// The two AddModel calls run in order, so "covid19revcost" is attached before
		/// "covid19bigevents".
		/// </summary>
		internal void Cnv2020_1_TO_2020_2() {
			MvNavigationTreeUnit.TItemMd ItemMd;
			AuditStorageUnit.TAuditStorageUnit game;
			// The explicit cast throws InvalidCastException unless AppStorageUnit really is a
			// TAuditStorageUnit, so this conversion depends on that storage type.
			game = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", game);
			// Both items share the same model class, zero value and flags, and differ only in key,
			// caption, GUID and documentation set, which is amFull_Acc here.
			ItemMd.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(
				CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
				new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "covid19revcost", "Covid 19 Kompensation faste omkostninger", 0, "{1FA8161B-E751-4086-98DD-A1BF9D6E9C0F}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)),
				MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc), true);
			// Same construction as above, but this item uses the amFull_Min documentation set.
			ItemMd.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(
				CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
				new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "covid19bigevents", "Covid 19 Kompensation større arrangementer", 0, "{9BB80939-2A61-408D-A008-663681C819FA}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)),
				MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min), true);
		}
	}
}
