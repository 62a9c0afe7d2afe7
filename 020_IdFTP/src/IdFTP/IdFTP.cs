/*
 * Supplies metaclasses for two FTP exception classes and the TIdFTP client.
 * EIdFTPPassiveMustBeTrueWithNATFT derives from EIdFTPException, which derives from EIdException,
 * and the metaclasses record the same chain through FClassParent. Each exception metaclass
 * overrides three Create forms: message only, no arguments, and message with inner exception. Code
 * holding a base exception metaclass can therefore construct the derived exception by reference.
 * MetaTIdFTP does the same for the client with the parameterless and owner-taking forms.
 */
using System;

namespace IdFTP
{
    using Elrevia.Delphi;
    using IdAssignedNumbers;
    using IdBaseComponent;
    using IdCharsets;
    using IdComponent;
    using IdException;
    using IdExceptionCore;
    using IdExplicitTLSClientServerBase;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdGlobalProtocols;
    using IdIOHandler;
    using IdIOHandlerStack;
    using IdIOHandlerThrottle;
    using IdIPMCastBase;
    using IdMessage;
    using IdMessageClient;
    using IdMessageCollection;
    using IdReply;
    using IdReplyFTP;
    using IdRFCReply;
    using IdSSL;
    using IdResourceStringsCore;
    using IdResourceStringsProtocols;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
    public partial class EIdFTPPassiveMustBeTrueWithNATFT : IdFTP.EIdFTPException
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaEIdFTPPassiveMustBeTrueWithNATFT : IdFTP.EIdFTPException.MetaEIdFTPException
        {

            public MetaEIdFTPPassiveMustBeTrueWithNATFT()
            {
                FInstanceTypeHandle = typeof(EIdFTPPassiveMustBeTrueWithNATFT).TypeHandle;
                // The parent is the EIdFTPException metaclass, not EIdException's, so following
                // FClassParent from here reaches the FTP exception level first.
                FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
            }

            static MetaEIdFTPPassiveMustBeTrueWithNATFT()
            {
                Instance = new EIdFTPPassiveMustBeTrueWithNATFT.MetaEIdFTPPassiveMustBeTrueWithNATFT();
                // Runs after Instance is assigned, so static setup in the exception class already
                // sees the singleton.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPPassiveMustBeTrueWithNATFT).TypeHandle);
            }

            /// <summary>
            /// Passes AMsg to the matching exception constructor.
            /// </summary>
            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdFTPPassiveMustBeTrueWithNATFT(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdFTPPassiveMustBeTrueWithNATFT();
                return Result;
            }

            /// <summary>
            /// The (string, Exception) pair matches the usual .NET exception constructor, so a
            /// lower-level exception can be carried along as the inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdFTPPassiveMustBeTrueWithNATFT(message, innerException);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
    public partial class EIdFTPException : IdException.EIdException
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaEIdFTPException : IdException.EIdException.MetaEIdException
        {

            public MetaEIdFTPException()
            {
                FInstanceTypeHandle = typeof(EIdFTPException).TypeHandle;
                // The base is the general EIdException metaclass, so this class sits one level
                // below it in the FClassParent chain.
                FClassParent = IdException.EIdException.MetaEIdException.Instance;
            }

            static MetaEIdFTPException()
            {
                Instance = new EIdFTPException.MetaEIdFTPException();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPException).TypeHandle);
            }

            /// <summary>
            /// Overriding the message form lets code holding an EIdException metaclass that points
            /// here create an EIdFTPException with that message.
            /// </summary>
            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdFTPException(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdFTPException();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdFTPException(message, innerException);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
    public partial class TIdFTP : IdExplicitTLSClientServerBase.TIdExplicitTLSClient
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdFTP : IdExplicitTLSClientServerBase.TIdExplicitTLSClient.MetaTIdExplicitTLSClient
        {

            public MetaTIdFTP()
            {
                FInstanceTypeHandle = typeof(TIdFTP).TypeHandle;
                // TIdFTP derives from the explicit-TLS client, so its metaclass parent is that
                // client's metaclass.
                FClassParent = IdExplicitTLSClientServerBase.TIdExplicitTLSClient.MetaTIdExplicitTLSClient.Instance;
            }

            static MetaTIdFTP()
            {
                Instance = new TIdFTP.MetaTIdFTP();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdFTP).TypeHandle);
            }

            public override object Create()
            {
                object Result;
                Result = new TIdFTP();
                return Result;
            }

            /// <summary>
            /// AOwner goes unchanged to the TIdFTP constructor. The result is returned as object.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdFTP(AOwner);
                return Result;
            }


        }

    }


}
