// Replacement of the VCL's AppEvnts/DdeMan pieces TAuditApp uses: the idle event (Forms.TIdleEvent) and a DDE server
// conversation (DdeMan.TDdeServerConv) — a plain stand-in: no DDE host exists here, so no macro ever arrives.
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>Application idle: Done false asks for more idle calls.</summary>
	public delegate void TIdleEvent(object Sender, ref bool Done);
	/// <summary>A DDE macro received: its lines.</summary>
	public delegate void TMacroEvent(object Sender, TStrings Msg);

	/// <summary>DdeMan.TDdeServerConv: the DDE topic other programs send macros to (stand-in; nothing connects).</summary>
	public partial class TDdeServerConv : TComponent
	{
		public TDdeServerConv(Component AOwner) : base(AOwner) { }
		public TMacroEvent OnExecuteMacro { get; set; }
	}
}
