/*
 * Provides the metadata for an event-based server intercept log. Its Meta singleton links to the
 * abstract server intercept log base's Meta and overrides the null-returning factories of that
 * base to create real instances, with or without an owner component.
 */
namespace IdServerInterceptLogEvent {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdServerInterceptLogBase;
  using IdServerInterceptLogFile;
  using IdTextBase;
  using IdTrivialFTPBase;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdServerInterceptLogEvent")] public partial class TIdServerInterceptLogEvent : IdServerInterceptLogBase.TIdServerInterceptLogBase {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdServerInterceptLogBase.TIdServerInterceptLogBase.Meta {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdServerInterceptLogEvent).TypeHandle;
        // The parent is the abstract log base's Meta, whose factories return null; the overrides
        // below replace that result with a new object.
        this.FClassParent = IdServerInterceptLogBase.TIdServerInterceptLogBase.Meta.Instance;
      }
      static Meta() {
        Instance = new TIdServerInterceptLogEvent.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdServerInterceptLogEvent).TypeHandle);
      }
      public override object Create() {
        object result = new TIdServerInterceptLogEvent();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdServerInterceptLogEvent(AOwner);
        return result;
      }
    }
  }
}
