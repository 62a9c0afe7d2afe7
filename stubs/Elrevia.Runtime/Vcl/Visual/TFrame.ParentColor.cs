// VCL members of TFrame the template guide's document template frame (016 TemplateFileListFrameUnit) sets: the frame
// takes its background and colour from its parent (WinForms controls already do so when their own are unset).
namespace Elrevia.Vcl
{
	public partial class TFrame
	{
		public bool ParentBackground { get; set; }
		public bool ParentColor { get; set; }
	}
}
