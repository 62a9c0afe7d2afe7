// The application events component of unit CSharpApplicationEventsUnit (not in the tree): OnIdle is called while the
// application's message loop is idle (over WinForms' Application.Idle), until the component is freed.
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace CSharpApplicationEventsUnit
{
	[TUnitName("CSharpApplicationEventsUnit")]
	public partial class TCSharpApplicationEvents : TComponent
	{
		public TIdleEvent OnIdle { get; set; }

		public TCSharpApplicationEvents(Component AOwner) : base(AOwner)
		{
			System.Windows.Forms.Application.Idle += ApplicationIdle;
		}

		void ApplicationIdle(object Sender, EventArgs E)
		{
			bool Done = true;
			if (OnIdle != null) OnIdle(this, ref Done);
		}

		protected override void Dispose(bool Disposing)
		{
			System.Windows.Forms.Application.Idle -= ApplicationIdle;
			base.Dispose(Disposing);
		}
	}
}
