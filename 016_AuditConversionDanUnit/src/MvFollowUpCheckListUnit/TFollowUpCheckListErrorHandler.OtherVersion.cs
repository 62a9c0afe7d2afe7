/*
 * Plugs the follow-up checklist's audit error controls into the error seeker interface: SeekErrors
 * hands the storage to the static TMvFollowUpCheckListModel.AuditErrorsControles. The remaining
 * members forward object and class queries to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using AuditStorageUnit;
using BaseAppStorageUnit;
using ErrorRegistrationUnit;

namespace MvFollowUpCheckListUnit
{
	[TUnitName("MvFollowUpCheckListUnit")]
	public partial class TFollowUpCheckListErrorHandler : IErrorSeeker
	{
		public void SeekErrors(TBaseAppStorageUnit AppStorageUnit, TTimePoint TimePoint)
		{
			// The cast runs first and throws InvalidCastException when the storage is not a
			// TAuditStorageUnit, so the controls below never run for other storage types; a null
			// storage passes the cast.
			TAuditStorageUnit a = ((TAuditStorageUnit)(AppStorageUnit));
			// The original base-typed reference is passed, not the cast one.
			TMvFollowUpCheckListModel.AuditErrorsControles(AppStorageUnit);
		}
		
		public void Free()
		{
			TObjectHelper.Free((Object)(this));
		}

		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType((Object)(this));
		}

		/// <summary>
		/// Static members take a class reference as Self in place of an instance and cast it before
		/// forwarding.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(FollowUpCheckListErrorHandlerRef Self)
		{
			return TObjectHelper.ClassName((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static bool ClassNameIs(FollowUpCheckListErrorHandlerRef Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs((ObjectClassRef)(Self), Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(FollowUpCheckListErrorHandlerRef Self)
		{
			return TObjectHelper.ClassParent((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static Type ClassInfo(FollowUpCheckListErrorHandlerRef Self)
		{
			return TObjectHelper.ClassInfo((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static bool InheritsFrom(FollowUpCheckListErrorHandlerRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((ObjectClassRef)(Self), AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(FollowUpCheckListErrorHandlerRef Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress((ObjectClassRef)(Self), AName);
		}

		[TMethod(4u)]
		public static String MethodName(FollowUpCheckListErrorHandlerRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ObjectClassRef)(Self), ACode);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}		
	}
}
