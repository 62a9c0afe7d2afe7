/*
 * Supplies metadata for two logging types. The first is the abstract server intercept log base,
 * which cannot be constructed and so returns null from both Create overloads. The second is a
 * per-connection file log class built on the general log base, whose factories return real
 * instances with or without an owner.
 */
namespace IdServerInterceptLogBase {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdExceptionCore;
  using IdIntercept;
  using IdLogBase;
  using IdTCPConnection;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdServerInterceptLogBase")] public abstract partial class TIdServerInterceptLogBase : IdIntercept.TIdServerIntercept, System.IDisposable {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdIntercept.TIdServerIntercept.MetaTIdServerIntercept {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdServerInterceptLogBase).TypeHandle;
        this.FClassParent = IdIntercept.TIdServerIntercept.MetaTIdServerIntercept.Instance;
      }
      static Meta() {
        Instance = new TIdServerInterceptLogBase.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdServerInterceptLogBase).TypeHandle);
      }
      /// <summary>
      /// Null here means a caller must go through a concrete subclass's Meta, such as the event or
      /// file intercept, to get an object.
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
  
  [Elrevia.Delphi.TUnitNameAttribute("IdServerInterceptLogBase")] public partial class TIdServerInterceptLogFileConnection : IdLogBase.TIdLogBase {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdLogBase.TIdLogBase.MetaTIdLogBase {
      /// <summary>
      /// This class descends from the general log base, not from the server intercept, so its Meta
      /// parent link points at that log base's Meta.
      /// </summary>
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdServerInterceptLogFileConnection).TypeHandle;
        this.FClassParent = IdLogBase.TIdLogBase.MetaTIdLogBase.Instance;
      }
      static Meta() {
        Instance = new TIdServerInterceptLogFileConnection.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdServerInterceptLogFileConnection).TypeHandle);
      }
      /// <summary>
      /// Unlike the abstract intercept above, this class is concrete, so both overloads construct a
      /// real connection log.
      /// </summary>
      public override object Create() {
        object result = new TIdServerInterceptLogFileConnection();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdServerInterceptLogFileConnection(AOwner);
        return result;
      }
    }
  }
}
