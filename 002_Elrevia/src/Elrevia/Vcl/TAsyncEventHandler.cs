/*
 * Delegate type for callbacks that receive a sender and an integer async load state, as passed to
 * IDOMPersist.set_OnAsyncLoad.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public delegate void TAsyncEventHandler(object Sender, int AsyncLoadState);
}
