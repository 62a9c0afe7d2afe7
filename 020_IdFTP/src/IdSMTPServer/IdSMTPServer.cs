/*
 * Provides metadata for the SMTP server unit's four types. These are a general server error, a
 * no-recipient error that inherits from it, a per-connection context type and the server
 * component. Each Meta is a singleton that links the described type's handle to its parent's Meta.
 * Its Create overloads construct new instances, so the class-reference layer can create objects
 * without knowing the concrete type.
 */
namespace IdSMTPServer {
  using System;
  using System.ComponentModel;
  using System.Net.Sockets;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdContext;
  using IdCustomTCPServer;
  using IdExplicitTLSClientServerBase;
  using IdException;
  using IdHeaderList;
  using IdIOHandler;
  using IdIOHandlerSocket;
  using IdMessage;
  using IdMessageCoder;
  using IdMessageCoderMIME;
  using IdMessageCoderUUE;
  using IdMessageCoderXXE;
  using IdObjs;
  using IdSASL;
  using IdSASLCollection;
  using IdSASLLogin;
  using IdSASLPlain;
  using IdScheduler;
  using IdSMTPBase;
  using IdSocketHandle;
  using IdSSL;
  using IdSSLOpenSSL;
  using IdText;
  using IdTextBase;
  using IdTCPConnection;
  using IdTCPServer;
  using IdThread;
  using IdThreadMgr;
  using IdThreadMgrDefault;
  using IdTrivialFTPBase;
  using IdYarn;
  using SysUtils;
  using Types;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPServer")] public partial class EIdSMTPServerError : IdException.EIdException {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdException.EIdException.MetaEIdException {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdSMTPServerError).TypeHandle;
        this.FClassParent = IdException.EIdException.MetaEIdException.Instance;
      }
      static Meta() {
        // Storing Instance first means the server error's class constructor, forced on the next
        // line, runs with the singleton already available.
        Instance = new EIdSMTPServerError.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSMTPServerError).TypeHandle);
      }
      public override object Create(string AMsg) {
        object result = new EIdSMTPServerError(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdSMTPServerError();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdSMTPServerError(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPServer")] public partial class EIdSMTPServerNoRcptTo : EIdSMTPServerError {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : EIdSMTPServerError.Meta {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdSMTPServerNoRcptTo).TypeHandle;
        // The parent here is the server error's Meta, not the general exception's, so the class
        // chain runs from this error to the server error and then to the base exception.
        this.FClassParent = EIdSMTPServerError.Meta.Instance;
      }
      static Meta() {
        Instance = new EIdSMTPServerNoRcptTo.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSMTPServerNoRcptTo).TypeHandle);
      }
      /// <summary>
      /// Overriding the message-only factory ensures that creation through this Meta produces the
      /// no-recipient error, not its parent.
      /// </summary>
      public override object Create(string AMsg) {
        object result = new EIdSMTPServerNoRcptTo(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdSMTPServerNoRcptTo();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdSMTPServerNoRcptTo(message, innerException);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPServer")] public partial class TIdSMTPServerContext : IdContext.TIdContext {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdContext.TIdContext.MetaTIdContext {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSMTPServerContext).TypeHandle;
        this.FClassParent = IdContext.TIdContext.MetaTIdContext.Instance;
      }
      static Meta() {
        Instance = new TIdSMTPServerContext.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSMTPServerContext).TypeHandle);
      }
      /// <summary>
      /// The connection, its yarn and the thread list are handed to the constructor unchanged; the
      /// list carries a declared default of null.
      /// </summary>
      public override object Create(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TThreadList AList) {
        object result = new TIdSMTPServerContext(AConnection, AYarn, AList);
        return result;
      }
    }
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSMTPServer")] public partial class TIdSMTPServer : IdExplicitTLSClientServerBase.TIdExplicitTLSServer {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdExplicitTLSClientServerBase.TIdExplicitTLSServer.MetaTIdExplicitTLSServer {
      public Meta() {
        this.FInstanceTypeHandle = typeof(TIdSMTPServer).TypeHandle;
        // The server's Meta hangs off the explicit TLS server Meta, so walking FClassParent from
        // here passes through that server type.
        this.FClassParent = IdExplicitTLSClientServerBase.TIdExplicitTLSServer.MetaTIdExplicitTLSServer.Instance;
      }
      static Meta() {
        Instance = new TIdSMTPServer.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdSMTPServer).TypeHandle);
      }
      public override object Create() {
        object result = new TIdSMTPServer();
        return result;
      }
      /// <summary>
      /// The owner overload lets a component container create and hold the server; the
      /// parameterless overload creates an unowned one.
      /// </summary>
      public override object Create(System.ComponentModel.Component AOwner) {
        object result = new TIdSMTPServer(AOwner);
        return result;
      }
    }
  }
}
