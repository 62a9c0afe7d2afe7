// MvAssignmentEntryViewUnit.TApplicationRow (not in the tree): one row of the information-system page's application grid
// (application, effective, connections), kept by the assignment page while it merges a shared file's topics and written
// back after.
using Elrevia.Delphi;

namespace MvAssignmentEntryViewUnit
{
	[TUnitName("MvAssignmentEntryViewUnit")]
	public class TApplicationRow
	{
		public string Application;
		public bool Effective;
		public string Connections;

		public TApplicationRow(string Application, bool Effective, string Connections)
		{
			this.Application = Application;
			this.Effective = Effective;
			this.Connections = Connections;
		}
	}
}
