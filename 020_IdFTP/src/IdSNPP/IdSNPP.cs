/*
 * Holds class metadata for the SNPP unit's client component and four exception types. Two errors
 * derive from the RFC reply error and add a CreateError factory that takes an error code, reply
 * text and a further value. The other two derive from the plain exception base, and the multi-line
 * error chains to the SNPP exception's Meta. Each Meta is a singleton whose static constructor
 * builds it and then forces the described type's class constructor.
 */
namespace IdSNPP {
  using System;
  using System.ComponentModel;
  using System.Net.Sockets;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdComponent;
  using IdException;
  using IdIOHandler;
  using IdIOHandlerSocket;
  using IdReplyRFC;
  using IdStack;
  using IdStackConsts;
  using IdTCPClient;
  using IMemoryBufferStream;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSNPP")] public partial class TIdSNPP : IdTCPClient.TIdTCPClientCustom {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSNPP).TypeHandle;
        // The parent link is the custom TCP client Meta, which matches the class this client
        // inherits from.
        this.FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
      }
      static Meta() {
        Instance = new TIdSNPP.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSNPP).TypeHandle);
      }
      public override object Create() {
        object result = new TIdSNPP();
        return result;
      }
      /// <summary>
      /// Both factories return a new client, with the owner overload passing the component to the
      /// constructor.
      /// </summary>
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSNPP(AOwner);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSNPP")] public partial class EIdSNPPConnectionRefused : IdReplyRFC.EIdReplyRFCError {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdReplyRFC.EIdReplyRFCError.MetaEIdReplyRFCError {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdSNPPConnectionRefused).TypeHandle;
        this.FClassParent = IdReplyRFC.EIdReplyRFCError.MetaEIdReplyRFCError.Instance;
      }
      static Meta() {
        Instance = new EIdSNPPConnectionRefused.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSNPPConnectionRefused).TypeHandle);
      }
      /// <summary>
      /// Rebuilds this error from a numeric reply code and its message. The third argument,
      /// declared with a default of 0, goes to the constructor unchanged, so an error created
      /// through this Meta keeps its code.
      /// </summary>
      public override object CreateError([System.Runtime.InteropServices.In] int AErrorCode, [System.Runtime.InteropServices.In] string AReplyMessage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(0)] IdReplyRFC.EIdReplyRFCError.__n8237f5502e21c9b92304abaa c) {
        object result = new EIdSNPPConnectionRefused(AErrorCode, AReplyMessage, c);
        return result;
      }
      /// <summary>
      /// The message-only form creates the same type without a reply code, for callers that have
      /// only text.
      /// </summary>
      public override object Create(string AMsg) {
        object result = new EIdSNPPConnectionRefused(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdSNPPConnectionRefused();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdSNPPConnectionRefused(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSNPP")] public partial class EIdSNPPNoMultiLineMessages : EIdSNPPException {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : EIdSNPPException.Meta {
      /// <summary>
      /// The base here is the SNPP exception's Meta, declared later in this namespace, which C#
      /// allows. Reading its Instance runs that Meta's static constructor first, so the link is
      /// never taken before the parent singleton exists.
      /// </summary>
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdSNPPNoMultiLineMessages).TypeHandle;
        this.FClassParent = EIdSNPPException.Meta.Instance;
      }
      static Meta() {
        Instance = new EIdSNPPNoMultiLineMessages.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSNPPNoMultiLineMessages).TypeHandle);
      }
      /// <summary>
      /// Message-only creation yields the multi-line error type. The parameterless and
      /// inner-exception forms below are new virtual factories that a subclass Meta may override.
      /// </summary>
      public override object Create(string AMsg) {
        object result = new EIdSNPPNoMultiLineMessages(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdSNPPNoMultiLineMessages();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdSNPPNoMultiLineMessages(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSNPP")] public partial class EIdSNPPException : IdException.EIdException {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdException.EIdException.MetaEIdException {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdSNPPException).TypeHandle;
        this.FClassParent = IdException.EIdException.MetaEIdException.Instance;
      }
      static Meta() {
        // The parent exception's class constructor is forced only after its singleton is stored,
        // matching the order used by every Meta in this document.
        Instance = new EIdSNPPException.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSNPPException).TypeHandle);
      }
      public override object Create(string AMsg) {
        object result = new EIdSNPPException(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdSNPPException();
        return result;
      }
      /// <summary>
      /// Passing the inner exception lets a wrapped failure be created through this Meta with its
      /// cause kept.
      /// </summary>
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdSNPPException(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSNPP")] public partial class EIdSNPPProtocolError : IdReplyRFC.EIdReplyRFCError {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdReplyRFC.EIdReplyRFCError.MetaEIdReplyRFCError {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdSNPPProtocolError).TypeHandle;
        this.FClassParent = IdReplyRFC.EIdReplyRFCError.MetaEIdReplyRFCError.Instance;
      }
      static Meta() {
        Instance = new EIdSNPPProtocolError.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSNPPProtocolError).TypeHandle);
      }
      /// <summary>
      /// This has the same shape as the refused-connection factory: code, message and the extra
      /// value go straight to the constructor. Both RFC-derived errors can therefore be created
      /// through the CreateError slot of their base.
      /// </summary>
      public override object CreateError([System.Runtime.InteropServices.In] int AErrorCode, [System.Runtime.InteropServices.In] string AReplyMessage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(0)] IdReplyRFC.EIdReplyRFCError.__n8237f5502e21c9b92304abaa c) {
        object result = new EIdSNPPProtocolError(AErrorCode, AReplyMessage, c);
        return result;
      }
      public override object Create(string AMsg) {
        object result = new EIdSNPPProtocolError(AMsg);
        return result;
      }
      /// <summary>
      /// A parameterless form exists as well, producing the error with no code or message set by
      /// this factory.
      /// </summary>
      public virtual object Create() {
        object result = new EIdSNPPProtocolError();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdSNPPProtocolError(message, innerException);
        return result;
      }
    }
  }
}
