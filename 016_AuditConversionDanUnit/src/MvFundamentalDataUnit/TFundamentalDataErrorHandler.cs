/*
 * Plugs the fundamental-data checks into error registration. When asked to seek errors, it casts
 * the given storage to the audit storage unit and hands it to
 * TMvFundamentalDataModel.AuditErrorsControles.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Resources;
using System.Runtime.InteropServices;
using MvFundamentalDataUnit.Units;

namespace MvFundamentalDataUnit
{
	[TUnitName("MvFundamentalDataUnit")]
	public partial class TFundamentalDataErrorHandler : ErrorRegistrationUnit.IErrorSeeker
	{
		
		/// <summary>
		/// A null storage unit does nothing. Any other must be a TAuditStorageUnit, because the
		/// cast throws InvalidCastException otherwise. The same checks run whatever TimePoint is
		/// passed.
		/// </summary>
		public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ErrorRegistrationUnit.TTimePoint TimePoint)
		{
			if (AppStorageUnit != null)
			{
				var vStorage = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;

				TMvFundamentalDataModel.AuditErrorsControles(vStorage);
			}
		}
		
		public void Free() => TObjectHelper.Free(this);
		
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
		
		[TMethod(4u)]
		public static string ClassName(FundamentalDataErrorHandlerClassRef Self) => TObjectHelper.ClassName(Self);
		
		[TMethod(4u)]
		public static bool ClassNameIs(FundamentalDataErrorHandlerClassRef Self, [In()] string Name) => TObjectHelper.ClassNameIs(Self,Name);
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(FundamentalDataErrorHandlerClassRef Self) => TObjectHelper.ClassParent(Self);
		
		[TMethod(4u)]
		public static Type ClassInfo(FundamentalDataErrorHandlerClassRef Self) => TObjectHelper.ClassInfo(Self);
		
		[TMethod(4u)]
		public static bool InheritsFrom(FundamentalDataErrorHandlerClassRef Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(FundamentalDataErrorHandlerClassRef Self, [In()] string AName) => TObjectHelper.MethodAddress(Self,AName);
		
		[TMethod(4u)]
		public static string MethodName(FundamentalDataErrorHandlerClassRef Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self,ACode);
		
		public Object FieldAddress([In()] string AName) => TObjectHelper.FieldAddress(this,AName);
		
		public void Dispatch(ref Object Message) => TObjectHelper.Dispatch(this,ref Message);
		
		/// <summary>
		/// Runs the MvFundamentalDataUnit unit class's static constructor before this class is
		/// first used, so unit-level setup comes before any SeekErrors call.
		/// </summary>
		static TFundamentalDataErrorHandler() => RuntimeHelpers.RunClassConstructor(typeof(Units.MvFundamentalDataUnit).TypeHandle);
		
    }
}
