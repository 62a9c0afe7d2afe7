// TModitem of ModifyedAuditReportHandlerUnit (not in the tree): one text block of the modified audit report as the
// handler lists it (its category, caption, model address, original and edited text, whether it is selected or
// highlighted, and the report areas it belongs to); the edit form shows "Category: Caption" and edits at Adress.
using System.Runtime.InteropServices;

namespace ModifyedAuditReportHandlerUnit
{
	[Elrevia.Delphi.TUnitName("ModifyedAuditReportHandlerUnit")]
	public partial class TModitem
	{
		public string Category;
		public string Caption;
		public string Adress;
		public string TextOrg;
		public string TextEdit;
		public bool Selected;
		public bool HighLight;
		public string Aria;

		public TModitem([In] string Category, [In] string Caption, [In] string Adress, [In] string TextOrg, [In] string TextEdit, bool Selected, bool HighLight, [In] string Aria)
		{
			this.Category = Category;
			this.Caption = Caption;
			this.Adress = Adress;
			this.TextOrg = TextOrg;
			this.TextEdit = TextEdit;
			this.Selected = Selected;
			this.HighLight = HighLight;
			this.Aria = Aria;
		}
	}
}
