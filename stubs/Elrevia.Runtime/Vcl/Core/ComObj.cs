// Replacement of the VCL unit ComObj (CreateComObject, CreateRemoteComObject, ProgIDToClassID, ClassIDToProgID,
// GetRegStringValue, OleCheck, DispatchInvokeError) and of the ActiveX COM types the DataSnap connections name.
// There is no COM on this machine: the class registry is a plain stand-in over the loaded assemblies. A class is
// a COM class when it is [ComVisible(true)] with a [Guid]; its ProgID is its [ProgId] (else its full name, as
// regasm registers it); a class that implements IAppServer is in the MIDAS application-server category. Creation
// runs the class's default constructor in this process (a remote machine name is accepted and served here).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Sequential)]
	public partial struct tagDISPPARAMS
	{
		public IntPtr rgvarg;
		public IntPtr rgdispidNamedArgs;
		public int cArgs;
		public int cNamedArgs;
	}

	[StructLayout(LayoutKind.Sequential)]
	public partial struct tagEXCEPINFO
	{
		public short wCode;
		public short wReserved;
		[MarshalAs(UnmanagedType.BStr)] public string bstrSource;
		[MarshalAs(UnmanagedType.BStr)] public string bstrDescription;
		[MarshalAs(UnmanagedType.BStr)] public string bstrHelpFile;
		public int dwHelpContext;
		public IntPtr pvReserved;
		public IntPtr pfnDeferredFillIn;
		public int scode;
	}

	/// <summary>The Automation interface: names to dispatch ids, and late-bound calls.</summary>
	public partial interface IDispatch
	{
		int GetIDsOfNames(Guid riid, ref string Names, int cNames, int lcid, out int DispId);
		int Invoke(int DispId, Guid riid, int lcid, short wFlags, ref tagDISPPARAMS Params, out object VarResult, out tagEXCEPINFO ExcepInfo, IntPtr ArgErr);
	}

	public partial interface ISupportErrorInfo
	{
		[return: HRESULT]
		int InterfaceSupportsErrorInfo(Guid iid);
	}

	public partial interface IEnumGUID
	{
		int Next(int celt, out Guid rgelt, out uint pceltFetched);
	}

	public partial interface ICatInformation
	{
		int EnumClassesOfCategories(int cImplemented, Guid[] rgcatidImpl, int cRequired, Guid[] rgcatidReq, out IEnumGUID ppenumClsid);
	}

	/// <summary>Marks a method result as an HRESULT.</summary>
	[AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
	public partial class HRESULTAttribute : Attribute { }

	public partial class EOleSysError : Exception
	{
		public int ErrorCode;
		public EOleSysError(string Message, int AErrorCode) : base(Message) { ErrorCode = AErrorCode; HResult = AErrorCode; }
	}

	public partial class EOleException : EOleSysError
	{
		public string Source_;
		public EOleException(string Message, int AErrorCode, string ASource) : base(Message, AErrorCode) { Source_ = ASource; }
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class ComObj
	{
		public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
		public const int CO_E_CLASSSTRING = unchecked((int)0x800401F3);
		public const int DISP_E_UNKNOWNNAME = unchecked((int)0x80020006);
		/// <summary>CATID_MIDASAppServer, the category of DataSnap application servers.</summary>
		public static readonly Guid CATID_MIDASAppServer = new Guid("13E85B3C-9508-11D2-AB63-00C04FA35CFA");

		public static void __initializer() { }

		/// <summary>The COM classes of the loaded assemblies (see the file comment).</summary>
		public static List<Type> RegisteredClasses()
		{
			List<Type> Result = new List<Type>();
			foreach (Assembly A in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (A.IsDynamic) continue;
				Type[] Types;
				try { Types = A.GetTypes(); }
				catch (ReflectionTypeLoadException E) { Types = E.Types; }
				foreach (Type T in Types)
				{
					if (T == null || !T.IsClass || T.IsAbstract || T.GetConstructor(Type.EmptyTypes) == null) continue;
					object[] Visible = T.GetCustomAttributes(typeof(ComVisibleAttribute), false);
					if (Visible.Length == 0 || !((ComVisibleAttribute)Visible[0]).Value) continue;
					if (T.GetCustomAttributes(typeof(GuidAttribute), false).Length == 0) continue;
					Result.Add(T);
				}
			}
			return Result;
		}

		public static string ProgIDOf(Type T)
		{
			object[] P = T.GetCustomAttributes(typeof(ProgIdAttribute), false);
			return P.Length > 0 ? ((ProgIdAttribute)P[0]).Value : T.FullName;
		}

		static Type FindClass(Guid ClassID)
		{
			foreach (Type T in RegisteredClasses())
				if (T.GUID == ClassID)
					return T;
			return null;
		}

		public static Guid ProgIDToClassID(string ProgID)
		{
			foreach (Type T in RegisteredClasses())
				if (string.Equals(ProgIDOf(T), ProgID, StringComparison.OrdinalIgnoreCase))
					return T.GUID;
			OleCheck(CO_E_CLASSSTRING);
			return Guid.Empty;
		}

		public static string ClassIDToProgID(Guid ClassID)
		{
			Type T = FindClass(ClassID);
			if (T == null)
				OleCheck(REGDB_E_CLASSNOTREG);
			return ProgIDOf(T);
		}

		/// <summary>CoCreateInstance stand-in: a new instance of the class with that CLSID.</summary>
		public static object CreateComObject(Guid ClassID)
		{
			Type T = FindClass(ClassID);
			if (T == null)
				OleCheck(REGDB_E_CLASSNOTREG);
			return Activator.CreateInstance(T);
		}

		/// <summary>DCOM creation on MachineName: the class is served by this process.</summary>
		public static object CreateRemoteComObject(string MachineName, Guid ClassID)
		{
			return CreateComObject(ClassID);
		}

		/// <summary>A registry value under HKEY_CLASSES_ROOT\Key: the registry holds none of the stand-in classes'
		/// extra values, so this is "" for every key.</summary>
		public static string GetRegStringValue(string Key, string ValueName, uint RootKey)
		{
			return "";
		}

		public static void OleError(int ErrorCode)
		{
			throw new EOleSysError(new System.ComponentModel.Win32Exception(ErrorCode).Message, ErrorCode);
		}

		public static void OleCheck(int Result)
		{
			if (Result < 0)
				OleError(Result);
		}

		public static void DispatchInvokeError(int Status, tagEXCEPINFO ExcepInfo)
		{
			if (Status == unchecked((int)0x80020009))
				throw new EOleException(ExcepInfo.bstrDescription, ExcepInfo.scode, ExcepInfo.bstrSource);
			OleError(Status);
		}
	}

	/// <summary>The component category manager of the stand-in: lists the classes of a category.</summary>
	public partial class TComponentCategoriesStandIn : ICatInformation
	{
		sealed class GuidEnum : IEnumGUID
		{
			readonly List<Guid> FItems;
			int FIndex;
			public GuidEnum(List<Guid> Items) { FItems = Items; }
			public int Next(int celt, out Guid rgelt, out uint pceltFetched)
			{
				rgelt = Guid.Empty;
				pceltFetched = 0;
				if (FIndex >= FItems.Count)
					return 1;
				rgelt = FItems[FIndex++];
				pceltFetched = 1;
				return 0;
			}
		}

		public int EnumClassesOfCategories(int cImplemented, Guid[] rgcatidImpl, int cRequired, Guid[] rgcatidReq, out IEnumGUID ppenumClsid)
		{
			List<Guid> Found = new List<Guid>();
			bool AppServers = false;
			for (int i = 0; i < cImplemented; i++)
				AppServers |= rgcatidImpl[i] == ComObj.CATID_MIDASAppServer;
			if (AppServers)
				foreach (Type T in ComObj.RegisteredClasses())
					if (typeof(IAppServer).IsAssignableFrom(T))
						Found.Add(T.GUID);
			ppenumClsid = new GuidEnum(Found);
			return 0;
		}
	}

	/// <summary>The COM creation calls of ole32 over the stand-in registry (HRESULT results, no exceptions).</summary>
	public static partial class COMStandIn
	{
		static readonly Guid CLSID_StdComponentCategoriesMgr = new Guid("0002E005-0000-0000-C000-000000000046");

		public static int CoCreateInstance(Guid clsid, object unkOuter, int dwClsContext, Guid iid, out object pv)
		{
			pv = null;
			try
			{
				pv = clsid == CLSID_StdComponentCategoriesMgr ? new TComponentCategoriesStandIn() : ComObj.CreateComObject(clsid);
				return 0;
			}
			catch (EOleSysError E)
			{
				return E.ErrorCode;
			}
		}

		public static int CLSIDFromProgID(IntPtr pszProgID, out Guid clsid)
		{
			clsid = Guid.Empty;
			try
			{
				clsid = ComObj.ProgIDToClassID(Marshal.PtrToStringUni(pszProgID));
				return 0;
			}
			catch (EOleSysError E)
			{
				return E.ErrorCode;
			}
		}

		/// <summary>The ProgID is returned in task memory, which the caller frees with FreeCoTaskMem.</summary>
		public static int ProgIDFromCLSID(Guid clsid, out IntPtr pszProgID)
		{
			pszProgID = IntPtr.Zero;
			try
			{
				pszProgID = Marshal.StringToCoTaskMemUni(ComObj.ClassIDToProgID(clsid));
				return 0;
			}
			catch (EOleSysError E)
			{
				return E.ErrorCode;
			}
		}

		public static bool IsEqualGUID(Guid guid1, Guid guid2)
		{
			return guid1 == guid2;
		}
	}
}

namespace Elrevia.Vcl
{
	/// <summary>Marks an object parameter, result or property as a Delphi OleVariant.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class OleVariantAttribute : Attribute { }
}
