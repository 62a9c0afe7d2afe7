// MailManagerUnit.TMailManager (not in the tree): the application's mail manager, one per program: which of the
// mail clients (MailComponentUnit's, by id) is active, and sending a mail through it. The shell's EMailCommand
// switches to the system's mail program ({A499FDF1-...}, as the print dialog mails through), sends, and switches back.
using MailComponentUnit;

namespace MailManagerUnit
{
  public class TMailManager
  {
    /// <summary>A mail client as the manager knows it: its id.</summary>
    public class TMailClient
    {
      readonly string FClientGuidId;
      public TMailClient(string AClientGuidId) { FClientGuidId = AClientGuidId; }
      public string ClientGuidId() { return FClientGuidId; }
    }

    public const string cSystemMailClientId = "{A499FDF1-6FE8-41A5-A4F9-7711F0F28D59}";

    static TMailManager FInstance;
    TMailClient FActiveClient = new TMailClient(cSystemMailClientId);

    public static TMailManager GetInstance()
    {
      if (FInstance == null)
        FInstance = new TMailManager();
      return FInstance;
    }

    public TMailClient GetActiveClient() { return FActiveClient; }

    public void ActivateMailClient(string ClientGuidId) { FActiveClient = new TMailClient(ClientGuidId); }

    public void SendMail(TMail Mail)
    {
      using (TMailComponent MailComponent = new TMailComponent(null))
        MailComponent.GetMailClient(FActiveClient.ClientGuidId()).SendMail(Mail);
    }
  }
}
