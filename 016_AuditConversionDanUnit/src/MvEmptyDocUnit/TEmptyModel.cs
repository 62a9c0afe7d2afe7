// The empty document (unit MvEmptyDocUnit, not in the tree): the model the main form shows when no page is open;
// TAuditModelManager.InsertEmptyModel keeps one, its view is a TEmptyFrame.
using Elrevia.Delphi;
using CYVEVIAModelUnit;
using DataModelTypes;

namespace MvEmptyDocUnit
{
	[TUnitName("MvEmptyDocUnit")]
	public partial class TEmptyModel : TMEPModel
	{
		public TEmptyModel(IMEPModelManager ModelManager) : base(ModelManager) { }
	}
}
