/*
 * Fills a list with registered application servers by ProgID. It first asks an ICatInformation
 * object for the classes in one category. If that object cannot be created, it walks the CLSID
 * registry keys and checks each for the same category. Both paths can filter entries on a registry
 * value named by RegCheck. A class whose ProgID cannot be resolved is listed as formatted
 * SInvalidRegistration text instead.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units {

public sealed class MConnect
{
/// <summary>
/// Set in the static constructor before the dependency units initialize.
/// </summary>
public static Guid IID_IUnknown;

static MConnect()
{
    IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

    Elrevia.Delphi.Units.System.__initializer();
    Windows.__initializer();
    ActiveX.__initializer();
    ComObj.__initializer();
    Variants.__initializer();
    SysUtils.__initializer();
    Classes.__initializer();
    Midas.__initializer();
    DBClient.__initializer();
    Provider.__initializer();
    Db.__initializer();
    DSIntf.__initializer();
    DBCommonTypes.__initializer();
    Registry.__initializer();
    MidConst.__initializer();

    MConnect.__initializer();
}

public static void GetMIDASAppServerList(TStringList List, String RegCheck)
{
    StringBuilder Buffer, RegBuffer;
    Int32 Index, hr, lpcbData;
    UInt32 fetched;
    IEnumGUID Enum;
    ICatInformation pCatRegister;
    Guid[] rgcatid;
    Object Unknown;
    IntPtr hk;
    String S;

    // The list is emptied first, so it holds only this call's results.
    List.Clear();
    lpcbData = 0;
    hr = ActiveX.CoCreateInstance(new Guid("0002E005-0000-0000-C000-000000000046"), null, 1, new Guid("0002E013-0000-0000-C000-000000000046"), out Unknown);
    pCatRegister = Unknown as ICatInformation;
    // A non-negative HRESULT means the COM object was created, and only then is pCatRegister used.
    if (hr >= 0)
    {
        rgcatid = new Guid[1];
        rgcatid[0] = new Guid("{13E85B3C-9508-11D2-AB63-00C04FA35CFA}");
        pCatRegister.EnumClassesOfCategories(1, rgcatid, 0, null, out Enum);
        // rgcatid[0] is reused as the buffer that receives each class ID. Next returns 0 while it
        // still delivers one, so the loop ends when the enumeration runs out.
        while (Enum.Next(1, out rgcatid[0], out fetched) == 0)
        {
            // With RegCheck set, a class is listed only if its CLSID key has a value named
            // RegCheck equal to "1". The "B" format gives the braced GUID form that registry key
            // names use.
            if (!String.IsNullOrEmpty(RegCheck))
            {
                S = "CLSID\\" + rgcatid[0].ToString("B") + "\\";
                if (ComObj.GetRegStringValue(S, RegCheck, 2147483648u) != "1")
                    continue;
            }
            try
            {
                S = ComObj.ClassIDToProgID(rgcatid[0]);
            }
            catch (System.Exception)
            {
                // A class whose ProgID lookup throws is still listed, as the formatted error text
                // that includes its class ID.
                S = SysUtils.Format(MidConst.SInvalidRegistration, new Object[] {rgcatid[0].ToString()});
            }
            List.Add(S);
        }
    }
    else if (Windows.RegOpenKey(new IntPtr(unchecked((int)0x80000000)), "CLSID", out hk) == 0)
    {
        try
        {
            Index = 0;
            Buffer = new StringBuilder(256);
            RegBuffer = new StringBuilder(256);
            // Index moves forward on every path, including each continue, so the loop reaches the
            // next subkey and stops when RegEnumKey returns non-zero.
            while (Windows.RegEnumKey(hk, (uint)Index, RegBuffer, (uint)(RegBuffer.Capacity)) == 0)
            {
                S = SysUtils.Format("%s\\Implemented Categories\\%s", new Object[] {RegBuffer.ToString(), "{13E85B3C-9508-11D2-AB63-00C04FA35CFA}"});
                // A non-zero result means this class has no subkey for the category, so it is
                // skipped.
                if (Windows.RegQueryValue(hk, S, null, ref lpcbData) != 0)
                {
                    Index++;
                    continue;
                }
                if (!String.IsNullOrEmpty(RegCheck))
                {
                    lpcbData = 256;
                    if (Windows.RegQueryValueEx(hk, RegCheck, IntPtr.Zero, IntPtr.Zero, Buffer, ref lpcbData) == 0)
                        S = Buffer.ToString();
                    else
                        S = "";
                    S = "CLSID\\" + RegBuffer.ToString() + "\\";
                    if (ComObj.GetRegStringValue(S, RegCheck, 2147483648u) != "1")
                    {
                        Index++;
                        continue;
                    }
                }
                try
                {
                    // Parsing the key name throws when the name is not a GUID. The catch below
                    // then puts the key name into the error text.
                    Guid CID = new Guid(RegBuffer.ToString());
                    S = ComObj.ClassIDToProgID(CID);
                }
                catch (System.Exception)
                {
                    S = SysUtils.Format(MidConst.SInvalidRegistration, new Object[] {RegBuffer.ToString()});
                }
                List.Add(S);
                Index++;
            }
        }
        finally
        {
            // The CLSID key is closed even if the enumeration throws.
            Windows.RegCloseKey(hk);
        }
    }
} // GetMIDASAppServerList

public static void __initializer()
{
}

private class UnitTypes
{
private TDispatchConnection TDispatchConnection;
private TCOMConnection TCOMConnection;
private TDCOMConnection TDCOMConnection;
private TSharedConnection TSharedConnection;
} // UnitTypes

} // MConnect

} // Elrevia.Vcl.Units
