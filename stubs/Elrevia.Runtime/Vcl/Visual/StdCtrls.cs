// Replacement of the VCL unit StdCtrls: TButton and TListBox over the WinForms controls.
using System;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TButton : Button
	{
		public new TNotifyEvent OnClick;

		public TButton(System.ComponentModel.Component AOwner)
		{
			Click += ButtonClick;
		}

		/// <summary>The VCL Caption is the WinForms Text.</summary>
		public string Caption { get { return Text; } set { Text = value; } }

		private void ButtonClick(object Sender, EventArgs e)
		{
			if (OnClick != null)
				OnClick(this);
		}
	}

	public partial class TListBox : ListBox
	{
		/// <summary>The lines of the list as a TStrings, like the VCL's Items.</summary>
		public new readonly TStrings Items;

		public TListBox(System.ComponentModel.Component AOwner)
		{
			Items = new TListBoxStrings(this);
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class StdCtrls { }
}

namespace Elrevia.Vcl
{
	/// <summary>The Items of a TListBox: the lines of the WinForms list box, and the objects kept beside them.</summary>
	public partial class TListBoxStrings : TStrings
	{
		private readonly System.Windows.Forms.ListBox FListBox;
		private readonly System.Collections.Generic.List<object> FObjects = new System.Collections.Generic.List<object>();

		public TListBoxStrings(System.Windows.Forms.ListBox AListBox) { FListBox = AListBox; }

		public override string Get(int Index) { return (string)FListBox.Items[Index]; }
		public override int GetCount() { return FListBox.Items.Count; }
		public override object GetObject(int Index) { return FObjects[Index]; }
		public override void PutObject(int Index, object AObject) { FObjects[Index] = AObject; }
		public override void Put(int Index, string S) { FListBox.Items[Index] = S; }
		public override void Clear() { FListBox.Items.Clear(); FObjects.Clear(); }
		public override void Delete(int Index) { FListBox.Items.RemoveAt(Index); FObjects.RemoveAt(Index); }
		public override void Insert(int Index, string S) { FListBox.Items.Insert(Index, S); FObjects.Insert(Index, null); }

		protected override void SetUpdateState(bool Updating)
		{
			if (Updating) FListBox.BeginUpdate(); else FListBox.EndUpdate();
		}
	}
}
