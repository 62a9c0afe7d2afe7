// The parameter checks, schema-version check and salt of the providers (System.Web's internal SecUtility).
using System;
using System.Collections;
using System.Configuration.Provider;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using System.Web.Hosting;

namespace Elrevia.Web
{
	public static partial class SecUtility
	{
		/// <summary>
		/// Trims param in place and tells whether it passes the checks: null is accepted unless
		/// checkForNull, and an empty, too long (maxSize &gt; 0) or comma-holding value fails.
		/// </summary>
		public static bool ValidateParameter(ref string param, bool checkForNull, bool checkIfEmpty, bool checkForCommas, int maxSize)
		{
			if (param == null)
			{
				return !checkForNull;
			}
			param = param.Trim();
			if ((checkIfEmpty && param.Length < 1) || (maxSize > 0 && param.Length > maxSize) || (checkForCommas && param.Contains(",")))
			{
				return false;
			}
			return true;
		}

		/// <summary>The same checks as ValidateParameter, throwing for the parameter paramName.</summary>
		public static void CheckParameter(ref string param, bool checkForNull, bool checkIfEmpty, bool checkForCommas, int maxSize, string paramName)
		{
			if (param == null)
			{
				if (checkForNull)
				{
					throw new ArgumentNullException(paramName);
				}
				return;
			}
			param = param.Trim();
			if (checkIfEmpty && param.Length < 1)
			{
				throw new ArgumentException(SR.GetString(SR.Meta.Instance, "Parameter_can_not_be_empty", paramName), paramName);
			}
			if (maxSize > 0 && param.Length > maxSize)
			{
				throw new ArgumentException(SR.GetString(SR.Meta.Instance, "Parameter_too_long", paramName, maxSize.ToString(CultureInfo.InvariantCulture)), paramName);
			}
			if (checkForCommas && param.Contains(","))
			{
				throw new ArgumentException(SR.GetString(SR.Meta.Instance, "Parameter_can_not_contain_comma", paramName), paramName);
			}
		}

		/// <summary>Checks each element as CheckParameter does; the array must be non-empty and without duplicates.</summary>
		public static void CheckArrayParameter(ref string[] param, bool checkForNull, bool checkIfEmpty, bool checkForCommas, int maxSize, string paramName)
		{
			if (param == null)
			{
				throw new ArgumentNullException(paramName);
			}
			if (param.Length < 1)
			{
				throw new ArgumentException(SR.GetString(SR.Meta.Instance, "Parameter_array_empty", paramName), paramName);
			}
			Hashtable values = new Hashtable(param.Length);
			for (int i = param.Length - 1; i >= 0; i--)
			{
				CheckParameter(ref param[i], checkForNull, checkIfEmpty, checkForCommas, maxSize, paramName + "[ " + i.ToString(CultureInfo.InvariantCulture) + " ]");
				if (values.Contains(param[i]))
				{
					throw new ArgumentException(SR.GetString(SR.Meta.Instance, "Parameter_duplicate_array_element", paramName), paramName);
				}
				values.Add(param[i], param[i]);
			}
		}

		/// <summary>
		/// Runs the CheckSchemaVersion procedure once per feature, on the first call only:
		/// schemaVersionCheck is 0 before, 1 after a pass, and -1 after a failure, which throws
		/// now and on every later call.
		/// </summary>
		public static void CheckSchemaVersion(ProviderBase provider, DbConnection connection, string[] features, string version, ref int schemaVersionCheck)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			if (features == null)
			{
				throw new ArgumentNullException("features");
			}
			if (version == null)
			{
				throw new ArgumentNullException("version");
			}
			if (schemaVersionCheck == -1)
			{
				throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_Schema_Version_Not_Match", provider.ToString(), version));
			}
			if (schemaVersionCheck == 0)
			{
				lock (provider)
				{
					if (schemaVersionCheck == -1)
					{
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_Schema_Version_Not_Match", provider.ToString(), version));
					}
					if (schemaVersionCheck == 0)
					{
						foreach (string feature in features)
						{
							DbCommand command = CommandHelper.CreateProcedure("CheckSchemaVersion", connection);
							CommandHelper.AddInputParam(command, "@Feature", feature);
							CommandHelper.AddInputParam(command, "@CompatibleSchemaVersion", version);
							DbParameter returnParam = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, command);
							CommandHelper.ExecuteNonQuery(command);
							if (CommandHelper.GetReturnValue(returnParam) != 0)
							{
								schemaVersionCheck = -1;
								throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_Schema_Version_Not_Match", provider.ToString(), version));
							}
						}
						schemaVersionCheck = 1;
					}
				}
			}
		}

		/// <summary>The application's virtual path, else the process's module name without extension, else "/".</summary>
		public static string GetDefaultAppName()
		{
			try
			{
				string appName = HostingEnvironment.ApplicationVirtualPath;
				if (string.IsNullOrEmpty(appName))
				{
					appName = Process.GetCurrentProcess().MainModule.ModuleName;
					int indexOfDot = appName.IndexOf('.');
					if (indexOfDot != -1)
					{
						appName = appName.Remove(indexOfDot);
					}
				}
				return string.IsNullOrEmpty(appName) ? "/" : appName;
			}
			catch
			{
				return "/";
			}
		}

		/// <summary>16 random bytes in base64.</summary>
		public static string GenerateSalt()
		{
			byte[] buf = new byte[16];
			using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(buf);
			}
			return Convert.ToBase64String(buf);
		}
	}
}
