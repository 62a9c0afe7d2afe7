/*
 * Maps one exact id string to a new TReWordProcessorAttribute and returns null for every other id,
 * behind the IWordProcessorAttributeCreator interface. The other members forward object and class
 * queries to TObjectHelper. The static ones take a class reference as Self.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using WordProcessorAttributes;

namespace AuditWpUtilsUnit
{
	[TUnitName("AuditWpUtilsUnit")]
	public partial class TReWordProcessorAttributeCreator : IWordProcessorAttributeCreator
	{
		public IWordProcessorAttribute CreateWordProcessorAttribute(String aId)
		{
			IWordProcessorAttribute rCreateWordProcessorAttribute_Result = default(IWordProcessorAttribute);
			// The comparison is ordinal, so case and every character must match exactly, and a
			// null id compares unequal and yields null. Each matching call builds a new instance.
			if (String.CompareOrdinal(aId, "{FBDEAE1D-93B7-4C18-A04F-E534869127F7}") == 0)
				rCreateWordProcessorAttribute_Result = ((IWordProcessorAttribute)(new TReWordProcessorAttribute()));
			else
				rCreateWordProcessorAttribute_Result = null;
			return rCreateWordProcessorAttribute_Result;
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
		/// Class-level members receive a class reference instead of an instance and cast it to
		/// ObjectClassRef before forwarding.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(WordProcessorCreatorRef Self)
		{
			return TObjectHelper.ClassName((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static bool ClassNameIs(WordProcessorCreatorRef Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs((ObjectClassRef)(Self), Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(WordProcessorCreatorRef Self)
		{
			return TObjectHelper.ClassParent((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static Type ClassInfo(WordProcessorCreatorRef Self)
		{
			return TObjectHelper.ClassInfo((ObjectClassRef)(Self));
		}

		[TMethod(4u)]
		public static bool InheritsFrom(WordProcessorCreatorRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((ObjectClassRef)(Self), AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(WordProcessorCreatorRef Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress((ObjectClassRef)(Self), AName);
		}

		[TMethod(4u)]
		public static String MethodName(WordProcessorCreatorRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ObjectClassRef)(Self), ACode);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// The message is passed by reference, so a replacement made by TObjectHelper is what the
		/// caller sees afterwards.
		/// </summary>
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}		
	}
}
