// The model-view interfaces of the storage framework (unit DataModelTypes, not in the tree), with the members their
// implementers in 016 give them (TAuditStepFrame is an IMEPView and IMEPModelNotification, TAuditApp an
// IMEPModelManagerInitializator).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace DataModelTypes
{
	/// <summary>How a modal view was closed.</summary>
	public enum TViewResult { vrNone, vrOk, vrCancel }

	/// <summary>Told by a view of what happens in it.</summary>
	public interface IMEPViewObserver { }

	/// <summary>A view of one model, embedded in a container of the main form.</summary>
	public interface IMEPView
	{
		object GetInstance();
		void Embed(Elrevia.Vcl.TWinControl Container);
		void Disembed();
		object GetModel();
		void SetModel([In] object aModel, [In] object aOptions);
		void ViewOpen();
		void SaveDataToModel();
		void ViewClose(TViewResult ModalViewResult);
		void AddObserver(IMEPViewObserver Observer);
		void RemoveObserver(IMEPViewObserver Observer);
		void FreeInterface(out object ObjectReference);
		void Print(bool PreView);
		string GetHelpId();
	}

	/// <summary>A view told of commands its model sends.</summary>
	public interface IMEPModelNotification
	{
		void ModelNotification(object Sender, int Command, object Value);
	}

	/// <summary>The views open in the main form.</summary>
	public interface IViewManager
	{
		/// <summary>Shows the model's view (made by its model manager) in place of the open one.</summary>
		void ShowView(IMEPModel Model, object Options);
		/// <summary>Closes the open views (TViewUtils.CloseAllViews).</summary>
		void CloseAllViews();
	}

	/// <summary>A model manager of a storage unit.</summary>
	public interface IMEPModelManager
	{
		object GetStorageUnit();
	}

	/// <summary>Makes the model managers of one kind of storage unit.</summary>
	public interface IMEPModelManagerCreator
	{
		IMEPModelManager CreateModelManager();
	}

	/// <summary>Sets up each model manager a storage unit creates (the application does this).</summary>
	public interface IMEPModelManagerInitializator
	{
		void InitModelManager(object Settings);
	}
}

namespace DataModelTypes.Units
{
	[TUnitName("DataModelTypes")]
	public sealed partial class DataModelTypes { }
}
