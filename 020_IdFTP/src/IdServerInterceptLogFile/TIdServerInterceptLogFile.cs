/*
 * Provides the metadata for a file-based server intercept log. The Meta singleton links the class
 * to the abstract server intercept log base's Meta and returns a constructed instance from both
 * Create overloads, where the base returns null.
 */
namespace IdServerInterceptLogFile {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdGlobal;
  using IdServerInterceptLogBase;
  using IdTrivialFTPBase;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdServerInterceptLogFile")] public partial class TIdServerInterceptLogFile : IdServerInterceptLogBase.TIdServerInterceptLogBase {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdServerInterceptLogBase.TIdServerInterceptLogBase.Meta {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdServerInterceptLogFile).TypeHandle;
        // Reading the base Meta's Instance runs that base's static constructor first, so the
        // parent link is set before this singleton is published.
        this.FClassParent = IdServerInterceptLogBase.TIdServerInterceptLogBase.Meta.Instance;
      }
      static Meta() {
        Instance = new TIdServerInterceptLogFile.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdServerInterceptLogFile).TypeHandle);
      }
      public override object Create() {
        object result = new TIdServerInterceptLogFile();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdServerInterceptLogFile(AOwner);
        return result;
      }
    }
  }
}
