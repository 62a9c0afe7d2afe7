// Replacement of the VCL's TFont.Assign (Graphics), which the 016 dialogs call to give a canvas the font of its control.
using System.Drawing;

namespace Elrevia.Vcl
{
	public partial class TFont
	{
		/// <summary>Takes the face, size, style and colour of another VCL font or of a control's font.</summary>
		public void Assign(object Source)
		{
			TFont F = Source as TFont;
			if (F != null) { FControl.Font = (Font)F.FControl.Font.Clone(); FControl.ForeColor = F.FControl.ForeColor; }
			else if (Source is Font) FControl.Font = (Font)((Font)Source).Clone();
		}
	}
}
