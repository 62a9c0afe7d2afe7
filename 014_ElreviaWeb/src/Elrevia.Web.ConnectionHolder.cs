/*
 * Wraps one provider DbConnection built through DbProviderFactories from ConnectionStringSettings.
 * Before the provider sees the connection string, the constructor moves the ASP.NET-only keys into
 * a property bag, and cacheConnection=false turns caching off. Open opens the connection once and
 * registers the holder with ConnectionHelper. Properties lazily adds quote characters, the
 * parameter marker format and GUID/bool support, read from the open connection, the provider's
 * schema and the aspnet_Membership table.
 */
#pragma warning disable 109
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.Web;
using System.Web.Hosting;
using System.Data;
using System.Security.Permissions;
using System.Security;
using System.Configuration.Provider;
using System.Reflection;
using System.ComponentModel.Design;
using Elrevia.Delphi;

namespace Elrevia.Web
{
	[TUnitName("Elrevia.Web.Utilities")]
	public partial class ConnectionHolder : System.ICloneable, System.IDisposable
	{
		private bool FOpened;
		private bool FCacheConnection;
		private bool FPropertiesInitialized;
		private DbConnection FConnection;
		private ConnectionStringSettings FConnectionSettings;
		private NameValueCollection FProperties;
		protected internal bool Disposed_;
		/// <summary>
		/// Carries the builder and a changed-flag through the removal helper by ref, so several
		/// removals share one builder.
		/// </summary>
		private struct ConnectionStringData
		{
			public bool ConnectionStringModified;
			public DbConnectionStringBuilder ConnectionStringBuilder;
		}
		/// <summary>
		/// The flag is set only after initialization succeeds, so a failed attempt is retried on
		/// the next read. The steps query the connection, so it must already be open.
		/// </summary>
		private NameValueCollection GetProperties()
		{
			if (!FPropertiesInitialized)
			{
				InitializeConnectionProperties();
				FPropertiesInitialized = true;
			}
			NameValueCollection Result = FProperties;
			return Result;
		}
		/// <summary>
		/// Runs in this order; each step writes its own keys into FProperties.
		/// </summary>
		private void InitializeConnectionProperties()
		{
			InitializeDatabaseSpecificProps(this);
			InitializeParameterMarkerFormat(this);
			InitializeGuidAndBoolSupport(this);
		}
		/// <summary>
		/// Builds from FConnectionSettings rather than the argument, and returns the argument
		/// unchanged when none of the keys were present. Example: with cacheConnection=false, the
		/// key is copied to FProperties, removed from the string, and FCacheConnection becomes
		/// false. A value that is not true or false makes Convert.ToBoolean throw FormatException.
		/// </summary>
		private string RemoveAspNetConnectionProperties([In] string connectionString)
		{
			ConnectionStringData LConnectionStringData;
			LConnectionStringData.ConnectionStringModified = false;
			LConnectionStringData.ConnectionStringBuilder = new DbConnectionStringBuilder();
			LConnectionStringData.ConnectionStringBuilder.ConnectionString = FConnectionSettings.ConnectionString;
			RemovePropertyFromConnectionString(this, ref LConnectionStringData, "useStoredProcedures");
			RemovePropertyFromConnectionString(this, ref LConnectionStringData, "storedProcedurePrefix");
			RemovePropertyFromConnectionString(this, ref LConnectionStringData, "schemaVersionOverride");
			RemovePropertyFromConnectionString(this, ref LConnectionStringData, "cacheConnection");
			string TempVal = FProperties["cacheConnection"];
			if (!string.IsNullOrEmpty(TempVal) && !Convert.ToBoolean(TempVal))
			{
				FCacheConnection = false;
			}
			string Result;
			if (LConnectionStringData.ConnectionStringModified)
			{
				Result = LConnectionStringData.ConnectionStringBuilder.ConnectionString;
			}
			else
			{
				Result = connectionString;
			}
			return Result;
		}
		/// <summary>
		/// FCacheConnection is set to true before the string is cleaned because cleaning may switch
		/// it off. An ArgumentException from an unknown provider name or a rejected connection
		/// string is rethrown with the provider's name in the message and the original as the inner
		/// exception.
		/// </summary>
		public ConnectionHolder(ConnectionStringSettings connectionSettings)
		{
			try
			{
				FProperties = new NameValueCollection();
				FConnectionSettings = connectionSettings;
				DbProviderFactory LFactory;
				LFactory = DbProviderFactories.GetFactory(connectionSettings.ProviderName);
				FConnection = LFactory.CreateConnection();
				FCacheConnection = true;
				FConnection.ConnectionString = RemoveAspNetConnectionProperties(FConnectionSettings.ConnectionString);
				FPropertiesInitialized = false;
			}
			catch (ArgumentException E)
			{
				ArgumentException LingException = E;
				string LConnectionErrorMessage = SR.GetString(SR.Key.ConnectionStringError, "SqlError_Connection_String");
				LConnectionErrorMessage = LConnectionErrorMessage.Replace("System.Data.SqlClient.SqlConnection", connectionSettings.ProviderName);
				throw new ArgumentException(LConnectionErrorMessage, "ConnectionString", LingException);
			}
		}
		/// <summary>
		/// Closes at most once; later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (!Disposed_)
				{
					Close();
				}
				Disposed_ = true;
			}
		}
		/// <summary>
		/// The clone is a new, unopened holder built from the same settings; open state and
		/// computed properties are not copied.
		/// </summary>
		public object Clone()
		{
			object Result;
			Result = new ConnectionHolder(FConnectionSettings);
			return Result;
		}
		/// <summary>
		/// Closes only a connection this holder opened through Open; Open can then open it again.
		/// </summary>
		public void Close()
		{
			if (FOpened)
			{
				Connection.Close();
				FOpened = false;
			}
		}
		/// <summary>
		/// Does nothing when already open. Registration happens only after the open succeeded, so a
		/// failed open adds no dictionary entry.
		/// </summary>
		public void Open(HttpContext context, bool revertImpersonation)
		{
			if (!FOpened)
			{
				if (revertImpersonation)
				{
					IDisposable LImp;
					// Runs the open under the process identity instead of any request
					// impersonation. Disposing the returned object restores the previous identity.
					// Outside a web host there is no request identity to revert (and Mono does not
					// implement Impersonate there).
					LImp = HostingEnvironment.IsHosted ? HostingEnvironment.Impersonate() : null;
					try
					{
						Connection.Open();
					}
					finally
					{
						LImp?.Dispose();
					}
				}
				else
				{
					Connection.Open();
				}
				FOpened = true;
				ConnectionHelper.RegisterConnection(ConnectionHelper.MetaClass.Instance, this, revertImpersonation);
			}
		}
		[Browsable(false)]
		public bool CacheConnection
		{
			get
			{
				bool Result;
				Result = this.FCacheConnection;
				return Result;
			}
		}
		[Browsable(false)]
		public DbConnection Connection
		{
			get
			{
				DbConnection Result;
				Result = this.FConnection;
				return Result;
			}
		}
		[Browsable(false)]
		public NameValueCollection Properties
		{
			get
			{
				NameValueCollection Result;
				Result = GetProperties();
				return Result;
			}
		}
		[Browsable(false)]
		public ConnectionStringSettings Settings
		{
			get
			{
				ConnectionStringSettings Result;
				Result = this.FConnectionSettings;
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))] 
		public  TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public   static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public  static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodImplOptions.Static)] 
		[return: TAliasType(typeof(TClass))] 
		public  static TClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public  static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public  static bool InheritsFrom(MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public  static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public  static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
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
		static ConnectionHolder()
		{
		}
		private static void RemovePropertyFromConnectionString([In] ConnectionHolder Self, [In] ref ConnectionStringData LConnectionStringData, [In] string PropName)
		{
			if (LConnectionStringData.ConnectionStringBuilder.ContainsKey(PropName))
			{
				Self.FProperties[PropName] = LConnectionStringData.ConnectionStringBuilder[PropName].ToString();
				LConnectionStringData.ConnectionStringBuilder.Remove(PropName);
				LConnectionStringData.ConnectionStringModified = true;
			}
		}
		/// <summary>
		/// Quotes the word FROM with the provider's command builder and takes the first and last
		/// characters as prefix and suffix: for example, "[FROM]" gives "[" and "]". Without a
		/// builder, both become a double quote.
		/// </summary>
		private static void InitializeDatabaseSpecificProps([In] ConnectionHolder Self)
		{
			DbProviderFactory LFactory;
			DbCommandBuilder LDummyCmdBuilder;
			LFactory = DbProviderFactories.GetFactory(Self.FConnectionSettings.ProviderName);
			LDummyCmdBuilder = LFactory.CreateCommandBuilder();
			{
				string LQuoteIdentifier;
				if (LDummyCmdBuilder != null)
				{
					LQuoteIdentifier = LDummyCmdBuilder.QuoteIdentifier("FROM");
				}
				else
				{
					LQuoteIdentifier = "\"";
				}
				Self.FProperties["QuotePrefix"] = LQuoteIdentifier[1-1].ToString();
				Self.FProperties["QuoteSuffix"] = LQuoteIdentifier[(LQuoteIdentifier != null ? LQuoteIdentifier.Length : 0)-1].ToString();
			}
		}
		/// <summary>
		/// Reads the first row of the provider's DataSourceInformation schema; an empty
		/// ParameterMarkerFormat falls back to "?".
		/// </summary>
		private static void InitializeParameterMarkerFormat([In] ConnectionHolder Self)
		{
			DataTable LDataSourceInfo;
			string LParameterMarkerFormat;
			LDataSourceInfo = Self.FConnection.GetSchema("DataSourceInformation");
			LParameterMarkerFormat = LDataSourceInfo.Rows[0]["ParameterMarkerFormat"].ToString();
			if (string.IsNullOrEmpty(LParameterMarkerFormat))
			{
				LParameterMarkerFormat = "?";
			}
			Self.FProperties["ParameterMarkerFormat"] = LParameterMarkerFormat;
		}
		private static void InitializeConnectionPropertiesFromSchema([In] ConnectionHolder Self)
		{
			DataTable LDataTypes;
			bool LSupportsGuidsDefined;
			bool LSupportsBoolDefined;
			string LGuidClassName;
			string LBoolClassName;
			LDataTypes = Self.FConnection.GetSchema("DataTypes");
			LGuidClassName = typeof(Guid).ToString();
			LBoolClassName = typeof(Boolean).ToString();
			LSupportsGuidsDefined = false;
			LSupportsBoolDefined = false;
			foreach (DataRow LRow  in LDataTypes.Rows)
			{
				string LDataTypeName;
				LDataTypeName = LRow["DataType"].ToString();
				if (LDataTypeName.Equals(LGuidClassName))
				{
					LSupportsGuidsDefined = true;
				}

				else
				{
					if (LDataTypeName.Equals(LBoolClassName))
					{
						LSupportsBoolDefined = true;
					}
				}
			}
			Self.FProperties["SupportsGuids"] = LSupportsGuidsDefined.ToString();
			Self.FProperties["SupportsBool"] = LSupportsBoolDefined.ToString();
		}
		/// <summary>
		/// Queries aspnet_Membership, so the ASP.NET tables must exist (SetupDatabase creates
		/// them). The WHERE clause need not match any rows, since only the reader's column types
		/// matter. SupportsGuids is "True" when ApplicationId comes back as Guid, and SupportsBool
		/// is "True" when IsApproved comes back as Boolean; otherwise each is "False".
		/// </summary>
		private static void InitializeGuidAndBoolSupport([In] ConnectionHolder Self)
		{
			DbCommand LCommand;
			DbDataReader LReader;
			LCommand = Self.FConnection.CreateCommand();
			LCommand.CommandText = "select ApplicationId, IsApproved from aspnet_Membership where UserId is NULL";
			LReader = LCommand.ExecuteReader();
			try
			{
				Self.FProperties["SupportsGuids"] = (LReader.FieldCount > 0 && LReader.GetFieldType(0).Equals(typeof(Guid))).ToString();
				Self.FProperties["SupportsBool"] = (LReader.FieldCount > 1 && LReader.GetFieldType(1).Equals(typeof(Boolean))).ToString();
			}
			finally
			{
				LReader.Close();
			}
		}
	}
}
