/*
 * Defines a session-list component that stores a session timeout and one start handler and one end
 * handler, and passes all other component, persistence and object behaviour to TComponentHelper,
 * TPersistentHelper and TObjectHelper. Each protected virtual hook has an explicit
 * IComponentLifecycle or IPersistentOwner member that calls the virtual method rather than the
 * helper. This way a subclass override is reached whether the framework calls through the
 * interface or through the class. The nested meta class acts as a class reference that creates
 * instances. The static constructors chain so that the unit's initialization runs before the type
 * is used. Event handler slots are read and written under the instance lock.
 */
namespace IdCustomHTTPServer
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	/// <summary>
	///  Base class for HTTP session lists.
	/// </summary>
	[TUnitName("IdCustomHTTPServer")]
	public partial class TIdHTTPCustomSessionList : Component, IComponentLifecycle, IPersistentOwner
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTIdHTTPCustomSessionList : ObjectClassRef
		{
			/// <summary>
			/// Records the type handle of the outer class, so this reference object identifies
			/// TIdHTTPCustomSessionList rather than the meta class itself.
			/// </summary>
			public MetaTIdHTTPCustomSessionList()
			{
				this.FInstanceTypeHandle = typeof(TIdHTTPCustomSessionList).TypeHandle;
			}
			
			/// <summary>
			/// Creates the shared Instance the first time the meta class is touched, then forces
			/// the outer class's static constructor to run, which in turn runs the unit's class
			/// constructor; touching the class reference alone is enough to start that chain.
			/// </summary>
			static MetaTIdHTTPCustomSessionList()
			{
				TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList.Instance = new TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdHTTPCustomSessionList).TypeHandle);
			}
			
			/// <summary>
			/// Register and both identifiers are passed to the helper unchanged; nothing is checked
			/// here.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			
			/// <summary>
			/// Factory used through the class reference. It returns the new instance typed as
			/// object, so callers must cast. This overload goes through the owner-taking
			/// constructor and therefore through TComponentHelper.Create.
			/// </summary>
			public virtual object Create(Component AOwner)
			{
				object result = new TIdHTTPCustomSessionList(AOwner);
				return result;
			}
			
			/// <summary>
			/// This overload uses the empty constructor, which never calls TComponentHelper.Create,
			/// so the instance gets no owner setup from the helper.
			/// </summary>
			public virtual object Create()
			{
				object result = new TIdHTTPCustomSessionList();
				return result;
			}
		}
		
		/// <summary>
		/// Plain field-backed value: the setter accepts any int, including zero or negative, with
		/// no range check here, and the getter returns exactly what was last stored.
		/// </summary>
		[Browsable(true)]
		public int SessionTimeout
		{
			get
			{
				int result = default(int);
				result = this.FSessionTimeout;
				return result;
			}
			
			set
			{
				this.FSessionTimeout = value;
			}
		}

		/// <summary>
		/// The event holds one handler, not a multicast list. Add replaces whatever is stored, so
		/// adding A and then B leaves only B. Remove clears the slot only when the given delegate
		/// equals the stored one, so removing A after B was added does nothing.
		/// </summary>
		public event TOnSessionEndEvent OnSessionEnd
		{
			// Synchronized on an instance accessor locks on this object, which is the same lock
			// the get_ and set_ methods take. That lock is reentrant, so the calls made from
			// inside the accessor do not block.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnSessionEnd(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnSessionEnd() == value)
				{
					this.set_OnSessionEnd(null);
				}
			}
		}

		/// <summary>
		/// Same single-slot rules as OnSessionEnd: a second add overwrites the first, and remove
		/// only clears a matching handler.
		/// </summary>
		public event TOnSessionStartEvent OnSessionStart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnSessionStart(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnSessionStart() == value)
				{
					this.set_OnSessionStart(null);
				}
			}
		}
		
		/// <summary>
		/// Returns the stored handler. This is null when none was set or after a matching remove,
		/// so callers must check it before invoking.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnSessionEndEvent get_OnSessionEnd()
		{
			TOnSessionEndEvent result = default(TOnSessionEndEvent);
			result = this.FOnSessionEnd;
			return result;
		}
		
		/// <summary>
		/// Overwrites the slot directly, and passing null clears it. Writing here skips the
		/// equality check that the event's remove accessor makes.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSessionEnd(TOnSessionEndEvent Value)
		{
			this.FOnSessionEnd = Value;
		}
		
		/// <summary>
		/// Same locked read as get_OnSessionEnd, for the start handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnSessionStartEvent get_OnSessionStart()
		{
			TOnSessionStartEvent result = default(TOnSessionStartEvent);
			result = this.FOnSessionStart;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSessionStart(TOnSessionStartEvent Value)
		{
			this.FOnSessionStart = Value;
		}
		
		/// <summary>
		/// Name is read through TComponentHelper, not from a field of this class. get_Name reaches
		/// it by way of GetName.
		/// </summary>
		[return: Elrevia.Vcl.TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[return: Elrevia.Vcl.TComponentName]
		public string get_Name()
		{
			string result = default(string);
			result = this.GetName();
			return result;
		}
		
		/// <summary>
		/// Virtual so a subclass can intercept renames. Both set_Name and the IComponentLifecycle
		/// member route here, so an override sees renames made through either path.
		/// </summary>
		protected internal virtual void SetName([System.Runtime.InteropServices.In][Elrevia.Vcl.TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IComponentLifecycle.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		public void set_Name([System.Runtime.InteropServices.In][Elrevia.Vcl.TComponentName] string NewName)
		{
			this.SetName(NewName);
		}
		
		/// <summary>
		/// Lets streaming code ask whether Name should be written; the decision comes from the
		/// helper.
		/// </summary>
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		
		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		
		/// <summary>
		/// Tag holds any value as object. Its getter and setter go through GetTag and SetTag to the
		/// helper, so there is no local backing field.
		/// </summary>
		[Browsable(true)]
		[Elrevia.Vcl.Variant]
		public object Tag
		{
			[return: Elrevia.Vcl.Variant]
			get
			{
				object result = default(object);
				result = this.GetTag();
				return result;
			}
			
			[param: Elrevia.Vcl.Variant]
			set
			{
				this.SetTag(value);
			}
		}
		
		protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		/// <summary>
		/// Unlike SetName, this is not virtual and calls the helper's ChangeName directly, so an
		/// override of SetName is not involved in this path.
		/// </summary>
		protected internal void ChangeName([System.Runtime.InteropServices.In][Elrevia.Vcl.TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// This and each explicit interface member below follow one pattern: the interface member
		/// calls the protected virtual method, and the virtual method calls the helper. If an
		/// override leaves out its base call, the helper step is skipped.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentOwner.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		
		protected internal virtual Component GetChildOwner()
		{
			Component result = default(Component);
			result = TComponentHelper.GetChildOwner(this);
			return result;
		}
		
		Component IComponentLifecycle.GetChildOwner()
		{
			Component result = default(Component);
			result = this.GetChildOwner();
			return result;
		}
		
		protected internal virtual Component GetChildParent()
		{
			Component result = default(Component);
			result = TComponentHelper.GetChildParent(this);
			return result;
		}
		
		Component IComponentLifecycle.GetChildParent()
		{
			Component result = default(Component);
			result = this.GetChildParent();
			return result;
		}
		
		/// <summary>
		/// Returns the owner as the helper reports it. The result is typed as MarshalByRefObject,
		/// so callers cast when they need a Component.
		/// </summary>
		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject result = default(MarshalByRefObject);
			result = TComponentHelper.GetOwner(this);
			return result;
		}
		
		MarshalByRefObject IPersistentOwner.GetOwner()
		{
			MarshalByRefObject result = default(MarshalByRefObject);
			result = this.GetOwner();
			return result;
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite result = default(TComponentSite);
			result = TComponentHelper.GetSiteObject(this);
			return result;
		}
		
		/// <summary>
		/// The signature matches an EventHandler, so it can be attached to a disposed notification;
		/// the handling itself is done by the helper.
		/// </summary>
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		/// <summary>
		/// An override that skips this base call also skips the helper's Loaded processing for this
		/// component.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		
		void IComponentLifecycle.Loaded()
		{
			this.Loaded();
		}
		
		/// <summary>
		/// Operation tells insert from remove; both AComponent and Operation reach the helper
		/// unchanged.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		
		void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentLifecycle.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentLifecycle.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true through DefaultParameterValue, so callers that omit it pass
		/// true to the helper.
		/// </summary>
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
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
		
		/// <summary>
		/// Virtual so a subclass can handle reordering itself; Child and Order are passed to the
		/// helper without any check here.
		/// </summary>
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void IComponentLifecycle.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentLifecycle.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentLifecycle.Updated()
		{
			this.Updated();
		}
		
		/// <summary>
		/// Both names are passed through unchanged, so any rejection of a rename comes from the
		/// helper.
		/// </summary>
		protected internal virtual void ValidateRename(Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentLifecycle.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentLifecycle.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentLifecycle.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// Owner-taking constructor: the helper performs the component setup for this instance with
		/// AOwner. The parameterless constructor at the end does none of this.
		/// </summary>
		public TIdHTTPCustomSessionList(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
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
		
		public Component FindComponent([System.Runtime.InteropServices.In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		/// <summary>
		/// Paired with RemoveFreeNotification below; both pass AComponent straight to the helper.
		/// </summary>
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		/// <summary>
		/// A public GetEnumerator lets foreach iterate over this component, using the enumerator
		/// the helper returns.
		/// </summary>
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
		
		public bool IsImplementorOf([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		/// <summary>
		/// This static member and the next one act on the Component passed in, not on this
		/// instance.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [System.Runtime.InteropServices.In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// AssignTo is virtual and reachable through IPersistentOwner, so an override here also
		/// changes what the interface call does.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentOwner.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify result = default(IDesignerNotify);
			result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Instance-side counterpart of the static class methods below; the reference comes from
		/// TObjectHelper.
		/// </summary>
		public ObjectClassRef ClassType()
		{
			ObjectClassRef result = default(ObjectClassRef);
			result = TObjectHelper.ClassType(this);
			return result;
		}
		
		/// <summary>
		/// Class-level methods are static and take the meta class reference as Self in place of an
		/// instance. Each one forwards Self, plus any argument, to TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self)
		{
			string result = default(string);
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self, [System.Runtime.InteropServices.In] string Name)
		{
			bool result = default(bool);
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[TMethod(4u)]
		public static ObjectClassRef ClassParent(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self)
		{
			ObjectClassRef result = default(ObjectClassRef);
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self)
		{
			System.Type result = default(System.Type);
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self, ObjectClassRef AClass)
		{
			bool result = default(bool);
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		/// <summary>
		/// Looks a method up by name. The result is returned as MemberInfo rather than a raw
		/// address.
		/// </summary>
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self, [System.Runtime.InteropServices.In] string AName)
		{
			MemberInfo result = default(MemberInfo);
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList Self, MemberInfo ACode)
		{
			string result = default(string);
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		/// <summary>
		/// Looks a field up by name and returns it as object. What comes back for an unknown AName
		/// is decided by the helper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			object result = default(object);
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		/// <summary>
		/// Message is passed by reference so the helper can update it in place for the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the static constructor of the unit class to run before this type is used, so
		/// unit-level initialization happens first. The meta class's static constructor triggers
		/// this one in turn.
		/// </summary>
		static TIdHTTPCustomSessionList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdCustomHTTPServer.Units.IdCustomHTTPServer).TypeHandle);
		}
		
		/// <summary>
		/// Does nothing: unlike the owner-taking constructor, it never calls
		/// TComponentHelper.Create, so an instance made here has no owner set up by the helper.
		/// </summary>
		public TIdHTTPCustomSessionList()
		{
		}
	}
}
