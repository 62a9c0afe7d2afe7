// The VCL sample unit Spin (Elrevia.Vcl.NJSpin, not in the runtime; 010 holds its class references): the spin
// button, its repeating speed button, and the number edit with a spin button.
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.NJSpin")]
	public partial class TSpinButton : TWinControl
	{
		public TNotifyEvent OnUpClick;
		public TNotifyEvent OnDownClick;

		public TSpinButton(Component AOwner) : base(AOwner) { }
	}

	[TUnitName("Elrevia.Vcl.NJSpin")]
	public partial class TTimerSpeedButton : TSpeedButton
	{
		public TTimerSpeedButton(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A number edit: Value kept within MinValue..MaxValue (no bounds when both are 0), stepped by Increment.</summary>
	[TUnitName("Elrevia.Vcl.NJSpin")]
	public partial class TSpinEdit : TCustomEdit
	{
		public int MinValue;
		public int MaxValue;
		public int Increment = 1;

		public TSpinEdit(Component AOwner) : base(AOwner) { Text = "0"; }

		internal int CheckValue(int NewValue)
		{
			if (MinValue == 0 && MaxValue == 0) return NewValue;
			return Math.Max(MinValue, Math.Min(MaxValue, NewValue));
		}

		public int Value
		{
			get { int I; return int.TryParse(Text, out I) ? CheckValue(I) : MinValue; }
			set { Text = CheckValue(value).ToString(); }
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Up) { Value = Value + Increment; e.Handled = true; }
			else if (e.KeyCode == System.Windows.Forms.Keys.Down) { Value = Value - Increment; e.Handled = true; }
			base.OnKeyDown(e);
		}
	}
}
