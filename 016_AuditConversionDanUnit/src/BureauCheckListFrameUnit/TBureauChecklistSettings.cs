// The types of unit BureauCheckListFrameUnit (not in the tree) the bureau connection uses: what the bureau's checklist
// of operations shows (client, user, financial year), an operation type of the bureau, and the event that picks the
// operation to preselect (TigerConnectionUnit.SelectSelectedOperationTypeEvent).
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace BureauCheckListFrameUnit
{
	[TUnitName("BureauCheckListFrameUnit")]
	public partial class TBureauChecklistSettings
	{
		public string ClientGuid = "";
		public string User = "";
		public TDateTime StartDate;
		public TDateTime EndDate;
	}

	/// <summary>An operation type of the bureau: its id and its name.</summary>
	[TUnitName("BureauCheckListFrameUnit")]
	public partial class TOperationType
	{
		public string Id = "";
		public string Name = "";
	}

	/// <summary>Returns the index of the operation type (TOperationType items of List) to preselect.</summary>
	public delegate int TOnSelectSelectedOperationType(TObjectList List);
}
