// MvRoutineDescriptionUnit.TMvRoutineDescriptionConsiderModel (not in the tree; its class reference stands in
// MvAptaTestUnit/AptaTestConsiderUnit.cs, form id "consider"): the routine description page of the "consider" kind, a
// routine description with nothing of its own; TDanCountrySpecific tells it apart for its help id.
using System.Runtime.InteropServices;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
	public partial class TMvRoutineDescriptionConsiderModel
	{
		public TMvRoutineDescriptionConsiderModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		[Elrevia.Delphi.TIdentifier("CreateXml")]
		public TMvRoutineDescriptionConsiderModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag ModelFlag = ModelNode.OptionalModelFlag.mCopyFull) : base(ModelElement, FileVersion, ModelFlag) { }
	}
}
