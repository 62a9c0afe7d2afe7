// The Mv model-view framework unit MvViewUnit (not in the tree): the view that binds the Mv controls of a
// frame to the models under its base address, and the interface of those controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvViewUnit
{
	public delegate void TViewUpdatedEvent(TView View, IObserverMessage Msg);

	/// <summary>A control that shows (and edits) the model at its Address under the base address of its view.</summary>
	public interface IMvControl
	{
		string Address { get; set; }
		void ReconnectToView(TView View);
		/// <summary>Shows the value of the model the control is bound to.</summary>
		void ModelChanged();
	}

	/// <summary>
	/// Binds controls to the models of a model manager: a control's model is the one at BaseAddress + "/" +
	/// its Address. The view observes the manager; each change is shown by its controls and passed to OnUpdated.
	/// </summary>
	[TUnitName("MvViewUnit")]
	public partial class TView : TComponent, IObserver
	{
		internal TModelManager FModelManager;
		internal string FBaseAddress = "";
		internal List<IMvControl> FControls = new List<IMvControl>();
		internal bool FReadOnly;
		public TViewUpdatedEvent OnUpdated;

		public TView(Component AOwner) : base(AOwner) { }

		public TModelManager ModelManager
		{
			get { return FModelManager; }
			set
			{
				if (FModelManager == value) return;
				if (FModelManager != null) FModelManager.RemoveObserver(this);
				FModelManager = value;
				if (FModelManager != null) FModelManager.AddObserver(this);
			}
		}

		/// <summary>Setting it shows the models at the new base in the controls.</summary>
		public string BaseAddress { get { return FBaseAddress; } set { FBaseAddress = value ?? ""; foreach (IMvControl C in FControls.ToArray()) C.ModelChanged(); } }

		public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }

		/// <summary>The absolute address of Address under the base address.</summary>
		public string FullAddress([In] string Address)
		{
			Address = Address ?? "";
			if (Address.StartsWith("/")) return Address;
			string B = FBaseAddress.StartsWith("/") ? FBaseAddress : "/" + FBaseAddress;
			return Address == "" ? B : B.TrimEnd('/') + "/" + Address;
		}

		/// <summary>The model at Address under the base address (null when there is none or no manager).</summary>
		public ModelNode GetModel([In] string Address)
		{
			return FModelManager == null ? null : FModelManager.GetModelWithAddress(FullAddress(Address));
		}

		public void AddControl(IMvControl Control)
		{
			if (!FControls.Contains(Control)) FControls.Add(Control);
		}

		public void RemoveControl(IMvControl Control) { FControls.Remove(Control); }

		/// <summary>Whether a change at Changed ("" for any) concerns the control: the control's model, one above it or one in it.</summary>
		bool Concerns(string Changed, IMvControl Control)
		{
			if (string.IsNullOrEmpty(Changed)) return true;
			string Own = FullAddress(Control.Address);
			return Own.StartsWith(Changed, StringComparison.OrdinalIgnoreCase) || Changed.StartsWith(Own, StringComparison.OrdinalIgnoreCase);
		}

		void IObserver.Changed(IObserverMessage Msg)
		{
			string Changed = Msg == null || Msg.GetAddress() == null ? "" : Msg.GetAddress().GetAsString();
			foreach (IMvControl C in FControls.ToArray())
				if (C is System.Windows.Forms.Control && ((System.Windows.Forms.Control)C).IsDisposed) FControls.Remove(C); else if (Concerns(Changed, C)) C.ModelChanged();
			if (OnUpdated != null) OnUpdated(this, Msg);
		}

		string IObserver.GetObserverName() { return "- [" + TObjectHelper.ClassName(this) + " " + FBaseAddress + "]"; }

		/// <summary>OnUpdated is called for a change at any address of the manager (this view calls it for every change).</summary>
		public bool CallUpdatedForAllAddresses;

		protected override void Dispose(bool disposing)
		{
			if (disposing) ModelManager = null;
			base.Dispose(disposing);
		}
	}

	/// <summary>The view and model-GUI holder interfaces (a GUI holding a model, a model holding a GUI); 016 imports
	/// their constants, field getters and methods (`using static`), none of which it names yet.</summary>
	public interface IView { }
	public interface IViewGui { }
	public interface IModelGuiHolder { }
	public interface IGuiModelHolder { }
	public static partial class IViewConsts { }
	public static partial class IView_field_getters { }
	public static partial class IView__methods { }
	public static partial class IViewGuiConsts { }
	public static partial class IViewGui_field_getters { }
	public static partial class IViewGui__methods { }
	public static partial class IModelGuiHolderConsts { }
	public static partial class IModelGuiHolder_field_getters { }
	public static partial class IModelGuiHolder__methods { }
	public static partial class IGuiModelHolderConsts { }
	public static partial class IGuiModelHolder_field_getters { }
	public static partial class IGuiModelHolder__methods { }
}
