/*
 * Registers the metadata for the concrete SMTP client class. Its Meta singleton points at the
 * class and at the SMTP base's Meta, and both Create overloads return a new client, one of them
 * attached to an owner component.
 */
namespace IdSMTP {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdAssignedNumbers;
  using IdException;
  using IdExplicitTLSClientServerBase;
  using IdMessage;
  using IdReply;
  using IdSASLCollection;
  using IdSMTPBase;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTP")] public partial class TIdSMTP : IdSMTPBase.TIdSMTPBase {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdSMTPBase.TIdSMTPBase.Meta {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSMTP).TypeHandle;
        this.FClassParent = IdSMTPBase.TIdSMTPBase.Meta.Instance;
      }
      static Meta() {
        // Creating the instance runs the constructor, which reads the base Meta's Instance. That
        // triggers the base's static constructor first, so the parent singleton is set before this
        // one is linked to it.
        Instance = new TIdSMTP.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSMTP).TypeHandle);
      }
      public override object Create() {
        object result = new TIdSMTP();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSMTP(AOwner);
        return result;
      }
    }
  }
}
