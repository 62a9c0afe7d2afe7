/*
 * Holds four boolean findings about a SIE file. It also provides Delphi-style object members, all
 * of which forward to Elrevia.Delphi.TObjectHelper. The instance methods pass this, while the
 * static methods marked TMethod pass the class reference cast to ObjectClassRef. Nothing shown
 * here sets the fields, so as plain C# fields they start false until other code assigns them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace SieFileInformationUnit
{
	/// <summary>
	/// Very simple class to provide information about a SIE file.
	/// </summary>
	[TUnitName("SieFileInformationUnit")]
	public partial class TSieFileInformationResult
	{
		
		/// <summary>
		/// Each flag is independent; the class enforces no relation between them, such as
		/// FileIsASieFile implying FileExists.
		/// </summary>
		public bool FileExists;
		public bool FileIsASieFile;
		public bool ContainsAsciiCodeZero;
		public bool ContainsJournalEntries;
		/// <summary>
		/// Delphi-style Free, handed to TObjectHelper with this instance.
		/// </summary>
		public void  Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Self is a class reference rather than an instance, so these class-level queries need no
		/// object. Each one is an explicit cast followed by a direct call.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TSieFileInformationResult.ClassReference Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ObjectClassRef)Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TSieFileInformationResult.ClassReference Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ObjectClassRef)Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TSieFileInformationResult.ClassReference Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ObjectClassRef)Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(TSieFileInformationResult.ClassReference Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ObjectClassRef)Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TSieFileInformationResult.ClassReference Self, Elrevia.Delphi.ObjectClassRef AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ObjectClassRef)Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TSieFileInformationResult.ClassReference Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ObjectClassRef)Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TSieFileInformationResult.ClassReference Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ObjectClassRef)Self, ACode);
		}
		/// <summary>
		/// Instance-level lookups that pass this and the given name or message straight to
		/// TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the unit class's static constructor before this type is first used.
		/// </summary>
		static TSieFileInformationResult()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SieFileInformationUnit.Units.SieFileInformationUnit).TypeHandle);
		}
	}
	
	/// <summary>
	/// Empty marker type deriving from TUniqueTypeModifier; it adds no members of its own.
	/// </summary>
	public class UniqueTypeMarker : TUniqueTypeModifier
	{
		public UniqueTypeMarker()
		{
		}
	}
	
}
