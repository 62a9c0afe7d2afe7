/*
 * Holds a caption with a string and an integer value, as returned by the planning lookups and read
 * by the last-year text builder. Its remaining members mirror the Delphi TObject methods, each
 * forwarding to TObjectHelper with this instance or a class reference.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ReTypes
{
	public partial class TCaptionValueBox
	{
		/// <summary>
		/// Used as the heading line when the box is written into a text block.
		/// </summary>
		public string Caption;

		/// <summary>
		/// The box's text; an empty value makes AppendLastYearText skip the box.
		/// </summary>
		public string StrValue;

		public int IntValue;

		public void Free()
		{
			TObjectHelper.Free(this);
		}


		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}


		/// <summary>
		/// The class-level methods take a class reference as Self in place of an instance and
		/// return what TObjectHelper gives for it.
		/// </summary>
		public static string ClassName(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}


		public static bool ClassNameIs(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}


		public static ObjectClassRef ClassParent(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}


		public static Type ClassInfo(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}


		public static bool InheritsFrom(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}


		public static MemberInfo MethodAddress(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}


		public static string MethodName(ReTypes.TCaptionValueBox.CaptionValueBoxClassRef Self, MemberInfo ACode)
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


		public TCaptionValueBox() : base()
		{
		}
	}
}
