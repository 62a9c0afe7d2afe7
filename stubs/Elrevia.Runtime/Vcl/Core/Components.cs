// Replacement of the Delphi VCL-for-.NET TComponent (System.ComponentModel.Component with TComponentHelper):
// owner/owned components, Name, Tag, ComponentState, notifications, and the component hook interfaces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[Flags]
	public enum TComponentState
	{
		csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32,
		csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024
	}
	/// <summary>The component states under their helper name.</summary>
	public static partial class TComponentStateHelper
	{
		public const TComponentState csLoading = TComponentState.csLoading, csReading = TComponentState.csReading,
			csWriting = TComponentState.csWriting, csDestroying = TComponentState.csDestroying, csDesigning = TComponentState.csDesigning,
			csAncestor = TComponentState.csAncestor, csUpdating = TComponentState.csUpdating, csFixups = TComponentState.csFixups,
			csFreeNotification = TComponentState.csFreeNotification, csInline = TComponentState.csInline, csDesignInstance = TComponentState.csDesignInstance;
	}
	public enum TOperation { opInsert, opRemove }
	public delegate void TGetChildProc(Component Child);

	public partial class EComponentError : Exception { public EComponentError(string Msg) : base(Msg) { } }

	/// <summary>Hooks a component class gives the component helper (Delphi TComponent's virtual methods).</summary>
	public partial interface IComponentLifecycle
	{
		void SetName(string NewName);
		void GetChildren(TGetChildProc Proc, Component Root);
		Component GetChildOwner();
		Component GetChildParent();
		void Loaded();
		void Notification(Component AComponent, TOperation Operation);
		void PaletteCreated();
		void ReadState(TReader Reader);
		void SetChildOrder(Component Child, int Order);
		void Updated();
		void Updating();
		void ValidateContainer(Component AComponent);
		void ValidateInsert(Component AComponent);
		void ValidateRename(Component AComponent, string CurName, string NewName);
		void WriteState(TWriter Writer);
	}
	/// <summary>IComponentLifecycle under another name.</summary>
	public partial interface IComponentHooks
	{
		void SetName(string NewName);
		void GetChildren(TGetChildProc Proc, Component Root);
		Component GetChildOwner();
		Component GetChildParent();
		void Loaded();
		void Notification(Component AComponent, TOperation Operation);
		void PaletteCreated();
		void ReadState(TReader Reader);
		void SetChildOrder(Component Child, int Order);
		void Updated();
		void Updating();
		void ValidateContainer(Component AComponent);
		void ValidateInsert(Component AComponent);
		void ValidateRename(Component AComponent, string CurName, string NewName);
		void WriteState(TWriter Writer);
	}
	/// <summary>TPersistent's virtual methods for a class that is no TPersistent (a component).</summary>
	public partial interface IPersistentOwner
	{
		void AssignTo(MarshalByRefObject Dest);
		void DefineProperties(TFiler Filer);
		MarshalByRefObject GetOwner();
	}

	/// <summary>The ISite of a component: its name and container.</summary>
	public partial class TComponentSite : ISite
	{
		readonly Component FComponent;
		public TComponentSite(Component AComponent) { FComponent = AComponent; }
		public IComponent Component { get { return FComponent; } }
		public IContainer Container { get { return null; } }
		public bool DesignMode { get { return (TComponentHelper.get_ComponentState(FComponent) & TComponentState.csDesigning) != 0; } }
		public string Name { get { return TComponentHelper.GetName(FComponent); } set { TComponentHelper.SetName(FComponent, value); } }
		public object GetService(Type serviceType) { return null; }
	}

	/// <summary>Delphi TComponent's methods over any System.ComponentModel.Component.</summary>
	public static partial class TComponentHelper
	{
		internal sealed class TData
		{
			public Component Owner;
			public string Name = "";
			public int Tag;
			public TComponentState State;
			public List<Component> Components;
			public List<Component> FreeNotifies;
			public bool Hooked;
		}
		static readonly ConditionalWeakTable<Component, TData> FData = new ConditionalWeakTable<Component, TData>();
		internal static TData Data(Component C) { return FData.GetValue(C, X => new TData()); }

		static void CallNotification(Component Target, Component AComponent, TOperation Operation)
		{
			if (Target is IComponentLifecycle) ((IComponentLifecycle)Target).Notification(AComponent, Operation);
			else if (Target is IComponentHooks) ((IComponentHooks)Target).Notification(AComponent, Operation);
			else if (Target is TComponent) ((TComponent)Target).Notification(AComponent, Operation);
			else Notification(Target, AComponent, Operation);
		}

		/// <summary>The component constructor: inserts the component into its owner.</summary>
		public static void Create(Component Self, Component AOwner)
		{
			TData D = Data(Self);
			if (!D.Hooked) { D.Hooked = true; Self.Disposed += (S, E) => HandleDisposed(Self, S, E); }
			if (AOwner != null) InsertComponent(AOwner, Self);
		}

		public static TComponentState get_ComponentState(Component Self) { return Self == null ? 0 : Data(Self).State; }
		public static Component get_Owner(Component Self) { return Data(Self).Owner; }
		public static Component GetOwner(Component Self) { return Data(Self).Owner; }
		public static int get_ComponentCount(Component Self) { var L = Data(Self).Components; return L == null ? 0 : L.Count; }
		public static Component get_Components(Component Self, int Index)
		{
			var L = Data(Self).Components;
			if (L == null || Index < 0 || Index >= L.Count) throw new EListError("List index out of bounds (" + Index + ")");
			return L[Index];
		}
		public static int get_ComponentIndex(Component Self) { var O = Data(Self).Owner; return O == null ? -1 : Data(O).Components.IndexOf(Self); }
		public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Self); }

		public static string GetName(Component Self) { return Self == null ? "" : Data(Self).Name; }
		public static void SetName(Component Self, string NewName)
		{
			TData D = Data(Self);
			if (D.Name == NewName) return;
			if (!string.IsNullOrEmpty(NewName) && !IsValidIdent(NewName)) throw new EComponentError(string.Format("'{0}' is not a valid component name", NewName));
			if (D.Owner != null) ValidateRename(D.Owner, Self, D.Name, NewName);
			else ValidateRename(Self, null, D.Name, NewName);
			ChangeName(Self, NewName);
		}
		public static void ChangeName(Component Self, string NewName) { Data(Self).Name = NewName ?? ""; }
		public static void ChangeComponentName(Component Instance, string NewName) { ChangeName(Instance, NewName); }
		public static bool stored_Name(Component Self) { return true; }
		static bool IsValidIdent(string S)
		{
			if (!(char.IsLetter(S[0]) || S[0] == '_')) return false;
			foreach (char C in S) if (!(char.IsLetterOrDigit(C) || C == '_')) return false;
			return true;
		}
		public static int GetTag(Component Self) { return Data(Self).Tag; }
		public static void SetTag(Component Self, int Value) { Data(Self).Tag = Value; }

		public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
		{
			if (AComponent != null && !string.IsNullOrEmpty(NewName) && string.Compare(CurName, NewName, StringComparison.OrdinalIgnoreCase) != 0)
			{
				Component F = FindComponent(Self, NewName);
				if (F != null && F != AComponent) throw new EComponentError(string.Format("A component named {0} already exists", NewName));
			}
		}
		public static void ValidateContainer(Component Self, Component AComponent) { }
		public static void ValidateInsert(Component Self, Component AComponent) { }

		public static Component FindComponent(Component Self, string AName)
		{
			var L = Data(Self).Components;
			if (string.IsNullOrEmpty(AName) || L == null) return null;
			foreach (Component C in L) if (string.Equals(Data(C).Name, AName, StringComparison.OrdinalIgnoreCase)) return C;
			return null;
		}

		public static void InsertComponent(Component Self, Component AComponent)
		{
			TData D = Data(AComponent);
			if (D.Owner != null) RemoveComponent(D.Owner, AComponent);
			if (D.Name != "") ValidateRename(Self, AComponent, "", D.Name);
			TData S = Data(Self);
			if (S.Components == null) S.Components = new List<Component>();
			S.Components.Add(AComponent);
			D.Owner = Self;
			if (!D.Hooked) { D.Hooked = true; AComponent.Disposed += (X, E) => HandleDisposed(AComponent, X, E); }
			CallNotification(Self, AComponent, TOperation.opInsert);
		}
		public static void RemoveComponent(Component Self, Component AComponent)
		{
			CallNotification(Self, AComponent, TOperation.opRemove);
			TData S = Data(Self);
			if (S.Components != null) S.Components.Remove(AComponent);
			Data(AComponent).Owner = null;
		}

		/// <summary>Default Notification: a removed component leaves the free-notification list and the owned components hear of it.</summary>
		public static void Notification(Component Self, Component AComponent, TOperation Operation)
		{
			TData D = Data(Self);
			if (Operation == TOperation.opRemove && AComponent != null && D.FreeNotifies != null) D.FreeNotifies.Remove(AComponent);
			if (D.Components != null)
				foreach (Component C in D.Components.ToArray()) CallNotification(C, AComponent, Operation);
		}
		public static void FreeNotification(Component Self, Component AComponent)
		{
			if (AComponent == null || AComponent == Self) return;
			TData D = Data(Self), A = Data(AComponent);
			if (D.FreeNotifies == null) D.FreeNotifies = new List<Component>();
			if (!D.FreeNotifies.Contains(AComponent)) D.FreeNotifies.Add(AComponent);
			if (A.FreeNotifies == null) A.FreeNotifies = new List<Component>();
			if (!A.FreeNotifies.Contains(Self)) A.FreeNotifies.Add(Self);
			D.State |= TComponentState.csFreeNotification;
		}
		public static void RemoveFreeNotification(Component Self, Component AComponent)
		{
			TData D = Data(Self);
			if (D.FreeNotifies != null) D.FreeNotifies.Remove(AComponent);
			if (AComponent != null && Data(AComponent).FreeNotifies != null) Data(AComponent).FreeNotifies.Remove(Self);
		}

		public static void Destroying(Component Self) { Data(Self).State |= TComponentState.csDestroying; }
		public static void DestroyComponents(Component Self)
		{
			TData D = Data(Self);
			while (D.Components != null && D.Components.Count > 0)
			{
				Component C = D.Components[D.Components.Count - 1];
				RemoveComponent(Self, C);
				C.Dispose();
			}
		}
		/// <summary>Disposal of a component: destroys what it owns, leaves its owner, tells the free-notified.</summary>
		public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
		{
			TData D = Data(Self);
			Destroying(Self);
			if (D.FreeNotifies != null)
				foreach (Component C in D.FreeNotifies.ToArray()) { CallNotification(C, Self, TOperation.opRemove); RemoveFreeNotification(Self, C); }
			DestroyComponents(Self);
			if (D.Owner != null) RemoveComponent(D.Owner, Self);
		}

		public static void Loaded(Component Self) { Data(Self).State &= ~TComponentState.csLoading; }
		public static void Updating(Component Self) { Data(Self).State |= TComponentState.csUpdating; }
		public static void Updated(Component Self) { Data(Self).State &= ~TComponentState.csUpdating; }
		public static void SetDesigning(Component Self, bool Value, bool SetChildren = true)
		{
			TData D = Data(Self);
			if (Value) D.State |= TComponentState.csDesigning; else D.State &= ~TComponentState.csDesigning;
			if (SetChildren && D.Components != null) foreach (Component C in D.Components) SetDesigning(C, Value, true);
		}
		public static void SetAncestor(Component Self, bool Value)
		{
			TData D = Data(Self);
			if (Value) D.State |= TComponentState.csAncestor; else D.State &= ~TComponentState.csAncestor;
		}
		public static void SetInline(Component Self, bool Value)
		{
			TData D = Data(Self);
			if (Value) D.State |= TComponentState.csInline; else D.State &= ~TComponentState.csInline;
		}
		public static void SetDesignInstance(Component Self, bool Value)
		{
			TData D = Data(Self);
			if (Value) D.State |= TComponentState.csDesignInstance; else D.State &= ~TComponentState.csDesignInstance;
		}
		public static void SetSubComponent(Component Self, bool IsSubComponent) { }
		public static void SetParentComponent(Component Self, Component Value) { }
		public static void SetComponentParent(Component Instance, Component Parent) { }
		public static void SetChildOrder(Component Self, Component Child, int Order) { }
		public static Component GetParentComponent(Component Self) { return null; }
		public static bool HasParent(Component Self) { return false; }
		public static Component GetChildOwner(Component Self) { return null; }
		public static Component GetChildParent(Component Self) { return Self; }
		public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
		public static string GetNamePath(Component Self) { return GetName(Self); }
		public static TComponentSite GetSiteObject(Component Self) { return new TComponentSite(Self); }
		public static void DefineProperties(Component Self, TFiler Filer) { }
		public static void ReadState(Component Self, TReader Reader) { }
		public static void WriteState(Component Self, TWriter Writer) { }
		public static void PaletteCreated(Component Self) { }
		public static bool UpdateAction(Component Self, object Action) { return false; }
		public static bool ExecuteAction(Component Self, object Action) { return false; }
		public static bool IsImplementorOf(Component Self, object I) { return I != null && I == Self; }
		public static bool ReferenceInterface(Component Self, object I, TOperation Operation)
		{
			Component C = I as Component;
			if (C == null) return false;
			if (Operation == TOperation.opInsert) FreeNotification(C, Self); else RemoveFreeNotification(C, Self);
			return true;
		}
		/// <summary>COM registration of a component class: nothing to register here.</summary>
		public static void UpdateRegistry(object Self, bool Register, string ClassID, string ProgID) { }
	}

	/// <summary>TPersistent's methods for a component (a MarshalByRefObject that is no TPersistent).</summary>
	public static partial class TPersistentHelper
	{
		/// <summary>Source assigns itself to Self (AssignTo), or the assignment is impossible.</summary>
		public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
		{
			if (Source is TPersistent) { ((TPersistent)Source).AssignTo(Self); return; }
			if (Source is IPersistentOwner) { ((IPersistentOwner)Source).AssignTo(Self); return; }
			AssignTo(Source, Self);
		}
		public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
		{
			throw new InvalidCastException(string.Format("Cannot assign a {0} to a {1}", Self == null ? "nil" : Self.GetType().Name, Dest == null ? "nil" : Dest.GetType().Name));
		}
		/// <summary>The designer of the root component: none outside the IDE.</summary>
		public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) { return null; }
	}

	/// <summary>Delphi TComponent: a Component with owner, owned components, Name and Tag (through TComponentHelper).</summary>
	public partial class TComponent : Component
	{
		public TComponent() { TComponentHelper.Create(this, null); }
		public TComponent(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		public Component Owner { get { return TComponentHelper.get_Owner(this); } }
		public string Name { get { return TComponentHelper.GetName(this); } set { TComponentHelper.SetName(this, value); } }
		public int Tag { get { return TComponentHelper.GetTag(this); } set { TComponentHelper.SetTag(this, value); } }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public int ComponentCount { get { return TComponentHelper.get_ComponentCount(this); } }
		public Component get_Components(int Index) { return TComponentHelper.get_Components(this, Index); }
		public int ComponentIndex { get { return TComponentHelper.get_ComponentIndex(this); } }
		public Component FindComponent(string AName) { return TComponentHelper.FindComponent(this, AName); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
		public void Free() { Dispose(); }

		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
		protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
		public virtual void Assign(MarshalByRefObject Source)
		{
			throw new InvalidCastException(string.Format("Cannot assign a {0} to a {1}", Source == null ? "nil" : Source.GetType().Name, GetType().Name));
		}
	}
}
