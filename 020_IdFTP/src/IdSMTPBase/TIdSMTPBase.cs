/*
 * Describes the abstract SMTP base class for the class-reference machinery. Because the class is
 * abstract it cannot be constructed, so both Create overloads return null. Only the Meta objects
 * of concrete subclasses, such as the client and relay, produce instances.
 */
namespace IdSMTPBase {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdCustomTCPServer;
  using IdExplicitTLSClientServerBase;
  using IdMessage;
  using IdMessageClient;
  using IdReply;
  using IdReplySMTP;
  using IdSASL;
  using IdSSLOpenSSL;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPBase")] public abstract partial class TIdSMTPBase : IdMessageClient.TIdMessageClient {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdMessageClient.TIdMessageClient.MetaTIdMessageClient {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSMTPBase).TypeHandle;
        this.FClassParent = IdMessageClient.TIdMessageClient.MetaTIdMessageClient.Instance;
      }
      static Meta() {
        Instance = new TIdSMTPBase.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSMTPBase).TypeHandle);
      }
      /// <summary>
      /// Any caller that creates objects through this Meta gets null back and has to handle it,
      /// whichever overload it uses.
      /// </summary>
      public override object Create() {
        object result = null;
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = null;
        return result;
      }
    }
  }
}
