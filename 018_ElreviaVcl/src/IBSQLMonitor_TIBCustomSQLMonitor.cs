/*
 * Receives SQL trace messages posted to a hidden window, filters them by trace category and passes
 * the text and timestamp to a single OnSQL handler. Outside design mode, the constructor allocates
 * that window (bound to MonitorWndProc) and registers the instance with the shared hook returned
 * by IBSQLMonitor.MonitorHook(). Enabled registers or unregisters the instance with the hook, and
 * Dispose unregisters it (when enabled) and releases the window. Each trace message carries a
 * pointer to unmanaged memory, which the window procedure frees after dispatch. The remaining
 * members forward component, persistence and object behaviour to TComponentHelper,
 * TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	///<summary>
	///<para>
	///  Description
	///</para>
	/// <para>
	///  TIBCustomSQLMonitor is the base class for <see cref="Elrevia.Vcl.TIBSQLMonitor"/>.
	///</para>
	///</summary>
	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public partial class TIBCustomSQLMonitor : Component, IDisposable, IComponentHooks, IPersistentOwner
	{
		/// <summary>
		/// 1025 is one above WM_USER (1024), inside the range Windows sets aside for messages
		/// private to a window class; MonitorWndProc treats it as a trace message.
		/// </summary>
		private const int WM_IBSQL_MONITOR = 1025;
		/// <summary>
		/// When the window receives this message, the component frees itself from inside its own
		/// window procedure.
		/// </summary>
		private const int CM_RELEASE = 45089;
		
		///<summary>
		///Receives messages from the monitor window.
		///</summary>
		/// <param name="Message">
		///  Attribute Value Message from the monitor window
		/// </param>
		internal void MonitorWndProc(ref TMessage Message)
		{
			// Trace and release messages are handled here, and everything else goes to the default
			// window procedure so the hidden window still behaves like a normal window.
			switch (Message.Msg)
			{
				case WM_IBSQL_MONITOR:
					// LParam points to an unmanaged block holding a MonitorMessageData;
					// PtrToStructure reads it into a managed object before the block is freed
					// below.
					MonitorMessageData M = Marshal.PtrToStructure(Message.LParam, typeof(MonitorMessageData)) as MonitorMessageData;
					// With no handler assigned, the message is dropped, but its unmanaged block is
					// still freed.
					if (FOnSQLEvent != null)
					{
						TTraceFlag DataType = M.FDataType;
						// The category ordinal selects one bit of the flag set: tfError is ordinal
						// 3, 1 << 3 = 8, which matches TTraceFlags.tfError, so the handler runs
						// only if bit 8 is set in FTraceFlags. The < 16 check keeps the shift
						// within the 16 bits of the ushort set.
						if ((byte)DataType < 16 && ((ushort)FTraceFlags & (1 << (byte)DataType)) != 0)
							FOnSQLEvent(M.FMsg, M.FTimeStamp);
					}
					
					// The receiver owns the posted buffer and frees it whether or not the handler
					// ran; skipping this would leak one block per message.
					Marshal.FreeHGlobal(Message.LParam);
					break;
				
				case CM_RELEASE:
					Free();
					break;
				
				default:
					// Unhandled messages get the system default result.
					Message.Result = Windows.DefWindowProc(FHWnd, (uint)Message.Msg, Message.WParam, Message.LParam);
					break;
			}
		}
		
		/// <summary>
		/// Acts only when the value changes, so setting Enabled to its current value never
		/// registers or unregisters twice. At design time only the flag changes, matching the
		/// constructor, which never registers a design-time instance.
		/// </summary>
		internal void SetEnabled([In] bool Value)
		{
			if (Value != FEnabled)
			{
				FEnabled = Value;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
				{
					if (FEnabled)
						IBSQLMonitor.MonitorHook().RegisterMonitor(this);
					else
						IBSQLMonitor.MonitorHook().UnregisterMonitor(this);
				}
			}
		}
		
		/// <summary>
		/// Only one handler is kept: add replaces any handler already stored, and remove clears it
		/// whatever delegate is passed. Synchronized accessors lock on the instance.
		/// </summary>
		[Browsable(false)]
		protected internal event TSQLEvent OnSQL
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSQL(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_OnSQL(null);
			}
		}
		
		/// <summary>
		/// Takes the same instance lock as the event accessors, so reads and writes of the handler
		/// do not interleave with them.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TSQLEvent get_OnSQL()
		{
			var result = FOnSQLEvent;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSQL(TSQLEvent Value)
		{
			FOnSQLEvent = Value;
		}
		
		///<summary>
		///<para>
		///  Description
		///</para>
		/// <para>
		///  Specifies the categories of SQL trace messages to display.
		///</para>
		/// <para>
		///  Usage
		///</para>
		/// <para>
		///  Specifies the categories of SQL trace messages to display. Adjust the value of <see cref="Elrevia.Vcl.TIBCustomSQLMonitor.TraceFlags"/> before starting a <br/> trace session to display only the categories of SQL trace messages of interest. If TraceFlags includes the message not intended for display, that message is ignored.
		///</para>
		///</summary>
		protected internal TTraceFlags TraceFlags
		{
			get
			{
				var result = FTraceFlags;
				return result;
			}
			
			// The value is stored without checks. MonitorWndProc applies it to each incoming
			// message, so a change affects the next message received.
			set
			{
				FTraceFlags = value;
			}
		}
		
		///<summary>
		///Used to enable or disable the monitor.
		///</summary>
		protected internal bool Enabled
		{
			get
			{
				var result = FEnabled;
				return result;
			}
			
			[param: In]
			set
			{
				// Goes through SetEnabled so that registration with the monitor hook follows the
				// new value.
				SetEnabled(value);
			}
		}
		
		///<summary>
		///Constructor for the class. Constructs the object.
		///</summary>
		/// <param name="AOwner">
		///  <see cref="System.ComponentModel.Component"/>:Component AOwner is typically a form, but it can be any other eligible component.
		/// </param>
		///<seealso cref="Component"/>
		public TIBCustomSQLMonitor(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			// All ten categories are on by default, which gives the flag set 1023 (bits 1 through
			// 512).
			FTraceFlags = TTraceFlags.tfQPrepare | TTraceFlags.tfQExecute | 
			              TTraceFlags.tfQFetch | TTraceFlags.tfError | 
			              TTraceFlags.tfStmt | TTraceFlags.tfConnect | 
			              TTraceFlags.tfTransact | TTraceFlags.tfBlob | 
			              TTraceFlags.tfService | TTraceFlags.tfMisc;
			// The flag starts true even at design time, where the block below is skipped. A
			// design-time instance is therefore enabled but never registered and has no window.
			FEnabled = true;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				//by default windows handles are not available in design time, so don't use them in design time
				FHWnd = WinUtils.AllocateHWnd(MonitorWndProc);
				//register ourself in the monitor
				IBSQLMonitor.MonitorHook().RegisterMonitor(this);
			}
		}
		
		///<summary>
		///Destructor for the class. Destroys the instance of the object.
		///</summary>
		public new virtual void Dispose()
		{
			// Makes a second Dispose call a no-op, so the hook never receives a second unregister
			// and the window is never released twice.
			if (!Disposed_)
			{
				//by default windows handles are not available in design time, so don't use them in design time
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
				{
					// Only an enabled, non-design-time instance was registered, by the constructor
					// or SetEnabled, so only that case unregisters here.
					if (FEnabled)
						IBSQLMonitor.MonitorHook().UnregisterMonitor(this);
					// The window exists only outside design mode, so it is released inside the
					// same design-state check that guarded its allocation.
					WinUtils.DeallocateHWnd(FHWnd);
				}
				
				// The base dispose runs after the hook and window cleanup, and the guard flag is
				// set last.
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		///<summary>
		///<para>
		///  Description
		///</para>
		/// <para>
		///  Decrements the monitor's reference count.
		///</para>
		/// <para>
		///  Usage
		///</para>
		/// <para>
		///  Decrements the monitor's reference count.
		///</para>
		///</summary>
		public void Release()
		{
			// Reference counting is left to the shared hook; the monitor itself keeps no count.
			IBSQLMonitor.MonitorHook().ReleaseMonitor(this);
		}
		
		///<summary>
		///Window handle the monitor provides for receiving messages from the monitor.
		///</summary>
		[Browsable(false)]
		[THandle]
		public IntPtr Handle
		{
			// This is the window allocated in the constructor. It is never allocated for a
			// design-time instance.
			[return: THandle]
			get
			{
				var result = FHWnd;
				return result;
			}
		}
		
		/// <summary>
		/// From here on, the members pass this instance to TComponentHelper, TPersistentHelper or
		/// TObjectHelper. The explicit IComponentHooks and IPersistentOwner implementations call
		/// the protected virtual methods, so overrides in subclasses are also reached through those
		/// interfaces.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[return: TComponentName]
		public string get_Name()
		{
			var result = GetName();
			return result;
		}
		
		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IComponentHooks.SetName(string NewName)
		{
			SetName(NewName);
		}
		
		public void set_Name([In] [TComponentName] string NewName)
		{
			SetName(NewName);
		}
		
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		///<summary>
		///<para>
		///  Description
		///</para>
		/// <para>
		///  A default property that an application can use for any purpose.
		///</para>
		/// <para>
		///  Usage
		///</para>
		/// <para>
		///  A default property that an application can use for any purpose. The intended use of <see cref="Elrevia.Vcl.TIBCustomSQLMonitor.Tag"/> is for an event handler to perform different tasks depending on the value of the <see cref="Elrevia.Vcl.TIBCustomSQLMonitor.Tag"/> property.
		///</para>
		///</summary>
		[Browsable(true)]
		[Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				var result = GetTag();
				return result;
			}
			
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In] [TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentOwner.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		Component IComponentHooks.GetChildOwner()
		{
			return GetChildOwner();
		}
		
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		Component IComponentHooks.GetChildParent()
		{
			return GetChildParent();
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistentOwner.GetOwner()
		{
			return GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentHooks.Loaded()
		{
			Loaded();
		}
		
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void IComponentHooks.Notification(Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHooks.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHooks.ReadState(TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true, so the design flag is passed on to child components unless
		/// the caller opts out.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentHooks.SetChildOrder(Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHooks.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHooks.Updated()
		{
			Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHooks.ValidateContainer(Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHooks.ValidateInsert(Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHooks.WriteState(TWriter Writer)
		{
			WriteState(Writer);
		}
		
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In] [IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentOwner.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// MonitorWndProc calls this on the release message, so the instance can be destroyed
		/// through its own window.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReferenceBase))]
		public ClassReferenceBase ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The class-level methods that follow are static and take the metaclass as Self in place
		/// of an instance.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TIBCustomSQLMonitor.MonitorMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TIBCustomSQLMonitor.MonitorMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReferenceBase))]
		public static ClassReferenceBase ClassParent(TIBCustomSQLMonitor.MonitorMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TIBCustomSQLMonitor.MonitorMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TIBCustomSQLMonitor.MonitorMetaclass Self, ClassReferenceBase AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TIBCustomSQLMonitor.MonitorMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TIBCustomSQLMonitor.MonitorMetaclass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the IBSQLMonitor type initializer to run before this type is used, since the
		/// constructor, SetEnabled, Dispose and Release all go through IBSQLMonitor.MonitorHook().
		/// </summary>
		static TIBCustomSQLMonitor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IBSQLMonitor).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MonitorMetaclass : ClassReferenceBase
		{
			public MonitorMetaclass()
			{
				// The metaclass records which type it describes through its type handle.
				FInstanceTypeHandle = typeof(TIBCustomSQLMonitor).TypeHandle;
			}
			
			static MonitorMetaclass()
			{
				// The shared metaclass instance is created first, then the class constructor of
				// TIBCustomSQLMonitor is forced to run.
				SharedMetaclass = new TIBCustomSQLMonitor.MonitorMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCustomSQLMonitor).TypeHandle);
			}
			
			/// <summary>
			/// Creates a monitor for the given owner and returns it as object. Being virtual, a
			/// derived metaclass can create its own monitor type.
			/// </summary>
			public virtual object CreateMonitor(Component AOwner)
			{
				object result = new TIBCustomSQLMonitor(AOwner);
				return result;
			}
			
			/// <summary>
			/// Forwards registry registration to TComponentHelper with the class and program
			/// identifiers unchanged.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
