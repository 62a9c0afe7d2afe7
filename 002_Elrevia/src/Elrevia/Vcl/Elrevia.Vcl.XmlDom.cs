/*
 * Keeps a registry of DOM vendors in an array that grows and shrinks one slot at a time, each
 * vendor identified by the string its Description returns. Add refuses a vendor whose description
 * matches one already registered. Find walks the array comparing descriptions. Remove closes the
 * gap left by the removed entry and shrinks the array by one. TDOMVendor is the abstract base each
 * registered vendor derives from, supplying the description and an IDOMImplementation.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.XmlDom")]
	public partial class TDOMVendorList
	{
		/// <summary>
		/// Null until the first Add, and Count treats null as zero; after any Add or Remove the
		/// array length equals the number of registered vendors.
		/// </summary>
		internal TDOMVendor[] FVendors;

		/// <summary>
		/// Does no bounds check of its own: an out-of-range index throws IndexOutOfRangeException,
		/// and any index throws NullReferenceException before the first Add.
		/// </summary>
		protected internal TDOMVendor GetVendors(int Index)
		{
			TDOMVendor Result = default(TDOMVendor);
			Result = FVendors[Index];
			return Result;
		}

		public void Add([In] TDOMVendor Vendor)
		{
			int Ndx = 0;
			// Duplicates are found by description, not by object, so a different instance with a
			// matching description is refused; the error message is built from the
			// SDuplicateRegistration resource string.
			if (Find(Vendor.Description()) != null)
			{
				throw ExceptionHelper.CreateFmt(typeof(Exception), Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), "Elrevia.Vcl.XmlConst:SDuplicateRegistration"), new object[] { Vendor.Description() });
			}
			Ndx = (FVendors != null ? FVendors.Length : 0);
			// Grows by exactly one slot and copies the array each time; with two vendors, Ndx is
			// 2, the array is resized to 3 and the new vendor is stored at index 2.
			global::System.Array.Resize(ref FVendors, Ndx + 1);
			FVendors[Ndx] = Vendor;
		}

		public int Count()
		{
			int Result = default(int);
			Result = (FVendors != null ? FVendors.Length : 0);
			return Result;
		}

		public TDOMVendor Find([In] string VendorDesc)
		{
			TDOMVendor Result = default(TDOMVendor);
			for (int I = 0; I < Count(); I++)
			{
				// Returns the first vendor whose description compares equal through
				// CompareStrings, or null when none does, which includes the empty list.
				if (Elrevia.Delphi.Units.System.CompareStrings(VendorDesc, FVendors[I].Description()) == 0)
				{
					Result = FVendors[I];
					break;
				}
			}
			return Result;
		}

		public void Remove([In] TDOMVendor Vendor)
		{
			// Count() serves as the not-found marker, so a vendor that is not in the list leaves
			// CurIndex at Count and nothing changes.
			int CurIndex = Count();
			for (int I = 0; I < Count(); I++)
			{
				// object.Equals compares by reference unless the vendor type overrides Equals.
				if (object.Equals(Vendor, FVendors[I]))
				{
					CurIndex = I;
					break;
				}
			}
			if (CurIndex < Count())
			{
				// Shifts later entries down one place; removing index 1 of 4 copies 2 to 1 and 3
				// to 2, then the resize drops the stale last slot, leaving 3.
				for (int I = CurIndex; I <= Count() - 2; I++)
				{
					FVendors[I] = FVendors[I + 1];
				}
				global::System.Array.Resize(ref FVendors, Count() - 1);
			}
		}

		/// <summary>
		/// Read-only indexer exposed under the name Vendors; it defers to GetVendors and so has the
		/// same bounds behaviour.
		/// </summary>
		[IndexerName("Vendors")]
		[Browsable(false)]
		public TDOMVendor this[int Index]
		{
			get
			{
				TDOMVendor GetVendors1 = default(TDOMVendor);
				GetVendors1 = GetVendors(Index);
				return GetVendors1;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(TDOMVendorListClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TDOMVendorListClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TDOMVendorListClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(TDOMVendorListClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TDOMVendorListClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDOMVendorListClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TDOMVendorListClass Self, MemberInfo ACode)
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
	}

	[TUnitName("Elrevia.Vcl.XmlDom")]
	public abstract partial class TDOMVendor
	{
		/// <summary>
		/// Supplies the key the vendor list uses both to refuse duplicates and to find a vendor.
		/// </summary>
		public abstract string Description();

		/// <summary>
		/// Returns the DOM implementation this vendor provides.
		/// </summary>
		public abstract IDOMImplementation DOMImplementation();

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(TDOMVendorClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TDOMVendorClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TDOMVendorClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(TDOMVendorClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TDOMVendorClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDOMVendorClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TDOMVendorClass Self, MemberInfo ACode)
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
	}
}
