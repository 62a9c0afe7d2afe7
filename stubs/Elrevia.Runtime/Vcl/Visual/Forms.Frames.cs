// Replacement of the VCL units Forms and Controls, the pieces 016's dialogs and frames use: the create options of a
// form's CreateNew constructor under the names 016 gives them, Destroy, Color, TFrame, TScrollBox, TControl, TMouseButton.
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public enum TMouseButton { mbLeft, mbRight, mbMiddle }

	public partial class TCustomForm
	{
		/// <summary>The create option of CreateNew (016's name of it).</summary>
		public enum CustomFormCreateOption { False }
		/// <summary>The same option under the name some of 016's forms give it.</summary>
		public enum CustomFormOptions { None }

		public TCustomForm(Component AOwner, int Dummy, CustomFormCreateOption CreateMode) : this(AOwner) { }
		public TCustomForm(Component AOwner, int Dummy, CustomFormOptions CreateMode) : this(AOwner) { }

		/// <summary>The destructor: forms that override it free their own objects and call the inherited one.</summary>
		public virtual void Destroy() { Dispose(); }

		/// <summary>Rescales the form by M/D (the VCL calls it when the screen's resolution differs from the design one).</summary>
		protected internal virtual void ChangeScale(int M, int D) { Scale(new System.Drawing.SizeF((float)M / D, (float)M / D)); }

		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public int ClientWidth { get { return ClientSize.Width; } set { ClientSize = new System.Drawing.Size(value, ClientSize.Height); } }
		public int ClientHeight { get { return ClientSize.Height; } set { ClientSize = new System.Drawing.Size(ClientSize.Width, value); } }
	}

	public partial class TForm
	{
		public TForm(Component AOwner, int Dummy, CustomFormCreateOption CreateMode) : base(AOwner, Dummy, CreateMode) { }
		public TForm(Component AOwner, int Dummy, CustomFormOptions CreateMode) : base(AOwner, Dummy, CreateMode) { }

		/// <summary>TForm's class reference under the name 016 gives it (its forms' class references derive from it).</summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FormClassRef : MetaTForm
		{
			public static FormClassRef Instance = new FormClassRef();

			/// <summary>The virtual constructors under 016's names.</summary>
			public override object Create(Component AOwner) { return new TForm(AOwner); }
			public virtual object CreateNew(Component AOwner, int Dummy = 0, CustomFormCreateOption Option = CustomFormCreateOption.False) { return new TForm(AOwner, Dummy, Option); }
			public virtual object CreateWithOptions(Component AOwner, int Dummy = 0, CustomFormCreateOption Option = CustomFormCreateOption.False) { return CreateNew(AOwner, Dummy, Option); }
		}
	}

	/// <summary>A frame: a user control that a form or another control holds.</summary>
	public partial class TFrame : UserControl
	{
		public readonly Component Owner;
		public TFrame(Component AOwner) { Owner = AOwner; CreateComponents(); }
		/// <summary>Creates, places and wires the frame's controls (stands for the frame resource); overridden by each frame.</summary>
		protected virtual void CreateComponents() { }
		/// <summary>Set by frames whose Destroy guards against a second call.</summary>
		protected bool Disposed_;
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public TAlign Align { get { return VclColors.FromDock(Dock); } set { Dock = VclColors.ToDock(value); } }
		public virtual void Destroy() { Dispose(); }
		public void Free() { Destroy(); }
		/// <summary>Rescales the frame by M/D (the VCL calls it when the screen's resolution differs from the design one).</summary>
		protected internal virtual void ChangeScale(int M, int D) { Scale(new System.Drawing.SizeF((float)M / D, (float)M / D)); }

		/// <summary>TFrame's class reference (016's frame factories derive from it); Create makes the frame.</summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FrameClassRef : MetaTFrame
		{
			public static FrameClassRef Instance = new FrameClassRef();
			public FrameClassRef() { FInstanceTypeHandle = typeof(TFrame).TypeHandle; }
			public virtual object Create(Component AOwner) { return new TFrame(AOwner); }
		}
	}

	/// <summary>A scroll box: a panel that scrolls its controls.</summary>
	public partial class TScrollBox : Panel
	{
		public TScrollBox(Component AOwner) { AutoScroll = true; }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public TAlign Align { get { return VclColors.FromDock(Dock); } set { Dock = VclColors.ToDock(value); } }
		public bool ParentBackground { get; set; }
	}

	/// <summary>A control in general, as the VCL's TControl.</summary>
	public partial class TControl : Control
	{
		public TControl(Component AOwner) { }
		public string Hint { get; set; }
	}

	public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
}
