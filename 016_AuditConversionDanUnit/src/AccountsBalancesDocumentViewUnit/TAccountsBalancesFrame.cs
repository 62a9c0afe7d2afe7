// The view of the accounts-balances document (TAuditModelManager.CreateView makes it for a TAccountsBalancesModel). Its controls are not in the tree (no .dfm, no handlers): the page is empty.
using Elrevia.Delphi;
using Elrevia.Vcl;
using DataModelTypes;

namespace AccountsBalancesDocumentViewUnit
{
	[TUnitName("AccountsBalancesDocumentViewUnit")]
	public partial class TAccountsBalancesFrame : TFrame, IMEPView
	{
		internal AccountsBalancesUnit.TAccountsBalancesModel FModel;
		internal TInterfaceList FViewObserverList;

		public TAccountsBalancesFrame(System.ComponentModel.Component AOwner) : base(AOwner) { FViewObserverList = new TInterfaceList(); }

		public object GetInstance() { return this; }
		public void Embed(TWinControl Container) { CYVEVIAViewUnit.TMEPView.Embed(this, Container); }
		public void Disembed() { CYVEVIAViewUnit.TMEPView.Disembed(this); }
		public object GetModel() { return FModel; }
		public void SetModel([System.Runtime.InteropServices.In] object aModel, [System.Runtime.InteropServices.In] object aOptions)
		{
			CYVEVIAViewUnit.TMEPView.SetModel(this, FModel, aModel);
			FModel = (AccountsBalancesUnit.TAccountsBalancesModel)aModel;
		}
		public void ViewOpen() { }
		public void SaveDataToModel() { }
		public void ViewClose(TViewResult ModalViewResult) { }
		public void AddObserver(IMEPViewObserver Observer) { FViewObserverList.Add(Observer); }
		public void RemoveObserver(IMEPViewObserver Observer) { FViewObserverList.Remove(Observer); }
		public void FreeInterface(out object ObjectReference) { ObjectReference = this; }
		public void Print(bool PreView) { }
		public string GetHelpId() { return ""; }
	}
}
