/*
 * Registers the class metadata for a syslog message component derived from the base component. Its
 * Meta singleton records the type handle and parent Meta, and its factories create the component
 * with or without an owner.
 */
namespace IdSysLogMessage {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdBaseComponent;
  using IdComponent;
  using IdGlobal;
  using IdTrivialFTPBase;
  using SysUtils;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSysLogMessage")] public partial class TIdSysLogMessage : IdBaseComponent.TIdBaseComponent, System.IDisposable {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSysLogMessage).TypeHandle;
        this.FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
      }
      static Meta() {
        Instance = new TIdSysLogMessage.Meta();
        // Forcing the component's class constructor after Instance is stored guarantees the type's
        // static setup has run once this Meta is ready.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSysLogMessage).TypeHandle);
      }
      public override object Create() {
        object result = new TIdSysLogMessage();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSysLogMessage(AOwner);
        return result;
      }
    }
  }
}
