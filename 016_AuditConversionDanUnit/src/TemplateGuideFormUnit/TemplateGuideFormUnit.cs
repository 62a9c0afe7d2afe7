// Unit TemplateGuideFormUnit (not in the tree): the re-entry guard of TTemplateGuideForm.UpdateValues and the class
// reference of TTemplateGuideForm (the Self of ShowDlg).
namespace TemplateGuideFormUnit
{
	namespace Units
	{
		public sealed class TemplateGuideFormUnit
		{
			internal static bool StopRec;
		}
	}

	public partial class TTemplateGuideForm
	{
		[System.CLSCompliant(false)]
		public partial class TemplateGuideFormFactory : Elrevia.Vcl.TForm.FormClassRef
		{
			public static new readonly TemplateGuideFormFactory Instance = new TemplateGuideFormFactory { FInstanceTypeHandle = typeof(TTemplateGuideForm).TypeHandle };
			public override object Create(System.ComponentModel.Component AOwner) { return new TTemplateGuideForm(AOwner); }
		}
	}
}
