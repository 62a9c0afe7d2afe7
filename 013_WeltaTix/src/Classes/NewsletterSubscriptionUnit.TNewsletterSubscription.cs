// NewsletterSubscriptionUnit.TNewsletterSubscription (not in the tree): the sign-up to the maker's newsletter that the
// shell's RegisterNewsCommand runs. The user gives an e-mail address, which is sent (form field "email") to the
// newsletter server, its address the setting NewsletterSubscriptionAddress of App.config (this machine, as the other
// web services there); the user is told whether the server took it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using CYVEVIAMessagesUnit;

namespace NewsletterSubscriptionUnit
{
  public static class TNewsletterSubscription
  {
    /// <summary>Asks for the e-mail address and signs it up; false when the user gives none or the server refuses it.</summary>
    public static bool Execute()
    {
      string EMail = "";
      if (!Elrevia.Vcl.Units.Dialogs.InputQuery("Tilmeld nyhedsbrev", "E-mail:", ref EMail) || EMail.Trim() == "")
        return false;
      try
      {
        using (HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
        using (HttpResponseMessage Response = Client.PostAsync(ConfigurationManager.AppSettings["NewsletterSubscriptionAddress"],
          new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("email", EMail.Trim()) })).Result)
        {
          if (!Response.IsSuccessStatusCode)
            throw new HttpRequestException((int)Response.StatusCode + " " + Response.ReasonPhrase);
        }
      }
      catch (Exception E)
      {
        TMEPMessages.ErrMsg(TErrMsgKind.amekInformation, 0, "Tilmeldingen til nyhedsbrevet kunne ikke sendes.", (E.GetBaseException()).Message, "");
        return false;
      }
      TMEPMessages.ErrMsg(TErrMsgKind.amekInformation, 0, "Du er nu tilmeldt nyhedsbrevet (" + EMail.Trim() + ").", "", "");
      return true;
    }
  }
}
