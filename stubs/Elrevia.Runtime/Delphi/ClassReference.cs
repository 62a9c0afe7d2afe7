// Replacement of the Delphi-for-.NET class references (TClass / @Meta classes) and TObjectHelper of Borland.Delphi.System.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi
{
	/// <summary>
	/// The Delphi class reference (TClass): one object per class, naming the class it stands for
	/// and its parent's class reference, and creating instances of that class through the virtual
	/// constructor Create. The parts name it under several names; those are
	/// the classes below, each only another name for this one.
	/// </summary>
	public partial class ObjectClassRef
	{
		public RuntimeTypeHandle FInstanceTypeHandle;
		public ObjectClassRef FClassParent;

		public ObjectClassRef() { }

		/// <summary>The class this reference stands for.</summary>
		public Type InstanceType
		{
			get { return FInstanceTypeHandle.Value == IntPtr.Zero ? null : Type.GetTypeFromHandle(FInstanceTypeHandle); }
		}

		/// <summary>Default constructor of the class (Create).</summary>
		public virtual object Create()
		{
			return Activator.CreateInstance(InstanceType, true);
		}

		/// <summary>The class reference of the given class (its metaclass instance).</summary>
		public static TClass ForType(Type AType)
		{
			return (TClass)TObjectHelper.MetaOf(AType);
		}

		public override string ToString() { return TObjectHelper.ClassName(this); }
	}

	/// <summary>Another name of the class reference (see ObjectClassRef).</summary>
	public partial class ClassReference : ObjectClassRef { }
	/// <summary>Another name of the class reference (see ObjectClassRef).</summary>
	public partial class ClassReferenceBase : ClassReference { }
	/// <summary>Another name of the class reference (see ObjectClassRef).</summary>
	public partial class ObjectFactory : ClassReferenceBase { }
	/// <summary>
	/// Another name of the class reference; the runtime's own metaclasses and the references of classes
	/// without a metaclass are of this type, so they pass under every name.
	/// </summary>
	public partial class TClass : ObjectFactory
	{
		public TClass() { }
		internal TClass(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }
	}

	/// <summary>TObject's methods (Delphi's TObject is System.Object; these are its helper).</summary>
	public static partial class TObjectHelper
	{
		static readonly Dictionary<Type, ObjectClassRef> Metas = new Dictionary<Type, ObjectClassRef>();

		/// <summary>The metaclass instance of a class: the nested class reference type the class declares,
		/// its static instance; a plain TClass for classes without one.</summary>
		public static ObjectClassRef MetaOf(Type AType)
		{
			if (AType == null) return null;
			lock (Metas)
			{
				ObjectClassRef Result;
				if (Metas.TryGetValue(AType, out Result)) return Result;
			}
			ObjectClassRef Found = null;
			foreach (Type Nested in AType.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!typeof(ObjectClassRef).IsAssignableFrom(Nested) || Nested.IsAbstract || Nested.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(Nested.TypeHandle);
				foreach (FieldInfo F in Nested.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ObjectClassRef V = null;
					if (typeof(ObjectClassRef).IsAssignableFrom(F.FieldType)) V = F.GetValue(null) as ObjectClassRef;
					if (V != null && V.InstanceType == AType) { Found = V; break; }
				}
				if (Found == null && Nested.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				{
					var V = (ObjectClassRef)Activator.CreateInstance(Nested, true);
					if (V.InstanceType == AType) Found = V;
				}
				if (Found != null) break;
			}
			if (Found == null) Found = new TClass(AType);
			lock (Metas)
			{
				ObjectClassRef Result;
				if (Metas.TryGetValue(AType, out Result)) return Result;
				Metas[AType] = Found;
			}
			return Found;
		}

		/// <summary>The class reference of an object; typed dynamic so it passes under each of its names.</summary>
		public static dynamic ClassType(object Self)
		{
			return Self == null ? null : MetaOf(Self.GetType());
		}

		/// <summary>Destroys the object: Delphi's Free is Dispose on .NET; nil is allowed.</summary>
		public static void Free(object Self)
		{
			IDisposable D = Self as IDisposable;
			if (D != null) D.Dispose();
		}

		static Type TypeOf(object SelfOrClass)
		{
			var C = SelfOrClass as ObjectClassRef;
			if (C != null) return C.InstanceType;
			if (SelfOrClass is Type) return (Type)SelfOrClass;
			return SelfOrClass?.GetType();
		}

		public static string ClassName(object SelfOrClass)
		{
			Type T = TypeOf(SelfOrClass);
			return T == null ? "" : T.Name;
		}

		public static bool ClassNameIs(object SelfOrClass, string Name)
		{
			return string.Equals(ClassName(SelfOrClass), Name, StringComparison.OrdinalIgnoreCase);
		}

		public static dynamic ClassParent(object SelfOrClass)
		{
			var C = SelfOrClass as ObjectClassRef;
			if (C != null && C.FClassParent != null) return C.FClassParent;
			Type T = TypeOf(SelfOrClass);
			return T == null || T.BaseType == null ? null : MetaOf(T.BaseType);
		}

		public static Type ClassInfo(object SelfOrClass)
		{
			return TypeOf(SelfOrClass);
		}

		public static bool InheritsFrom(object SelfOrClass, object AClass)
		{
			Type T = TypeOf(SelfOrClass), A = TypeOf(AClass);
			return T != null && A != null && A.IsAssignableFrom(T);
		}

		public static MemberInfo MethodAddress(object SelfOrClass, string AName)
		{
			Type T = TypeOf(SelfOrClass);
			if (T == null) return null;
			foreach (MethodInfo M in T.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy))
				if (string.Equals(M.Name, AName, StringComparison.OrdinalIgnoreCase)) return M;
			return null;
		}

		public static string MethodName(object SelfOrClass, MemberInfo ACode)
		{
			return ACode == null ? "" : ACode.Name;
		}

		public static object FieldAddress(object Self, string AName)
		{
			if (Self == null) return null;
			for (Type T = Self.GetType(); T != null; T = T.BaseType)
			{
				FieldInfo F = T.GetField(AName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase);
				if (F != null) return F.GetValue(Self);
			}
			return null;
		}

		/// <summary>Calls the message method ([MessageMethod(id)]) for the message's Msg id, else DefaultHandler.</summary>
		public static void Dispatch(object Self, ref object Message)
		{
			if (Self == null || Message == null) return;
			int Id;
			MemberInfo[] Ms = Message.GetType().GetMember("Msg", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
			if (Ms.Length == 0) return;
			object V = Ms[0] is FieldInfo ? ((FieldInfo)Ms[0]).GetValue(Message) : ((PropertyInfo)Ms[0]).GetValue(Message, null);
			Id = Convert.ToInt32(V);
			for (Type T = Self.GetType(); T != null; T = T.BaseType)
				foreach (MethodInfo M in T.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var A = (MessageMethodAttribute)Attribute.GetCustomAttribute(M, typeof(MessageMethodAttribute));
					if (A == null || A.Message != Id || M.GetParameters().Length != 1) continue;
					object[] Args = { Message };
					M.Invoke(Self, Args);
					Message = Args[0];
					return;
				}
			MethodInfo D = Self.GetType().GetMethod("DefaultHandler", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (D != null && D.GetParameters().Length == 1)
			{
				object[] Args = { Message };
				D.Invoke(Self, Args);
				Message = Args[0];
			}
		}
	}
}
