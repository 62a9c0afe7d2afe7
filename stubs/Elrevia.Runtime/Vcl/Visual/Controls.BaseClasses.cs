// Replacement of the VCL units Controls, StdCtrls, ComCtrls, Grids, Buttons and Forms, the pieces the Mv controls of
// 010 derive from: the classes over their WinForms controls, their constructor (Component AOwner) and their class
// references (the nested hashed types 010's class references name, each with its static instance and virtual
// constructor). The visual VCL (Vcl/Visual) may take these classes over.
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class TWinControl : System.Windows.Forms.Control
	{
		public TWinControl(Component AOwner) { }

		[ComVisible(false)]
		public partial class __n5ba6374a88a2a02f3be7817a : ClassReference
		{
			public static __n5ba6374a88a2a02f3be7817a __nb235c1e93c71e7796b98d39c = new __n5ba6374a88a2a02f3be7817a();
			public __n5ba6374a88a2a02f3be7817a() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TWinControl(AOwner); }
		}
	}

	public partial class TCustomControl : TWinControl
	{
		public TCustomControl(Component AOwner) : base(AOwner) { }

		[ComVisible(false)]
		public partial class __ne1bc425ae503256f31391d25 : TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static new __ne1bc425ae503256f31391d25 __nb235c1e93c71e7796b98d39c = new __ne1bc425ae503256f31391d25();
			public __ne1bc425ae503256f31391d25() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c; }
			public override object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomControl(AOwner); }
		}
	}

	/// <summary>A grid drawn by its owner: ColCount columns and RowCount rows.</summary>
	public partial class TCustomDrawGrid : TCustomControl
	{
		public int ColCount;
		public int RowCount;

		public TCustomDrawGrid(Component AOwner) : base(AOwner) { }

		[ComVisible(false)]
		public partial class __nd639c3933e48f09e4af7cb90 : TCustomControl.__ne1bc425ae503256f31391d25
		{
			public static new __nd639c3933e48f09e4af7cb90 __nb235c1e93c71e7796b98d39c = new __nd639c3933e48f09e4af7cb90();
			public __nd639c3933e48f09e4af7cb90() { FInstanceTypeHandle = typeof(TCustomDrawGrid).TypeHandle; FClassParent = TCustomControl.__ne1bc425ae503256f31391d25.__nb235c1e93c71e7796b98d39c; }
			public override object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomDrawGrid(AOwner); }
		}
	}

	public partial class TCustomEdit : System.Windows.Forms.TextBox
	{
		public TCustomEdit(Component AOwner) { }

		[ComVisible(false)]
		public partial class __n06901dfa213556ccbfac644c : ClassReference
		{
			public static __n06901dfa213556ccbfac644c __nb235c1e93c71e7796b98d39c = new __n06901dfa213556ccbfac644c();
			public __n06901dfa213556ccbfac644c() { FInstanceTypeHandle = typeof(TCustomEdit).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomEdit(AOwner); }
		}
	}

	/// <summary>The cell editor of a grid.</summary>
	public partial class TInplaceEdit : TCustomEdit
	{
		public TInplaceEdit(Component AOwner) : base(AOwner) { }

		[ComVisible(false)]
		public partial class __nf6db7105cf440f884c25396b : TCustomEdit.__n06901dfa213556ccbfac644c
		{
			public static new __nf6db7105cf440f884c25396b __nb235c1e93c71e7796b98d39c = new __nf6db7105cf440f884c25396b();
			public __nf6db7105cf440f884c25396b() { FInstanceTypeHandle = typeof(TInplaceEdit).TypeHandle; FClassParent = TCustomEdit.__n06901dfa213556ccbfac644c.__nb235c1e93c71e7796b98d39c; }
			public override object __n44d8890f883820620ec58307(Component AOwner) { return new TInplaceEdit(AOwner); }
		}
	}

	public partial class TCustomMemo : System.Windows.Forms.TextBox
	{
		public TCustomMemo(Component AOwner)
		{
			Multiline = true;
			AcceptsReturn = true;
		}

		[ComVisible(false)]
		public partial class __ne9dd875973b0b0245fa3bd6d : ClassReference
		{
			public static __ne9dd875973b0b0245fa3bd6d __nb235c1e93c71e7796b98d39c = new __ne9dd875973b0b0245fa3bd6d();
			public __ne9dd875973b0b0245fa3bd6d() { FInstanceTypeHandle = typeof(TCustomMemo).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomMemo(AOwner); }
		}
	}

	public partial class TCustomLabel : System.Windows.Forms.Label
	{
		public TCustomLabel(Component AOwner) { AutoSize = true; }

		/// <summary>The VCL Caption is the WinForms Text.</summary>
		public string Caption { get { return Text; } set { Text = value; } }

		[ComVisible(false)]
		public partial class __ne448f6d6e8b33838cca74f44 : ClassReference
		{
			public static __ne448f6d6e8b33838cca74f44 __nb235c1e93c71e7796b98d39c = new __ne448f6d6e8b33838cca74f44();
			public __ne448f6d6e8b33838cca74f44() { FInstanceTypeHandle = typeof(TCustomLabel).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomLabel(AOwner); }
		}
	}

	public partial class TCustomComboBox : System.Windows.Forms.ComboBox
	{
		public TCustomComboBox(Component AOwner) { }

		[ComVisible(false)]
		public partial class __n3104e78f6207e6dcfe171d39 : ClassReference
		{
			public static __n3104e78f6207e6dcfe171d39 __nb235c1e93c71e7796b98d39c = new __n3104e78f6207e6dcfe171d39();
			public __n3104e78f6207e6dcfe171d39() { FInstanceTypeHandle = typeof(TCustomComboBox).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomComboBox(AOwner); }
		}
	}

	public partial class TCustomCheckBox : System.Windows.Forms.CheckBox
	{
		public TCustomCheckBox(Component AOwner) { }

		/// <summary>The VCL Caption is the WinForms Text.</summary>
		public string Caption { get { return Text; } set { Text = value; } }

		[ComVisible(false)]
		public partial class __nf342b5a17de029a09cd1a09e : ClassReference
		{
			public static __nf342b5a17de029a09cd1a09e __nb235c1e93c71e7796b98d39c = new __nf342b5a17de029a09cd1a09e();
			public __nf342b5a17de029a09cd1a09e() { FInstanceTypeHandle = typeof(TCustomCheckBox).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomCheckBox(AOwner); }
		}
	}

	public partial class TDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		public TDateTimePicker(Component AOwner) { }

		[ComVisible(false)]
		public partial class __n45fb3f737fa64862473efa7b : ClassReference
		{
			public static __n45fb3f737fa64862473efa7b __nb235c1e93c71e7796b98d39c = new __n45fb3f737fa64862473efa7b();
			public __n45fb3f737fa64862473efa7b() { FInstanceTypeHandle = typeof(TDateTimePicker).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TDateTimePicker(AOwner); }
		}
	}

	public partial class TSpeedButton : System.Windows.Forms.Button
	{
		public TSpeedButton(Component AOwner) { }

		[ComVisible(false)]
		public partial class __nb6f97c0e7e9e7df0cf518e23 : ClassReference
		{
			public static __nb6f97c0e7e9e7df0cf518e23 __nb235c1e93c71e7796b98d39c = new __nb6f97c0e7e9e7df0cf518e23();
			public __nb6f97c0e7e9e7df0cf518e23() { FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TSpeedButton(AOwner); }
		}
	}

	public partial class TButton
	{
		[ComVisible(false)]
		public partial class __n83d918592905676aaf8a239e : ClassReference
		{
			public static __n83d918592905676aaf8a239e __nb235c1e93c71e7796b98d39c = new __n83d918592905676aaf8a239e();
			public __n83d918592905676aaf8a239e() { FInstanceTypeHandle = typeof(TButton).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TButton(AOwner); }
		}
	}

	public partial class TCustomForm
	{
		/// <summary>How a form is created (the create mode of the constructor with Dummy).</summary>
		public enum __n0be0df517a220723ab663310 { cfcmNormal }

		/// <summary>The constructor with Dummy and the create mode: a form created as by the one taking only the owner.</summary>
		public TCustomForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 CreateMode) : this(AOwner) { }
	}

	public partial class TForm
	{
		public TForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		[ComVisible(false)]
		public partial class __n5b1e0a34e8ae09a62a0eb5a3 : ClassReference
		{
			public static __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3();
			public __n5b1e0a34e8ae09a62a0eb5a3() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TForm(AOwner); }
			public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) { return new TForm(AOwner, Dummy, CreateMode); }
		}
	}
}
