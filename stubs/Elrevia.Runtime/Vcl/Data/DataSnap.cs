// Replacement of the DataSnap units the connections of 005 stand on: Midas (IAppServer), DBClient
// (TCustomRemoteServer, TCustomObjectBroker, TDispatchAppServer), Provider (TCustomProvider, TDataSetProvider,
// VarArrayFromStrings) and MidConst (messages): only the members the part calls. A provider's records go out as
// MIDAS XML data packets.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Security;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>The application server interface of DataSnap (the members the part's connections use).</summary>
	[TUnitName("Elrevia.Vcl.Midas")]
	public partial interface IAppServer
	{
		object AS_GetProviderNames();
		object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData);
	}

	/// <summary>The dispatch form of IAppServer.</summary>
	[TUnitName("Elrevia.Vcl.Midas")]
	public partial interface IAppServerDisp : IAppServer { }

	[TUnitName("Elrevia.Vcl.DBClient")]
	public delegate void TGetUsernameEvent(object Sender, ref string Username);

	[TUnitName("Elrevia.Vcl.Classes")]
	public delegate void TGetStrProc(string S);

	/// <summary>Calls IAppServer through a dispatch interface.</summary>
	[TUnitName("Elrevia.Vcl.DBClient")]
	public partial class TDispatchAppServer : IAppServer
	{
		internal IAppServerDisp FAppServer;

		public TDispatchAppServer(IAppServerDisp AppServer) { FAppServer = AppServer; }

		public object AS_GetProviderNames() { return FAppServer.AS_GetProviderNames(); }

		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
		{
			return FAppServer.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params, ref OwnerData);
		}
	}

	/// <summary>Picks the machine a DCOM connection tries and hears whether it worked.</summary>
	[TUnitName("Elrevia.Vcl.DBClient")]
	public abstract partial class TCustomObjectBroker : TComponent
	{
		protected TCustomObjectBroker(Component AOwner) : base(AOwner) { }

		public abstract void SetConnectStatus(string ComputerName, bool Success);
		public abstract string GetComputerForGUID(Guid GUID);
	}

	/// <summary>A connection to an application server (the base of TLocalConnection and the MConnect connections).</summary>
	[TUnitName("Elrevia.Vcl.DBClient")]
	public partial class TCustomRemoteServer : TCustomConnection
	{
		internal IAppServer FAppServer;
		protected internal TCustomObjectBroker FObjectBroker;
		public TGetUsernameEvent OnGetUsername;

		public TCustomRemoteServer(Component AOwner) : base(AOwner) { }

		[Browsable(false)]
		public IAppServer AppServer { get { return FAppServer; } }

		protected internal virtual void SetAppServer(IAppServer Value) { FAppServer = Value; }

		public virtual IAppServer GetServer() { return FAppServer; }

		public virtual object GetServerList() { return null; }

		/// <summary>Calls Proc with each provider name the server exports.</summary>
		public virtual void GetProviderNames(TGetStrProc Proc)
		{
			Connected = true;
			object Names = GetServer().AS_GetProviderNames();
			if (Names is Array)
				foreach (object N in (Array)Names)
					Proc(Convert.ToString(N));
		}
	}

	/// <summary>Serves a data set's records (and more) to a client through an application server.</summary>
	[TUnitName("Elrevia.Vcl.Provider")]
	public abstract partial class TCustomProvider : TComponent
	{
		internal bool FExported = true;

		protected TCustomProvider(Component AOwner) : base(AOwner) { }

		[DefaultValue(true)]
		public bool Exported { get { return FExported; } set { FExported = value; } }

		/// <summary>All records as one data packet.</summary>
		public object Data
		{
			get
			{
				int RecsOut;
				object Params = null, OwnerData = null;
				return GetRecords(-1, out RecsOut, 0, "", ref Params, ref OwnerData);
			}
		}

		/// <summary>Up to Count records (-1: all) as a data packet; RecsOut gets how many went out.</summary>
		public abstract object GetRecords(int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData);
	}

	/// <summary>A provider over a data set: its rows as a MIDAS XML data packet.</summary>
	[TUnitName("Elrevia.Vcl.Provider")]
	public partial class TDataSetProvider : TCustomProvider
	{
		internal TDataSet FDataSet;

		public TDataSetProvider(Component AOwner) : base(AOwner) { }

		public TDataSet DataSet { get { return FDataSet; } set { FDataSet = value; } }

		static string FieldType(TField F)
		{
			switch (F.DataType)
			{
				case TFieldType.ftSmallint: return "i2";
				case TFieldType.ftInteger: case TFieldType.ftAutoInc: return "i4";
				case TFieldType.ftLargeint: return "i8";
				case TFieldType.ftBoolean: return "boolean";
				case TFieldType.ftFloat: return "r8";
				case TFieldType.ftCurrency: case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return "fixed";
				case TFieldType.ftDate: return "date";
				case TFieldType.ftTime: return "time";
				case TFieldType.ftDateTime: return "dateTime";
				case TFieldType.ftMemo: return "bin.hex\" SUBTYPE=\"Text";
				case TFieldType.ftBlob: return "bin.hex";
				default: return "string\" WIDTH=\"" + F.Size.ToString(CultureInfo.InvariantCulture);
			}
		}

		static string FieldValue(TField F)
		{
			switch (F.DataType)
			{
				case TFieldType.ftFloat: case TFieldType.ftCurrency: case TFieldType.ftBCD: case TFieldType.ftFMTBcd:
					return F.AsFloat.ToString("R", CultureInfo.InvariantCulture);
				case TFieldType.ftDate: return ((DateTime)F.AsDateTime).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
				case TFieldType.ftTime: return ((DateTime)F.AsDateTime).ToString("HH:mm:ssfff", CultureInfo.InvariantCulture);
				case TFieldType.ftDateTime: return ((DateTime)F.AsDateTime).ToString("yyyyMMdd'T'HH:mm:ssfff", CultureInfo.InvariantCulture);
				case TFieldType.ftBoolean: return F.AsBoolean ? "TRUE" : "FALSE";
				default: return F.AsString;
			}
		}

		public override object GetRecords(int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
		{
			if (FDataSet == null)
				throw new EDatabaseError(Elrevia.Vcl.Units.MidConst.SMissingDataSet);
			if (!FDataSet.Active)
				FDataSet.Open();
			StringBuilder S = new StringBuilder("<?xml version=\"1.0\" standalone=\"yes\"?><DATAPACKET Version=\"2.0\"><METADATA><FIELDS>");
			for (int i = 0; i < FDataSet.FieldCount; i++)
			{
				TField F = FDataSet.Fields.get_Fields(i);
				S.Append("<FIELD attrname=\"").Append(SecurityElement.Escape(F.FieldName)).Append("\" fieldtype=\"").Append(FieldType(F)).Append("\"/>");
			}
			S.Append("</FIELDS><PARAMS/></METADATA><ROWDATA>");
			RecsOut = 0;
			FDataSet.First();
			while (!FDataSet.Eof && (Count < 0 || RecsOut < Count))
			{
				S.Append("<ROW");
				for (int i = 0; i < FDataSet.FieldCount; i++)
				{
					TField F = FDataSet.Fields.get_Fields(i);
					if (!F.IsNull)
						S.Append(' ').Append(F.FieldName).Append("=\"").Append(SecurityElement.Escape(FieldValue(F))).Append('"');
				}
				S.Append("/>");
				RecsOut++;
				FDataSet.Next();
			}
			S.Append("</ROWDATA></DATAPACKET>");
			return S.ToString();
		}
	}
}

namespace Elrevia.Vcl.Units
{
	[TUnitName("Elrevia.Vcl.MidConst")]
	public sealed partial class MidConst
	{
		public const string SProviderNotExported = "Provider not exported: %s";
		public const string SServerNameBlank = "Cannot connect, %s must contain a valid ServerName or ServerGUID";
		public const string SNoParentConnection = "ParentConnection is not assigned";
		public const string SBlankChildName = "ChildName cannot be blank";
		public const string SInvalidRegistration = "Invalid registration found for CLSID: %s";
		public const string SNoServers = "No server available";
		public const string SMissingDataSet = "Missing DataSet property";

		static MidConst()
		{
			foreach (string[] R in new[] {
				new[] { "SProviderNotExported", SProviderNotExported }, new[] { "SServerNameBlank", SServerNameBlank },
				new[] { "SNoParentConnection", SNoParentConnection }, new[] { "SBlankChildName", SBlankChildName } })
				lock (Elrevia.Delphi.Units.System.ResourceStrings)
					Elrevia.Delphi.Units.System.ResourceStrings["Elrevia.Vcl.MidConst:" + R[0]] = R[1];
		}

		public static void __initializer() { }
	}

	[TUnitName("Elrevia.Vcl.Provider")]
	public sealed partial class Provider
	{
		/// <summary>A one-dimensional Variant array of the list's strings (Null for an empty list).</summary>
		public static object VarArrayFromStrings(TStrings Strings)
		{
			if (Strings.Count == 0)
				return Variants.Null();
			object[] Result = new object[Strings.Count];
			for (int i = 0; i < Strings.Count; i++)
				Result[i] = Strings[i];
			return Result;
		}

		public static void __initializer() { }
	}

	[TUnitName("Elrevia.Vcl.Midas")] public sealed partial class Midas { public static void __initializer() { } }
	[TUnitName("Elrevia.Vcl.DBClient")] public sealed partial class DBClient { public static void __initializer() { } }
	[TUnitName("Elrevia.Vcl.DSIntf")] public sealed partial class DSIntf { public static void __initializer() { } }
	[TUnitName("Elrevia.Vcl.DBCommonTypes")] public sealed partial class DBCommonTypes { public static void __initializer() { } }
	[TUnitName("Elrevia.Vcl.Registry")] public sealed partial class Registry { public static void __initializer() { } }
}
