/*
 * An error seeker whose SeekErrors hands the storage unit on to
 * TMvFollowUpCheckListModel.AuditErrorsControles, which does the actual follow-up checklist error
 * checks. The other members forward the object-model operations to TObjectHelper. The static
 * constructor runs the MvFollowUpCheckListUnit unit initialization before the type is first used.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;

namespace MvFollowUpCheckListUnit
{
	[TUnitName("MvFollowUpCheckListUnit")]
	public partial class TFollowUpCheckListErrorHandler : ErrorRegistrationUnit.IErrorSeeker
	{
		public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ErrorRegistrationUnit.TTimePoint TimePoint)
		{
			// A storage unit that is not a TAuditStorageUnit makes this cast throw
			// InvalidCastException before any check runs. A null value passes the cast unchanged.
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			TMvFollowUpCheckListModel.AuditErrorsControles(AppStorageUnit);
		}
		public void Free() => TObjectHelper.Free(this);
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);
		[TMethod(4u)]
		public static string ClassName(FollowUpCheckListSelf Self) => TObjectHelper.ClassName(Self);
		[TMethod(4u)]
		public static bool ClassNameIs(FollowUpCheckListSelf Self, [In] string Name) =>
			TObjectHelper.ClassNameIs(Self, Name);
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(FollowUpCheckListSelf Self) =>
			TObjectHelper.ClassParent(Self);
		[TMethod(4u)]
		public static Type ClassInfo(FollowUpCheckListSelf Self) => TObjectHelper.ClassInfo(Self);
		[TMethod(4u)]
		public static bool InheritsFrom(FollowUpCheckListSelf Self, ClassReference AClass) =>
			TObjectHelper.InheritsFrom(Self, AClass);
		[TMethod(4u)]
		public static MemberInfo MethodAddress(FollowUpCheckListSelf Self, [In] string AName) =>
			TObjectHelper.MethodAddress(Self, AName);
		[TMethod(4u)]
		public static string MethodName(FollowUpCheckListSelf Self, MemberInfo ACode) =>
			TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) =>
			TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref object Message) =>
			TObjectHelper.Dispatch(this, ref Message);
		/// <summary>
		/// Forces the Units.MvFollowUpCheckListUnit class constructor to run before anything in
		/// this type is touched.
		/// </summary>
		static TFollowUpCheckListErrorHandler() => RuntimeHelpers.RunClassConstructor(typeof(Units.MvFollowUpCheckListUnit).TypeHandle);
		public TFollowUpCheckListErrorHandler()
		{
		}
	}
}
