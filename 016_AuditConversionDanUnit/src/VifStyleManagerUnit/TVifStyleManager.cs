// The visual-style manager ColorStyleUnit falls back on when its own colours are off (the unit is not in the tree):
// one instance whose colour map gives the panel and grid-row colours of the standard Windows look.
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace VifStyleManagerUnit
{
	public partial class TVifColorMap
	{
		public TColor PanelColor2 = Elrevia.Vcl.Units.Graphics.clBtnFace;
		public TColor EndlessRow = TColor.clWindow;
		public TColor EndlessFocusedRow = unchecked((TColor)(int)0xFF00000D); // clHighlight
	}

	public partial class TVifVisualStyle
	{
		public readonly TVifColorMap ColorMap = new TVifColorMap();
	}

	[TUnitName("VifStyleManagerUnit")]
	public partial class TVifStyleManager
	{
		private static TVifStyleManager FInstance;
		public readonly TVifVisualStyle VisualStyle = new TVifVisualStyle();
		public TVifColorMap ColorMap { get { return VisualStyle.ColorMap; } }

		public static TVifStyleManager GetInstance(VifStyleManagerClassRef Self)
		{
			if (FInstance == null)
				FInstance = new TVifStyleManager();
			return FInstance;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class VifStyleManagerClassRef : ClassReference
		{
			public static readonly VifStyleManagerClassRef Instance = new VifStyleManagerClassRef();
			public VifStyleManagerClassRef() { FInstanceTypeHandle = typeof(TVifStyleManager).TypeHandle; }
		}
	}
}
