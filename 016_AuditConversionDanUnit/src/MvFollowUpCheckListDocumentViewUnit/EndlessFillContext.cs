// Missing piece of MvFollowUpCheckListDocumentViewUnit (not in the tree): the frame of TFollowUpCheckListFrame.FillEndless
// that its nested procedure AddFormComments shares (in Delphi, the outer procedure's locals): the form model, the
// check list's grid id, and which of the grid's rows are still to be deleted.
namespace MvFollowUpCheckListDocumentViewUnit
{
	internal struct EndlessFillContext
	{
		public MvModelUnit.ModelNode FormMd;
		public string Id;
		public bool[] DeleteLine;
	}
}
