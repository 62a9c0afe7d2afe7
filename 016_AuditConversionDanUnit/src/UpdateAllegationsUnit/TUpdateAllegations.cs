/*
 * Routes the update-allegations question through one process-wide IUpdateAllegations
 * implementation. SetInterface stores it in a static field, and AskUpdateAllegations forwards to
 * it and returns its answer. The remaining members copy the Delphi TObject surface through
 * TObjectHelper.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UpdateAllegationsUnit
{
	[Elrevia.Delphi.TUnitName("UpdateAllegationsUnit")]
	public partial class TUpdateAllegations
	{
		/// <summary>
		/// One static slot shared by all callers, so replacing it affects every later call.
		/// </summary>
		internal static IUpdateAllegations FInstance;

		internal static IUpdateAllegations GetInterface()
		{
			return FInstance;
		}
		/// <summary>
		/// Must be called before AskUpdateAllegations. Until then GetInterface returns null and the
		/// forwarded call has no target.
		/// </summary>
		public static void SetInterface(IUpdateAllegations NewInterface)
		{
			FInstance = NewInterface;
		}

		/// <summary>
		/// The Self class reference is not used. The result is whatever the registered
		/// implementation returns.
		/// </summary>
		public static TAskResultUpdateAllegation AskUpdateAllegations(TUpdateAllegations.AllegationsClassRef Self)
		{
			return GetInterface().AskUpdateAllegations();
		}

		/// <summary>
		/// Releases the object Delphi style through TObjectHelper.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ObjectClassRef ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Static class-level members take Self as the class reference, in place of an instance.
		/// </summary>
		public static string ClassName(TUpdateAllegations.AllegationsClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TUpdateAllegations.AllegationsClassRef Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ObjectClassRef ClassParent(TUpdateAllegations.AllegationsClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TUpdateAllegations.AllegationsClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TUpdateAllegations.AllegationsClassRef Self, Elrevia.Delphi.ObjectClassRef AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TUpdateAllegations.AllegationsClassRef Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TUpdateAllegations.AllegationsClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so dispatch can replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
