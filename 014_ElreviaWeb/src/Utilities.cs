namespace Elrevia.Web
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Xml;

    /// <summary>helper class for retrieving known formats from DataReader.</summary>
    public class ReaderHelper : Object
    {
        /// <summary>Gets Data for Boolean Columns.</summary>
        /// <remarks>Accepts both actual Booleans and Strings as column types.</remarks>
        /// <param name="Reader">Contains the DataReader to extract information from.</param>
        /// <param name="Index">Contains the Column Index.</param>
        /// <returns>Return the boolean value contained within the column.</returns>
        public static bool GetBoolean(DbDataReader Reader, int Index)
        {
            // Converting rather than casting handles all the flavors of bool that come back
            // from different databases (Oracle for instance treats bools as strings!).
            Object LValue = Reader.GetValue(Index);
            // Strings must read "True" or "False" (case-insensitive, surrounding spaces allowed)
            // or a FormatException is thrown. Numbers give true when non-zero, and a DBNull column
            // throws InvalidCastException.
            bool LResult = Convert.ToBoolean(LValue);
            return LResult;
        }

        /// <summary>Gets Data for Guid Columns.</summary>
        /// <remarks>Accepts both actual Guids and Strings as column types and attempts to coerce into a Guid.</remarks>
        /// <param name="Reader">Contains the DataReader to extract information from.</param>
        /// <param name="Index">Contains the Column Index.</param>
        /// <returns>Return the Guid contained within the column.</returns>
        public static object GetGuid(DbDataReader Reader, int Index)
        {
            object result = Reader.GetValue(Index);
            // Only string values are converted. A Guid, DBNull or any other value is returned
            // exactly as read, which is why the return type is object.
            if (result is string)
            {
                // Malformed text throws FormatException. The usual Guid text layouts, with or
                // without braces and hyphens, are accepted.
                result = new Guid((string)result);
            }
            return result;
        }
    }

    /// <summary>Configuration Class.</summary>
    /// <remarks>Configuration Helper methods for Installing these providers.</remarks>
    public class ProviderConfiguration : Object
    {
        #region Automatic Configuration Method.

        /// <summary>Installs all providers.</summary>
        /// <remarks>
        /// Installs all appropriate entries for the pre-built Providers
        /// into the <c>Machine.Config</c> file.
        /// </remarks>
        public static void RegisterAllProvidersInMachineConfig()
        {
        }

        /// <summary>Removes all providers.</summary>
        /// <remarks>
        /// UnInstalls all appropriate entries for the pre-built Providers
        /// from the <c>Machine.Config</c> file.
        /// </remarks>
        public static void UnRegisterAllProvidersInMachineConfig()
        {
        }

        #endregion

        #region Programaticly accessable ASP.NET Administration based methods

        /// <summary>Installs Provider.</summary>
        /// <remarks>Registers all the providers with the ASP.NET Website Administration tool.</remarks>
        public static void AddASPNetWebAdminGroupedProviderEntry()
        {
            AspNetWebAdminHelper LHelper = new AspNetWebAdminHelper();
            try
            {
                // These arguments yield entries "AspNetAdoMembershipProvider" and
                // "AspNetAdoRoleProvider" under the group "AspNetAdoProvider". The returned bool
                // is discarded, so an existing group and a newly added one look the same to the
                // caller.
                LHelper.RegisterProviderGroup("AspNetAdoProvider",
                    "AspNetAdo");
            }
            catch (Exception)
            {
                // Registration failures are ignored.
            }
        }

        /// <summary>UnInstall Provider.</summary>
        /// <remarks>Unregisters all the providers with the ASP.NET Website Administration tool.</remarks>
        public static void RemoveASPNetWebAdminGroupedProviderEntry()
        {
            AspNetWebAdminHelper LHelper = new AspNetWebAdminHelper();
            try
            {
                // A missing group is not an error: UnregisterProviderGroup returns false and
                // leaves the file untouched.
                LHelper.UnregisterProviderGroup("AspNetAdoProvider");
            }
            catch (Exception)
            {
                // Removal failures are ignored.
            }
        }

        #endregion
    }

    /// <summary>Helper class for managing the GroupedProviders.xml file.</summary>
    /// <remarks>
    /// This class enables the installation and de-installation of <c>grouped providers</c>
    /// into the ASP.NET Web Administration tool.
    /// </remarks>
    public class AspNetWebAdminHelper : Object
    {
        internal const string SName = "name";

        internal const string SGroupedProvider = "GroupedProvider";

        internal const string SGroupedProviders = "GroupedProviders";

        internal const string SMembershipProvider = "MembershipProvider";

        internal const string SRoleProvider = "RoleProvider";

        /// <summary>
        /// Relative to the runtime directory. The trailing separator lets the file name be appended
        /// directly.
        /// </summary>
        internal const string SWebAdminDataDir =
            "ASP.NETWebAdminFiles" + "\\" + "App_Data" + "\\";

        internal const string SWebAdminGroupFileName = "GroupedProviders.xml";

        internal XmlDocument FXmlDoc;

        internal XmlElement FListNode;

        /// <summary>Fetch Installation Grouping File Name.</summary>
        /// <remarks>
        /// Gets the filename of the <c>GroupedProviders.xml</c> file and its fully qualified install
        /// location on the Web Server.
        /// </remarks>
        /// <returns>Returns the fully qualified file name including path.</returns>
        internal string GetGroupFileName()
        {
            // Gives "<runtime directory>\ASP.NETWebAdminFiles\App_Data\GroupedProviders.xml". The
            // file is loaded before any write, so it must already exist there.
            string result = Path.Combine(
                System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(),
                SWebAdminDataDir + SWebAdminGroupFileName);
            return result;
        }

        /// <summary>Get Group List.</summary>
        /// <remarks>Gets the List of Provider Groups from the <c>GroupedProviders.xml</c> file.</remarks>
        /// <returns>Returns the Element represeting the <c>GroupedProviders</c> element in the xml file.</returns>
        internal XmlElement GetGroupListNode()
        {
            // Cached per loaded document. OpenGroupFile clears it so a node from an earlier load
            // is never reused.
            if (this.FListNode == null)
            {
                // Searches descendants of the root element only, so the root element itself is
                // never matched.
                XmlNodeList LList = this.FXmlDoc.DocumentElement.GetElementsByTagName(SGroupedProviders);
                // Checked in debug builds only. In release builds the first of several matches is
                // used, and with no match the indexer yields null.
                System.Diagnostics.Debug.Assert(LList.Count == 1,
                    "Expected one and only one element called: GroupedProviders");
                this.FListNode = (XmlElement)LList[0];
            }
            XmlElement result = this.FListNode;
            return result;
        }

        /// <summary>Find a Group's Node Element by Name.</summary>
        /// <remarks>Fetches the Xml Element Node by its name.</remarks>
        /// <param name="GroupName">The name of the <c>GroupedProvider</c> element to find.</param>
        /// <returns>Returns the specific Element that correllates to the name passed/.</returns>
        protected internal XmlElement FindGroupNode(string GroupName)
        {
            XmlElement result = null;
            // GetElementsByTagName matches GroupedProvider elements at any depth, not only direct
            // children of the list element.
            XmlNodeList LList = this.GroupListNode.GetElementsByTagName(SGroupedProvider);
            foreach (XmlNode LListNode in LList)
            {
                // Every GroupedProvider must carry a name attribute, or this throws
                // NullReferenceException.
                string LListNodeName = LListNode.Attributes[SName].Value;
                // Ordinal, case-sensitive comparison; the first match in document order wins.
                if (LListNodeName.Equals(GroupName))
                {
                    result = (XmlElement)LListNode;
                    break;
                }
            }
            return result;
        }

        /// <summary>Open Grouping Document.</summary>
        /// <remarks>
        /// Simple helper to <c>open</c> and load into memory the <c>GroupedProviders.xml</c> file.
        /// </remarks>
        protected internal void OpenGroupFile()
        {
            // Reloading on every register or unregister picks up edits made to the file since the
            // previous call.
            this.FXmlDoc.Load(this.GroupFileName);
            // Cleared after the load, since the cached element belongs to the previously loaded
            // document.
            this.FListNode = null;
        }

        /// <summary>Save Grouping Document.</summary>
        /// <remarks>
        /// Simple helper to <c>save</c> and write the <c>GroupedProviders.xml</c> file to disk.
        /// </remarks>
        protected internal void SaveGroupFile()
        {
            // Overwrites the whole file with the in-memory document.
            this.FXmlDoc.Save(this.GroupFileName);
        }

        /// <summary>Insert a new Provider Group.</summary>
        /// <remarks>Adds a <c>GroupedProvider</c> element with its membership and role provider entries.</remarks>
        /// <param name="GroupName">The name of the new <c>GroupedProvider</c> element to add.</param>
        /// <param name="ProviderNamePrefix">The prefix for the Membership and Role Provider Name entries.</param>
        protected internal void AddGroupEntry(string GroupName, string ProviderNamePrefix)
        {
            // No duplicate check is made here; RegisterProviderGroup tests with FindGroupNode
            // first.
            XmlElement LGroup = this.FXmlDoc.CreateElement(SGroupedProvider);
            LGroup.SetAttribute(SName, GroupName);
            this.GroupListNode.AppendChild(LGroup);
            XmlElement LSubElement = this.FXmlDoc.CreateElement(SMembershipProvider);
            // With prefix "AspNetAdo" this gives "AspNetAdoMembershipProvider"; the role entry
            // below gives "AspNetAdoRoleProvider".
            LSubElement.SetAttribute(SName, ProviderNamePrefix + SMembershipProvider);
            LGroup.AppendChild(LSubElement);
            LSubElement = this.FXmlDoc.CreateElement(SRoleProvider);
            LSubElement.SetAttribute(SName, ProviderNamePrefix + SRoleProvider);
            LGroup.AppendChild(LSubElement);
        }

        /// <summary>Get Grouping Document Full Path.</summary>
        /// <remarks>
        /// Fetches the fully qualified <c>file and path</c> for the <c>GroupedProviders.xml</c> file.
        /// </remarks>
        protected internal string GroupFileName
        {
            get { string result = this.GetGroupFileName(); return result; }
        }

        /// <summary>Get List of Grouped Provider Element from the Document.</summary>
        /// <remarks>
        /// Fetches the Xml <c>element</c> that contains all of the group provider elements.
        /// </remarks>
        protected internal XmlElement GroupListNode
        {
            get { XmlElement result = this.GetGroupListNode(); return result; }
        }

        /// <summary>Constructor for Instance.</summary>
        /// <remarks>Sets the Instance up to handle the <c>WebAdmin</c> required operations.</remarks>
        public AspNetWebAdminHelper()
            : base()
        {
            this.FXmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // during Load.
            this.FXmlDoc.XmlResolver = null;
        }

        /// <summary>Registers Provider Grouping in ASP.NET Web adminsitrator tool.</summary>
        /// <remarks>
        /// <para>
        /// Inserts a new provider grouping so that it can appear in the ASP.NET Web admin tool.
        /// </para>
        /// <para>
        /// The Grouping Name is the <c>Friendly</c> name that appears in (Drop-Down List within) the
        /// <c>ASP.NET Web Admin</c> tool when selecting the provider.
        /// </para>
        /// </remarks>
        /// <param name="GroupName">The Name of the Provider Group.</param>
        /// <param name="ProviderNamePrefix">
        /// The prefix for the Membership and Role Provider Name entries.
        /// </param>
        public bool RegisterProviderGroup(string GroupName, string ProviderNamePrefix)
        {
            bool result = false;
            // Must load before searching, because FindGroupNode and GroupListNode read the
            // in-memory document.
            this.OpenGroupFile();
            // An existing group of the same name leaves the file unchanged and the method returns
            // false.
            if (this.FindGroupNode(GroupName) == null)
            {
                this.AddGroupEntry(GroupName, ProviderNamePrefix);
                this.SaveGroupFile();
                result = true;
            }
            return result;
        }

        /// <summary>Remove a Provider Grouping in ASP.NET Web adminsitrator tool.</summary>
        /// <remarks>
        /// <para>
        /// Removes the provider grouping so that it no longer appears in the ASP.NET Web admin tool.
        /// </para>
        /// <para>
        /// The Grouping Name is the <c>Friendly</c> name that appears in (Drop-Down List within) the
        /// <c>ASP.NET Web Admin</c> tool when selecting the provider.
        /// </para>
        /// </remarks>
        /// <param name="GroupName">The Name of the Provider Group to remove.</param>
        public bool UnregisterProviderGroup(string GroupName)
        {
            bool result = false;
            this.OpenGroupFile();
            XmlElement LGroupNode = this.FindGroupNode(GroupName);
            if (LGroupNode != null)
            {
                // RemoveChild accepts only a direct child of the list element; a match nested
                // deeper throws ArgumentException.
                this.GroupListNode.RemoveChild(LGroupNode);
                this.SaveGroupFile();
                result = true;
            }
            return result;
        }
    }

    /// <summary>Polymorph parameter Record.</summary>
    /// <remarks>Contains a current .NET SqlParameter Name, .NET Database Type and Parameter BLOB.</remarks>
    [StructLayout(LayoutKind.Auto)]
    public struct TParamInfo
    {
        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be
        /// marshalled to unmanaged code.
        /// </summary>
        public String ParamName;
        public DbType ParamType;
        public Object Value;

        /// <summary>Constructor for Instance of parameter details.</summary>
        /// <remarks>Sets a new instance of the structure with valid types and values.</remarks>
        /// <param name="AParamName">Name of Parameter.</param>
        /// <param name="AParamType">Type of Parameter.</param>
        /// <param name="AValue">Value of Parameter.</param>
        public /*constructor*/ TParamInfo(String AParamName, DbType AParamType, Object AValue)
        {
            // A struct constructor must assign every field before it returns.
            ParamName = AParamName;
            ParamType = AParamType;
            Value = AValue;
        }
    };
}
