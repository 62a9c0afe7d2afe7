// Example of 020_IdFTP: creates the Indy components and exceptions through their class references and prints
// what the part's jobs return (reply end markers, SASL service names, the HTTP session list).
using System;
using System.ComponentModel;
using System.Text;
using Elrevia.Delphi;

namespace IdFTPExample
{
	static class Program
	{
		static void Main()
		{
			var Owner = new IdSMTP.TIdSMTP();
			IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent[] Components =
			{
				IdFTP.TIdFTP.MetaTIdFTP.Instance, IdSMTP.TIdSMTP.Meta.Instance, IdSMTPServer.TIdSMTPServer.Meta.Instance,
				IdEchoServer.TIdECHOServer.MetaTIdECHOServer.Instance, IdDayTime.TIdDayTime.MetaTIdDayTime.Instance,
				IdDNSServer.TIdDNSServer.MetaTIdDNSServer.Instance, IdSASLPlain.TIdSASLPlain.Meta.Instance
			};
			foreach (var C in Components)
			{
				object O = C.Create(Owner);
				Console.WriteLine("created {0} (parent class {1})", TObjectHelper.ClassName(O), TObjectHelper.ClassName(C.FClassParent));
			}
			IdException.EIdException.MetaEIdException[] Exceptions =
			{
				IdFTP.EIdFTPWrongIOHandler.MetaEIdFTPWrongIOHandler.Instance, IdFTP.EIdFTPSToSNATFastTrack.MetaEIdFTPSToSNATFastTrack.Instance,
				IdSNPP.EIdSNPPNoMultiLineMessages.Meta.Instance, IdReplyPOP3.EIdPOP3ReplyInvalidEnhancedCode.MetaEIdPOP3ReplyInvalidEnhancedCode.Instance
			};
			foreach (var C in Exceptions)
			{
				var E = (Exception)C.Create("raised through its class reference");
				Console.WriteLine("raised {0}: {1}", E.GetType().Name, E.Message);
			}

			foreach (string Line in new[] { "226-Ready", "226 Transfer complete" })
				Console.WriteLine("FTP  \"{0}\" ends the reply: {1}", Line, IdReplyFTP.TIdReplyFTP.MetaTIdReplyFTP.Instance.IsEndMarker(Line));
			foreach (string Line in new[] { "+OK-more follows", "+OK 2 messages", "-ERR" })
				Console.WriteLine("POP3 \"{0}\" ends the reply: {1}", Line, IdReplyPOP3.TIdReplyPOP3.MetaTIdReplyPOP3.Instance.IsEndMarker(Line));

			foreach (IdSASL.TIdSASL.MetaTIdSASL C in new IdSASL.TIdSASL.MetaTIdSASL[] { IdSASL_CRAM_MD5.TIdSASLCRAMMD5.Meta.Instance, IdSASLPlain.TIdSASLPlain.Meta.Instance, IdSASLSKey.TIdSASLSKey.Meta.Instance })
			{
				byte[] Name = C.ServiceName().Data;
				Console.WriteLine("SASL {0} service name: {1}", TObjectHelper.ClassName(C), Encoding.ASCII.GetString(Name, 1, Name[0]));
			}

			var List = (IdCustomHTTPServer.TIdHTTPCustomSessionList)IdCustomHTTPServer.TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList.Instance.Create(Owner);
			List.SessionTimeout = 600000;
			List.OnSessionStart += S => Console.WriteLine("session started");
			List.OnSessionEnd += S => Console.WriteLine("session ended");
			Console.WriteLine("session timeout: {0} ms", List.SessionTimeout);
			var Session = new IdCustomHTTPServer.TIdHTTPSession();
			List.get_OnSessionStart()(Session);
			List.get_OnSessionEnd()(Session);
		}
	}
}
