// The SIE reader's wait form (SieWaitFormUnit.TSieWaitForm): tells the user a file is being read.
using System.ComponentModel;
using Elrevia.Vcl;
using Strs = SieStringsUnit.Units.SieStringsUnit;

namespace SieWaitFormUnit
{
	public partial class TSieWaitForm : TForm
	{
		public TLabel WaitLabel;

		public TSieWaitForm(Component AOwner, string AFileName) : base(AOwner)
		{
			WaitLabel.Caption = Elrevia.Vcl.Units.SysUtils.Format(Strs.WaitFormTextStr, new object[] { AFileName });
		}

		protected override void CreateComponents()
		{
			Text = Strs.WaitFormCaption;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(320, 64);
			WaitLabel = new TLabel(this);
			WaitLabel.Parent = this;
			WaitLabel.SetBounds(16, 24, 288, 16);
		}
	}
}
