// Replacement of the VCL unit Forms (TCustomForm, TForm, TApplication, the Application global) over System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);
	public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);

	/// <summary>
	/// A VCL form over a WinForms Form. As in the VCL, construction creates the form's components
	/// (CreateComponents stands for the form resource the VCL streamed in) and then fires OnCreate.
	/// </summary>
	public partial class TCustomForm : Form
	{
		public TNotifyEvent OnCreate;
		public TNotifyEvent OnShow;
		public TCloseQueryEvent OnCloseQuery;
		public new TKeyEvent OnKeyDown;
		public readonly Component Owner;

		public TCustomForm(Component AOwner)
		{
			Owner = AOwner;
			// As a VCL form (poDesigned), the window stands where Left and Top put it.
			StartPosition = FormStartPosition.Manual;
			KeyDown += FormKeyDown;
			TApplication app = AOwner as TApplication;
			if (app != null && app.MainForm == null)
				app.MainForm = this;
			CreateComponents();
			if (OnCreate != null)
				OnCreate(this);
		}

		/// <summary>Creates, places and wires the form's controls; overridden by each form.</summary>
		protected virtual void CreateComponents() { }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (OnShow != null)
				OnShow(this);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			bool CanClose = true;
			if (OnCloseQuery != null)
				OnCloseQuery(this, ref CanClose);
			e.Cancel = !CanClose;
			base.OnFormClosing(e);
		}

		private void FormKeyDown(object Sender, KeyEventArgs e)
		{
			if (OnKeyDown != null)
			{
				ushort Key = (ushort)e.KeyCode;
				OnKeyDown(this, ref Key, TShiftStateHelper.FromKeys(e.Modifiers));
				if (Key == 0)
					e.Handled = e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Sends a message to the form: a method marked [MessageMethod(Msg)] handles it, as VCL
		/// message methods do; any other message goes to the window procedure.
		/// </summary>
		public IntPtr Perform(int Msg, IntPtr WParam, IntPtr LParam)
		{
			TMessage M = new TMessage { Msg = Msg, WParam = WParam, LParam = LParam };
			for (Type t = GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Elrevia.Delphi.MessageMethodAttribute a = (Elrevia.Delphi.MessageMethodAttribute)Attribute.GetCustomAttribute(mi, typeof(Elrevia.Delphi.MessageMethodAttribute));
					if (a != null && a.Message == Msg)
					{
						object[] args = { M };
						mi.Invoke(this, args);
						return ((TMessage)args[0]).Result;
					}
				}
			Message m = Message.Create(Handle, Msg, WParam, LParam);
			WndProc(ref m);
			return m.Result;
		}

		/// <summary>Frees the form through its destructor (Destroy), as the VCL's Free does.</summary>
		public void Free() { Destroy(); }
	}

	public partial class TForm : TCustomForm
	{
		public TForm(Component AOwner) : base(AOwner) { }
	}

	/// <summary>The VCL application object: runs the main form's message loop.</summary>
	public partial class TApplication : Component
	{
		public TCustomForm MainForm;
		public string Title = "";

		/// <summary>The VCL's hidden application window does not exist here: forms are top-level windows.</summary>
		public IntPtr Handle { get { return IntPtr.Zero; } }

		public void Initialize() { }

		public void Run()
		{
			if (MainForm != null)
				Application.Run(MainForm);
		}

		/// <summary>Restores the main form when minimized.</summary>
		public void Restore()
		{
			if (MainForm != null && MainForm.WindowState == FormWindowState.Minimized)
				MainForm.WindowState = FormWindowState.Normal;
		}

		public void ProcessMessages() { Application.DoEvents(); }

		public void Terminate() { FTerminated = true; Application.Exit(); }
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Forms
	{
		public static readonly Elrevia.Vcl.TApplication Application = new Elrevia.Vcl.TApplication();
	}
}
