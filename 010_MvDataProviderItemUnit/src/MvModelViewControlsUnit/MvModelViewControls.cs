// The Mv controls (MvModelViewControlsUnit, not in the tree; 010 holds only their class references): VCL
// controls bound to a model through their view and Address, showing its value and writing the user's edits back.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
	/// <summary>The binding every Mv control keeps: its view, its address, and whether it is showing a value now.</summary>
	internal sealed class TMvBinding
	{
		internal TView View;
		internal string Address = "";
		internal bool Updating;

		internal ModelNode Model { get { return View == null ? null : View.GetModel(Address); } }

		/// <summary>Binds the control to NewView (nil: to the view it has, reloading its model, as the pages call it).</summary>
		internal void Reconnect(IMvControl Control, TView NewView)
		{
			NewView = NewView ?? View;
			if (View != null) View.RemoveControl(Control);
			View = NewView;
			if (View != null) View.AddControl(Control);
			Control.ModelChanged();
		}

		/// <summary>Runs Show with Updating set, so the control's change events do not write the value back.</summary>
		internal void Show(Action ShowValue)
		{
			if (Updating) return;
			Updating = true;
			try { ShowValue(); }
			finally { Updating = false; }
		}
	}

	/// <summary>Number formatting of the Mv controls and their callers.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TFormatHandler
	{
		/// <summary>
		/// Value with MinDecimals to MaxDecimals decimals, with the thousand separator when ThousandSeparator; a
		/// zero is "" unless ShowZero; a negative value stands in parentheses when NegativeInParentheses.
		/// </summary>
		public static string FormatNumber(double Value, bool ShowZero, int MinDecimals, int MaxDecimals, bool ThousandSeparator, bool NegativeInParentheses = false)
		{
			double R = Math.Round(Value, Math.Max(0, MaxDecimals), MidpointRounding.AwayFromZero);
			if (R == 0 && !ShowZero) return "";
			string Format = (ThousandSeparator ? "#,0" : "0") + (MaxDecimals > 0 ? "." + new string('0', Math.Max(0, MinDecimals)) + new string('#', Math.Max(0, MaxDecimals - MinDecimals)) : "");
			string S = Math.Abs(R).ToString(Format, CultureInfo.CurrentCulture);
			if (R < 0) S = NegativeInParentheses ? "(" + S + ")" : CultureInfo.CurrentCulture.NumberFormat.NegativeSign + S;
			return S;
		}

		/// <summary>The number a user typed (thousand separators allowed); 0 for an empty text.</summary>
		public static double ParseNumber([In] string Text)
		{
			string S = (Text ?? "").Trim();
			if (S == "") return 0;
			bool Negative = S.StartsWith("(") && S.EndsWith(")");
			if (Negative) S = S.Substring(1, S.Length - 2);
			double D = double.Parse(S, NumberStyles.Number, CultureInfo.CurrentCulture);
			return Negative ? -D : D;
		}
	}

	public interface IDateFormatHandler
	{
		string FormatDate(TDateTime Date);
		TDateTime ParseDate([In] string Text);
	}

	/// <summary>Dates in the short date format of the culture; the date 0 is the empty text.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TDateFormatHandler : IDateFormatHandler
	{
		public string FormatDate(TDateTime Date)
		{
			return (double)Date == 0 ? "" : Date.ToDateTime().ToString("d", CultureInfo.CurrentCulture);
		}

		public TDateTime ParseDate([In] string Text)
		{
			string S = (Text ?? "").Trim();
			return S == "" ? new TDateTime(0) : new TDateTime(DateTime.Parse(S, CultureInfo.CurrentCulture).Date);
		}
	}

	// ---- labels

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TBaseMvLabel : TCustomLabel
	{
		public TBaseMvLabel(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A label showing the text of its model.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvLabel : TBaseMvLabel, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TMvLabel(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }
		public void ModelChanged()
		{
			ModelNode M = FBinding.Model;
			if (M != null) Text = M.ValueAsString();
		}
	}

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvLinkLabel : TBaseMvLabel
	{
		// The fonts are kept on two holder controls; the label takes ActiveFont while the mouse is over it, else InActiveFont.
		private readonly System.Windows.Forms.Control FActive = new System.Windows.Forms.Control(), FInActive = new System.Windows.Forms.Control();
		private bool FMouseOver;

		public TMvLinkLabel(Component AOwner) : base(AOwner)
		{
			Cursor = System.Windows.Forms.Cursors.Hand;
			ActiveFont = new TFont(FActive);
			InActiveFont = new TFont(FInActive);
			FActive.FontChanged += (S, E) => ShowFont(); FActive.ForeColorChanged += (S, E) => ShowFont();
			FInActive.FontChanged += (S, E) => ShowFont(); FInActive.ForeColorChanged += (S, E) => ShowFont();
		}

		public readonly TFont ActiveFont;
		public readonly TFont InActiveFont;

		private void ShowFont()
		{
			System.Windows.Forms.Control F = FMouseOver ? FActive : FInActive;
			Font = F.Font;
			ForeColor = F.ForeColor;
		}

		protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); FMouseOver = true; ShowFont(); }
		protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); FMouseOver = false; ShowFont(); }
	}

	/// <summary>A label showing the number of its model, formatted.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TNumericMvLabel : TBaseMvLabel, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();
		public int Decimals = 0;
		public bool ShowZero = true;

		public TNumericMvLabel(Component Owner) : base(Owner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }
		public void ModelChanged()
		{
			ModelNode M = FBinding.Model;
			if (M != null) Text = TFormatHandler.FormatNumber(M.ValueAsFloat(), ShowZero, Decimals, Decimals, true);
		}
	}

	// ---- edits

	/// <summary>An edit of its model's value: shows it, and writes the text back when the user leaves the edit.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public abstract partial class TBaseMvEdit : TCustomEdit, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TBaseMvEdit(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public ModelNode Model { get { return FBinding.Model; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }

		public void ModelChanged()
		{
			ModelNode M = FBinding.Model;
			if (M == null) return;
			FBinding.Show(() => { string S = ModelText(M); if (Text != S) Text = S; });
		}

		/// <summary>The model's value as the edit shows it.</summary>
		protected abstract string ModelText(ModelNode Model);
		/// <summary>Writes the edited text to the model.</summary>
		protected abstract void WriteModel(ModelNode Model, string Text);

		/// <summary>Writes the text to the model (the edit is left, or the caller commits it).</summary>
		public void UpdateModel()
		{
			ModelNode M = FBinding.Model;
			if (M == null || FBinding.Updating) return;
			FBinding.Updating = true;
			try { WriteModel(M, Text); }
			finally { FBinding.Updating = false; }
			ModelChanged();
		}

		protected override void OnLeave(EventArgs e)
		{
			UpdateModel();
			base.OnLeave(e);
		}
	}

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TStrMvEdit : TBaseMvEdit
	{
		public TStrMvEdit(Component AOwner) : base(AOwner) { }

		protected override string ModelText(ModelNode Model) { return OnConvertMdTextToUiText != null ? OnConvertMdTextToUiText(Model.ValueAsString()) : Model.ValueAsString(); }
		protected override void WriteModel(ModelNode Model, string Text) { if (Model is TStrMd && OnConvertMdTextToUiText == null) ((TStrMd)Model).Value = Text; }
	}

	[TUnitName("MvModelViewControlsUnit")]
	public abstract partial class TNumMvEdit : TBaseMvEdit
	{
		public bool ShowZero = true;

		public TNumMvEdit(Component AOwner) : base(AOwner) { }
	}

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TIntMvEdit : TNumMvEdit
	{
		public TIntMvEdit(Component AOwner) : base(AOwner) { }

		protected override string ModelText(ModelNode Model) { return TFormatHandler.FormatNumber(Model.ValueAsFloat(), ShowZero, 0, 0, false); }
		protected override void WriteModel(ModelNode Model, string Text)
		{
			if (Model is TIntMd) ((TIntMd)Model).Value = (int)Math.Round(TFormatHandler.ParseNumber(Text));
		}
	}

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TSpinMvEdit : TIntMvEdit
	{
		public TSpinMvEdit(Component AOwner) : base(AOwner) { }
	}

	/// <summary>A number edit of a TFloatMd: Decimals decimals, with thousand separators.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TFloatMvEdit : TNumMvEdit
	{
		public int Decimals = 2;

		public TFloatMvEdit(Component AOwner) : base(AOwner) { }

		public double Value
		{
			get { TFloatMd M = Model as TFloatMd; return M == null ? TFormatHandler.ParseNumber(Text) : M.Value; }
			set { TFloatMd M = Model as TFloatMd; if (M != null) M.Value = value; else Text = TFormatHandler.FormatNumber(value, ShowZero, Decimals, Decimals, true); }
		}

		protected override string ModelText(ModelNode Model) { return TFormatHandler.FormatNumber(Model.ValueAsFloat(), ShowZero, Decimals, Decimals, true); }
		protected override void WriteModel(ModelNode Model, string Text)
		{
			if (Model is TFloatMd) ((TFloatMd)Model).Value = TFormatHandler.ParseNumber(Text);
		}
	}

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TDateMvEdit : TBaseMvEdit
	{
		internal readonly IDateFormatHandler FFormat = new TDateFormatHandler();

		public TDateMvEdit(Component AOwner) : base(AOwner) { }

		public TDateTime Value
		{
			get { TDateMd M = Model as TDateMd; return M == null ? FFormat.ParseDate(Text) : M.Value; }
			set { TDateMd M = Model as TDateMd; if (M != null) M.Value = value; else Text = FFormat.FormatDate(value); }
		}

		protected override string ModelText(ModelNode Model) { return Model is TDateMd ? FFormat.FormatDate(((TDateMd)Model).Value) : ""; }
		protected override void WriteModel(ModelNode Model, string Text)
		{
			if (Model is TDateMd) ((TDateMd)Model).Value = FFormat.ParseDate(Text);
		}
	}

	// ---- combo boxes

	[TUnitName("MvModelViewControlsUnit")]
	public abstract partial class TBaseMvComboBox : TCustomComboBox, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TBaseMvComboBox(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public ModelNode Model { get { return FBinding.Model; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }

		public void ModelChanged()
		{
			ModelNode M = FBinding.Model;
			if (M != null) FBinding.Show(() => ShowModel(M));
		}

		protected abstract void ShowModel(ModelNode Model);
		protected abstract void WriteModel(ModelNode Model);

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			ModelNode M = FBinding.Model;
			if (M != null && !FBinding.Updating)
			{
				FBinding.Updating = true;
				try { WriteModel(M); }
				finally { FBinding.Updating = false; }
			}
		}
	}

	/// <summary>A combo box of texts; its model (a TStrMd) holds the chosen text.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TStrMvComboBox : TBaseMvComboBox
	{
		public TStrMvComboBox(Component AOwner) : base(AOwner) { }

		public string Value
		{
			get { TStrMd M = Model as TStrMd; return M == null ? Text : M.Value; }
			set { TStrMd M = Model as TStrMd; if (M != null) M.Value = value; else Text = value; }
		}

		protected override void ShowModel(ModelNode Model) { Text = Model.ValueAsString(); }
		protected override void WriteModel(ModelNode Model) { if (Model is TStrMd) ((TStrMd)Model).Value = Text; }
	}

	/// <summary>A combo box of no/yes (items 0 and 1) over a TBoolMd.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TBooleanMvComboBox : TBaseMvComboBox
	{
		public TBooleanMvComboBox(Component AOwner) : base(AOwner) { }

		protected override void ShowModel(ModelNode Model) { if (Model is TBoolMd) SelectedIndex = ((TBoolMd)Model).Value ? 1 : 0; }
		protected override void WriteModel(ModelNode Model) { if (Model is TBoolMd) ((TBoolMd)Model).Value = SelectedIndex == 1; }
	}

	// ---- check box, date picker, memo, button, picker

	/// <summary>A check box over a TBoolMd: Checked is the model's value.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvCheckBox : TCustomCheckBox, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TMvCheckBox(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public ModelNode Model { get { return FBinding.Model; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }

		public bool Value
		{
			get { TBoolMd M = Model as TBoolMd; return M == null ? Checked : M.Value; }
			set { TBoolMd M = Model as TBoolMd; if (M != null) M.Value = value; else Checked = value; }
		}

		public void ModelChanged()
		{
			TBoolMd M = FBinding.Model as TBoolMd;
			if (M != null) FBinding.Show(() => { if (Checked != M.Value) Checked = M.Value; });
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			TBoolMd M = FBinding.Model as TBoolMd;
			if (M != null && !FBinding.Updating)
			{
				FBinding.Updating = true;
				try { M.Value = Checked; }
				finally { FBinding.Updating = false; }
			}
		}
	}

	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvDateTimePicker : TDateTimePicker, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TMvDateTimePicker(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }

		public void ModelChanged()
		{
			TDateMd M = FBinding.Model as TDateMd;
			if (M != null && (double)M.Value != 0) FBinding.Show(() => Value = M.Value.ToDateTime());
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			TDateMd M = FBinding.Model as TDateMd;
			if (M != null && !FBinding.Updating)
			{
				FBinding.Updating = true;
				try { M.Value = new TDateTime(Value.Date); }
				finally { FBinding.Updating = false; }
			}
		}
	}

	/// <summary>A memo over a TStrMd: Value is the model's text; the user's edits are written back as typed.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvMemo : TCustomMemo, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TMvMemo(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public ModelNode Model { get { return FBinding.Model; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }

		public string Value
		{
			get { TStrMd M = Model as TStrMd; return M == null ? Text : M.Value; }
			set { TStrMd M = Model as TStrMd; if (M != null) M.Value = value; else Text = value; }
		}

		public void ModelChanged()
		{
			TStrMd M = FBinding.Model as TStrMd;
			if (M != null) FBinding.Show(() => { string S = TXml.FilterCrLf(null, M.Value); if (Text != S) Text = S; });
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			TStrMd M = FBinding.Model as TStrMd;
			if (M != null && !FBinding.Updating)
			{
				FBinding.Updating = true;
				try { M.Value = Text; }
				finally { FBinding.Updating = false; }
			}
		}
	}

	/// <summary>A button bound to a model (its address names the model the button's handler works on).</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvButton : TButton, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TMvButton(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public ModelNode Model { get { return FBinding.Model; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }
		public void ModelChanged() { }
	}

	/// <summary>Shows the text of its model.</summary>
	[TUnitName("MvModelViewControlsUnit")]
	public partial class TMvStrPicker : TCustomControl, IMvControl
	{
		internal readonly TMvBinding FBinding = new TMvBinding();

		public TMvStrPicker(Component AOwner) : base(AOwner) { }

		public string Address { get { return FBinding.Address; } set { FBinding.Address = value ?? ""; } }
		public void ReconnectToView(TView View) { FBinding.Reconnect(this, View); }
		public void ModelChanged()
		{
			ModelNode M = FBinding.Model;
			if (M != null) Text = M.ValueAsString();
		}
	}
}

namespace MvMemoEditFormUnit
{
	/// <summary>The dialog that edits a long text in a large memo.</summary>
	[TUnitName("MvMemoEditFormUnit")]
	public partial class TMvMemoEditForm : TForm
	{
		public enum MemoEditMode { MemoEditStandard }

		internal System.Windows.Forms.TextBox Memo;
		internal System.Windows.Forms.Button OkButton;
		internal System.Windows.Forms.Button CancelButton_;

		public TMvMemoEditForm(Component AOwner) : base(AOwner) { }

		public TMvMemoEditForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		protected override void CreateComponents()
		{
			Width = 640;
			Height = 480;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			OkButton = new System.Windows.Forms.Button { Text = "OK", DialogResult = System.Windows.Forms.DialogResult.OK, Dock = System.Windows.Forms.DockStyle.Right };
			CancelButton_ = new System.Windows.Forms.Button { Text = "Annuller", DialogResult = System.Windows.Forms.DialogResult.Cancel, Dock = System.Windows.Forms.DockStyle.Right };
			System.Windows.Forms.Panel Buttons = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 32 };
			Buttons.Controls.Add(OkButton);
			Buttons.Controls.Add(CancelButton_);
			Memo = new System.Windows.Forms.TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = System.Windows.Forms.ScrollBars.Vertical, Dock = System.Windows.Forms.DockStyle.Fill };
			Controls.Add(Memo);
			Controls.Add(Buttons);
			AcceptButton = OkButton;
			CancelButton = CancelButton_;
		}

		/// <summary>
		/// Shows Text in the dialog (read-only when ReadOnly); when the user presses OK on an editable text the
		/// edited text is put in Text and the result is true.
		/// </summary>
		public static bool CreateModal(MemoEditMode Mode, bool ReadOnly, ref string Text)
		{
			using (TMvMemoEditForm F = new TMvMemoEditForm(null))
			{
				F.Memo.Text = Text ?? "";
				F.Memo.ReadOnly = ReadOnly;
				bool Ok = F.ShowDialog() == System.Windows.Forms.DialogResult.OK && !ReadOnly;
				if (Ok) Text = F.Memo.Text;
				return Ok;
			}
		}
	}
}
