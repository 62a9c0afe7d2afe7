/*
 * Supplies the metadata object for another SASL mechanism on the user/password base. It links to
 * the parent Meta, returns a fixed service name in a fixed-size buffer, and creates the mechanism
 * alone or under an owner component.
 */
namespace IdSASLSKey {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdSASL;
  using IdSASLUserPass;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSASLSKey")] public partial class TIdSASLSKey : IdSASLUserPass.TIdSASLUserPass {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdSASLUserPass.TIdSASLUserPass.MetaTIdSASLUserPass {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSASLSKey).TypeHandle;
        this.FClassParent = IdSASLUserPass.TIdSASLUserPass.MetaTIdSASLUserPass.Instance;
      }
      static Meta() {
        Instance = new TIdSASLSKey.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSASLSKey).TypeHandle);
      }
      public override TIdSASLServiceName ServiceName() {
        TIdSASLServiceName result;
        // Only the first 5 bytes of the 21-byte buffer are filled, so the remaining 16 stay zero.
        // The leading value 4 matches the count of bytes after it.
        result.Data = new byte[21];
        System.Array.Copy(new byte[] {4, 83, 75, 69, 89}, result.Data, 5);
        return result;
      }
      public override object Create() {
        object result = new TIdSASLSKey();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSASLSKey(AOwner);
        return result;
      }
    }
  }
}
