/*
 * Supplies the metadata object for a SASL mechanism class built on the user/password base. It
 * chains to the parent Meta singleton, reports a fixed service name, and creates instances with or
 * without an owning component.
 */
namespace IdSASLPlain {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdSASL;
  using IdSASLUserPass;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSASLPlain")] public partial class TIdSASLPlain : IdSASLUserPass.TIdSASLUserPass {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdSASLUserPass.TIdSASLUserPass.MetaTIdSASLUserPass {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSASLPlain).TypeHandle;
        this.FClassParent = IdSASLUserPass.TIdSASLUserPass.MetaTIdSASLUserPass.Instance;
      }
      static Meta() {
        Instance = new TIdSASLPlain.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSASLPlain).TypeHandle);
      }
      public override TIdSASLServiceName ServiceName() {
        TIdSASLServiceName result;
        // The name buffer is 21 bytes long, but the copy fills only its first 6, so the other 15
        // keep their default of zero. The leading value 5 equals the number of bytes that follow
        // it.
        result.Data = new byte[21];
        System.Array.Copy(new byte[] {5, 80, 76, 65, 73, 78}, result.Data, 6);
        return result;
      }
      public override object Create() {
        object result = new TIdSASLPlain();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSASLPlain(AOwner);
        return result;
      }
    }
  }
}
