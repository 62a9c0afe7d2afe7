// Replacement of the Delphi VCL-for-.NET Variants unit: a Variant is a System.Object; Null is DBNull, Unassigned is nil,
// variant arrays are .NET arrays with Delphi bounds.
using System;

namespace Elrevia.Vcl
{
	/// <summary>Marks an object parameter or property as a Delphi Variant.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class VariantAttribute : Attribute { }

	/// <summary>Marks a value as an OLE enumeration.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TOleEnumAttribute : Attribute { }

	/// <summary>Marks a value as a Windows handle (Delphi THandle).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class THandleAttribute : Attribute { }

	/// <summary>Marks a string as a component name (Delphi TComponentName).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TComponentNameAttribute : Attribute { }

	/// <summary>Marks a string as a file name (Delphi TFileName).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TFileNameAttribute : Attribute { }

	/// <summary>Delphi's Variant helper: conversions and indexed access of variant arrays.</summary>
	public static partial class VariantHelper
	{
		/// <summary>A value as a Variant.</summary>
		public static object op_Implicit(string Value) { return Value; }
		public static object op_Implicit(int Value) { return Value; }
		/// <summary>A Variant as a string (Null and Unassigned give '').</summary>
		public static string op_Implicit(object Value) { return Elrevia.Vcl.Units.Variants.VarToStr(Value); }
		public static object get_Items(object A, int[] Indices) { return ((Array)A).GetValue(Indices); }
		public static void set_Items(object A, int[] Indices, object Value) { ((Array)A).SetValue(Value, Indices); }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Variants
	{
		public const int varEmpty = 0, varNull = 1, varSmallint = 2, varInteger = 3, varSingle = 4, varDouble = 5, varCurrency = 6,
			varDate = 7, varOleStr = 8, varDispatch = 9, varError = 10, varBoolean = 11, varVariant = 12, varUnknown = 13,
			varShortInt = 16, varByte = 17, varWord = 18, varLongWord = 19, varInt64 = 20, varUInt64 = 21, varObject = 0x49,
			varString = 0x100, varArray = 0x2000;

		public static object Null() { return DBNull.Value; }
		public static object Unassigned() { return null; }
		public static bool VarIsNull(object V) { return V is DBNull; }
		public static bool VarIsEmpty(object V) { return V == null; }
		public static bool VarIsClear(object V) { return V == null; }
		public static bool VarIsArray(object V) { return V is Array; }
		public static bool VarIsStr(object V) { return V is string || V is char; }

		/// <summary>Delphi variant type code of a value.</summary>
		public static int VarType(object V)
		{
			if (V == null) return varEmpty;
			if (V is DBNull) return varNull;
			if (V is Array) return varArray | VarTypeOf(V.GetType().GetElementType());
			return VarTypeOf(V.GetType());
		}
		static int VarTypeOf(Type T)
		{
			switch (Type.GetTypeCode(T))
			{
				case TypeCode.Int16: return varSmallint;
				case TypeCode.Int32: return varInteger;
				case TypeCode.Single: return varSingle;
				case TypeCode.Double: return varDouble;
				case TypeCode.Decimal: return varCurrency;
				case TypeCode.DateTime: return varDate;
				case TypeCode.Boolean: return varBoolean;
				case TypeCode.SByte: return varShortInt;
				case TypeCode.Byte: return varByte;
				case TypeCode.UInt16: return varWord;
				case TypeCode.UInt32: return varLongWord;
				case TypeCode.Int64: return varInt64;
				case TypeCode.UInt64: return varUInt64;
				case TypeCode.String: case TypeCode.Char: return varString;
				case TypeCode.DBNull: return varNull;
			}
			if (T == typeof(Elrevia.Delphi.Currency)) return varCurrency;
			if (T == typeof(Elrevia.Delphi.TDateTime)) return varDate;
			if (T == typeof(object)) return varVariant;
			return varObject;
		}
		static Type ElementType(int VarType)
		{
			switch (VarType & 0xFFF)
			{
				case varSmallint: return typeof(short);
				case varInteger: return typeof(int);
				case varSingle: return typeof(float);
				case varDouble: return typeof(double);
				case varCurrency: return typeof(decimal);
				case varDate: return typeof(DateTime);
				case varOleStr: case varString: return typeof(string);
				case varBoolean: return typeof(bool);
				case varShortInt: return typeof(sbyte);
				case varByte: return typeof(byte);
				case varWord: return typeof(ushort);
				case varLongWord: return typeof(uint);
				case varInt64: return typeof(long);
				default: return typeof(object);
			}
		}

		/// <summary>A variant array: Bounds holds low/high pairs per dimension.</summary>
		public static object VarArrayCreate(int[] Bounds, int VarType)
		{
			int Dims = Bounds.Length / 2;
			int[] Lengths = new int[Dims], Lows = new int[Dims];
			for (int I = 0; I < Dims; I++) { Lows[I] = Bounds[2 * I]; Lengths[I] = Bounds[2 * I + 1] - Bounds[2 * I] + 1; }
			Type E = ElementType(VarType);
			bool ZeroBased = Dims == 1 && Lows[0] == 0;
			return ZeroBased ? Array.CreateInstance(E, Lengths[0]) : Array.CreateInstance(E, Lengths, Lows);
		}
		public static object VarArrayOf(object[] Values) { return Values; }
		public static int VarArrayDimCount(object A) { return A is Array ? ((Array)A).Rank : 0; }
		public static int VarArrayLowBound(object A, int Dim) { return ((Array)A).GetLowerBound(Dim - 1); }
		public static int VarArrayHighBound(object A, int Dim) { return ((Array)A).GetUpperBound(Dim - 1); }
		public static void VarArrayPut(ref object A, object Data, int[] Indices) { ((Array)A).SetValue(Data, Indices); }
		public static object VarArrayGet(object A, int[] Indices) { return ((Array)A).GetValue(Indices); }
		public static string VarToStr(object V) { return V == null || V is DBNull ? "" : Convert.ToString(V); }
		public static string VarToStrDef(object V, string ADefault) { return V == null || V is DBNull ? ADefault : Convert.ToString(V); }
		public static void __initializer() { }
	}
}
