// Replacement of the VCL units Controls, StdCtrls, ComCtrls, Grids, Buttons and Forms, the pieces the Mv controls of
// 010 derive from: the classes over their WinForms controls, their constructor (Component AOwner) and their class
// references (the nested MetaX classes 010's class references name, each with its static instance and virtual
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
		public partial class MetaTWinControl : ClassReference
		{
			public static MetaTWinControl Instance = new MetaTWinControl();
			public MetaTWinControl() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TWinControl(AOwner); }
		}
	}

	public partial class TCustomControl : TWinControl
	{
		public TCustomControl(Component AOwner) : base(AOwner) { }

		[ComVisible(false)]
		public partial class MetaTCustomControl : TWinControl.MetaTWinControl
		{
			public static new MetaTCustomControl Instance = new MetaTCustomControl();
			public MetaTCustomControl() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; FClassParent = TWinControl.MetaTWinControl.Instance; }
			public override object Create(Component AOwner) { return new TCustomControl(AOwner); }
		}
	}

	/// <summary>A grid drawn by its owner: ColCount columns and RowCount rows.</summary>
	public partial class TCustomDrawGrid : TCustomControl
	{
		public int ColCount;
		public int RowCount;

		public TCustomDrawGrid(Component AOwner) : base(AOwner) { }

		[ComVisible(false)]
		public partial class MetaTCustomDrawGrid : TCustomControl.MetaTCustomControl
		{
			public static new MetaTCustomDrawGrid Instance = new MetaTCustomDrawGrid();
			public MetaTCustomDrawGrid() { FInstanceTypeHandle = typeof(TCustomDrawGrid).TypeHandle; FClassParent = TCustomControl.MetaTCustomControl.Instance; }
			public override object Create(Component AOwner) { return new TCustomDrawGrid(AOwner); }
		}
	}

	public partial class TCustomEdit : System.Windows.Forms.TextBox
	{
		public TCustomEdit(Component AOwner) { }

		[ComVisible(false)]
		public partial class MetaTCustomEdit : ClassReference
		{
			public static MetaTCustomEdit Instance = new MetaTCustomEdit();
			public MetaTCustomEdit() { FInstanceTypeHandle = typeof(TCustomEdit).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TCustomEdit(AOwner); }
		}
	}

	/// <summary>The cell editor of a grid.</summary>
	public partial class TInplaceEdit : TCustomEdit
	{
		public TInplaceEdit(Component AOwner) : base(AOwner) { }

		[ComVisible(false)]
		public partial class MetaTInplaceEdit : TCustomEdit.MetaTCustomEdit
		{
			public static new MetaTInplaceEdit Instance = new MetaTInplaceEdit();
			public MetaTInplaceEdit() { FInstanceTypeHandle = typeof(TInplaceEdit).TypeHandle; FClassParent = TCustomEdit.MetaTCustomEdit.Instance; }
			public override object Create(Component AOwner) { return new TInplaceEdit(AOwner); }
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
		public partial class MetaTCustomMemo : ClassReference
		{
			public static MetaTCustomMemo Instance = new MetaTCustomMemo();
			public MetaTCustomMemo() { FInstanceTypeHandle = typeof(TCustomMemo).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TCustomMemo(AOwner); }
		}
	}

	public partial class TCustomLabel : System.Windows.Forms.Label
	{
		public TCustomLabel(Component AOwner) { AutoSize = true; }

		/// <summary>The VCL Caption is the WinForms Text.</summary>
		public string Caption { get { return Text; } set { Text = value; } }

		[ComVisible(false)]
		public partial class MetaTCustomLabel : ClassReference
		{
			public static MetaTCustomLabel Instance = new MetaTCustomLabel();
			public MetaTCustomLabel() { FInstanceTypeHandle = typeof(TCustomLabel).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TCustomLabel(AOwner); }
		}
	}

	public partial class TCustomComboBox : System.Windows.Forms.ComboBox
	{
		public TCustomComboBox(Component AOwner) { }

		[ComVisible(false)]
		public partial class MetaTCustomComboBox : ClassReference
		{
			public static MetaTCustomComboBox Instance = new MetaTCustomComboBox();
			public MetaTCustomComboBox() { FInstanceTypeHandle = typeof(TCustomComboBox).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TCustomComboBox(AOwner); }
		}
	}

	public partial class TCustomCheckBox : System.Windows.Forms.CheckBox
	{
		public TCustomCheckBox(Component AOwner) { }

		/// <summary>The VCL Caption is the WinForms Text.</summary>
		public string Caption { get { return Text; } set { Text = value; } }

		[ComVisible(false)]
		public partial class MetaTCustomCheckBox : ClassReference
		{
			public static MetaTCustomCheckBox Instance = new MetaTCustomCheckBox();
			public MetaTCustomCheckBox() { FInstanceTypeHandle = typeof(TCustomCheckBox).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TCustomCheckBox(AOwner); }
		}
	}

	public partial class TDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		public TDateTimePicker(Component AOwner) { }

		[ComVisible(false)]
		public partial class MetaTDateTimePicker : ClassReference
		{
			public static MetaTDateTimePicker Instance = new MetaTDateTimePicker();
			public MetaTDateTimePicker() { FInstanceTypeHandle = typeof(TDateTimePicker).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TDateTimePicker(AOwner); }
		}
	}

	public partial class TSpeedButton : System.Windows.Forms.Button
	{
		public TSpeedButton(Component AOwner) { }

		[ComVisible(false)]
		public partial class MetaTSpeedButton : ClassReference
		{
			public static MetaTSpeedButton Instance = new MetaTSpeedButton();
			public MetaTSpeedButton() { FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TSpeedButton(AOwner); }
		}
	}

	public partial class TButton
	{
		[ComVisible(false)]
		public partial class MetaTButton : ClassReference
		{
			public static MetaTButton Instance = new MetaTButton();
			public MetaTButton() { FInstanceTypeHandle = typeof(TButton).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TButton(AOwner); }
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
		public partial class MetaTForm : ClassReference
		{
			public static MetaTForm Instance = new MetaTForm();
			public MetaTForm() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TForm(AOwner); }
			public virtual object CreateNew(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) { return new TForm(AOwner, Dummy, CreateMode); }
		}
	}
}
