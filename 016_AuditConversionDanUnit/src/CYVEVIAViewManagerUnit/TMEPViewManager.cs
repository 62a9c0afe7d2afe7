// The view manager of the storage framework (unit CYVEVIAViewManagerUnit, not in the tree): the main form's
// IViewManager. It shows one model's view at a time in the main form's container: the model's manager makes the view
// (CreateView, or CreateWpfView for a model without a Delphi view), the view gets the model, is embedded and opened;
// the view shown before is saved to its model, closed, taken out and freed.
using Elrevia.Delphi;
using DataModelTypes;

namespace CYVEVIAViewManagerUnit
{
	[TUnitName("CYVEVIAViewManagerUnit")]
	public partial class TMEPViewManager : IViewManager
	{
		internal Elrevia.Vcl.TWinControl FContainer;
		internal IMEPView FView;

		public TMEPViewManager(Elrevia.Vcl.TWinControl Container) { FContainer = Container; }

		/// <summary>The view open in the main form (the navigation tree has it save its edits before it moves on).</summary>
		public static IMEPView ActiveView;

		public void ShowView(IMEPModel Model, object Options)
		{
			CYVEVIAModelManagerUnit.TMEPModelManager Manager = (CYVEVIAModelManagerUnit.TMEPModelManager)Model.GetModelManager();
			IMEPView NewView = Manager.HasDelphiView(Model) ? Manager.CreateView(FContainer, Model, Options, FView) : Manager.CreateWpfView(Model, Options);
			if (NewView == null) return;
			if (NewView == FView)
			{
				// the view shown takes the new model: it is saved and closed, not taken out
				NewView.SaveDataToModel();
				NewView.ViewClose(TViewResult.vrNone);
			}
			else
				CloseAllViews();
			NewView.SetModel(Model, Options);
			NewView.Embed(FContainer);
			NewView.ViewOpen();
			FView = NewView;
			ActiveView = NewView;
		}

		public void CloseAllViews()
		{
			IMEPView View = FView;
			if (View == null) return;
			FView = null;
			if (ActiveView == View) ActiveView = null;
			View.SaveDataToModel();
			View.ViewClose(TViewResult.vrNone);
			View.Disembed();
			object Instance;
			View.FreeInterface(out Instance);
			(Instance as System.IDisposable)?.Dispose();
		}
	}
}
