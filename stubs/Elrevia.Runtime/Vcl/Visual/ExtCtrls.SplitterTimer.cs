// Replacement of the VCL unit ExtCtrls, the pieces 016 uses: TSplitter and TTimer.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TSplitter : Splitter
	{
		public TSplitter(Component AOwner) { }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
	}

	/// <summary>A timer firing OnTimer every Interval ms while Enabled (on the UI thread).</summary>
	public partial class TTimer : Component
	{
		private readonly Timer FTimer = new Timer { Interval = 1000 };
		public TNotifyEvent OnTimer;
		public TTimer(Component AOwner) { FTimer.Tick += (s, e) => { if (OnTimer != null) OnTimer(this); }; }
		public bool Enabled { get { return FTimer.Enabled; } set { FTimer.Enabled = value; } }
		public int Interval { get { return FTimer.Interval; } set { FTimer.Interval = value; } }
		public void Free() { FTimer.Dispose(); }
	}
}
