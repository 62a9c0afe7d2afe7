// The DBConnAdmin unit that SqlExpr calls (GetConnectionAdmin): the connection administration over the
// dbExpress connection and driver files (dbxconnections.ini, dbxdrivers.ini), reading only.
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    public sealed partial class DBConnAdmin
    {
        public static IConnectionAdmin GetConnectionAdmin()
        {
            return new TConnectionAdmin();
        }
    }

    /// <summary>IConnectionAdmin over the two ini files; writing is not provided.</summary>
    internal partial class TConnectionAdmin : IConnectionAdmin
    {
        static TMemIniFile Drivers() { return new TMemIniFile(SqlExpr.GetDriverRegistryFile(false)); }
        static TMemIniFile Connections() { return new TMemIniFile(SqlExpr.GetConnectionRegistryFile(false)); }

        static int ReadSection(TMemIniFile Ini, string Section, TStrings List)
        {
            Ini.ReadSectionValues(Section, List);
            return List.Count;
        }

        /// <summary>The names of the [Installed Drivers] (or [Connections]) section, or every section.</summary>
        static int SectionNames(TMemIniFile Ini, string Section, TStrings List)
        {
            TStringList Values = new TStringList();
            Ini.ReadSectionValues(Section, Values);
            List.BeginUpdate();
            try
            {
                List.Clear();
                for (int I = 0; I < Values.Count; I++) List.Add(Values.get_Names(I));
            }
            finally { List.EndUpdate(); }
            return List.Count;
        }

        public int GetDriverNames(TStrings List) { return SectionNames(Drivers(), "Installed Drivers", List); }
        public int GetDriverParams(string DriverName, TStrings Params) { return ReadSection(Drivers(), DriverName, Params); }
        public void GetDriverLibNames(string DriverName, ref string LibraryName, ref string VendorLibrary)
        {
            LibraryName = SqlExpr.GetProfileString(DriverName, "LibraryName", SqlExpr.GetDriverRegistryFile(false));
            VendorLibrary = SqlExpr.GetProfileString(DriverName, "VendorLib", SqlExpr.GetDriverRegistryFile(false));
        }
        public int GetConnectionNames(TStrings List, string DriverName) { return SectionNames(Connections(), "Connections", List); }
        public int GetConnectionParams(string ConnectionName, TStrings Params) { return ReadSection(Connections(), ConnectionName, Params); }
        public void GetConnectionParamValues(string ParamName, TStrings Values) { Values.Clear(); }
        public void AddConnection(string ConnectionName, string DriverName) { throw new NotSupportedException("Connection files are read only"); }
        public void DeleteConnection(string ConnectionName) { throw new NotSupportedException("Connection files are read only"); }
        public void ModifyConnection(string ConnectionName, TStrings Params) { throw new NotSupportedException("Connection files are read only"); }
        public void RenameConnection(string OldName, string NewName) { throw new NotSupportedException("Connection files are read only"); }
        public void ModifyDriverParams(string DriverName, TStrings Params) { throw new NotSupportedException("Connection files are read only"); }
    }
}
