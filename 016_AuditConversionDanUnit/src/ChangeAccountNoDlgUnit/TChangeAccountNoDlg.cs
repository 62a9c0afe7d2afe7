// The dialog class of ChangeAccountNoDlgUnit (not in the tree; its unit's globals, ChangeAccountNoDlgUnit.Units, name it).
// Its controls come from a .dfm that is not in the tree either.
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ChangeAccountNoDlgUnit
{
	[TUnitNameAttribute("ChangeAccountNoDlgUnit")]
	public partial class TChangeAccountNoDlg : TForm
	{
		public TChangeAccountNoDlg(Component AOwner) : base(AOwner)
		{
		}
	}
}
