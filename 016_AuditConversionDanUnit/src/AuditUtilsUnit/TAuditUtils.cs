/*
 * Static helpers that format today's date through a numbered date rule and read a directory
 * listing one name per call. CurrentDateToRule builds a date object, sets it to the current date
 * and hands it to the shared TDateRules instance. GetDirFile starts a search or continues it,
 * using a search record that the caller keeps between calls. The remaining members pass
 * object-runtime queries on to TObjectHelper.
 */
namespace AuditUtilsUnit
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using CYVEVIADateUnit;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[TUnitName("AuditUtilsUnit")]
	public partial class TAuditUtils
	{
		[TMethod(4u)]
		public static string CurrentDateToRule(AuditUtilsClassRef Self, int RuleNo)
		{
			// The date object is created before the try block, so the finally block frees it even
			// when the conversion throws.
			TCyveviaDate SieDate = new TCyveviaDate();
			try
			{
				SieDate.CurrentDate();
				// The rule number is narrowed to a byte before the lookup, so only values from 0
				// to 255 pass through unchanged.
				return TDateRules.GetInstance().ConvertDateToMask(SieDate, (byte)RuleNo);
			}
			finally
			{
				SieDate.Free();
			}
		}
		
		[TMethod(4u)]
		public static string GetDirFile(AuditUtilsClassRef Self, [In] string SearchStr, bool FirstTime, ref TSearchRec aSearchRec)
		{
			int Resultat;
			// The first call must pass FirstTime true so that FindFirst fills aSearchRec; later
			// calls pass the same record with FirstTime false to step on with FindNext.
			if (FirstTime)
				Resultat = SysUtils.FindFirst(SearchStr, 32, ref aSearchRec);
			else
				Resultat = SysUtils.FindNext(ref aSearchRec);
			// Any nonzero result gives an empty string, whether nothing matched or the listing is
			// used up, so callers loop until they get an empty name.
			if (Resultat != 0)
				return string.Empty;
			else
				return aSearchRec.Name;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(AuditUtilsClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(AuditUtilsClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(AuditUtilsClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(AuditUtilsClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(AuditUtilsClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(AuditUtilsClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(AuditUtilsClassRef Self, System.Reflection.MemberInfo ACode)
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
		/// Forces the unit's class constructor to run before any member of this class is used, so
		/// unit-level setup is in place first.
		/// </summary>
		static TAuditUtils()
		{
			RuntimeHelpers.RunClassConstructor(typeof(AuditUtilsUnit.Units.AuditUtilsUnit).TypeHandle);
		}
		
		public TAuditUtils()
		{
		}
	}
}
