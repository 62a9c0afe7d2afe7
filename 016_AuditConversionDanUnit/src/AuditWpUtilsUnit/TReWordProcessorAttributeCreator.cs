/*
 * Maps one fixed id string to a new TReWordProcessorAttribute and returns null for every other id.
 * The remaining instance and static members forward the object-model operations to TObjectHelper.
 * The static constructor makes the AuditWpUtilsUnit unit initialization run before the type is
 * first used.
 */
using System;
using System.Runtime.InteropServices;
using WordProcessorAttributes;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace AuditWpUtilsUnit
{
	[TUnitName("AuditWpUtilsUnit")]
	public partial class TReWordProcessorAttributeCreator : IWordProcessorAttributeCreator
	{
		/// <summary>
		/// The match uses string.Equals, which is ordinal and case-sensitive, so an id that differs
		/// only in letter case, or a null aId, yields null. Each matching call builds a fresh
		/// attribute instance; nothing is cached.
		/// </summary>
		public IWordProcessorAttribute CreateWordProcessorAttribute(string aId)
		{
			if (string.Equals(aId, "{FBDEAE1D-93B7-4C18-A04F-E534869127F7}"))
			{
				return new TReWordProcessorAttribute();
			}
			else
				return null;
		}
		/// <summary>
		/// Free, ClassType and the static class-information members all delegate to TObjectHelper
		/// with this instance or Self.
		/// </summary>
		public void Free() => TObjectHelper.Free(this);
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);
		[TMethod(4u)]
		public static string ClassName(WordProcessorCreatorSelf Self) => TObjectHelper.ClassName(Self);
		[TMethod(4u)]
		public static bool ClassNameIs(WordProcessorCreatorSelf Self, [In] string Name) =>
			TObjectHelper.ClassNameIs(Self, Name);
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(WordProcessorCreatorSelf Self) =>
			TObjectHelper.ClassParent(Self);
		[TMethod(4u)]
		public static Type ClassInfo(WordProcessorCreatorSelf Self) => TObjectHelper.ClassInfo(Self);
		[TMethod(4u)]
		public static bool InheritsFrom(WordProcessorCreatorSelf Self, ClassReference AClass) =>
			TObjectHelper.InheritsFrom(Self, AClass);
		[TMethod(4u)]
		public static MemberInfo MethodAddress(WordProcessorCreatorSelf Self, [In] string AName) =>
			TObjectHelper.MethodAddress(Self, AName);
		[TMethod(4u)]
		public static string MethodName(WordProcessorCreatorSelf Self, MemberInfo ACode) =>
			TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) =>
			TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref object Message) =>
			TObjectHelper.Dispatch(this, ref Message);
		/// <summary>
		/// Forces the Units.AuditWpUtilsUnit class constructor to run before anything in this type
		/// is touched.
		/// </summary>
		static TReWordProcessorAttributeCreator() => RuntimeHelpers.RunClassConstructor(typeof(Units.AuditWpUtilsUnit).TypeHandle);
		public TReWordProcessorAttributeCreator()
		{
		}
	}
}
