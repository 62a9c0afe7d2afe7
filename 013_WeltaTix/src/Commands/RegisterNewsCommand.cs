/*
 * Starts the newsletter subscription flow, with entry and exit trace messages; the command is
 * hidden from the start.
 */
using LogNetUnit;
using CyveviaSystemUtils;
using NewsletterSubscriptionUnit;
using System.Windows.Controls;
using WeltaTix.Classes;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
   public class RegisterNewsCommand : BaseCommand
   {
      public RegisterNewsCommand(string commandDescription)
      {
         this.CommandDesecription = commandDescription;
         this.Visibility = System.Windows.Visibility.Collapsed;  
      }

      public override void Execute(object parameter)
      {
         Log.Msg("{03A949E6-1722-4BC4-83F6-E5B1A8E452EC}", TLogLevel.Debug, TLogType.Trace, "=> RegisterNewsCommand");
         LogFunctionCount.Add("{4F18147C-C9DC-4DF0-93BA-29D5C83CCC14}");
         // All the subscription work happens in TNewsletterSubscription; this command only starts
         // it.
         TNewsletterSubscription.Execute();
         Log.Msg("{D15AA6A9-D506-4FBB-9611-1DE64AC55BD1}", TLogLevel.Debug, TLogType.Trace, "RegisterNewsCommand =>");
      }
   }
}
