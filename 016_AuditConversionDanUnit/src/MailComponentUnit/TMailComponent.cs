// MailComponentUnit (not in the tree): the component that gives the mail clients (the user's mail programs) by id. The
// mail program is outside the application: a plain stand-in opens a new mail in the system's mail program (mailto:)
// with the address, subject and text, and the attached files listed in the text (mailto cannot carry attachments).
using System;
using System.Diagnostics;
using MailManagerUnit;

namespace MailComponentUnit
{
	public interface IMailClient
	{
		void SendMail(TMail Mail);
	}

	[Elrevia.Delphi.TUnitName("MailComponentUnit")]
	public partial class TMailComponent : IDisposable
	{
		private sealed class TSystemMailClient : IMailClient
		{
			public void SendMail(TMail Mail)
			{
				string Body = Mail.Msg + (Mail.Attachments.Count > 0 ? "\r\n\r\n" + string.Join("\r\n", Mail.Attachments) : "");
				string Link = "mailto:" + Uri.EscapeDataString(Mail.ToMailAddress ?? "") + "?subject=" + Uri.EscapeDataString(Mail.Subject ?? "") + "&body=" + Uri.EscapeDataString(Body);
				Process.Start(new ProcessStartInfo(Link) { UseShellExecute = true });
			}
		}

		public TMailComponent(System.ComponentModel.Component AOwner) { }

		/// <summary>The mail client of that id (every id: the system's mail program).</summary>
		public IMailClient GetMailClient(string ClientId) { return new TSystemMailClient(); }

		public void Dispose() { }
	}
}
