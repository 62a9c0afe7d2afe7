/*
 * Declares a 16-byte overlay of an OLE variant value and four creator classes that each build one
 * COM object from a fixed class GUID, either locally or on a named machine. Each creator has
 * static helpers that forward the Self argument to TObjectHelper, and instance helpers that
 * forward the instance itself. Every type here runs ADOInt's class constructor in its own static
 * constructor, so ADOInt's static state is initialized whichever of these types is touched first.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	/// <summary>
	/// Explicit layout with Pack=1 and Size=16 fixes the struct at 16 bytes. It has a 2-byte type
	/// tag at offset 0, reserved fields filling offsets 2 to 7, and an 8-byte payload at offset 8
	/// that every value field shares.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack=1, Size=16)]
	[TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
	public struct TOleVarData
	{
		/// <summary>
		/// VT is the only record of which payload field holds the live value, and nothing in this
		/// struct checks it, so a reader must test VT before picking a field.
		/// </summary>
		[FieldOffset(0)]
		public short VT;
		[FieldOffset(2)]
		public short _Reserved1;
		[FieldOffset(4)]
		public int _Reserved2;
		/// <summary>
		/// Each value field from here on starts at offset 8, and they all overlap, so writing a
		/// narrow field changes only its own bytes. For example, after writing lVal, bytes 12 to 15
		/// keep their earlier contents, and reading int64Val returns a mix of the new four bytes
		/// and the old ones.
		/// </summary>
		[FieldOffset(8)]
		public byte bVal;
		[FieldOffset(8)]
		public short iVal;
		[FieldOffset(8)]
		public int lVal;
		[FieldOffset(8)]
		public float fltVal;
		/// <summary>
		/// dblVal, cyVal and vDate are declared as long, so they expose the raw eight payload bytes
		/// rather than a converted floating-point, currency or date value.
		/// </summary>
		[FieldOffset(8)]
		public long dblVal;
		[FieldOffset(8)]
		public WordBool vBool;
		[FieldOffset(8)]
		public long cyVal;
		[FieldOffset(8)]
		public long vDate;
		/// <summary>
		/// bStrVal and pArray are native pointers, so they fill all eight payload bytes in a 64-bit
		/// process but only the first four in a 32-bit one.
		/// </summary>
		[FieldOffset(8)]
		public IntPtr bStrVal;
		[FieldOffset(8)]
		public sbyte cVal;
		[FieldOffset(8)]
		public ushort uiVal;
		[FieldOffset(8)]
		public uint ulVal;
		[FieldOffset(8)]
		public int intVal;
		[FieldOffset(8)]
		public long int64Val;
		[FieldOffset(8)]
		public IntPtr pArray;
		/// <summary>
		/// Reserved1 and Reserved2 lie at offsets 0 and 8 as two longs, so together they span all
		/// 16 bytes and can copy or zero the whole variant in two assignments. Reserved1 overlaps
		/// VT and both reserved header fields.
		/// </summary>
		[FieldOffset(0)]
		public long Reserved1;
		[FieldOffset(8)]
		public long Reserved2;
		/// <summary>
		/// The runtime runs a type initializer at most once, so triggering ADOInt's from here and
		/// from each creator class below does not run it again.
		/// </summary>
		static TOleVarData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADOInt).TypeHandle);
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
	public partial class CoConnection
	{
		/// <summary>
		/// Passes the fixed class GUID to ComObj.CreateComObject and casts the result to
		/// _Connection. The cast throws InvalidCastException if the returned object does not
		/// implement that interface, and lets a null result through unchanged. Self is not read.
		/// </summary>
		[TMethodAttribute(4u)]
		public static _Connection _Create(CoConnection.ConnectionSelf Self)
		{
			_Connection result = (_Connection)ComObj.CreateComObject(new Guid("{00000514-0000-0010-8000-00AA006D2EA4}"));
			return result;
		}
		
		/// <summary>
		/// Uses the same GUID as _Create but goes through ComObj.CreateRemoteComObject with
		/// MachineName, so the object is requested from that machine. The cast behaves as in
		/// _Create.
		/// </summary>
		[TMethodAttribute(4u)]
		public static _Connection CreateRemote(CoConnection.ConnectionSelf Self, [In] string MachineName)
		{
			_Connection result = (_Connection)ComObj.CreateRemoteComObject(MachineName, new Guid("{00000514-0000-0010-8000-00AA006D2EA4}"));
			return result;
		}
		
		/// <summary>
		/// Free, ClassType, FieldAddress and Dispatch pass this to TObjectHelper, while the static
		/// helpers below pass Self instead. None of them adds logic of its own.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(CoConnection.ConnectionSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(CoConnection.ConnectionSelf Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(CoConnection.ConnectionSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(CoConnection.ConnectionSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(CoConnection.ConnectionSelf Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(CoConnection.ConnectionSelf Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(CoConnection.ConnectionSelf Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by ref, so TObjectHelper.Dispatch can replace the caller's object.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs ADOInt's type initializer before any static member of CoConnection, including
		/// _Create, is first used.
		/// </summary>
		static CoConnection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADOInt).TypeHandle);
		}
		
		/// <summary>
		/// The empty body creates no COM object, because _Create and CreateRemote are static and
		/// build one without any instance.
		/// </summary>
		public CoConnection()
		{
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
	public partial class CoCommand
	{
		/// <summary>
		/// Follows the same steps as CoConnection._Create, with the command class GUID and a cast
		/// to _Command, which throws if the created object lacks that interface.
		/// </summary>
		[TMethodAttribute(4u)]
		public static _Command _Create(CoCommand.CommandSelf Self)
		{
			_Command result = (_Command)ComObj.CreateComObject(new Guid("{00000507-0000-0010-8000-00AA006D2EA4}"));
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static _Command CreateRemote(CoCommand.CommandSelf Self, [In] string MachineName)
		{
			// MachineName goes unchanged to ComObj.CreateRemoteComObject, and the result gets the
			// same _Command cast as the local path.
			_Command result = (_Command)ComObj.CreateRemoteComObject(MachineName, new Guid("{00000507-0000-0010-8000-00AA006D2EA4}"));
			return result;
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
		
		[TMethodAttribute(4u)]
		public static string ClassName(CoCommand.CommandSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(CoCommand.CommandSelf Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(CoCommand.CommandSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(CoCommand.CommandSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(CoCommand.CommandSelf Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(CoCommand.CommandSelf Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(CoCommand.CommandSelf Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by ref here as well, so the callee's changes reach the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Initializes ADOInt first, as the other creator classes do.
		/// </summary>
		static CoCommand()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADOInt).TypeHandle);
		}
		
		public CoCommand()
		{
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
	public partial class CoRecordset
	{
		/// <summary>
		/// Creates the object from the recordset class GUID and casts it to _Recordset, and Self is
		/// not read. A result that lacks the interface makes the cast throw.
		/// </summary>
		[TMethodAttribute(4u)]
		public static _Recordset _Create(CoRecordset.RecordsetSelf Self)
		{
			_Recordset result = (_Recordset)ComObj.CreateComObject(new Guid("{00000535-0000-0010-8000-00AA006D2EA4}"));
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static _Recordset CreateRemote(CoRecordset.RecordsetSelf Self, [In] string MachineName)
		{
			// This is the remote counterpart of _Create above, with the same GUID and cast.
			_Recordset result = (_Recordset)ComObj.CreateRemoteComObject(MachineName, new Guid("{00000535-0000-0010-8000-00AA006D2EA4}"));
			return result;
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
		
		[TMethodAttribute(4u)]
		public static string ClassName(CoRecordset.RecordsetSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(CoRecordset.RecordsetSelf Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(CoRecordset.RecordsetSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(CoRecordset.RecordsetSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(CoRecordset.RecordsetSelf Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(CoRecordset.RecordsetSelf Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(CoRecordset.RecordsetSelf Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// The ref parameter lets TObjectHelper.Dispatch hand a changed Message back.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Ensures ADOInt's static state is ready before the recordset creator is used.
		/// </summary>
		static CoRecordset()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADOInt).TypeHandle);
		}
		
		public CoRecordset()
		{
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
	public partial class CoParameter
	{
		/// <summary>
		/// Creates the object from the parameter class GUID and casts it to _Parameter. A null
		/// result passes through, and an object without the interface throws.
		/// </summary>
		[TMethodAttribute(4u)]
		public static _Parameter _Create(CoParameter.ParameterSelf Self)
		{
			_Parameter result = (_Parameter)ComObj.CreateComObject(new Guid("{0000050B-0000-0010-8000-00AA006D2EA4}"));
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static _Parameter CreateRemote(CoParameter.ParameterSelf Self, [In] string MachineName)
		{
			// Sends MachineName to ComObj.CreateRemoteComObject with the same GUID as _Create.
			_Parameter result = (_Parameter)ComObj.CreateRemoteComObject(MachineName, new Guid("{0000050B-0000-0010-8000-00AA006D2EA4}"));
			return result;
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
		
		[TMethodAttribute(4u)]
		public static string ClassName(CoParameter.ParameterSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(CoParameter.ParameterSelf Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(CoParameter.ParameterSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(CoParameter.ParameterSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(CoParameter.ParameterSelf Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(CoParameter.ParameterSelf Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(CoParameter.ParameterSelf Self, MemberInfo ACode)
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
		/// Runs ADOInt's type initializer before the parameter creator is first used.
		/// </summary>
		static CoParameter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADOInt).TypeHandle);
		}
		
		/// <summary>
		/// Constructing an instance does not create a COM object, because only the static methods
		/// above do.
		/// </summary>
		public CoParameter()
		{
		}
	}
}
