/*
 * Declares the constants and native entry points of ibxml.dll that fetch query rows as XML. Each
 * of the three imports takes a status pointer, a statement handle, a descriptor version and a
 * descriptor pointer, plus a Tib_xmlda record passed by reference so the native side can update
 * it. The buffered variant also takes a caller-supplied buffer and its size. The static
 * constructor makes the class constructors of the dependent units run first, and RunStaticInit
 * does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units {
    /// <summary>IBXMLHeader - native declarations for ibxml.dll.</summary>
    public sealed class IBXMLHeader {
        /// <summary>
        /// Each flag is a distinct power of two, so they combine with OR. For example, 1 | 4 = 5
        /// sets both the attribute and the no-header flags.
        /// </summary>
        public const byte XMLDA_ATTRIBUTE_FLAG = 1;
        public const byte XMLDA_DISPLAY_NULL_FLAG = 2;
        public const byte XMLDA_NO_HEADER_FLAG = 4;
        public const byte MAXCHARSET_LENGTH = 32;
        public const byte SHORT_LEN = 7;
        public const byte LONG_LEN = 12;
        public const byte INT64_LEN = 21;
        public const byte QUAD_LEN = 19;
        public const byte FLOAT_LEN = 14;
        public const byte DOUBLE_LEN = 23;
        public const byte DATE_LEN = 11;
        public const byte DATETIME_LEN = 25;
        public const byte TIME_ONLY_LEN = 13;
        public const byte DATE_ONLY_LEN = 11;
        public const byte UNKNOWN_LEN = 20;

        public const sbyte ERR_NOT_ENOUGH_MEMORY = -1;
        public const sbyte ERR_BUFFERSIZE_NOT_ENOUGH = -2;

        public const string IBXML_DLL = "ibxml.dll";

        /// <summary>
        /// SetLastError = true lets the Win32 error code left by the call be read afterwards with
        /// Marshal.GetLastWin32Error. CharSet.Auto changes nothing here because none of these
        /// imports passes a string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ibxml.dll", EntryPoint = "isc_dsql_xml_fetch", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int _isc_dsql_xml_fetch(System.IntPtr status, System.IntPtr stmt, ushort da_version, System.IntPtr sqlda, ref Tib_xmlda ib_xmlda);

        [System.Runtime.InteropServices.DllImport("ibxml.dll", EntryPoint = "isc_dsql_xml_fetch_all", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int _isc_dsql_xml_fetch_all(System.IntPtr status, System.IntPtr stmt, ushort da_version, System.IntPtr sqlda, ref Tib_xmlda ib_xmlda);

        /// <summary>
        /// The buffer is unmanaged memory that the caller allocates and must keep valid for the
        /// whole call. buffer_size tells the native code how much room it has.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ibxml.dll", EntryPoint = "isc_dsql_xml_buffer_fetch", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int _isc_dsql_xml_buffer_fetch(System.IntPtr status, System.IntPtr stmt, System.IntPtr buffer, int buffer_size, ushort da_version, System.IntPtr sqlda, ref Tib_xmlda ib_xmlda);

        static IBXMLHeader() {
            RuntimeHelpers.RunClassConstructor(typeof(IBXMLHeader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBExternals).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IBHeader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);

            RunStaticInit();
        }

        public static void RunStaticInit() { }
    }
}
