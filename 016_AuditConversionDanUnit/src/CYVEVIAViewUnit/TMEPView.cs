// The view helpers of the storage framework (unit CYVEVIAViewUnit, not in the tree) that a view (IMEPView) calls from
// its Embed, Disembed and SetModel: a view fills the container of the main form it is embedded in.
using Elrevia.Delphi;

namespace CYVEVIAViewUnit
{
	[TUnitName("CYVEVIAViewUnit")]
	public static partial class TMEPView
	{
		/// <summary>Puts the view into the container, filling it.</summary>
		public static void Embed(System.Windows.Forms.Control View, System.Windows.Forms.Control Container)
		{
			View.Parent = Container;
			View.Dock = System.Windows.Forms.DockStyle.Fill;
			View.Visible = true;
		}

		/// <summary>Takes the view out of its container.</summary>
		public static void Disembed(System.Windows.Forms.Control View)
		{
			View.Visible = false;
			View.Parent = null;
		}

		/// <summary>Called before a view takes another model. The models of the tree keep no list of their views
		/// (nothing sends a model notification), so there is nothing to hand over.</summary>
		public static void SetModel(DataModelTypes.IMEPView View, object OldModel, object NewModel)
		{
		}
	}
}

namespace CYVEVIAViewUnit.Units
{
	[TUnitName("CYVEVIAViewUnit")]
	public sealed partial class CYVEVIAViewUnit { }
}
