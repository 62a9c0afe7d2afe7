/*
 * Holds resource keys for the XML DOM error messages, a process-wide registry of DOM vendors, and
 * helpers that split a qualified node name at its first colon. XmlDom's static constructor runs
 * the class constructors of the units it depends on, including XmlConst, registers Finalization
 * with the system unit's finalizers and then calls Initialization. DOMVendorList creates the
 * shared vendor list on first use, Finalization releases it, and DOMVendorNotSupported turns the
 * SDOMNotSupported resource into a DOMException.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Each constant is a resource key in "unit:name" form that is passed to LoadResourceString,
	/// not the message text itself.
	/// </summary>
	public sealed class XmlConst
	{
		[TResourceKeyString]
		public const string SDuplicateRegistration = @"Elrevia.Vcl.XmlConst:SDuplicateRegistration";
		[TResourceKeyString]
		public const string SDOMNotSupported = @"Elrevia.Vcl.XmlConst:SDOMNotSupported";
		[TResourceKeyString]
		public const string SNodeExpected = @"Elrevia.Vcl.XmlConst:SNodeExpected";

		static XmlConst()
		{
			RuntimeHelpers.RunClassConstructor(typeof (XmlConst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialization();
		}

		public static void Initialization()
		{
		}
	}

	public sealed class XmlDom
	{
		public static TDOMVendorList DOMVendors;

		static XmlDom()
		{
			RuntimeHelpers.RunClassConstructor(typeof (XmlDom).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ClrXmlDom).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalizer(new _FinalizeHandler(Finalization));
			Initialization();
		}

		/// <summary>
		/// Pos is 1-based, so Substring(C) starts just past the colon: for "xs:element" Pos gives 3
		/// and the result is "element". A name without a colon comes back unchanged.
		/// </summary>
		public static string ExtractLocalName([In] string AName)
		{
			int @C = Elrevia.Delphi.Units.System.Pos(@":", AName);
			string Result;
			if (@C > 0)
			{
				Result = AName.Substring(@C);
			}
			else
			{
				Result = AName;
			}
			return Result;
		}

		/// <summary>
		/// Returns the namespace prefix from a qualified node name</summary>
		/// <remarks>
		/// The function returns an empty string if there's no prefix in AName. Usually AName will be in the form
		/// prefix:localname. This function is used by the framework to get the namespace-prefix from a qualified node name</remarks>
		public static string ExtractPrefix([In] string AName)
		{
			int @C = Elrevia.Delphi.Units.System.Pos(@":", AName);
			string Result;
			if (@C > 0)
			{
				// 1 - 1 is the 0-based start; for "xs:element" C is 3, so the prefix is the first
				// 2 characters, "xs".
				Result = AName.Substring(1 - 1, @C - 1);
			}
			else
			{
				Result = @"";
			}
			return Result;
		}

		/// <summary>
		/// Creates the shared list on first call, so a vendor can register before anything else has
		/// touched DOMVendors.
		/// </summary>
		internal static TDOMVendorList DOMVendorList()
		{
			if (DOMVendors == null)
			{
				DOMVendors = new TDOMVendorList();
			}
			TDOMVendorList Result = DOMVendors;
			return Result;
		}

		public static void RegisterDOMVendor([In] TDOMVendor Vendor)
		{
			DOMVendorList().Add(Vendor);
		}

		public static void UnRegisterDOMVendor([In] TDOMVendor Vendor)
		{
			// Testing the field instead of calling DOMVendorList means unregistering never creates
			// an empty list just to remove from it.
			if (DOMVendors != null)
			{
				DOMVendorList().Remove(Vendor);
			}
		}

		public static void DOMVendorNotSupported([In] string PropOrMethod, [In] string VendorName)
		{
			// The PropOrMethod and VendorName arguments fill the placeholders of the
			// SDOMNotSupported resource, and the exception carries NOT_SUPPORTED_ERR.
			throw DOMException.CreateFmt(DOMException.DOMExceptionCode.NOT_SUPPORTED_ERR, Elrevia.Delphi.Units.System.LoadResourceString(typeof(XmlConst), "Elrevia.Vcl.XmlConst:SDOMNotSupported"), new object[] {PropOrMethod, VendorName});
		}

		public static void Finalization()
		{
			// A C# ref argument must match its parameter type exactly, so the list goes through an
			// object local for FreeAndNil and the local is written back to the field afterwards.
			object @Obj = DOMVendors;
			SysUtils.FreeAndNil(ref @Obj);
			DOMVendors = @Obj as TDOMVendorList;
		}

		public static void Initialization()
		{
		}
	}
}
