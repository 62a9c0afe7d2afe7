// MailManagerUnit (not in the tree): a mail the application hands to the user's mail program: the address, subject,
// text and the files attached.
using System.Collections.Generic;

namespace MailManagerUnit
{
	[Elrevia.Delphi.TUnitName("MailManagerUnit")]
	public partial class TMail
	{
		public string ToMailAddress = "";
		public string Subject = "";
		public string Msg = "";
		public readonly List<string> Attachments = new List<string>();
		public void Free() { }
	}
}
