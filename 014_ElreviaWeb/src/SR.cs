// The providers' resource strings (they were written against System.Web's internal SR resources).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Elrevia.Web
{
	/// <summary>
	/// Resource strings of the providers. The callers name the resource source in several
	/// spellings (SR.Meta.Instance, SR.ResourceFile.Strings, SR.Key.ConnectionStringError);
	/// all of them are the one class reference of SR.
	/// </summary>
	public partial class SR
	{
		public partial class Meta : Elrevia.Delphi.TClass
		{
			public static readonly Meta Instance = new Meta();
			public Meta() { FInstanceTypeHandle = typeof(SR).TypeHandle; }
		}
		public static class ResourceFile { public static readonly Meta Strings = Meta.Instance; }
		public static class Key { public static readonly Meta ConnectionStringError = Meta.Instance; }

		private static readonly Dictionary<string, string> FStrings = new Dictionary<string, string>
		{
			{ "Connection_name_not_specified", "The attribute 'connectionStringName' is missing or empty." },
			{ "Invalid_hash_algorithm_type", "Could not create a hash algorithm of type '{0}'." },
			{ "Invalid_provider_positive_attributes", "The value of the attribute '{0}' of the provider '{1}' must be a non-negative integer." },
			{ "Membership_AccountLockOut", "The user account has been locked out." },
			{ "Membership_Custom_Password_Validation_Failure", "The custom password validation failed." },
			{ "Membership_InvalidAnswer", "The password-answer supplied is invalid." },
			{ "Membership_InvalidEmail", "The E-mail supplied is invalid." },
			{ "Membership_InvalidPassword", "The password supplied is invalid. Passwords must conform to the password strength requirements configured for the provider." },
			{ "Membership_InvalidProviderUserKey", "The provider user key supplied is invalid. It must be of type System.Guid." },
			{ "Membership_InvalidQuestion", "The password-question supplied is invalid." },
			{ "Membership_PasswordRetrieval_not_supported", "This provider is not configured to allow password retrieval." },
			{ "Membership_UserNotFound", "The user was not found." },
			{ "Membership_WrongAnswer", "The password-answer supplied is wrong." },
			{ "Membership_WrongPassword", "The password supplied is wrong." },
			{ "Membership_more_than_one_user_with_email", "More than one user has the specified e-mail address." },
			{ "Membership_password_too_long", "The password is too long: it must not exceed 128 chars after encrypting." },
			{ "MembershipSqlProvider_description", "SQL membership provider." },
			{ "MinRequiredNonalphanumericCharacters_can_not_be_more_than_MinRequiredPasswordLength", "The minRequiredNonalphanumericCharacters can not be greater than minRequiredPasswordLength." },
			{ "Not_configured_to_support_password_resets", "This provider is not configured to allow password resets. To enable password reset, set enablePasswordReset to \"true\" in the configuration file." },
			{ "PageIndex_PageSize_bad", "The combination of pageIndex and pageSize cannot exceed the maximum value of System.Int32." },
			{ "PageIndex_bad", "The pageIndex must be greater than or equal to zero." },
			{ "PageSize_bad", "The pageSize must be greater than zero." },
			{ "Parameter_array_empty", "The array parameter '{0}' should not be empty." },
			{ "Parameter_can_not_be_empty", "The parameter '{0}' must not be empty." },
			{ "Parameter_can_not_contain_comma", "The parameter '{0}' must not contain commas." },
			{ "Parameter_duplicate_array_element", "The array '{0}' should not contain duplicate values." },
			{ "Parameter_too_long", "The parameter '{0}' is too long: it must not exceed {1} chars in length." },
			{ "Password_does_not_match_regular_expression", "The parameter '{0}' does not match the regular expression specified in config file." },
			{ "Password_need_more_non_alpha_numeric_chars", "Non alpha numeric characters in '{0}' needs to be greater than or equal to '{1}'." },
			{ "Password_too_short", "The length of parameter '{0}' needs to be greater or equal to '{1}'." },
			{ "PersonalizationProvider_UnknownProp", "Invalid attribute '{0}', specified in the '{1}' provider." },
			{ "Provider_Error", "The Provider encountered an unknown error." },
			{ "Provider_Schema_Version_Not_Match", "The '{0}' requires a database schema compatible with schema version '{1}'. However, the current database schema is not compatible with this version." },
			{ "Provider_application_name_too_long", "The application name is too long." },
			{ "Provider_bad_password_format", "Password format specified is invalid." },
			{ "Provider_can_not_decode_hashed_password", "Hashed passwords cannot be decoded." },
			{ "Provider_can_not_retrieve_hashed_password", "Configured settings are invalid: Hashed passwords cannot be retrieved. Either set the password format to different type, or set enablePasswordRetrieval to false." },
			{ "Provider_role_already_exists", "The role '{0}' already exists." },
			{ "Provider_role_not_found", "The role '{0}' was not found." },
			{ "Provider_this_user_already_in_role", "The user '{0}' is already in role '{1}'." },
			{ "Provider_this_user_already_not_in_role", "The user '{0}' is already not in role '{1}'." },
			{ "Provider_this_user_not_found", "The user '{0}' was not found." },
			{ "Provider_unknown_failure", "Stored procedure call failed." },
			{ "Role_is_not_empty", "This role cannot be deleted because there are users present in it." },
			{ "RoleSqlProvider_description", "SQL role provider." },
			{ "SqlError_Connection_String", "An error occurred while attempting to initialize a System.Data.SqlClient.SqlConnection object. The value that was provided for the connection string may be wrong, or it may contain an invalid syntax." },
			{ "Value_must_be_boolean", "The value must be boolean (true or false) for property '{0}'." },
			{ "Value_must_be_non_negative_integer", "The value must be a non-negative 32-bit integer for property '{0}'." },
			{ "Value_must_be_positive_integer", "The value must be a positive 32-bit integer for property '{0}'." },
			{ "Value_too_big", "The value '{0}' can not be greater than '{1}'." },
		};

		/// <summary>The text of Name, formatted with Args; an unknown name gives the name itself.</summary>
		public static string GetString(Meta Self, string Name, params object[] Args)
		{
			string Result;
			if (!FStrings.TryGetValue(Name, out Result))
			{
				Result = Name;
			}
			if (Args != null && Args.Length > 0)
			{
				Result = string.Format(CultureInfo.CurrentCulture, Result, Args);
			}
			return Result;
		}
	}

	/// <summary>Texts of the Utilities unit's own resource strings.</summary>
	public static partial class Strings
	{
		public const string AspNetRegDbNotFound = "The database setup program was not found: {0}";
	}
}
