/*
 * Sends an e-mail to a given address by briefly switching the mail manager to a fixed mail client
 * and then switching back. The command form only acts when its parameter is a string address.
 */
using LogNetUnit;
using MailManagerUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
   public class EMailCommand : BaseCommand
   {
      /// <summary>
      /// The mail has an empty subject and a single-space body, so only the recipient carries
      /// information. The active client's id is saved before switching.
      /// </summary>
      public static void SendMail(string address)
      {
         var mail = new TMail { ToMailAddress = address, Subject = "", Msg = " " };
         var currentClientId = TMailManager.GetInstance().GetActiveClient().ClientGuidId();
         try
         {
            TMailManager.GetInstance().ActivateMailClient("{A499FDF1-6FE8-41A5-A4F9-7711F0F28D59}");
            TMailManager.GetInstance().SendMail(mail);
         }
         finally
         {
            // Restoring in finally brings back the previously active client even when activating
            // the fixed client or sending throws.
            TMailManager.GetInstance().ActivateMailClient(currentClientId);
         }
      }

      public override void Execute(object parameter)
      {
         Log.Msg("{8F77DA1E-7E43-40F2-B6A0-E631983F8714}", TLogLevel.Debug, TLogType.Trace, "=> EMailCommand");
         LogFunctionCount.Add("{92A2EE1C-0768-4662-B7F9-EC49C02A3BE8}");
         // A null or non-string parameter sends nothing; only the trace messages are written.
         if (parameter is string)
         {
            SendMail((string)parameter);
         }
         Log.Msg("{E3D2B454-385A-4B40-A824-73C5AAE5363B}", TLogLevel.Debug, TLogType.Trace, "EMailCommand =>");
      }
   }
}
