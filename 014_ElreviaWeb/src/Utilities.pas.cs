/*
 * Reads and validates provider settings from a NameValueCollection of configuration attributes,
 * turning text into booleans, integers, strings and connection settings. The Get methods parse a
 * value and throw ProviderException or ConfigurationErrorsException on bad text. When the key is
 * missing or empty, they either fall back to a default or leave the ref argument unchanged. The
 * Extract methods, GetApplicationName, GetCommandTimeout and GetConnectionSettings also remove
 * each key they read. As a result, once a provider has consumed every setting it knows,
 * ValidateConfigIsEmpty can reject any keys that remain.
 */
using System;
using Elrevia.Delphi;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Web.Hosting;
using System.Web.Management;

namespace Elrevia.Web
{
	/// <summary>
	/// Implements the delphi unit: Elrevia.Web.Utilities
	/// </summary>
	[TUnitName("Elrevia.Web.Utilities")]
	public class ConfigHelper
		: object
	{
		/// <summary>
		/// Value stored by GetPositiveOrInfiniteValue when the setting reads "Infinite"; the static
		/// constructor sets it to Int32.MaxValue.
		/// </summary>
		public static readonly int Infinite;
		
		public static void ExtractBooleanValue(NameValueCollection config, [In] string valueName, bool defaultValue, ref bool val)
		{
			GetBooleanValue(config, valueName, defaultValue, ref val);
			// Removal happens only after parsing succeeds, so if parsing throws, the key stays in
			// the collection.
			config.Remove(valueName);
		}
		
		public static void EnsureDescription(NameValueCollection config, [In] string descResourceId)
		{
			// A missing key (null) and an empty string both count as absent; the empty entry is
			// removed before Add, so the key ends up with a single value rather than two.
			if (System.String.IsNullOrEmpty(config["description"]))
			{
				config.Remove("description");
				string desc = SR.GetString(SR.ResourceFile.Strings, descResourceId);
				// "SQL Server" is replaced before "SQL"; in the reverse order it would become
				// "ADO.NET Server".
				desc = desc.Replace("SQL Server", "ADO.NET");
				desc = desc.Replace("SQL", "ADO.NET");
				config.Add("description", desc);
			}
		}
		
		public static void ExtractIntValue(NameValueCollection config, System.String valueName, int defaultValue, bool zeroAllowed, int maxValueAllowed, ref int val)
		{
			// The Extract variants delegate parsing and then remove the key, unlike the Get
			// variants, which leave the collection unchanged.
			GetIntValue(config, valueName, defaultValue, zeroAllowed, maxValueAllowed, ref val);
			config.Remove(valueName);
		}
		
		public static void ExtractPositiveValue(NameValueCollection config, [In] string valueName, [In] string providerName, ref int val)
		{
			GetPositiveValue(config, valueName, providerName, ref val);
			config.Remove(valueName);
		}
		
		public static void ExtractPositiveOrInfiniteValue(NameValueCollection config, [In] string valueName, [In] string providerName, ref int val)
		{
			GetPositiveOrInfiniteValue(config, valueName, providerName, ref val);
			config.Remove(valueName);
		}
		
		public static void ExtractStringValue(NameValueCollection config, [In] string valueName, ref string val)
		{
			// Get returns null for a missing key, so val is overwritten with null in that case.
			val = config.Get(valueName);
			config.Remove(valueName);
		}
		
		public static void GetBooleanValue(NameValueCollection config, [In] string valueName, bool defaultValue, ref bool val)
		{
			string s = config[valueName];
			if (System.String.IsNullOrEmpty(s))
			{
				val = defaultValue;
			}
			else
			{
				// Accepts "true" or "false" regardless of letter case; any other text throws
				// naming valueName.
				if (!Boolean.TryParse(s, out val))
				{
					throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Value_must_be_boolean", new object[] { valueName }));
				}
			}
		}
		
		public static void GetIntValue(NameValueCollection config, System.String valueName, int defaultValue, bool zeroAllowed, int maxValueAllowed, ref int val)
		{
			string sval = config[valueName];
			if (System.String.IsNullOrEmpty(sval))
			{
				val = defaultValue;
			}
			else
			{
				// The error message depends on zeroAllowed; for example, "abc" with zeroAllowed
				// false reports that a positive integer is required.
				if (!Int32.TryParse(sval, out val))
				{
					if (zeroAllowed)
					{
						throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Value_must_be_non_negative_integer", new object[] { valueName }));
					}
					else
					{
						throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Value_must_be_positive_integer", new object[] { valueName }));
					}
				}
				if (zeroAllowed && val < 0)
				{
					throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Value_must_be_non_negative_integer", new object[] { valueName }));
				}
				if (!zeroAllowed && val <= 0)
				{
					throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Value_must_be_positive_integer", new object[] { valueName }));
				}
				// A maxValueAllowed of zero or less disables the upper bound; for example,
				// GetCommandTimeout passes 0, so any non-negative timeout is accepted.
				if (maxValueAllowed > 0 && val > maxValueAllowed)
				{
					throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Value_too_big", new object[] { valueName, maxValueAllowed.ToString(CultureInfo.InvariantCulture) }));
				}
			}
		}
		
		public static void GetPositiveValue(NameValueCollection config, [In] string valueName, [In] string providerName, ref int val)
		{
			Exception e;
			int valTmp;
			// A missing or empty key leaves val untouched, so the caller's existing value acts as
			// the default.
			string sval = config.Get(valueName);
			if (!System.String.IsNullOrEmpty(sval))
			{
				try
				{
					valTmp = Convert.ToInt32(sval, CultureInfo.InvariantCulture);
				}
				catch (Exception ex)
				{
					e = ex;
					if (e is ArgumentException || e is FormatException || e is OverflowException)
					{
						throw new ConfigurationErrorsException(SR.GetString(SR.ResourceFile.Strings, "Invalid_provider_positive_attributes", new object[] { valueName, providerName }));
					}
					else
					{
						// Exceptions other than argument, format or overflow errors propagate
						// unchanged.
						throw;
					}
				}
				// Zero is accepted here; only negative numbers are rejected.
				if (valTmp < 0)
				{
					throw new ConfigurationErrorsException(SR.GetString(SR.ResourceFile.Strings, "Invalid_provider_positive_attributes", new object[] { valueName, providerName }));
				}
				val = valTmp;
			}
		}
		
		public static void GetPositiveOrInfiniteValue(NameValueCollection config, [In] string valueName, [In] string providerName, ref int val)
		{
			int result;
			Exception e;
			string sval = config.Get(valueName);
			if (!System.String.IsNullOrEmpty(sval))
			{
				// Matches "Infinite" in any letter case using an ordinal comparison, and yields
				// Int32.MaxValue without parsing.
				if (System.String.Equals(sval, "Infinite", StringComparison.OrdinalIgnoreCase))
				{
					result = Infinite;
				}
				else
				{
					try
					{
						result = Convert.ToInt32(sval, CultureInfo.InvariantCulture);
					}
					catch (Exception ex)
					{
						e = ex;
						if (e is ArgumentException || e is FormatException || e is OverflowException)
						{
							throw new ConfigurationErrorsException(SR.GetString(SR.ResourceFile.Strings, "Invalid_provider_positive_attributes", new object[] { valueName, providerName }));
						}
						else
						{
							throw;
						}
					}
					if (result < 0)
					{
						throw new ConfigurationErrorsException(SR.GetString(SR.ResourceFile.Strings, "Invalid_provider_positive_attributes", new object[] { valueName, providerName }));
					}
				}
				val = result;
			}
		}
		
		public static void GetApplicationName(NameValueCollection config, ref string ApplicationName)
		{
			ExtractStringValue(config, "applicationName", ref ApplicationName);
			if (System.String.IsNullOrEmpty(ApplicationName))
			{
				ApplicationName = SecUtility.GetDefaultAppName();
			}
			// The length is checked after the default is applied, so an over-long default name
			// also throws.
			if (ApplicationName.Length > 256)
			{
				throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Provider_application_name_too_long"));
			}
		}
		
		public static void GetCommandTimeout(NameValueCollection config, ref int CommandTimeout)
		{
			// Default is 30 when absent; zero is allowed and there is no upper limit.
			GetIntValue(config, "commandTimeout", 30, true, 0, ref CommandTimeout);
			config.Remove("commandTimeout");
		}
		
		public static void GetConnectionSettings(NameValueCollection config, ref ConnectionStringSettings ConnectionSettings)
		{
			string sConnectionStringName = default(string);
			ExtractStringValue(config, "connectionStringName", ref sConnectionStringName);
			// ExtractStringValue yields null for a missing key, so both a missing and an empty
			// name throw here.
			if (sConnectionStringName == null || sConnectionStringName.Length < 1)
			{
				throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "Connection_name_not_specified"));
			}
			// The extracted name is resolved to settings by ConnectionHelper; the true argument is
			// passed through as is.
			ConnectionSettings = ConnectionHelper.GetConnectionStringSettings(sConnectionStringName, true);
		}
		
		/// <summary>
		/// Throws ArgumentNullException for a null config and otherwise returns null; the string
		/// result carries no information.
		/// </summary>
		public static string ValidateConfigIsAssigned(NameValueCollection config)
		{
			string result;
			if (config == null)
			{
				throw new ArgumentNullException("config");
			}
			result = null;
			return result;
		}
		
		public static string ValidateConfigIsEmpty(NameValueCollection config, [In] string Name)
		{
			string result;
			// Intended to run after all known keys have been extracted; the first leftover key
			// (index 0) and the provider Name are put in the message.
			if (config.Count > 0)
			{
				throw new ProviderException(SR.GetString(SR.ResourceFile.Strings, "PersonalizationProvider_UnknownProp", new object[] { config.GetKey(0), Name }));
			}
			result = null;
			return result;
		}
		
		static ConfigHelper()
		{
			{
				// Assigned once when the class is first used, before any call can read Infinite.
				Infinite = System.Int32.MaxValue;
			}
		}
	}
}
