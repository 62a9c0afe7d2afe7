/*
 * Resolves named connection-string settings, opens them through ConnectionHolder, and keeps one
 * registered holder per connection string in a shared, locked dictionary.
 * GetConnectionStringSettings reads configuration and rewrites a |DataDirectory| macro against the
 * data directory. For a missing BlackfishSQL file it opens the database with create=true and adds
 * the ASP.NET tables through aspnet_regdb.exe. ConnectionHolder.Open calls RegisterConnection
 * after each first open, and GetPropertyValue later reads provider properties from the stored
 * holder.
 */
#pragma warning disable 109
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Hosting;
using System.Diagnostics;
using System.Data;
using System.Security.Permissions;
using System.Security;
using System.IO;
using System.Configuration.Provider;
using System.Reflection;
using System.ComponentModel.Design;
using System.Threading;    
using Elrevia.Delphi;

namespace Elrevia.Web
{
	[TUnitName("Elrevia.Web.Utilities")]
	public partial class ConnectionHelper
	{
		/// <summary>
		/// Keyed by the holder's DbConnection string, which no longer holds the ASP.NET-only keys.
		/// Each value is a clone owned by this table, and every access locks the dictionary itself.
		/// </summary>
		internal static IDictionary<string, ConnectionHolder> FConnections;
		/// <summary>
		/// Returns null when the process, its main module or the module's file name is unavailable;
		/// GetDataDirectory then falls back to the current directory.
		/// </summary>
		protected internal static string GetProcessDirectory()
		{
			Process currentProcess;
			ProcessModule mainModule;
			string result = null;
			currentProcess = Process.GetCurrentProcess();
			if (currentProcess == null)
			{
			}
			else
			{
				mainModule = currentProcess.MainModule;
				if (mainModule == null)
				{
				}
				else
				{
					string moduleFileName = mainModule.FileName;
					if (!string.IsNullOrEmpty(moduleFileName))
					{
						result = Path.GetDirectoryName(moduleFileName);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Replaces the macro, and the path after it in the same ;-separated segment, with an
		/// absolute path under DataDirectory. It swaps ConnectionSettings for a new object and
		/// returns that path, or null when nothing was expanded. Example: "Data
		/// Source=|DataDirectory|\db.jds;x=1" gives LMacroStart 12, LMacroEnd 27 and LPath
		/// "\db.jds", so characters 12 to 33 become &lt;DataDirectory&gt;\db.jds and ";x=1" is
		/// kept.
		/// </summary>
		protected internal static string ExpandDataDirectoryMacro(ref ConnectionStringSettings ConnectionSettings)
		{
			uint LCurIdx;
			int LMacroStart, LMacroEnd, LCurPos;
			string LCurPath;
			string LConnectionString;
			string LKeyword;
			string LParamPair = null;
			string LPath;
			char[] LTokens = new char[1];
			LCurPath = null;
			LConnectionString = ConnectionSettings.ConnectionString;
			LMacroStart = LConnectionString.IndexOf("|DATADIRECTORY|", StringComparison.OrdinalIgnoreCase);
			if (LMacroStart > 0)
			{
				LMacroEnd = LMacroStart + ("|DATADIRECTORY|".Length);
				LTokens[0] = ';';
				string[] LIntParams = LConnectionString.Split(LTokens,StringSplitOptions.RemoveEmptyEntries);
				string[] LParams = LIntParams;
				for(LCurIdx = 0; LCurIdx < (LParams != null ? LParams.Length : 0); LCurIdx++)
				{
					LKeyword = LParams[LCurIdx];
					if (LKeyword.ToUpperInvariant().Contains("|DATADIRECTORY|"))
					{
						LParamPair = LKeyword;
						break;
					}
				}
				LParams = null;
				// The macro holds no ';', so the segment found above contains it; the path is
				// everything after the macro in that segment, trimmed.
				LCurPos = LParamPair.IndexOf("|DATADIRECTORY|", StringComparison.OrdinalIgnoreCase) + ("|DATADIRECTORY|".Length);
				LPath = LParamPair.Substring(LCurPos).Trim();
				// Leading separators are trimmed because Path.Combine returns a rooted second part
				// as it is, which would drop DataDirectory.
				LCurPath = Path.Combine(DataDirectory, LPath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
				LConnectionString = LConnectionString.Substring(0, LMacroStart) + LCurPath + LConnectionString.Substring(LMacroEnd + LPath.Length);
				ConnectionSettings = new ConnectionStringSettings(ConnectionSettings.Name, LConnectionString,ConnectionSettings.ProviderName);
			}
			return LCurPath;
		}
		/// <summary>
		/// Loads aspnet_regdb.exe from the runtime directory, constructs its TAspNetDbManager
		/// around the connection and invokes AddTables. A missing file throws ProviderException; if
		/// the type is absent, nothing is done.
		/// </summary>
		protected internal static void SetupDatabase([In] DbConnection Connection)
		{
			Assembly AspNetRegDbAsm;
			Type AspNetDbManagerType;
			object AspNetDbManager;
			MethodInfo AddTablesMethod;
			string RegDbPath;
			RegDbPath = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "aspnet_regdb.exe");
			if (!File.Exists(RegDbPath))
			{
				throw new ProviderException(string.Format(Elrevia.Web.Strings.AspNetRegDbNotFound, RegDbPath));
			}
			AspNetRegDbAsm = Assembly.LoadFile(RegDbPath);
			AspNetDbManagerType = AspNetRegDbAsm.GetType("Elrevia.Web.Management.TAspNetDbManager");
			if (AspNetDbManagerType != null)
			{
				AspNetDbManager = AspNetRegDbAsm.CreateInstance("Elrevia.Web.Management.TAspNetDbManager", false, BindingFlags.Instance | BindingFlags.Public, null,
					new object[] { Connection }, null, null);
				if (AspNetDbManager == null)
				{
					throw new InvalidOperationException("Assertion failure");
				}
				AddTablesMethod = AspNetDbManagerType.GetMethod("AddTables");
				if (AddTablesMethod == null)
				{
					throw new InvalidOperationException("Assertion failure");
				}
				AddTablesMethod.Invoke(AspNetDbManager, new object[] {  });
			}
		}
		static ConnectionHelper()
		{
			FConnections = new Dictionary<string, ConnectionHolder>();
		}
		/// <summary>
		/// Open also registers the holder. If Open throws, the finally block closes the holder
		/// before the exception propagates. On success the caller owns the returned holder and must
		/// close it.
		/// </summary>
		public static ConnectionHolder GetConnection(ConnectionStringSettings connectionSettings, bool revertImpersonation)
		{
			ConnectionHolder result = new ConnectionHolder(connectionSettings);
			bool ShouldDispose = true;
			try
			{
				result.Open(null, revertImpersonation);
				ShouldDispose = false;
			}
			finally
			{
				if (ShouldDispose)
				{
					result.Close();
					result = null;
				}
			}
			return result;
		}
		/// <summary>
		/// An unconfigured name yields synthesized settings: for example, "Users" becomes
		/// "ConnectionName=Users" for the AdoDbxClient provider. A null or empty name throws.
		/// </summary>
		public static ConnectionStringSettings GetConnectionStringSettings([In] string connectionStringName, bool appLevel)
		{
			if (string.IsNullOrEmpty(connectionStringName))
			{
				throw new System.ArgumentNullException("connectionStringName");
			}
			ConnectionStringSettings result = ConfigurationManager.ConnectionStrings[connectionStringName];
			if (result == null)
			{
				result = new ConnectionStringSettings(connectionStringName, "ConnectionName" + "=" +connectionStringName, "Elrevia.Data.AdoDbxClient");
			}
			else
			{
				string FilePath = ExpandDataDirectoryMacro(ref result);
				// FilePath is non-null only after expansion, so result is the new object from
				// ExpandDataDirectoryMacro and changing its string leaves the configuration entry
				// alone. The create check below is a case-sensitive substring search over the
				// whole string.
				if (FilePath != null && result.ProviderName.StartsWith("Elrevia.Data.BlackfishSQL", StringComparison.OrdinalIgnoreCase) && !File.Exists(FilePath))
				{
					if (!result.ConnectionString.Contains("create"))
					{
						DbConnectionStringBuilder LBuilder;
						LBuilder = new DbConnectionStringBuilder();
						LBuilder.ConnectionString = result.ConnectionString;
						LBuilder.Add("create", "true");
						result.ConnectionString = LBuilder.ConnectionString;
					}
					ConnectionHolder LHolder;
					// Opened under the process identity, and closed even when table setup throws.
					LHolder = GetConnection(result,true);
					try
					{
						SetupDatabase(LHolder.Connection);
					}
					finally
					{
						LHolder.Close();
						LHolder = null;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// When hosted, this is the application's App_Data folder, which is not created here.
		/// Otherwise an AppDomain DataDirectory value wins; without one, App_Data under the
		/// executable's directory (or the current directory) is created if missing. The value is
		/// written back so later calls reuse it.
		/// </summary>
		public static string GetDataDirectory()
		{
			string Result;
			if (HostingEnvironment.IsHosted)
			{
				Result = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
			}

			else
			{
				string CurrentDir;
				string LDataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
				if (string.IsNullOrEmpty(LDataDirectory))
				{
					CurrentDir = GetProcessDirectory();
					if (string.IsNullOrEmpty(CurrentDir))
					{
						CurrentDir = Environment.CurrentDirectory;
					}
					LDataDirectory = Path.Combine(CurrentDir, "App_Data");
					if (!Directory.Exists(LDataDirectory))
					{
						Directory.CreateDirectory(LDataDirectory);
					}
				}
				AppDomain.CurrentDomain.SetData("DataDirectory", LDataDirectory, 
					new FileIOPermission(FileIOPermissionAccess.PathDiscovery, LDataDirectory));
				Result = LDataDirectory;
			}
			return Result;
		}
		[Browsable(false)]
		public static string DataDirectory
		{
			get
			{
				string Result;
				Result = GetDataDirectory();
				return Result;
			}
		}
		/// <summary>
		/// Only the first holder per connection string is stored, as a fresh clone, so the caller's
		/// holder can close independently. With caching on, the clone is opened and stays open.
		/// That Open calls back here on the same thread, which Monitor allows reentrantly, and it
		/// finds the key already added, so the recursion stops.
		/// </summary>
		[TMethod(TMethodImplOptions.Static)] 
		public static void RegisterConnection(ConnectionHelper.MetaClass Self, ConnectionHolder  holder, bool revertImpersonation)
		{
			Monitor.Enter(FConnections);
			try
			{
				if (!FConnections.ContainsKey(holder.Connection.ConnectionString))
				{
					ConnectionHolder TempHolder = (ConnectionHolder)holder.Clone();
					FConnections.Add(holder.Connection.ConnectionString, TempHolder);
					if (holder.CacheConnection)
					{
						TempHolder.Open(null, revertImpersonation);
					}
				}
			}
			finally
			{
				Monitor.Exit(FConnections);
			}
		}
		public static string GetPropertyValue(DbConnection connection, [In] string PropName)
		{
			// Read under the lock. Throws KeyNotFoundException for a connection string that was
			// never opened through a holder.
			ConnectionHolder TempHolder;
			lock (FConnections)
			{
				TempHolder = FConnections[connection.ConnectionString];
			}
			string Result = TempHolder.Properties[PropName];
			return Result;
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
		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMethodImplOptions.Static)] 
		[return: TAliasType(typeof(TClass))] 
		public static TClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public static bool InheritsFrom(MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMethodImplOptions.Static)] 
		public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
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
		public ConnectionHelper(){}
	}
}
