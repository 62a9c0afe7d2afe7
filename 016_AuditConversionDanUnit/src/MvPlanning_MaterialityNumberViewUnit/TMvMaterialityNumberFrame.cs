// MvPlanning_MaterialityNumberViewUnit.TMvMaterialityNumberFrame (not in the tree, nor its form file): the materiality page's
// frame with the members TMvCompanyDescriptionModel reads, the labels over the tax limit note (Label99, "taxlimit") and the
// annotations (Label8, "annotations"), whose captions head the page's notes in the reports. The captions of the lost form
// file are not in the tree: these name the two notes in Danish. The page's other controls are not written.
using Elrevia.Vcl;

namespace MvPlanning_MaterialityNumberViewUnit
{
	[Elrevia.Delphi.TUnitName("MvPlanning_MaterialityNumberViewUnit")]
	public partial class TMvMaterialityNumberFrame : TFrame
	{
		public TLabel Label99;
		public TLabel Label8;

		public TMvMaterialityNumberFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Label99 = new TLabel(this) { Caption = "Skattegrænse", Parent = this };
			Label8 = new TLabel(this) { Caption = "Bemærkninger", Parent = this };
		}
	}
}
