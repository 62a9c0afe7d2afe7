/*
 * Supplies the metadata object for a SASL mechanism class on the user/password base. The Meta
 * singleton links to its parent, reports a constant service name, and offers factories for an
 * unowned or owned instance.
 */
namespace IdSASL_CRAM_MD5 {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdSASL;
  using IdSASLUserPass;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSASL_CRAM_MD5")] public partial class TIdSASLCRAMMD5 : IdSASLUserPass.TIdSASLUserPass {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdSASLUserPass.TIdSASLUserPass.MetaTIdSASLUserPass {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSASLCRAMMD5).TypeHandle;
        this.FClassParent = IdSASLUserPass.TIdSASLUserPass.MetaTIdSASLUserPass.Instance;
      }
      static Meta() {
        Instance = new TIdSASLCRAMMD5.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSASLCRAMMD5).TypeHandle);
      }
      public override TIdSASLServiceName ServiceName() {
        TIdSASLServiceName result;
        // The copy writes 9 bytes into the 21-byte buffer, leaving 12 zero bytes at the end. The
        // leading value 8 equals the number of bytes after it.
        result.Data = new byte[21];
        System.Array.Copy(new byte[] {8, 67, 82, 65, 77, 45, 77, 68, 53}, result.Data, 9);
        return result;
      }
      public override object Create() {
        object result = new TIdSASLCRAMMD5();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSASLCRAMMD5(AOwner);
        return result;
      }
    }
  }
}
