/*
 * Holds the class metadata for the relay unit's five types: two exceptions, a collection item, an
 * SSL options component and the relay client. Each nested Meta is a singleton built in its static
 * constructor. It stores the handle of the type it describes and a link to its parent class's
 * Meta, forming a chain up toward the base classes. The Create overloads are factories that mirror
 * each type's constructors and return the new object typed as object.
 */
namespace IdSMTPRelay {
  using System;
  using System.ComponentModel;
  using System.Net.Sockets;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdBaseComponent;
  using IdComponent;
  using IdEMailAddress;
  using IdException;
  using IdMessage;
  using IdMessageClient;
  using IdMessageCoder;
  using IdMessageCoderMIME;
  using IdSASL;
  using IdSASLCollection;
  using IdSMTPBase;
  using IdSSL;
  using IdSSLOpenSSL;
  using IdStack;
  using SysUtils;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPRelay")] public partial class EIdDirectSMTPCannotAssignHost : IdException.EIdException {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdException.EIdException.MetaEIdException {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdDirectSMTPCannotAssignHost).TypeHandle;
        this.FClassParent = IdException.EIdException.MetaEIdException.Instance;
      }
      static Meta() {
        // Instance is set before the exception's class constructor is forced to run, so that
        // constructor already finds the singleton in place.
        Instance = new EIdDirectSMTPCannotAssignHost.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdDirectSMTPCannotAssignHost).TypeHandle);
      }
      /// <summary>
      /// Overrides the base exception factory, so a message-only creation through this Meta yields
      /// this exception type rather than its parent.
      /// </summary>
      public override object Create(string AMsg) {
        object result = new EIdDirectSMTPCannotAssignHost(AMsg);
        return result;
      }
      /// <summary>
      /// These two overloads are declared virtual here rather than overriding anything. They add
      /// parameterless and inner-exception forms that a subclass Meta may override.
      /// </summary>
      public virtual object Create() {
        object result = new EIdDirectSMTPCannotAssignHost();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdDirectSMTPCannotAssignHost(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPRelay")] public partial class EIdDirectSMTPCannotResolveMX : IdException.EIdException {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdException.EIdException.MetaEIdException {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdDirectSMTPCannotResolveMX).TypeHandle;
        this.FClassParent = IdException.EIdException.MetaEIdException.Instance;
      }
      static Meta() {
        Instance = new EIdDirectSMTPCannotResolveMX.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdDirectSMTPCannotResolveMX).TypeHandle);
      }
      /// <summary>
      /// Overriding the message factory means that code holding only a reference to the parent
      /// exception's Meta still gets this exact type when it has this Meta instance.
      /// </summary>
      public override object Create(string AMsg) {
        object result = new EIdDirectSMTPCannotResolveMX(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdDirectSMTPCannotResolveMX();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdDirectSMTPCannotResolveMX(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPRelay")] public partial class TIdSMTPRelayStatusItem : Elrevia.Vcl.TCollectionItem {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : Elrevia.Vcl.TCollectionItem.MetaTCollectionItem {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSMTPRelayStatusItem).TypeHandle;
        this.FClassParent = Elrevia.Vcl.TCollectionItem.MetaTCollectionItem.Instance;
      }
      static Meta() {
        Instance = new TIdSMTPRelayStatusItem.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSMTPRelayStatusItem).TypeHandle);
      }
      /// <summary>
      /// The only factory takes the owning collection, so an item cannot be made through this Meta
      /// without one.
      /// </summary>
      public override object Create(Elrevia.Vcl.TCollection Collection) {
        object result = new TIdSMTPRelayStatusItem(Collection);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPRelay")] public partial class TIdSSLSupportOptions : IdBaseComponent.TIdBaseComponent {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSSLSupportOptions).TypeHandle;
        this.FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
      }
      static Meta() {
        Instance = new TIdSSLSupportOptions.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSSLSupportOptions).TypeHandle);
      }
      /// <summary>
      /// This factory is virtual rather than an override because its parameter is the relay
      /// component type, not a general component owner. The relay is passed straight to the
      /// constructor.
      /// </summary>
      public virtual object Create(TIdSMTPRelay AOwner) {
        object result = new TIdSSLSupportOptions(AOwner);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPRelay")] public partial class TIdSMTPRelay : IdSMTPBase.TIdSMTPBase {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdSMTPBase.TIdSMTPBase.Meta {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSMTPRelay).TypeHandle;
        this.FClassParent = IdSMTPBase.TIdSMTPBase.Meta.Instance;
      }
      static Meta() {
        // The constructor reads the SMTP base Meta's Instance, which runs that base's static
        // constructor first, so the relay's parent link is already set when this singleton is
        // stored.
        Instance = new TIdSMTPRelay.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSMTPRelay).TypeHandle);
      }
      public override object Create() {
        object result = new TIdSMTPRelay();
        return result;
      }
      public override object Create(System.ComponentModel.Component AOwner) {
        // Unlike the abstract base, whose factories return null, this Meta returns a working relay
        // instance from both overloads.
        object result = new TIdSMTPRelay(AOwner);
        return result;
      }
    }
  }
}
