// Replacement of the VCL unit Db (unit routines and globals), DBConsts (its messages) and DBPlatform (the
// unmanaged record and value buffers of Delphi for .NET's data sets).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>The Db unit's routines and globals.</summary>
	public sealed partial class Db
	{
		public static TLoginDialogExProc LoginDialogExProc;
		public static TRemoteLoginDialogProc RemoteLoginDialogProc;
		public static TScreenCursorProc ScreenCursorProc;
		/// <summary>The application object the data layer pumps messages through (Forms.Application when there is one).</summary>
		public static TDBApplication DBApplication = new TDBApplication();

		/// <summary>Raises EDatabaseError; with a named component its name leads the message ("Name: Message").</summary>
		public static void DatabaseError(string Message, Component Component = null)
		{
			string Name = Component == null ? "" : TComponentHelper.GetName(Component);
			if (!string.IsNullOrEmpty(Name))
				throw new EDatabaseError(string.Format("{0}: {1}", Name, Message));
			throw new EDatabaseError(Message);
		}

		public static void DatabaseErrorFmt(string Message, object[] Args, Component Component = null)
		{
			DatabaseError(SysUtils.Format(Message, Args), Component);
		}

		/// <summary>The field type of a variant type code (Variants.VarType).</summary>
		public static TFieldType VarTypeToDataType(int VarType)
		{
			if ((VarType & Variants.varArray) != 0) return TFieldType.ftBlob;
			switch (VarType & 0xFFF)
			{
				case Variants.varSmallint: case Variants.varShortInt: case Variants.varByte: return TFieldType.ftSmallint;
				case Variants.varInteger: return TFieldType.ftInteger;
				case Variants.varWord: return TFieldType.ftWord;
				case Variants.varLongWord: case Variants.varInt64: return TFieldType.ftLargeint;
				case Variants.varSingle: case Variants.varDouble: return TFieldType.ftFloat;
				case Variants.varCurrency: return TFieldType.ftBCD;
				case Variants.varDate: return TFieldType.ftDateTime;
				case Variants.varBoolean: return TFieldType.ftBoolean;
				case Variants.varOleStr: case Variants.varString: return TFieldType.ftWideString;
				case Variants.varVariant: return TFieldType.ftVariant;
				default: return TFieldType.ftUnknown;
			}
		}

		/// <summary>Returns the field name that starts at 1-based Pos in a ';'-separated list and moves Pos past it.</summary>
		public static string ExtractFieldName(string Fields, ref int Pos)
		{
			Fields = Fields ?? "";
			int I = Pos;
			while (I <= Fields.Length && Fields[I - 1] != ';') I++;
			string Result = Fields.Substring(Pos - 1, I - Pos).Trim();
			if (I <= Fields.Length && Fields[I - 1] == ';') I++;
			Pos = I;
			return Result;
		}
	}

	/// <summary>Stands for the Forms application the Db unit reaches through DBApplication.</summary>
	public partial class TDBApplication
	{
		public virtual void ProcessMessages() { System.Windows.Forms.Application.DoEvents(); }
	}

	/// <summary>The DBConsts unit's resource strings.</summary>
	public sealed partial class DBConsts
	{
		public const string SDataSetClosed = "Cannot perform this operation on a closed dataset";
		public const string SDataSetOpen = "Cannot perform this operation on an open dataset";
		public const string SDataSetEmpty = "Cannot perform this operation on an empty dataset";
		public const string SDataSetReadOnly = "Cannot modify a read-only dataset";
		public const string SDataSetUnidirectional = "Operation not allowed on a unidirectional dataset";
		public const string SNotEditing = "Dataset not in edit or insert mode";
		public const string SFieldNotFound = "Field '%s' not found";
		public const string SFieldTypeMismatch = "Type mismatch for field '%s', expecting: %s actual: %s";
		public const string SFieldReadOnly = "Field '%s' cannot be modified";
		public const string SFieldRequired = "Field '%s' must have a value";
		public const string SFieldValueError = "Invalid value for field '%s'";
		public const string SFieldAccessError = "Cannot access field '%s' as type %s";
		public const string SDuplicateFieldName = "Duplicate field name '%s'";
		public const string SDataSetMissing = "Field '%s' has no dataset";
		public const string SParameterNotFound = "Parameter '%s' not found";
		public const string SInvalidFieldSize = "Invalid field size";
		public const string SBadFieldType = "Field '%s' is of an unsupported type";
		public const string SCircularDataLink = "Circular datalinks are not allowed";
		public const string SFileNameBlank = "FileName property cannot be blank";
		public const string SNoDataSet = "No dataset association";
		public const string SNotConnected = "Connection not active";
		public const string SInvalidIntegerValue = "'%s' is not a valid integer value for field '%s'";
		public const string SInvalidFloatValue = "'%s' is not a valid floating point value for field '%s'";
		public const string SInvalidBoolValue = "'%s' is not a valid boolean value for field '%s'";
		public const string SNotABoolean = "'%s' is not a valid boolean value";
		public const string SFieldIndexError = "Field index out of range";
		public const string SIndexNotFound = "Index '%s' not found";
		public const string SNoFieldIndexes = "No index currently active";
		public const string SFieldNameMissing = "Field name missing";
		public const string SBookmarkNotFound = "Bookmark not found";
		public const string SRecordNotFound = "Record not found";
		public const string SDataSetRecordNotFound = "Record not found";
		public const string SDataSourceChange = "DataSource cannot be changed";
		public const string SNoFieldDef = "Field definition not found";
		public const string SUnknownFieldType = "Field '%s' is of an unknown type";
		public const string SLookupInfoError = "Lookup information for field '%s' is incomplete";
		public const string SDataSetOpenInvalid = "Cannot perform this operation on an open dataset";
	}
}

namespace Elrevia.Vcl
{
	/// <summary>DBPlatform: copying between managed arrays and the unmanaged value and record buffers.</summary>
	public sealed partial class DBPlatform
	{
		public static partial class TPlatformValueBuffer
		{
			public static IntPtr CreateValueBuffer(int Size) { IntPtr P = Marshal.AllocHGlobal(global::System.Math.Max(Size, 1)); Fill(P, 0, global::System.Math.Max(Size, 1)); return P; }
			public static void Free(IntPtr Buffer) { if (Buffer != IntPtr.Zero) Marshal.FreeHGlobal(Buffer); }
			public static void Copy(byte[] Source, int StartIndex, IntPtr Dest, int Length) { if (Length > 0) Marshal.Copy(Source, StartIndex, Dest, Length); }
			public static void Copy(IntPtr Source, byte[] Dest, int StartIndex, int Length) { if (Length > 0) Marshal.Copy(Source, Dest, StartIndex, Length); }
			/// <summary>Writes a .NET value into Buffer in the native layout of the field (false for null).</summary>
			public static bool PutValue(TField Field, object Value, IntPtr Buffer)
			{
				if (Value == null || Value is DBNull) return false;
				if (Buffer == IntPtr.Zero) return true;
				byte[] B = Field.WriteNative(Value);
				Marshal.Copy(B, 0, Buffer, B.Length);
				return true;
			}
			internal static void Fill(IntPtr P, byte B, int Length) { for (int I = 0; I < Length; I++) Marshal.WriteByte(P, I, B); }
		}

		public static partial class TPlatformRecordBuffer
		{
			public static IntPtr CreateRecordBuffer(int Size) { return TPlatformValueBuffer.CreateValueBuffer(Size); }
			public static void Free(IntPtr Buffer) { TPlatformValueBuffer.Free(Buffer); }
			public static void Copy(IntPtr Dest, byte[] Source, int StartIndex, int Length) { if (Length > 0 && Dest != IntPtr.Zero) Marshal.Copy(Source, StartIndex, Dest, Length); }
			public static void Copy(byte[] Dest, IntPtr Source, int StartIndex, int Length) { if (Length > 0) Marshal.Copy(Source, Dest, StartIndex, Length); }
			public static void FillChar(IntPtr Buffer, int Length, byte Value) { TPlatformValueBuffer.Fill(Buffer, Value, Length); }
		}

		public static partial class TPlatformField
		{
			public static string AsWideString(TField Field) { return Field.AsWideString; }
		}

		public static partial class TPlatformPSResult
		{
			public static void SetPSResult(ref object PSResult, object DataSet) { PSResult = DataSet; }
		}
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The DBByteBuffer unit: a growable byte buffer values are written into.</summary>
	public sealed partial class DBByteBuffer
	{
		public partial class TDBByteBuffer
		{
			internal byte[] FBytes;
			public TDBByteBuffer(int Size) { FBytes = new byte[global::System.Math.Max(Size, 0)]; }
			public byte[] GetBytes() { return FBytes; }
			public void SetBytes(byte[] Value) { FBytes = Value ?? new byte[0]; }
			public int Length { get { return FBytes.Length; } }
			public void Free() { }
		}
	}
}
