/*
 * Builds the class-reference factories for a group of message-part, MIME and BinHex coder,
 * message-client, stream I/O handler, explicit-TLS client and server, and exception types. Each
 * nested Meta class stores the type handle of the type it builds. All but the EIdMissingColon
 * factory also point FClassParent at the factory of the base type, so the factories form a chain
 * parallel to the class hierarchy. A static constructor assigns Instance and then forces the built
 * type's own type initializer to run. Create overloads forward their arguments to the matching
 * constructor and return the new object typed as object, so a caller holding only a factory can
 * build instances without naming the concrete type.
 */
namespace IdAttachmentFile
{
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using IdGlobalProtocols;
using IdAttachment;
using IdMessageParts;
using IdGlobal;


[Elrevia.Delphi.TUnitNameAttribute("IdAttachmentFile")]
    public partial class TIdAttachmentFile : IdAttachment.TIdAttachment
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdAttachmentFile : IdAttachment.TIdAttachment.MetaTIdAttachment
        {
            /// <summary>
            /// Sets up a factory whose every Create shown here builds a TIdAttachmentFile. The type
            /// handle stored below identifies that runtime type.
            /// </summary>
            public MetaTIdAttachmentFile()
            {
                FInstanceTypeHandle = typeof(TIdAttachmentFile).TypeHandle;
                // The parent link is read from TIdAttachment.MetaTIdAttachment. Any PartType call on this factory
                // that is not overridden here falls through to hc and returns mptAttachment.
                FClassParent = IdAttachment.TIdAttachment.MetaTIdAttachment.Instance;
            }

            /// <summary>
            /// The runtime runs this static constructor at most once per application domain, before
            /// the factory type is first used.
            /// </summary>
            static MetaTIdAttachmentFile()
            {
                // Instance is assigned before the built type's initializer is forced below. If
                // that initializer reads this factory on the same thread, it finds the finished
                // object rather than null.
                Instance = new TIdAttachmentFile.MetaTIdAttachmentFile();
					 // RunClassConstructor does nothing if the TIdAttachmentFile type initializer
					 // has already run. Otherwise it runs it now, so the static state of the
					 // instance type is ready before the first Create call through this factory.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdAttachmentFile).TypeHandle);
            }

            //constructor Create(ACollection: TCollection; const AFileName: TFileName = '');
            public virtual object Create(IdMessageParts.TIdMessageParts Collection, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")] [Elrevia.Vcl.TFileName] string AFileName)
            {
                // AFileName reaches the TIdAttachmentFile constructor unchanged, including the
                // declared default of an empty string, and the factory makes no check of its own.
                // This overload is declared virtual and takes TIdMessageParts, so it adds to the
                // inherited Create(TCollection) overload rather than replacing it. Callers cast
                // the returned object back to the part type.
                object c = new TIdAttachmentFile(Collection, AFileName);
                return c;
            }
        }
    }
}

namespace IdText
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdGlobal;
    using IdCoder;
    using IdCoderQuotedPrintable;
    using IdMessageParts;
    using IdText;


    [Elrevia.Delphi.TUnitNameAttribute("IdText")]
    public partial class TIdText : IdMessageParts.TIdMessagePart
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdText : IdMessageParts.TIdMessagePart.MetaTIdMessagePart
        {
            /// <summary>
            /// Links the text-part factory into the message-part chain. The parent is whatever
            /// MetaTIdMessagePart.Instance holds when this constructor runs.
            /// </summary>
            public MetaTIdText()
            {
                FInstanceTypeHandle = typeof(TIdText).TypeHandle;
                FClassParent = IdMessageParts.TIdMessagePart.MetaTIdMessagePart.Instance;
            }

            static MetaTIdText()
            {
                // The single text-part factory is built here. Its parent link reads
                // TIdMessagePart.MetaTIdMessagePart.Instance, and that read initializes the base factory first.
                Instance = new TIdText.MetaTIdText();
					 // Forces the TIdText type initializer after Instance is set. Code in that
					 // initializer that reads the factory on this thread therefore sees it
					 // assigned.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdText).TypeHandle);
            }

            //constructor Create(ACollection: TIdMessageParts; ABody: TStrings = nil);
            public virtual object Create(IdMessageParts.TIdMessageParts Collection, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TStrings ABody)
            {
                // ABody is handed to the TIdText constructor exactly as received. The declared
                // default is null, and this factory does not replace a null body with an empty
                // list.
                object c = new TIdText(Collection, ABody);
                return c;
            }

            //function PartType: TIdMessagePartType;
            public override IdMessageParts.TIdMessagePartType PartType()
            {
                // Reports mptText from the factory alone, so a caller can tell a text part from an
                // attachment (mptAttachment, from MetaTIdAttachment) before creating any instance.
                IdMessageParts.TIdMessagePartType c = IdMessageParts.TIdMessagePartType.mptText;
                return c;
            }
        }
    }
}

namespace IdMessageClient
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdAssignedNumbers;
    using IdStack;
    using IdException;
    using IdGlobal;
    using IdGlobalProtocols;
    using IdHeaderList;
    using IdStackConsts;
    using IdResourceStringsProtocols;
    using IdComponent;
    using IdSocketHandle;
    using IdIOHandler;
    using IdIOHandlerStack;
    using IdIntercept;
    using IdLogger;
    using IdMessageClient;
    using IdSimpleServer;
    using IdTCPClient;
    using IdThread;
    using IdUri;


    [Elrevia.Delphi.TUnitNameAttribute("IdMessageClient")]
    public partial class TIdMessageClient : IdExplicitTLSClientServerBase.TIdExplicitTLSClient
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdMessageClient : IdExplicitTLSClientServerBase.TIdExplicitTLSClient.MetaTIdExplicitTLSClient
        {
            /// <summary>
            /// Records TIdMessageClient as the built type and links this factory beneath the
            /// explicit-TLS client factory. Client-level behaviour reached through FClassParent
            /// therefore resolves against that factory.
            /// </summary>
            public MetaTIdMessageClient()
            {
                FInstanceTypeHandle = typeof(TIdMessageClient).TypeHandle;
                FClassParent = IdExplicitTLSClientServerBase.TIdExplicitTLSClient.MetaTIdExplicitTLSClient.Instance;
            }

            /// <summary>
            /// Static setup for the message-client factory. Instance is assigned first, then the
            /// client type's initializer is forced.
            /// </summary>
            static MetaTIdMessageClient()
            {
                Instance = new TIdMessageClient.MetaTIdMessageClient();
					 // Runs the TIdMessageClient type initializer now if it has not yet run, so
					 // its static state exists before Create builds the first client.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMessageClient).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Overrides the parameterless Create of the parent factory. A caller holding this
                // object through a MetaTIdExplicitTLSClient reference still gets a
                // TIdMessageClient.
                object c = new TIdMessageClient();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // AOwner is passed to the client constructor as given. This factory does not check
                // it for null.
                object c = new TIdMessageClient(AOwner);
                return c;
            }
        }
    }
}

namespace IdExplicitTLSClientServerBase
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdCmdTCPClient;
    using IdGlobal;
    using IdGlobalProtocols;
    using IdException;
    using IdExplicitTLSClientServerBase;


    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class TIdExplicitTLSClient : IdTCPClient.TIdTCPClientCustom
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdExplicitTLSClient : IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom
        {
            /// <summary>
            /// Records TIdExplicitTLSClient as the built type. Its parent is the factory of
            /// TIdTCPClientCustom, the base class.
            /// </summary>
            public MetaTIdExplicitTLSClient()
            {
                FInstanceTypeHandle = typeof(TIdExplicitTLSClient).TypeHandle;
                FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
            }

            static MetaTIdExplicitTLSClient()
            {
                // Sets the explicit-TLS client factory. TIdMessageClient.MetaTIdMessageClient reads this field as
                // its parent, so this must be set before any message-client factory is built.
                Instance = new TIdExplicitTLSClient.MetaTIdExplicitTLSClient();
					 // The TIdExplicitTLSClient type initializer is forced after Instance is
					 // assigned. A read of the factory from inside that initializer on this thread
					 // therefore sees it set.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdExplicitTLSClient).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // The override replaces the parent factory's parameterless Create. A call through
                // a MetaTIdTCPClientCustom reference then builds this TLS-capable client.
                object c = new TIdExplicitTLSClient();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Forwards AOwner unchanged to the owned-component constructor and returns the
                // client typed as object.
                object c = new TIdExplicitTLSClient(AOwner);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientSSLIOHandlerRequred : EIdTLSClientException
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientSSLIOHandlerRequred : EIdTLSClientException.MetaEIdTLSClientException
        {
            /// <summary>
            /// Factory for EIdTLSClientSSLIOHandlerRequred, placed under the general TLS-client
            /// exception factory. Its parent is read from MetaEIdTLSClientException.Instance when
            /// this constructor runs.
            /// </summary>
            public MetaEIdTLSClientSSLIOHandlerRequred()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientSSLIOHandlerRequred).TypeHandle;
                FClassParent = EIdTLSClientException.MetaEIdTLSClientException.Instance;
            }

            static MetaEIdTLSClientSSLIOHandlerRequred()
            {
                Instance = new EIdTLSClientSSLIOHandlerRequred.MetaEIdTLSClientSSLIOHandlerRequred();
                // Makes sure the exception type's static initializer has run before any exception
                // is created through this factory. The call is a no-op when it has already run.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientSSLIOHandlerRequred).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // AMsg becomes the message of the new exception. All three Create overloads here
                // override the parent's, so a caller raising through a base exception factory
                // reference gets this subtype.
                object c = new EIdTLSClientSSLIOHandlerRequred(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // The parameterless form builds the exception with no caller-supplied message.
                object c = new EIdTLSClientSSLIOHandlerRequred();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Keeps the caller's innerException as the cause of the new exception, so the
                // original failure stays reachable from the TLS error.
                object c = new EIdTLSClientSSLIOHandlerRequred(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientException : IdException.EIdException
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientException : IdException.EIdException.MetaEIdException
        {
            /// <summary>
            /// Base factory for the TLS-client exception family. Its parent is the EIdException
            /// factory, and the other TLS-client exception factories in this file read its Instance
            /// as their parent.
            /// </summary>
            public MetaEIdTLSClientException()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientException).TypeHandle;
                FClassParent = IdException.EIdException.MetaEIdException.Instance;
            }

            static MetaEIdTLSClientException()
            {
                Instance = new EIdTLSClientException.MetaEIdTLSClientException();
                // Forces the EIdTLSClientException type initializer after Instance is assigned,
                // matching the order used by every factory in this file.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientException).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // Builds the general TLS-client exception with AMsg as its message. This overload
                // overrides the one on MetaEIdException.
                object c = new EIdTLSClientException(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Creates the exception with the parameterless constructor. No message text is
                // supplied here.
                object c = new EIdTLSClientException();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Wraps innerException inside a TLS-client exception carrying the given message.
                object c = new EIdTLSClientException(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientTLSNotAvailable : EIdTLSClientException
    {
	[ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientTLSNotAvailable : EIdTLSClientException.MetaEIdTLSClientException
        {
            /// <summary>
            /// Factory for EIdTLSClientTLSNotAvailable, linked under the TLS-client exception
            /// factory.
            /// </summary>
            public MetaEIdTLSClientTLSNotAvailable()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientTLSNotAvailable).TypeHandle;
                FClassParent = EIdTLSClientException.MetaEIdTLSClientException.Instance;
            }

            static MetaEIdTLSClientTLSNotAvailable()
            {
                Instance = new EIdTLSClientTLSNotAvailable.MetaEIdTLSClientTLSNotAvailable();
                // Ensures the static state of EIdTLSClientTLSNotAvailable is initialized before
                // this factory hands out instances.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientTLSNotAvailable).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // Forwards AMsg to the exception constructor. Because this is an override, a call
                // through a MetaEIdTLSClientException reference still yields
                // EIdTLSClientTLSNotAvailable.
                object c = new EIdTLSClientTLSNotAvailable(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Message-less form of the same exception.
                object c = new EIdTLSClientTLSNotAvailable();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Carries innerException as the cause, so the underlying error stays attached when
                // TLS is reported unavailable.
                object c = new EIdTLSClientTLSNotAvailable(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientTLSHandShakeFailed : EIdTLSClientException
    {
	[ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientTLSHandShakeFailed : EIdTLSClientException.MetaEIdTLSClientException
        {
            /// <summary>
            /// Factory for EIdTLSClientTLSHandShakeFailed, linked under the TLS-client exception
            /// factory.
            /// </summary>
            public MetaEIdTLSClientTLSHandShakeFailed()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientTLSHandShakeFailed).TypeHandle;
                FClassParent = EIdTLSClientException.MetaEIdTLSClientException.Instance;
            }

            static MetaEIdTLSClientTLSHandShakeFailed()
            {
                Instance = new EIdTLSClientTLSHandShakeFailed.MetaEIdTLSClientTLSHandShakeFailed();
                // Forces the EIdTLSClientTLSHandShakeFailed type initializer. When the runtime has
                // already run it, nothing happens.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientTLSHandShakeFailed).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // Builds the handshake-failure exception with AMsg as its message, returned typed
                // as object for the caller to raise or cast.
                object c = new EIdTLSClientTLSHandShakeFailed(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form, with no message supplied by the caller.
                object c = new EIdTLSClientTLSHandShakeFailed();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Keeps the exception that caused the handshake failure as innerException.
                object c = new EIdTLSClientTLSHandShakeFailed(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientCanNotSetWhileConnected : EIdTLSClientException
    {
	[ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientCanNotSetWhileConnected : EIdTLSClientException.MetaEIdTLSClientException
        {
            /// <summary>
            /// Factory for EIdTLSClientCanNotSetWhileConnected, linked under the TLS-client
            /// exception factory.
            /// </summary>
            public MetaEIdTLSClientCanNotSetWhileConnected()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientCanNotSetWhileConnected).TypeHandle;
                FClassParent = EIdTLSClientException.MetaEIdTLSClientException.Instance;
            }

            static MetaEIdTLSClientCanNotSetWhileConnected()
            {
                Instance = new EIdTLSClientCanNotSetWhileConnected.MetaEIdTLSClientCanNotSetWhileConnected();
                // Runs the exception type's initializer once Instance is in place.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientCanNotSetWhileConnected).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // AMsg is passed through unchanged. Like the other overloads here, this one
                // overrides the parent factory's version.
                object c = new EIdTLSClientCanNotSetWhileConnected(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form of the exception.
                object c = new EIdTLSClientCanNotSetWhileConnected();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Attaches innerException as the cause of the new exception.
                object c = new EIdTLSClientCanNotSetWhileConnected(message, innerException);
                return c;
            }
        }
    }
}

namespace IdMessageCoderMIME
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdException;
    using IdGlobal;
    using IdGlobalProtocols;
    using IdMessage;
    using IdMessageCoder;
    using IdResourceStringsProtocols;
    using IdText;
    using IdMessageCoderMIME;


    [Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderMIME")]
    public partial class TIdMessageDecoderMIME : IdMessageCoder.TIdMessageDecoder
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdMessageDecoderMIME : IdMessageCoder.TIdMessageDecoder.MetaTIdMessageDecoder
        {
            /// <summary>
            /// Records TIdMessageDecoderMIME as the built type, with the generic message-decoder
            /// factory as parent.
            /// </summary>
            public MetaTIdMessageDecoderMIME()
            {
                FInstanceTypeHandle = typeof(TIdMessageDecoderMIME).TypeHandle;
                FClassParent = IdMessageCoder.TIdMessageDecoder.MetaTIdMessageDecoder.Instance;
            }

            static MetaTIdMessageDecoderMIME()
            {
                Instance = new TIdMessageDecoderMIME.MetaTIdMessageDecoderMIME();
                // Forces the MIME message decoder's type initializer after Instance is assigned.
                RuntimeHelpers.RunClassConstructor(typeof(TIdMessageDecoderMIME).TypeHandle);
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Overrides the owned-component Create of the parent decoder factory, so a generic
                // decoder factory reference yields a MIME decoder.
                object c = new TIdMessageDecoderMIME(AOwner);
                return c;
            }

            //constructor Create(AOwner: TComponent; const ALine: string); override;
            public virtual object Create(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.In] string ALine)
            {
                // Adds a second owned overload taking ALine. It is declared virtual, not override,
                // so it is new at this level of the chain. ALine is forwarded unchanged. The In
                // attribute only guides interop marshaling and has no effect on this managed call.
                object c = new TIdMessageDecoderMIME(AOwner, ALine);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form, building a decoder with no owner.
                object c = new TIdMessageDecoderMIME();
                return c;
            }
        }
    }
}

namespace IdCoderMIME
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdCoder;
    using IdCoder3to4;
    using IdGlobal;
    using IdGlobalProtocols;
    using IdResourceStringsProtocols;
    using IdCoderMIME;


    [Elrevia.Delphi.TUnitNameAttribute("IdCoderMIME")]
    public partial class TIdDecoderMIME : IdCoder3to4.TIdDecoder4to3
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdDecoderMIME : IdCoder3to4.TIdDecoder4to3.MetaTIdDecoder4to3
        {
            /// <summary>
            /// Records TIdDecoderMIME as the built type, under the factory for 4-to-3 decoders.
            /// </summary>
            public MetaTIdDecoderMIME()
            {
                FInstanceTypeHandle = typeof(TIdDecoderMIME).TypeHandle;
                FClassParent = IdCoder3to4.TIdDecoder4to3.MetaTIdDecoder4to3.Instance;
            }

            static MetaTIdDecoderMIME()
            {
                Instance = new TIdDecoderMIME.MetaTIdDecoderMIME();
                // Runs the TIdDecoderMIME type initializer now if it has not yet run, so any
                // static state the decoder uses exists before its first Create.
                RuntimeHelpers.RunClassConstructor(typeof(TIdDecoderMIME).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Overrides the parameterless Create of MetaTIdDecoder4to3, so a 4-to-3 decoder
                // factory reference held as this object builds the MIME decoder.
                object c = new TIdDecoderMIME();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Forwards AOwner unchanged to the decoder constructor.
                object c = new TIdDecoderMIME(AOwner);
                return c;
            }
        }
    }
}

namespace IdCoderQuotedPrintable
{
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using IdCoder;
using IdGlobal;
using IdResourceStringsProtocols;
using IdCoderQuotedPrintable;

[Elrevia.Delphi.TUnitNameAttribute("IdCoderQuotedPrintable")]
    public partial class TIdDecoderQuotedPrintable : IdCoder.TIdDecoder
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdDecoderQuotedPrintable : IdCoder.TIdDecoder.MetaTIdDecoder
        {
            /// <summary>
            /// Records TIdDecoderQuotedPrintable as the built type. Its parent is the base
            /// TIdDecoder factory, not the 4-to-3 factory.
            /// </summary>
            public MetaTIdDecoderQuotedPrintable()
            {
                FInstanceTypeHandle = typeof(TIdDecoderQuotedPrintable).TypeHandle;
                FClassParent = IdCoder.TIdDecoder.MetaTIdDecoder.Instance;
            }

            static MetaTIdDecoderQuotedPrintable()
            {
                Instance = new TIdDecoderQuotedPrintable.MetaTIdDecoderQuotedPrintable();
					 // Forces the quoted-printable decoder's type initializer after Instance is
					 // assigned.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDecoderQuotedPrintable).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form. Because it overrides the base decoder factory's method, a
                // generic decoder factory reference yields this decoder.
                object c = new TIdDecoderQuotedPrintable();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Forwards AOwner to the decoder constructor as given.
                object c = new TIdDecoderQuotedPrintable(AOwner);
                return c;
            }
        }
    }
}

namespace IdCoderBinHex4
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdCoderBinHex4;
    using IdCoder;
    using IdCoder3to4;
    using IdGlobal;
    using IdResourceStringsProtocols;


    [Elrevia.Delphi.TUnitNameAttribute("IdCoderBinHex4")]
    public partial class TIdDecoderBinHex4 : IdCoder3to4.TIdDecoder4to3
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdDecoderBinHex4 : IdCoder3to4.TIdDecoder4to3.MetaTIdDecoder4to3
        {
            /// <summary>
            /// Records TIdDecoderBinHex4 as the built type, under the 4-to-3 decoder factory shared
            /// with TIdDecoderMIME.
            /// </summary>
            public MetaTIdDecoderBinHex4()
            {
                FInstanceTypeHandle = typeof(TIdDecoderBinHex4).TypeHandle;
                FClassParent = IdCoder3to4.TIdDecoder4to3.MetaTIdDecoder4to3.Instance;
            }

            static MetaTIdDecoderBinHex4()
            {
                Instance = new TIdDecoderBinHex4.MetaTIdDecoderBinHex4();
					 // Ensures the TIdDecoderBinHex4 type initializer has run before the factory
					 // is used.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDecoderBinHex4).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Overrides the parameterless Create of MetaTIdDecoder4to3.
                object c = new TIdDecoderBinHex4();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // AOwner is passed straight to the BinHex decoder constructor.
                object c = new TIdDecoderBinHex4(AOwner);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdCoderBinHex4")]
    public partial class EIdMissingColon : System.Exception
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdMissingColon : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// This factory derives from ObjectClassRef directly and its own code sets only the
            /// type handle. Unlike the other exception factories in this file, it assigns no
            /// FClassParent.
            /// </summary>
            public MetaEIdMissingColon()
            {
                FInstanceTypeHandle = typeof(EIdMissingColon).TypeHandle;
            }

            static MetaEIdMissingColon()
            {
                Instance = new EIdMissingColon.MetaEIdMissingColon();
                // Forces the EIdMissingColon type initializer once Instance is assigned.
                RuntimeHelpers.RunClassConstructor(typeof(EIdMissingColon).TypeHandle);
            }

            //constructor Create;
            public virtual object Create()
            {
                // Declared virtual rather than override, because ObjectClassRef is the base of
                // this factory. These Create overloads start here instead of continuing an
                // exception-factory chain.
                object c = new EIdMissingColon();
                return c;
            }

            //constructor Create(const message: String);
            public virtual object Create(string message)
            {
                // Passes message unchanged to the exception constructor.
                object c = new EIdMissingColon(message);
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public virtual object Create(string message, System.Exception innerException)
            {
                // Keeps innerException as the cause of the missing-colon error.
                object c = new EIdMissingColon(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdCoderBinHex4")]
    public partial class TIdEncoderBinHex4 : IdCoder3to4.TIdEncoder3to4
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdEncoderBinHex4 : IdCoder3to4.TIdEncoder3to4.MetaTIdEncoder3to4
        {
            /// <summary>
            /// Records TIdEncoderBinHex4 as the built type, under the 3-to-4 encoder factory.
            /// </summary>
            public MetaTIdEncoderBinHex4()
            {
                FInstanceTypeHandle = typeof(TIdEncoderBinHex4).TypeHandle;
                FClassParent = IdCoder3to4.TIdEncoder3to4.MetaTIdEncoder3to4.Instance;
            }

            static MetaTIdEncoderBinHex4()
            {
                Instance = new TIdEncoderBinHex4.MetaTIdEncoderBinHex4();
                // Runs the BinHex encoder's type initializer now if it has not yet run.
                RuntimeHelpers.RunClassConstructor(typeof(TIdEncoderBinHex4).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Overrides the parameterless Create of MetaTIdEncoder3to4, so that factory type
                // yields the BinHex encoder when this object is held through it.
                object c = new TIdEncoderBinHex4();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Forwards AOwner to the encoder constructor unchanged.
                object c = new TIdEncoderBinHex4(AOwner);
                return c;
            }
        }
    }
}

namespace IdMessageCoderMIME
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdCoderMIME;
    using IdException;
    using IdGlobal;
    using IdResourceStringsProtocols;
    using IdGlobalProtocols;
    using IdMessage;
    using IdMessageCoder;
    using IdMessageParts;
    using IdMessageCoderMIME;
    using IdText;
    using IdCoderBinHex4;


    [Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderMIME")]
    public partial class TIdMessageEncoderMIME : IdMessageCoder.TIdMessageEncoder
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdMessageEncoderMIME : IdMessageCoder.TIdMessageEncoder.MetaTIdMessageEncoder
        {
            /// <summary>
            /// Records TIdMessageEncoderMIME as the built type, with the generic message-encoder
            /// factory as parent.
            /// </summary>
            public MetaTIdMessageEncoderMIME()
            {
                FInstanceTypeHandle = typeof(TIdMessageEncoderMIME).TypeHandle;
                FClassParent = IdMessageCoder.TIdMessageEncoder.MetaTIdMessageEncoder.Instance;
            }

            static MetaTIdMessageEncoderMIME()
            {
                Instance = new TIdMessageEncoderMIME.MetaTIdMessageEncoderMIME();
                // Forces the MIME message encoder's type initializer after Instance is set.
                RuntimeHelpers.RunClassConstructor(typeof(TIdMessageEncoderMIME).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form, overriding the generic message-encoder factory's method.
                object c = new TIdMessageEncoderMIME();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Passes AOwner through to the encoder constructor.
                object c = new TIdMessageEncoderMIME(AOwner);
                return c;
            }
        }
    }
}

namespace IdCoderMIME
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdCoder;
    using IdCoder3to4;
    using IdGlobal;
    using IdResourceStringsProtocols;
    using IdCoderMIME;


    [Elrevia.Delphi.TUnitNameAttribute("IdCoderMIME")]
    public partial class TIdEncoderMIME : IdCoder3to4.TIdEncoder3to4
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdEncoderMIME : IdCoder3to4.TIdEncoder3to4.MetaTIdEncoder3to4
        {
            /// <summary>
            /// Records TIdEncoderMIME as the built type, under the same 3-to-4 encoder factory that
            /// MetaTIdEncoderBinHex4 uses.
            /// </summary>
            public MetaTIdEncoderMIME()
            {
                FInstanceTypeHandle = typeof(TIdEncoderMIME).TypeHandle;
                FClassParent = IdCoder3to4.TIdEncoder3to4.MetaTIdEncoder3to4.Instance;
            }

            static MetaTIdEncoderMIME()
            {
                Instance = new TIdEncoderMIME.MetaTIdEncoderMIME();
                // Ensures the TIdEncoderMIME type initializer has run before the first encoder is
                // built.
                RuntimeHelpers.RunClassConstructor(typeof(TIdEncoderMIME).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Overrides the parameterless Create of MetaTIdEncoder3to4.
                object c = new TIdEncoderMIME();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Forwards AOwner to the encoder constructor as given.
                object c = new TIdEncoderMIME(AOwner);
                return c;
            }
        }
    }
}

namespace IdMessageClient
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdComponent;
    using IdException;
    using IdGlobal;
    using IdIOHandlerStream;
    using IdIntercept;
    using IdMessageClient;
    using IdResourceStringsProtocols;
    using IdTCPClient;
    using IdTCPConnection;
    using IdThread;
    using IdTCPStream;


    [Elrevia.Delphi.TUnitNameAttribute("IdMessageClient")]
    public partial class TIdIOHandlerStreamMsg : IdIOHandlerStream.TIdIOHandlerStream
    {
        [ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		new public partial class MetaTIdIOHandlerStreamMsg : IdIOHandlerStream.TIdIOHandlerStream.MetaTIdIOHandlerStream
		{
			/// <summary>
			/// Records TIdIOHandlerStreamMsg as the built type, under the stream I/O handler
			/// factory.
			/// </summary>
			public MetaTIdIOHandlerStreamMsg()
			{
				FInstanceTypeHandle = typeof(TIdIOHandlerStreamMsg).TypeHandle;
				FClassParent = IdIOHandlerStream.TIdIOHandlerStream.MetaTIdIOHandlerStream.Instance;
			}

			static MetaTIdIOHandlerStreamMsg()
			{
				Instance = new TIdIOHandlerStreamMsg.MetaTIdIOHandlerStreamMsg();
				// Forces the TIdIOHandlerStreamMsg type initializer once Instance is assigned.
				RuntimeHelpers.RunClassConstructor(typeof(TIdIOHandlerStreamMsg).TypeHandle);
			}

			//constructor Create(AOwner: TComponent; AReceiveStream: TStream; ASendStream: TStream = nil);
			public override object Create(System.ComponentModel.Component AOwner, Elrevia.Vcl.TStream AReceiveStream, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TStream ASendStream)
			{
				// Passes both streams through unchanged. ASendStream has a declared default of
				// null. AReceiveStream has no default and is not checked here.
				object c = new TIdIOHandlerStreamMsg(AOwner, AReceiveStream, ASendStream);
				return c;
			}

			//constructor Create(AOwner: TComponent); reintroduce; overload;
			public override object Create(System.ComponentModel.Component AOwner)
			{
				// Owned form without streams. The stream-less constructor is called with AOwner
				// only.
				object c = new TIdIOHandlerStreamMsg(AOwner);
				return c;
			}

			//constructor Create; override;
			public override object Create()
			{
				// Parameterless form, with no owner and no streams.
				object c = new TIdIOHandlerStreamMsg();
				return c;
			}
		}
    }
}

namespace IdMessageCoderMIME
{
using System;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using IdException;
using IdGlobal;
using IdMessageCoder;
using IdResourceStringsProtocols;
using IdText;
using IdMessageCoderMIME;

[Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderMIME")]
    public partial class TIdMessageDecoderInfoMIME : IdMessageCoder.TIdMessageDecoderInfo
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdMessageDecoderInfoMIME : IdMessageCoder.TIdMessageDecoderInfo.MetaTIdMessageDecoderInfo
        {
            /// <summary>
            /// Records TIdMessageDecoderInfoMIME as the built type, under the generic decoder-info
            /// factory.
            /// </summary>
            public MetaTIdMessageDecoderInfoMIME()
            {
                FInstanceTypeHandle = typeof(TIdMessageDecoderInfoMIME).TypeHandle;
                FClassParent = IdMessageCoder.TIdMessageDecoderInfo.MetaTIdMessageDecoderInfo.Instance;
            }
            static MetaTIdMessageDecoderInfoMIME()
            {
                Instance = new TIdMessageDecoderInfoMIME.MetaTIdMessageDecoderInfoMIME();
                // Runs the decoder-info type initializer after Instance is assigned.
                RuntimeHelpers.RunClassConstructor(typeof(TIdMessageDecoderInfoMIME).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // The only Create this factory declares. It overrides the parameterless one of
                // MetaTIdMessageDecoderInfo.
                object c = new TIdMessageDecoderInfoMIME();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderMIME")]
    public partial class TIdMessageEncoderInfoMIME : IdMessageCoder.TIdMessageEncoderInfo
    {
		[ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdMessageEncoderInfoMIME : IdMessageCoder.TIdMessageEncoderInfo.MetaTIdMessageEncoderInfo
        {
            /// <summary>
            /// Records TIdMessageEncoderInfoMIME as the built type, under the generic encoder-info
            /// factory.
            /// </summary>
            public MetaTIdMessageEncoderInfoMIME()
            {
                FInstanceTypeHandle = typeof(TIdMessageEncoderInfoMIME).TypeHandle;
                FClassParent = IdMessageCoder.TIdMessageEncoderInfo.MetaTIdMessageEncoderInfo.Instance;
            }

            static MetaTIdMessageEncoderInfoMIME()
            {
                Instance = new TIdMessageEncoderInfoMIME.MetaTIdMessageEncoderInfoMIME();
                // Forces the encoder-info type initializer once Instance is set.
                RuntimeHelpers.RunClassConstructor(typeof(TIdMessageEncoderInfoMIME).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Overrides the parameterless Create of MetaTIdMessageEncoderInfo, so that factory
                // type yields the MIME encoder info when it holds this object.
                object c = new TIdMessageEncoderInfoMIME();
                return c;
            }
        }
    }
}

namespace IdAttachment
{
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using IdGlobalProtocols;
using IdMessageParts;
using IdGlobal;
[Elrevia.Delphi.TUnitNameAttribute("IdAttachment")]
    public partial class TIdAttachment : IdMessageParts.TIdMessagePart
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaTIdAttachment : IdMessageParts.TIdMessagePart.MetaTIdMessagePart
        {
            /// <summary>
            /// Records TIdAttachment as the built type. Like the text-part factory, it sits
            /// directly under the message-part factory.
            /// </summary>
            public MetaTIdAttachment()
            {
                FInstanceTypeHandle = typeof(TIdAttachment).TypeHandle;
                FClassParent = IdMessageParts.TIdMessagePart.MetaTIdMessagePart.Instance;
            }

            static MetaTIdAttachment()
            {
                // TIdAttachmentFile.MetaTIdAttachmentFile reads aol as its parent, so this static constructor must
                // finish before any file-attachment factory is built.
                Instance = new TIdAttachment.MetaTIdAttachment();
					 // Runs the TIdAttachment type initializer now if it has not yet run, after
					 // Instance is in place.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdAttachment).TypeHandle);
            }

            //function PartType: TIdMessagePartType;
            public override IdMessageParts.TIdMessagePartType PartType()
            {
                // Answers mptAttachment without building a part. MetaTIdAttachmentFile does not
                // override this method, so file-attachment factories inherit the same answer.
                IdMessageParts.TIdMessagePartType c = IdMessageParts.TIdMessagePartType.mptAttachment;
                return c;
            }

            //constructor Create(Collection: TCollection);
            public override object Create(Elrevia.Vcl.TCollection Collection)
            {
                // Overrides the TCollection overload of the message-part factory. The collection
                // is passed unchanged to the TIdAttachment constructor.
                object c = new TIdAttachment(Collection);
                return c;
            }
        }
    }
}

namespace IdExplicitTLSClientServerBase
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using IdCmdTCPServer;
    using IdGlobal;
    using IdGlobalProtocols;
    using IdException;
    using IdExplicitTLSClientServerBase;
    using IdSSL;
    using IdSSLOpenSSL;
    using IdSocketHandle;
    using IdServerIOHandler;
    using IdServerIOHandlerStack;
    using IdTCPServer;
    using IdThread;


    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class TIdExplicitTLSServer : IdCmdTCPServer.TIdCmdTCPServer
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTIdExplicitTLSServer : IdCmdTCPServer.TIdCmdTCPServer.MetaTIdCmdTCPServer
        {
            /// <summary>
            /// Records TIdExplicitTLSServer as the built type, under the command TCP server
            /// factory.
            /// </summary>
            public MetaTIdExplicitTLSServer()
            {
                FInstanceTypeHandle = typeof(TIdExplicitTLSServer).TypeHandle;
                FClassParent = IdCmdTCPServer.TIdCmdTCPServer.MetaTIdCmdTCPServer.Instance;
            }

            static MetaTIdExplicitTLSServer()
            {
                Instance = new TIdExplicitTLSServer.MetaTIdExplicitTLSServer();
					 // Forces the TIdExplicitTLSServer type initializer after Instance is
					 // assigned.
					 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdExplicitTLSServer).TypeHandle);
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form, overriding the one on MetaTIdCmdTCPServer.
                object c = new TIdExplicitTLSServer();
                return c;
            }

            //constructor Create(AOwner: TComponent);
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Forwards AOwner unchanged to the server constructor.
                object c = new TIdExplicitTLSServer(AOwner);
                return c;
            }
        }
    }
    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSServerSSLIOHandlerRequired : EIdTLSServerException
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSServerSSLIOHandlerRequired : EIdTLSServerException.MetaEIdTLSServerException
        {
            /// <summary>
            /// Factory for EIdTLSServerSSLIOHandlerRequired, linked under the TLS-server exception
            /// factory rather than the client one.
            /// </summary>
            public MetaEIdTLSServerSSLIOHandlerRequired()
            {
                FInstanceTypeHandle = typeof(EIdTLSServerSSLIOHandlerRequired).TypeHandle;
                FClassParent = EIdTLSServerException.MetaEIdTLSServerException.Instance;
            }

            static MetaEIdTLSServerSSLIOHandlerRequired()
            {
                Instance = new EIdTLSServerSSLIOHandlerRequired.MetaEIdTLSServerSSLIOHandlerRequired();
                // Ensures the exception type's static initializer has run before instances are
                // created here.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSServerSSLIOHandlerRequired).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // AMsg becomes the message. This overload overrides MetaEIdTLSServerException's
                // version.
                object c = new EIdTLSServerSSLIOHandlerRequired(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form of the server-side exception.
                object c = new EIdTLSServerSSLIOHandlerRequired();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Keeps innerException as the cause.
                object c = new EIdTLSServerSSLIOHandlerRequired(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSServerException : IdException.EIdException
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSServerException : IdException.EIdException.MetaEIdException
        {
            /// <summary>
            /// Base factory for the TLS-server exception family. Its parent is the EIdException
            /// factory, the same parent used by the TLS-client family.
            /// </summary>
            public MetaEIdTLSServerException()
            {
                FInstanceTypeHandle = typeof(EIdTLSServerException).TypeHandle;
                FClassParent = IdException.EIdException.MetaEIdException.Instance;
            }

            static MetaEIdTLSServerException()
            {
                Instance = new EIdTLSServerException.MetaEIdTLSServerException();
                // Forces the EIdTLSServerException type initializer once Instance is in place.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSServerException).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // Builds the general TLS-server exception with AMsg as its message.
                object c = new EIdTLSServerException(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form.
                object c = new EIdTLSServerException();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Wraps innerException in a TLS-server exception with the given message.
                object c = new EIdTLSServerException(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientCanNotSetWhileActive : EIdTLSClientException
    {
	[ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientCanNotSetWhileActive : EIdTLSClientException.MetaEIdTLSClientException
        {
            /// <summary>
            /// Factory for EIdTLSClientCanNotSetWhileActive. Although it sits beside the server
            /// types, it links under the TLS-client exception factory.
            /// </summary>
            public MetaEIdTLSClientCanNotSetWhileActive()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientCanNotSetWhileActive).TypeHandle;
                FClassParent = EIdTLSClientException.MetaEIdTLSClientException.Instance;
            }

            static MetaEIdTLSClientCanNotSetWhileActive()
            {
                Instance = new EIdTLSClientCanNotSetWhileActive.MetaEIdTLSClientCanNotSetWhileActive();
                // Runs the exception type's initializer after Instance is assigned.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientCanNotSetWhileActive).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // Forwards AMsg unchanged. Through a MetaEIdTLSClientException reference, this
                // override still builds this subtype.
                object c = new EIdTLSClientCanNotSetWhileActive(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form.
                object c = new EIdTLSClientCanNotSetWhileActive();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Attaches innerException as the cause.
                object c = new EIdTLSClientCanNotSetWhileActive(message, innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientTLSNegCmdFailed : EIdTLSClientException
    {
	[ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        new public partial class MetaEIdTLSClientTLSNegCmdFailed : EIdTLSClientException.MetaEIdTLSClientException
        {
            /// <summary>
            /// Factory for EIdTLSClientTLSNegCmdFailed, linked under the TLS-client exception
            /// factory.
            /// </summary>
            public MetaEIdTLSClientTLSNegCmdFailed()
            {
                FInstanceTypeHandle = typeof(EIdTLSClientTLSNegCmdFailed).TypeHandle;
                FClassParent = EIdTLSClientException.MetaEIdTLSClientException.Instance;
            }

            static MetaEIdTLSClientTLSNegCmdFailed()
            {
                Instance = new EIdTLSClientTLSNegCmdFailed.MetaEIdTLSClientTLSNegCmdFailed();
                // Forces the EIdTLSClientTLSNegCmdFailed type initializer. It is a no-op when the
                // initializer has already run.
                RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientTLSNegCmdFailed).TypeHandle);
            }

            //constructor Create(const AMsg: string);
            public override object Create(string AMsg)
            {
                // Builds the exception with AMsg as its message, returned typed as object.
                object c = new EIdTLSClientTLSNegCmdFailed(AMsg);
                return c;
            }

            //constructor Create;
            public override object Create()
            {
                // Parameterless form.
                object c = new EIdTLSClientTLSNegCmdFailed();
                return c;
            }

            //constructor Create(const message: String; const innerException: Exception);
            public override object Create(string message, System.Exception innerException)
            {
                // Keeps the exception that caused the failure as innerException, so the caller can
                // inspect both.
                object c = new EIdTLSClientTLSNegCmdFailed(message, innerException);
                return c;
            }
        }
    }
}
