/*
 * Builds class-reference (metaclass) objects for seven DNS types: a UDP server, its processing
 * thread, a map list, two tree-node classes, a TCP server and a component. Each nested metaclass
 * creates one shared Instance in its static constructor. It records the runtime type it stands for
 * and, where the class has a base, the Instance of the parent metaclass. Its Create overloads
 * construct the matching class, so code holding only a base metaclass reference gets the derived
 * object through virtual dispatch.
 */
using System;
using System.ComponentModel;

namespace IdDNSServer
{
    using Elrevia.Delphi;
    using IdContainers;
    using IdResourceStrings;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdDNS_UDPServer : IdUDPServer.TIdUDPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDNS_UDPServer : IdUDPServer.TIdUDPServer.MetaTIdUDPServer
        {

            /// <summary>
            /// The stored type handle identifies TIdDNS_UDPServer, and the parent link points at
            /// the UDP server metaclass, so the FClassParent chain follows the C# inheritance of
            /// the instance classes.
            /// </summary>
            public MetaTIdDNS_UDPServer()
            {
                FInstanceTypeHandle = typeof(TIdDNS_UDPServer).TypeHandle;
                // The parent link is read from the parent metaclass's Instance when this
                // constructor runs, which is during the static constructor below.
                FClassParent = IdUDPServer.TIdUDPServer.MetaTIdUDPServer.Instance;
            }

            /// <summary>
            /// Runs at most once per application domain: it builds the singleton first and only
            /// then triggers the server class's own static setup.
            /// </summary>
            static MetaTIdDNS_UDPServer()
            {
                Instance = new TIdDNS_UDPServer.MetaTIdDNS_UDPServer();
                // Called after Instance is assigned, so if class-level setup in TIdDNS_UDPServer
                // reads this metaclass's Instance it finds the singleton and not null.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDNS_UDPServer).TypeHandle);
            }

            /// <summary>
            /// Overrides the parent metaclass's parameterless Create, so a MetaTIdUDPServer
            /// reference that points at this Instance returns a TIdDNS_UDPServer, typed as object
            /// for the caller to cast.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdDNS_UDPServer();
                return Result;
            }

            /// <summary>
            /// Owner-taking form of the same virtual construction; AOwner goes unchanged to the
            /// TIdDNS_UDPServer constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDNS_UDPServer(AOwner);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdDNS_ProcessThread : IdThread.TIdThread
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDNS_ProcessThread : IdThread.TIdThread.MetaTIdThread
        {

            public MetaTIdDNS_ProcessThread()
            {
                FInstanceTypeHandle = typeof(TIdDNS_ProcessThread).TypeHandle;
                FClassParent = IdThread.TIdThread.MetaTIdThread.Instance;
            }

            static MetaTIdDNS_ProcessThread()
            {
                Instance = new TIdDNS_ProcessThread.MetaTIdDNS_ProcessThread();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDNS_ProcessThread).TypeHandle);
            }

            /// <summary>
            /// Declared virtual rather than override, so it opens a new six-argument construction
            /// path. The attributes record its defaults: suspended true, empty data, size 0, and
            /// null bindings and server.
            /// </summary>
            public virtual object Create([System.Runtime.InteropServices.DefaultParameterValue(true)] bool ACreateSuspended, [System.Runtime.InteropServices.DefaultParameterValue("")] string Data, [System.Runtime.InteropServices.DefaultParameterValue(0)] int DataSize, [System.Runtime.InteropServices.DefaultParameterValue(null)] IdSocketHandle.TIdSocketHandle MainBinding, [System.Runtime.InteropServices.DefaultParameterValue(null)] IdSocketHandle.TIdSocketHandle Binding, [System.Runtime.InteropServices.DefaultParameterValue(null)] TIdDNS_UDPServer Server)
            {
                object Result;
                Result = new TIdDNS_ProcessThread(ACreateSuspended, Data, DataSize, MainBinding, Binding, Server);
                return Result;
            }

            /// <summary>
            /// Overrides the base thread metaclass's three-argument Create, so generic thread code
            /// that passes only suspend, loop and name still yields a TIdDNS_ProcessThread.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.DefaultParameterValue(true)] bool ACreateSuspended, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool ALoop, [System.Runtime.InteropServices.DefaultParameterValue("")] string AName)
            {
                object Result;
                Result = new TIdDNS_ProcessThread(ACreateSuspended, ALoop, AName);
                return Result;
            }


        }

    }


    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdDNSMap : IdContainers.TIdObjectList, System.IDisposable
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDNSMap : IdContainers.TIdObjectList.MetaTIdObjectList
        {

            public MetaTIdDNSMap()
            {
                FInstanceTypeHandle = typeof(TIdDNSMap).TypeHandle;
                FClassParent = IdContainers.TIdObjectList.MetaTIdObjectList.Instance;
            }

            static MetaTIdDNSMap()
            {
                Instance = new TIdDNSMap.MetaTIdDNSMap();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDNSMap).TypeHandle);
            }

            /// <summary>
            /// The server-taking form is declared virtual, not override; it passes Server straight
            /// to the TIdDNSMap constructor.
            /// </summary>
            public virtual object Create(TIdDNS_UDPServer Server)
            {
                object Result;
                Result = new TIdDNSMap(Server);
                return Result;
            }


        }

    }


    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdMWayTreeNode : System.IDisposable
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdMWayTreeNode : Elrevia.Delphi.ObjectClassRef
        {

            /// <summary>
            /// No FClassParent is assigned here, unlike the other metaclasses in this file, because
            /// TIdMWayTreeNode has no base class besides object.
            /// </summary>
            public MetaTIdMWayTreeNode()
            {
                FInstanceTypeHandle = typeof(TIdMWayTreeNode).TypeHandle;
            }

            static MetaTIdMWayTreeNode()
            {
                Instance = new TIdMWayTreeNode.MetaTIdMWayTreeNode();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMWayTreeNode).TypeHandle);
            }

            /// <summary>
            /// Passes a metaclass, not a node, to the constructor. Any metaclass derived from this
            /// one is accepted, such as TIdDNTreeNode.MetaTIdDNTreeNode.Instance.
            /// </summary>
            public virtual object Create(TIdMWayTreeNode.MetaTIdMWayTreeNode NodeClass)
            {
                object Result;
                Result = new TIdMWayTreeNode(NodeClass);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdDNTreeNode : TIdMWayTreeNode
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDNTreeNode : TIdMWayTreeNode.MetaTIdMWayTreeNode
        {

            public MetaTIdDNTreeNode()
            {
                FInstanceTypeHandle = typeof(TIdDNTreeNode).TypeHandle;
                FClassParent = TIdMWayTreeNode.MetaTIdMWayTreeNode.Instance;
            }

            static MetaTIdDNTreeNode()
            {
                Instance = new TIdDNTreeNode.MetaTIdDNTreeNode();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDNTreeNode).TypeHandle);
            }

            /// <summary>
            /// Passes ParentNode to the TIdDNTreeNode constructor. Unlike the thread form above, it
            /// declares no default, so callers always supply the argument, null included.
            /// </summary>
            public virtual object Create(TIdDNTreeNode ParentNode)
            {
                object Result;
                Result = new TIdDNTreeNode(ParentNode);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdDNS_TCPServer : IdTCPServer.TIdTCPServer
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDNS_TCPServer : IdTCPServer.TIdTCPServer.MetaTIdTCPServer
        {

            public MetaTIdDNS_TCPServer()
            {
                FInstanceTypeHandle = typeof(TIdDNS_TCPServer).TypeHandle;
                FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.Instance;
            }

            static MetaTIdDNS_TCPServer()
            {
                Instance = new TIdDNS_TCPServer.MetaTIdDNS_TCPServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDNS_TCPServer).TypeHandle);
            }

            /// <summary>
            /// Same override pair as the UDP server metaclass: construction through a
            /// MetaTIdTCPServer reference that points here yields a TIdDNS_TCPServer.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdDNS_TCPServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDNS_TCPServer(AOwner);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdDNSServer")]
    public partial class TIdDNSServer : IdComponent.TIdComponent
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdDNSServer : IdComponent.TIdComponent.MetaTIdComponent
        {

            public MetaTIdDNSServer()
            {
                FInstanceTypeHandle = typeof(TIdDNSServer).TypeHandle;
                FClassParent = IdComponent.TIdComponent.MetaTIdComponent.Instance;
            }

            static MetaTIdDNSServer()
            {
                Instance = new TIdDNSServer.MetaTIdDNSServer();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdDNSServer).TypeHandle);
            }

            /// <summary>
            /// Overrides the component metaclass's parameterless Create, so generic
            /// component-creation code gets a TIdDNSServer.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new TIdDNSServer();
                return Result;
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TIdDNSServer(AOwner);
                return Result;
            }


        }

    }

}
