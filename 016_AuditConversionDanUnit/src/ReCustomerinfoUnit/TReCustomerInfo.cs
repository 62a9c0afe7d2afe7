// The customer information of the audit program, unit ReCustomerinfoUnit (not in the tree): the customer's licence
// information (CustomerInfoUnit.TCustomerInfo) with the audit program's licensed functions. Each is off until the
// licence information turns it on (nothing in the tree reads a licence into it: the functions stay off).
using Elrevia.Delphi;

namespace ReCustomerinfoUnit
{
	[TUnitName("ReCustomerinfoUnit")]
	public partial class TReCustomerInfo : CustomerInfoUnit.TCustomerInfo
	{
		/// <summary>The print-out-only version (no saving, no recovery of auto-stored files).</summary>
		public bool PrintOutVersion;
		/// <summary>Check-out of files from a network folder to a local one.</summary>
		public bool SimpleCheckOut;
		public bool TransactionAnalysisActive;
	}
}
