/*
 * Implements the ASP.NET membership provider contract on top of ADO.NET stored procedures. Each
 * public operation checks its arguments, opens a connection through ConnectionHelper and runs
 * CheckSchemaVersion. It then calls one named procedure through CommandHelper and turns the
 * procedure's integer return value into a result or an exception using GetExceptionText and
 * IsStatusDueToBadPassword. Initialize must run first, because it fills the configuration fields
 * that every other member reads. Passwords and security answers share one encoding path,
 * EncodePassword, which prefixes the user's decoded salt to the UTF-16 text and then hashes or
 * encrypts it. Logins go through GetPasswordWithFormat and CheckPassword, which report each
 * outcome back to the database.
 */
namespace Elrevia.Web.Security
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Configuration;
	using System.Configuration.Provider;
	using System.Data;
	using System.Data.Common;
	using System.Globalization;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Security.Cryptography;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web;
	using System.Web.Configuration;
	using System.Web.Hosting;
	using System.Web.Security;

	/// <summary>
	/// The two permission demands require direct callers and deriving classes to hold at least
	/// Minimal ASP.NET hosting permission under code access security.
	/// </summary>
	[AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
	public class AdoMembershipProvider : MembershipProvider
	{
		/// <summary>
		/// The parameter names below go to SecUtility.CheckParameter and to argument exceptions, so
		/// an error names the argument that failed.
		/// </summary>
		internal const string SUser = "user";

		internal const string SEmail = "Email";

		internal const string SUserName = "username";

		internal const string SPassword = "password";

		/// <summary>
		/// SHashed, SClear and SEncrypted are the only values Initialize accepts for the
		/// passwordFormat attribute. They are compared with ==, so the case must match exactly.
		/// </summary>
		internal const string SHashed = "Hashed";

		internal const string SClear = "Clear";

		internal const string SEncrypted = "Encrypted";

		internal const string SNewPassword = "newPassword";

		internal const string SOldPassword = "oldPassword";

		internal const string SPasswordAnswer = "passwordAnswer";

		internal const string SProviderUserKey = "providerUserKey";

		internal const string SNewPasswordQuestion = "newPasswordQuestion";

		internal const string SNewPasswordAnswer = "newPasswordAnswer";

		internal const string SEmailToMatch = "emailToMatch";

		internal const string SPageIndex = "pageIndex";

		internal const string SPageSize = "pageSize";

		/// <summary>
		/// Names both paging arguments together, for the error raised when their combined check
		/// fails.
		/// </summary>
		internal const string SPageIndexAndSize = "pageIndex and pageSize";

		internal const string SUserNametoMatch = "userNameToMatch";

		/// <summary>
		/// Initialize fills the configuration fields below once, and other members only read them
		/// afterwards. The exception is FApplicationName, which the ApplicationName setter can
		/// replace.
		/// </summary>
		private string FApplicationName;

		private bool FEnablePasswordReset;

		private bool FEnablePasswordRetrieval;

		private int FMaxInvalidPasswordAttempts;

		private int FMinRequiredNonalphanumericCharacters;

		private int FMinRequiredPasswordLength;

		private int FPasswordAttemptWindow;

		private MembershipPasswordFormat FPasswordFormat;

		/// <summary>
		/// Initialize trims this pattern and replaces null with an empty string, so the password
		/// checks test Length &gt; 0 instead of testing for null.
		/// </summary>
		private string FPasswordStrengthRegularExpression;

		private bool FRequiresQuestionAndAnswer;

		private bool FRequiresUniqueEmail;

		private int FCommandTimeout;

		/// <summary>
		/// Holds SecUtility's record of the schema check between calls. It is reset to 0 in
		/// Initialize and passed by ref from CheckSchemaVersion.
		/// </summary>
		private int FSchemaVersionCheck;

		/// <summary>
		/// Every database method opens its own connection from these settings and closes it in a
		/// finally block, even when the procedure call throws.
		/// </summary>
		private ConnectionStringSettings FConnectionSettings;

		/// <summary>
		/// The lower bound for generated passwords. The static constructor sets it to 14, and
		/// GeneratePassword uses the larger of this value and MinRequiredPasswordLength.
		/// </summary>
		private static readonly int PASSWORD_SIZE;

		/// <summary>
		/// The timeout read from configuration, handed to every CommandHelper.CreateProcedure call
		/// in this class.
		/// </summary>
		protected int CommandTimeout
		{
			get
			{
				int Result = FCommandTimeout;
				return Result;
			}
		}

		/// <summary>
		/// Overload for callers that only need the yes or no answer; the stored salt and format are
		/// discarded.
		/// </summary>
		protected bool CheckPassword(string username, string password, bool updateLastLoginActivityDate, bool failIfNotApproved)
		{
			bool Result;
			Result = CheckPassword(username, password, updateLastLoginActivityDate, failIfNotApproved, out var _, out var _);
			return Result;
		}

		/// <summary>
		/// Returns true only when the user exists, passes the approval rule, and the candidate
		/// encodes to the stored value. The candidate is encoded with the stored format and salt,
		/// not the current configuration, so records kept in another format still match. The salt
		/// and format are handed back so ChangePassword and ChangePasswordQuestionAndAnswer can
		/// encode new values the same way.
		/// </summary>
		protected bool CheckPassword(string username, string password, bool updateLastLoginActivityDate, bool failIfNotApproved, out string salt, out int passwordFormat)
		{
			DbCommand Cmd;
			bool OK;
			ConnectionHolder Cnn;
			bool Result;
			DbParameter P;
			DateTime V1;
			DateTime V2;
			string NewPass;
			DateTime V3;
			DateTime V4;
			bool IsApproved;
			int FailedPasswordAttemptCount;
			int FailedPasswordAnswerAttemptCount;
			string Password;
			// A single read supplies the stored password, both failure counters, the approval flag
			// and the stored last login and activity dates. A nonzero Status, such as 1 for an
			// unknown user, returns false before any comparison.
			this.GetPasswordWithFormat(username, updateLastLoginActivityDate, out var Status, out Password, out passwordFormat, out salt, out FailedPasswordAttemptCount, out FailedPasswordAnswerAttemptCount, out IsApproved, out V4, out V3);
			if (Status != 0)
			{
				Result = false;
			}
			else if (!IsApproved && failIfNotApproved)
			{
				Result = false;
			}
			else
			{
				NewPass = EncodePassword(password, passwordFormat, salt);
				// An exact string comparison of the two encodings: Base64 for hashed or encrypted
				// storage, raw text for clear storage.
				OK = Password.Equals(NewPass);
				// Fast path: a correct password with both failure counters already at zero needs
				// no write, so the database is left as it is. A wrong password, or a correct one
				// after earlier failures, falls through to Membership_UpdateUserInfo. That call
				// records the attempt together with the configured attempt limit and window.
				if (OK && FailedPasswordAnswerAttemptCount == 0 && FailedPasswordAttemptCount == 0)
				{
					Result = true;
				}
				else
				{
					Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
					try
					{
						this.CheckSchemaVersion(Cnn.Connection);
						Cmd = CommandHelper.CreateProcedure("Membership_UpdateUserInfo", Cnn.Connection, CommandTimeout, null);
						CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
						CommandHelper.AddInputParam(Cmd, "@UserName", username);
						CommandHelper.AddInputParam(Cmd, "@IsPasswordCorrect", OK);
						CommandHelper.AddInputParam(Cmd, "@UpdateLastLoginActivityDate", updateLastLoginActivityDate);
						CommandHelper.AddInputParam(Cmd, "@MaxInvalidPasswordAttempts", MaxInvalidPasswordAttempts);
						CommandHelper.AddInputParam(Cmd, "@PasswordAttemptWindow", PasswordAttemptWindow);
						V1 = System.DateTime.UtcNow;
						CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", V1);
						// On success both dates become the current UTC time. On failure the stored
						// dates V4 and V3 are sent back unchanged, so a wrong password is not
						// recorded as a login or as activity.
						if (OK)
						{
							V2 = V1;
						}
						else
						{
							V2 = V4;
						}
						CommandHelper.AddInputParam(Cmd, "@LastLoginDate", V2);
						if (OK)
						{
							V2 = V1;
						}
						else
						{
							V2 = V3;
						}
						CommandHelper.AddInputParam(Cmd, "@LastActivityDate", V2);
						// The return parameter is attached to the call, but the outcome reported
						// to the caller is only the comparison result OK.
						P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
						CommandHelper.ExecuteNonQuery(Cmd);
					}
					finally
					{
						Cnn.Close();
						Cnn = null;
					}
					Result = OK;
				}
			}
			return Result;
		}

		/// <summary>
		/// Clear format (0) returns the text unchanged. Any other format builds a buffer with the
		/// salt first, then the password. For example, a salt that decodes to 16 bytes plus "abc"
		/// (6 UTF-16 bytes) gives a 22-byte Dest. Format 1 hashes Dest with
		/// Membership.HashAlgorithmType; any other value goes through the base class
		/// EncryptPassword. The result is Base64, so salt must be valid Base64 whenever the format
		/// is not clear.
		/// </summary>
		protected string EncodePassword(string pass, int passwordFormat, string salt)
		{
			HashAlgorithm HA;
			string Result;
			byte[] Bytes;
			byte[] SaltBytes;
			byte[] Dest;
			byte[] Buf;
			if (passwordFormat == 0)
			{
				Result = pass;
			}
			else
			{
				Bytes = Encoding.Unicode.GetBytes(pass);
				SaltBytes = Convert.FromBase64String(salt);
				Dest = new byte[SaltBytes.Length + Bytes.Length];
				Buffer.BlockCopy(SaltBytes, 0, Dest, 0, SaltBytes.Length);
				Buffer.BlockCopy(Bytes, 0, Dest, SaltBytes.Length, Bytes.Length);
				if (passwordFormat == 1)
				{
					HA = HashAlgorithm.Create(Membership.HashAlgorithmType);
					if (HA == null)
					{
						// HashAlgorithm.Create returns null for an unknown algorithm name. That
						// case is reported as a configuration error carrying the configured name.
						throw new System.Configuration.ConfigurationErrorsException(SR.GetString(SR.Meta.Instance, "Invalid_hash_algorithm_type", Membership.HashAlgorithmType));
					}
					Buf = HA.ComputeHash(Dest);
				}
				else
				{
					Buf = EncryptPassword(Dest);
				}
				Result = Convert.ToBase64String(Buf);
			}
			return Result;
		}

		/// <summary>
		/// Reverses the stored encoding. Clear text comes back as is, hashed values cannot be
		/// reversed and throw, and any other format is Base64-decoded and then decrypted.
		/// </summary>
		protected string UnEncodePassword(string pass, int passwordFormat)
		{
			string Result;
			switch ((MembershipPasswordFormat)passwordFormat)
			{
				case MembershipPasswordFormat.Clear:
					Result = pass;
					break;
				case MembershipPasswordFormat.Hashed:
					throw new System.Configuration.Provider.ProviderException(SR.GetString(SR.Meta.Instance, "Provider_can_not_decode_hashed_password"));
				default:
					byte[] Bytes = Convert.FromBase64String(pass);
					byte[] Buf = DecryptPassword(Bytes);
					// A null decryption result is passed on as null instead of being decoded.
					if (Buf == null)
					{
						Result = null;
						break;
					}
					// The decrypted buffer still begins with the salt bytes that EncodePassword
					// placed before the password. The first 16 bytes are skipped and the rest is
					// decoded as UTF-16; for example, a 22-byte buffer leaves 6 bytes, which is
					// three characters.
					Result = Encoding.Unicode.GetString(Buf, 16, (Buf != null ? Buf.Length : 0) - 16);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Every database method calls this before building its command. The feature names and the
		/// required version are fixed here, and the ref field lets SecUtility keep its result
		/// across calls on the same instance.
		/// </summary>
		protected void CheckSchemaVersion(DbConnection connection)
		{
			SecUtility.CheckSchemaVersion(this, connection, new[] { "common", "membership" }, "1.100", ref FSchemaVersionCheck);
		}

		/// <summary>
		/// Encodes an answer the way stored answers are built: trimmed, lower-cased with the
		/// invariant culture, then encoded with the user's own format and salt. A null or empty
		/// answer is returned as is with no database read, and after trimming "  " counts as empty.
		/// A failed user lookup throws ProviderException with the text for that status.
		/// </summary>
		protected string GetEncodedPasswordAnswer(string username, string passwordAnswer)
		{
			if (passwordAnswer != null)
			{
				passwordAnswer = passwordAnswer.Trim();
			}
			string Result;
			if (string.IsNullOrEmpty(passwordAnswer))
			{
				Result = passwordAnswer;
			}
			else
			{
				this.GetPasswordWithFormat(username, false, out var Status, out var _, out var PasswordFormat, out var salt, out var _, out var _, out var _, out var _, out var _);
				if (Status == 0)
				{
					Result = EncodePassword(passwordAnswer.ToLower(CultureInfo.InvariantCulture), PasswordFormat, salt);
				}
				else
				{
					throw new System.Configuration.Provider.ProviderException(GetExceptionText(Status));
				}
			}
			return Result;
		}

		/// <summary>
		/// Maps a procedure return code to a localized message through SR. Code 0 means success and
		/// returns an empty string without any lookup. Codes 1 to 7 and 99 have their own keys, and
		/// any other value, including -1, falls back to Provider_Error.
		/// </summary>
		protected string GetExceptionText(int status)
		{
			string Result;
			string Key;
			switch (status)
			{
				case 0:
					return string.Empty;
				case 1:
					Key = "Membership_UserNotFound";
					break;
				case 2:
					Key = "Membership_WrongPassword";
					break;
				case 3:
					Key = "Membership_WrongAnswer";
					break;
				case 4:
					Key = "Membership_InvalidPassword";
					break;
				case 5:
					Key = "Membership_InvalidQuestion";
					break;
				case 6:
					Key = "Membership_InvalidAnswer";
					break;
				case 7:
					Key = "Membership_InvalidEmail";
					break;
				case 99:
					Key = "Membership_AccountLockOut";
					break;
				default:
					Key = "Provider_Error";
					break;
			}
			Result = SR.GetString(SR.Meta.Instance, Key);
			return Result;
		}

		/// <summary>
		/// Returns null for a database NULL, where a direct GetString call would throw.
		/// </summary>
		protected string GetNullableString(System.Data.Common.DbDataReader reader, int col)
		{
			string Result;
			if (!reader.IsDBNull(col))
			{
				Result = reader.GetString(col);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Runs Membership_GetPassword and returns the password from the first row, or null when no
		/// row comes back. The answer parameter is added only when requiresQuestionAndAnswer is
		/// true. status always ends up as the procedure's return value, and GetPassword turns it
		/// into an exception when the password is null or empty.
		/// </summary>
		protected string GetPasswordFromDB(string username, string passwordAnswer, bool requiresQuestionAndAnswer, out int passwordFormat, out int status)
		{
			DbCommand Cmd;
			ConnectionHolder Cnn;
			System.Data.Common.DbDataReader R;
			DbParameter P;
			string Result = default;
			passwordFormat = 0;
			status = 0;
			R = null;
			P = null;
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_GetPassword", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserName", username);
				CommandHelper.AddInputParam(Cmd, "@MaxInvalidPasswordAttempts", MaxInvalidPasswordAttempts);
				CommandHelper.AddInputParam(Cmd, "@PasswordAttemptWindow", PasswordAttemptWindow);
				CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", System.DateTime.UtcNow);
				if (requiresQuestionAndAnswer)
				{
					CommandHelper.AddInputParam(Cmd, "@PasswordAnswer", passwordAnswer);
				}
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.SingleRow);
				if (R != null)
				{
					try
					{
						string password;
						// status is -1 while the row is read. The finally block replaces it with
						// the return value after Close, because ADO.NET fills return and output
						// parameters only once the reader is closed.
						status = -1;
						if (R.Read())
						{
							password = R.GetString(0);
							passwordFormat = R.GetInt32(1);
						}
						else
						{
							password = null;
							passwordFormat = 0;
						}
						Result = password;
					}
					finally
					{
						R.Close();
						R = null;
						status = CommandHelper.GetReturnValue(P);
					}
				}
				else
				{
					// The emulated procedure hands back no reader when it fails; its status is
					// still in the return parameter.
					status = CommandHelper.GetReturnValue(P);
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Reads the stored password, format, salt, both failure counters, approval flag and last
		/// login and activity dates for one user, from columns 0 to 7 in that order. Every out
		/// value gets a default first, so all of them are assigned even when the procedure reports
		/// a failure. updateLastLoginActivityDate is only forwarded to the procedure.
		/// </summary>
		protected void GetPasswordWithFormat(string username, bool updateLastLoginActivityDate, out int status, out string password, out int passwordFormat, out string passwordSalt, out int failedPasswordAttemptCount, out int failedPasswordAnswerAttemptCount, out bool isApproved, out DateTime lastLoginDate, out DateTime lastActivityDate)
		{
			DbCommand Cmd;
			System.Data.Common.DbDataReader R;
			ConnectionHolder Cnn;
			DbParameter P = null;
			password = null;
			passwordFormat = 0;
			passwordSalt = null;
			failedPasswordAttemptCount = 0;
			failedPasswordAnswerAttemptCount = 0;
			isApproved = false;
			lastLoginDate = default;
			lastActivityDate = default;
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_GetPasswordWithFormat", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserName", username);
				CommandHelper.AddInputParam(Cmd, "@UpdateLastLoginActivityDate", updateLastLoginActivityDate);
				CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", System.DateTime.UtcNow);
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				// The -1 status is replaced by the real return value in either branch below, after
				// the reader (if any) is closed.
				status = -1;
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.SingleRow);
				if (R != null)
				{
					try
					{
						if (R.Read())
						{
							password = R.GetString(0);
							passwordFormat = R.GetInt32(1);
							passwordSalt = R.GetString(2);
							failedPasswordAttemptCount = R.GetInt32(3);
							failedPasswordAnswerAttemptCount = R.GetInt32(4);
							isApproved = ReaderHelper.GetBoolean(R, 5);
							lastLoginDate = R.GetDateTime(6);
							lastActivityDate = R.GetDateTime(7);
						}
						else
						{
							// With no row the defaults stay, except that both dates become the
							// current UTC time. Callers must rely on status to learn that the user
							// was not found.
							password = null;
							passwordFormat = 0;
							passwordSalt = null;
							failedPasswordAttemptCount = 0;
							failedPasswordAnswerAttemptCount = 0;
							isApproved = false;
							lastLoginDate = System.DateTime.UtcNow;
							lastActivityDate = System.DateTime.UtcNow;
						}
					}
					finally
					{
						R.Close();
						R = null;
						status = CommandHelper.GetReturnValue(P);
					}
				}
				else
				{
					// The emulated procedure hands back no reader when it fails; its status is
					// still in the return parameter.
					status = CommandHelper.GetReturnValue(P);
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
		}

		/// <summary>
		/// Returns true for codes 2 to 6 and for 99; callers turn those into
		/// MembershipPasswordException and every other nonzero code into ProviderException.
		/// Examples: 1 (user not found) gives false, 4 gives true, 99 (lockout) gives true and 7
		/// gives false.
		/// </summary>
		protected bool IsStatusDueToBadPassword(int status)
		{
			int Ord;
			if ((status < 2 || status > 6) && status != 99)
			{
				Ord = 0;
			}
			else
			{
				Ord = 1;
			}
			bool Result = Ord != 0;
			return Result;
		}

		/// <summary>
		/// Drops milliseconds and smaller ticks, so 10:15:30.789 becomes 10:15:30. The new value
		/// has DateTimeKind.Unspecified, which ToLocalTime treats as UTC, so CreateUser can still
		/// convert it to local time.
		/// </summary>
		protected DateTime RoundToSeconds(DateTime dt)
		{
			DateTime Result = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
			return Result;
		}

		/// <summary>
		/// Checks and encodes CreateUser's arguments. On the first failed rule it returns false and
		/// sets the matching MembershipCreateStatus instead of throwing. Each check throws
		/// MembershipCreateStatusException, and the catch at the end turns it into the status. On
		/// success, salt, pass and encodedPasswordAnswer hold the values CreateUser sends to the
		/// database.
		/// </summary>
		protected bool ValidateUserParams(string username, string password, string email, string passwordQuestion, string passwordAnswer, object providerUserKey, ref string salt, ref string pass, ref string encodedPasswordAnswer, out MembershipCreateStatus status)
		{
			ValidatePasswordEventArgs Args;
			int NonAlpha;
			bool Result = true;
			status = MembershipCreateStatus.Success;
			try
			{
				if (!SecUtility.ValidateParameter(ref password, true, true, false, 128))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidPassword);
				}
				// A fresh salt is made for each new user and is shared by the password and the
				// answer. The encoded form, not the raw text, must fit within 128 characters.
				salt = SecUtility.GenerateSalt();
				pass = EncodePassword(password, (int)FPasswordFormat, salt);
				if (pass.Length > 128)
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidPassword);
				}
				if (passwordAnswer != null)
				{
					passwordAnswer = passwordAnswer.Trim();
				}
				// The answer is trimmed and lower-cased before encoding, as in
				// GetEncodedPasswordAnswer and ResetPassword, so later answers match regardless of
				// case and surrounding spaces.
				if (!string.IsNullOrEmpty(passwordAnswer))
				{
					if (passwordAnswer.Length > 128)
					{
						throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidAnswer);
					}
					encodedPasswordAnswer = EncodePassword(passwordAnswer.ToLower(CultureInfo.InvariantCulture), (int)FPasswordFormat, salt);
				}
				else
				{
					encodedPasswordAnswer = passwordAnswer;
				}
				// The limit of 128 and the question-and-answer requirement are checked against the
				// encoded answer, not the raw one.
				if (!SecUtility.ValidateParameter(ref encodedPasswordAnswer, RequiresQuestionAndAnswer, true, false, 128))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidAnswer);
				}
				if (!SecUtility.ValidateParameter(ref username, true, true, true, 256))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidUserName);
				}
				if (!SecUtility.ValidateParameter(ref email, RequiresUniqueEmail, RequiresUniqueEmail, false, 256))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidEmail);
				}
				if (!SecUtility.ValidateParameter(ref passwordQuestion, RequiresQuestionAndAnswer, true, false, 256))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidQuestion);
				}
				// A supplied key must be a Guid. A null key is allowed and is passed on unchanged
				// as @UserId.
				if (providerUserKey != null && !(providerUserKey is Guid))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidProviderUserKey);
				}
				// The length and symbol rules run on the raw password, after it was already
				// encoded. With a minimum of 1 non-alphanumeric character, "abc12345" has none and
				// is rejected, while "abc-1234" passes.
				if (password.Length < MinRequiredPasswordLength)
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidPassword);
				}
				NonAlpha = 0;
				for (int I = 0; I < password.Length; I++)
				{
					if (!char.IsLetterOrDigit(password, I))
					{
						NonAlpha += 1;
					}
				}
				if (NonAlpha < MinRequiredNonAlphanumericCharacters)
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidPassword);
				}
				if (PasswordStrengthRegularExpression.Length > 0 && !Regex.IsMatch(password, PasswordStrengthRegularExpression))
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidPassword);
				}
				// The ValidatingPassword event runs last, flagged as a new user; a handler that
				// sets Cancel rejects the password.
				Args = new ValidatePasswordEventArgs(username, password, true);
				OnValidatingPassword(Args);
				if (Args.Cancel)
				{
					throw new MembershipCreateStatusException(MembershipCreateStatus.InvalidPassword);
				}
			}
			catch (MembershipCreateStatusException E1)
			{
				Result = false;
				status = E1.Status;
			}
			return Result;
		}

		/// <summary>
		/// Builds a MembershipUser from the current row, locating columns relative to J =
		/// FieldCount - 12. With 12 columns J is 0 and column 0 holds the user name. With 11
		/// columns J is -1, every column shifts down by one, and the name comes from UserNameIn.
		/// When UserIdIn is supplied, column J + 9 is read as the user name instead of the id. All
		/// dates are converted to local time.
		/// </summary>
		protected MembershipUser CreateMembershipUser([In] System.Data.Common.DbDataReader Reader, object UserIdIn = null, string UserNameIn = null)
		{
			int J = Reader.FieldCount - 12;
			bool IsApproved;
			bool IsLockedOut;
			MembershipUser Result;
			DateTime CreationDate;
			DateTime LastLoginDate;
			DateTime LastActivityDate;
			DateTime LastPasswordChangedDate;
			DateTime LastLockoutDate;
			Guid ReaderUserId;
			string username, email, passwordQuestion, comment;
			username = default;
			if (J == 0)
			{
				// Only a 12-column row carries the name in column 0; otherwise the name stays null
				// unless UserNameIn or column J + 9 provides one.
				username = GetNullableString(Reader, 0);
			}
			else if (!string.IsNullOrEmpty(UserNameIn))
			{
				username = UserNameIn;
			}
			email = GetNullableString(Reader, J + 1);
			passwordQuestion = GetNullableString(Reader, J + 2);
			comment = GetNullableString(Reader, J + 3);
			IsApproved = ReaderHelper.GetBoolean(Reader, J + 4);
			CreationDate = Reader.GetDateTime(J + 5).ToLocalTime();
			LastLoginDate = Reader.GetDateTime(J + 6).ToLocalTime();
			LastActivityDate = Reader.GetDateTime(J + 7).ToLocalTime();
			LastPasswordChangedDate = Reader.GetDateTime(J + 8).ToLocalTime();
			if (UserIdIn == null)
			{
				UserIdIn = ReaderHelper.GetGuid(Reader, J + 9);
			}
			else
			{
				username = GetNullableString(Reader, J + 9);
			}
			// At this point UserIdIn is either the caller's key or the Guid read from the row; the
			// cast throws if it is anything else.
			ReaderUserId = (Guid)UserIdIn;
			IsLockedOut = ReaderHelper.GetBoolean(Reader, J + 10);
			LastLockoutDate = Reader.GetDateTime(J + 11).ToLocalTime();
			Result = new MembershipUser(this.Name, username, ReaderUserId, email, passwordQuestion, comment, IsApproved, IsLockedOut, CreationDate, LastLoginDate, LastActivityDate, LastPasswordChangedDate, LastLockoutDate);
			return Result;
		}

		public override string ApplicationName
		{
			get
			{
				string Result = FApplicationName;
				return Result;
			}
			set
			{
				if (value.Length > 256)
				{
					throw new System.Configuration.Provider.ProviderException(SR.GetString(SR.Meta.Instance, "Provider_application_name_too_long"));
				}
				FApplicationName = value;
			}
		}

		public override bool EnablePasswordReset
		{
			get
			{
				bool Result = FEnablePasswordReset;
				return Result;
			}
		}

		public override bool EnablePasswordRetrieval
		{
			get
			{
				bool Result = FEnablePasswordRetrieval;
				return Result;
			}
		}

		public override int MaxInvalidPasswordAttempts
		{
			get
			{
				int Result = FMaxInvalidPasswordAttempts;
				return Result;
			}
		}

		public override int MinRequiredNonAlphanumericCharacters
		{
			get
			{
				int Result = FMinRequiredNonalphanumericCharacters;
				return Result;
			}
		}

		public override int MinRequiredPasswordLength
		{
			get
			{
				int Result = FMinRequiredPasswordLength;
				return Result;
			}
		}

		public override int PasswordAttemptWindow
		{
			get
			{
				int Result = FPasswordAttemptWindow;
				return Result;
			}
		}

		public override MembershipPasswordFormat PasswordFormat
		{
			get
			{
				MembershipPasswordFormat Result = FPasswordFormat;
				return Result;
			}
		}

		public override string PasswordStrengthRegularExpression
		{
			get
			{
				string Result = FPasswordStrengthRegularExpression;
				return Result;
			}
		}

		public override bool RequiresQuestionAndAnswer
		{
			get
			{
				bool Result = FRequiresQuestionAndAnswer;
				return Result;
			}
		}

		public override bool RequiresUniqueEmail
		{
			get
			{
				bool Result = FRequiresUniqueEmail;
				return Result;
			}
		}

		/// <summary>
		/// Verifies the old password without updating last-login dates and without requiring
		/// approval. It then checks the new password against the length, symbol and pattern rules,
		/// encodes it, and stores it through Membership_SetPassword. A wrong old password returns
		/// false, while a broken rule throws ArgumentException.
		/// </summary>
		public override bool ChangePassword(string username, string oldPassword, string newPassword)
		{
			DbCommand Command;
			ConnectionHolder Cnn;
			bool Result = false;
			SecUtility.CheckParameter(ref username, true, true, true, 256, SUserName);
			SecUtility.CheckParameter(ref oldPassword, true, true, false, 128, SOldPassword);
			SecUtility.CheckParameter(ref newPassword, true, true, false, 128, SNewPassword);
			string S;
			DbParameter P;
			ValidatePasswordEventArgs Args;
			string encodedPassword;
			int status;
			int passwordFormat;
			string salt = null;
			if (this.CheckPassword(username, oldPassword, false, false, out salt, out passwordFormat))
			{
				if (newPassword.Length < MinRequiredPasswordLength)
				{
					throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "Password_too_short", SNewPassword, MinRequiredPasswordLength.ToString(CultureInfo.InvariantCulture)));
				}
				int NonAlphaNum = 0;
				for (int I = 0; I < newPassword.Length; I++)
				{
					if (!char.IsLetterOrDigit(newPassword, I))
					{
						NonAlphaNum += 1;
					}
				}
				if (NonAlphaNum < MinRequiredNonAlphanumericCharacters)
				{
					throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "Password_need_more_non_alpha_numeric_chars", SNewPassword, MinRequiredNonAlphanumericCharacters.ToString(CultureInfo.InvariantCulture)));
				}
				if (PasswordStrengthRegularExpression.Length > 0 && !Regex.IsMatch(newPassword, PasswordStrengthRegularExpression))
				{
					throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "Password_does_not_match_regular_expression", SNewPassword));
				}
				// Reusing the salt and format returned by CheckPassword keeps the stored record
				// consistent with how CheckPassword will encode the next login.
				encodedPassword = this.EncodePassword(newPassword, passwordFormat, salt);
				if (encodedPassword.Length > 128)
				{
					throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "Membership_password_too_long"), SNewPassword);
				}
				Args = new ValidatePasswordEventArgs(username, newPassword, false);
				OnValidatingPassword(Args);
				if (Args.Cancel)
				{
					// A handler may provide its own exception in FailureInformation, which is
					// thrown as is; otherwise a generic ArgumentException names the new password.
					if (Args.FailureInformation != null)
					{
						throw Args.FailureInformation;
					}
					throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "Membership_Custom_Password_Validation_Failure"), SNewPassword);
				}
				Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
				try
				{
					this.CheckSchemaVersion(Cnn.Connection);
					Command = CommandHelper.CreateProcedure("Membership_SetPassword", Cnn.Connection, CommandTimeout, null);
					CommandHelper.AddInputParam(Command, "@ApplicationName", ApplicationName);
					CommandHelper.AddInputParam(Command, "@UserName", username);
					CommandHelper.AddInputParam(Command, "@NewPassword", encodedPassword);
					CommandHelper.AddInputParam(Command, "@PasswordSalt", salt);
					CommandHelper.AddInputParam(Command, "@PasswordFormat", passwordFormat);
					CommandHelper.AddInputParam(Command, "@CurrentTimeUtc", System.DateTime.UtcNow);
					P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Command);
					CommandHelper.ExecuteNonQuery(Command);
					status = CommandHelper.GetReturnValue(P);
					// A nonzero code becomes MembershipPasswordException for the password-related
					// codes and ProviderException for the rest.
					if (status != 0)
					{
						S = GetExceptionText(status);
						if (IsStatusDueToBadPassword(status))
						{
							throw new System.Web.Security.MembershipPasswordException(S);
						}
						throw new System.Configuration.Provider.ProviderException(S);
					}
					Result = true;
				}
				finally
				{
					Cnn.Close();
					Cnn = null;
				}
			}
			return Result;
		}

		/// <summary>
		/// Requires the current password, then trims, lower-cases and encodes the new answer with
		/// the user's salt and format before storing question and answer. A wrong password returns
		/// false. Any nonzero procedure code throws, so a true result means the procedure returned
		/// 0.
		/// </summary>
		public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer)
		{
			DbCommand Command;
			ConnectionHolder Cnn;
			int status;
			bool Result = false;
			SecUtility.CheckParameter(ref username, true, true, true, 256, SUserName);
			SecUtility.CheckParameter(ref password, true, true, false, 128, SPassword);
			DbParameter P;
			string encodedPasswordAnswer;
			int passwordFormat;
			string salt;
			if (this.CheckPassword(username, password, false, false, out salt, out passwordFormat))
			{
				SecUtility.CheckParameter(ref newPasswordQuestion, RequiresQuestionAndAnswer, RequiresQuestionAndAnswer, false, 256, SNewPasswordQuestion);
				if (newPasswordAnswer != null)
				{
					newPasswordAnswer = newPasswordAnswer.Trim();
				}
				SecUtility.CheckParameter(ref newPasswordAnswer, RequiresQuestionAndAnswer, RequiresQuestionAndAnswer, false, 128, SNewPasswordAnswer);
				if (!string.IsNullOrEmpty(newPasswordAnswer))
				{
					encodedPasswordAnswer = EncodePassword(newPasswordAnswer.ToLower(CultureInfo.InvariantCulture), passwordFormat, salt);
				}
				else
				{
					encodedPasswordAnswer = newPasswordAnswer;
				}
				// Checked again after encoding, since the encoded answer is the value that must
				// respect the 128-character limit.
				SecUtility.CheckParameter(ref encodedPasswordAnswer, RequiresQuestionAndAnswer, RequiresQuestionAndAnswer, false, 128, SNewPasswordAnswer);
				Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
				try
				{
					this.CheckSchemaVersion(Cnn.Connection);
					Command = CommandHelper.CreateProcedure("Membership_ChangePasswordQuestionAndAnswer", Cnn.Connection, CommandTimeout, null);
					CommandHelper.AddInputParam(Command, "@ApplicationName", ApplicationName);
					CommandHelper.AddInputParam(Command, "@UserName", username);
					CommandHelper.AddInputParam(Command, "@NewPasswordQuestion", newPasswordQuestion);
					CommandHelper.AddInputParam(Command, "@NewPasswordAnswer", encodedPasswordAnswer);
					P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Command);
					CommandHelper.ExecuteNonQuery(Command);
					status = CommandHelper.GetReturnValue(P);
					if (status != 0)
					{
						throw new System.Configuration.Provider.ProviderException(GetExceptionText(status));
					}
					Result = status == 0;
				}
				finally
				{
					Cnn.Close();
					Cnn = null;
				}
			}
			return Result;
		}

		/// <summary>
		/// Trims the user name and email, validates and encodes everything in ValidateUserParams,
		/// then inserts the user through Membership_CreateUser. status reports the outcome, and the
		/// returned user is null for every status other than Success.
		/// </summary>
		public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
		{
			DbCommand Command;
			int I;
			ConnectionHolder Cnn;
			DbParameter P;
			MembershipUser Result = null;
			string salt = default;
			string PassEnc = default;
			string passAnswerEnc = default;
			if (username != null)
			{
				username = username.Trim();
			}
			if (email != null)
			{
				email = email.Trim();
			}
			if (this.ValidateUserParams(username, password, email, passwordQuestion, passwordAnswer, providerUserKey, ref salt, ref PassEnc, ref passAnswerEnc, out status))
			{
				Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
				try
				{
					this.CheckSchemaVersion(Cnn.Connection);
					// The creation time is rounded to whole seconds. The same value is sent to the
					// procedure and used for every date of the returned user.
					DateTime D = this.RoundToSeconds(System.DateTime.UtcNow);
					Command = CommandHelper.CreateProcedure("Membership_CreateUser", Cnn.Connection, CommandTimeout, null);
					CommandHelper.AddInputParam(Command, "@ApplicationName", ApplicationName);
					CommandHelper.AddInputParam(Command, "@UserName", username);
					CommandHelper.AddInputParam(Command, "@Password", PassEnc);
					CommandHelper.AddInputParam(Command, "@PasswordSalt", salt);
					CommandHelper.AddInputParam(Command, "@Email", email);
					CommandHelper.AddInputParam(Command, "@PasswordQuestion", passwordQuestion);
					CommandHelper.AddInputParam(Command, "@PasswordAnswer", passAnswerEnc);
					CommandHelper.AddInputParam(Command, "@IsApproved", isApproved);
					// The unique-email setting is sent as 0 or 1 rather than as a boolean.
					CommandHelper.AddInputParam(Command, "@UniqueEmail", Convert.ToInt32(RequiresUniqueEmail));
					CommandHelper.AddInputParam(Command, "@PasswordFormat", (int)PasswordFormat);
					CommandHelper.AddInputParam(Command, "@CurrentTimeUtc", D);
					// @UserId is input-output: the caller's key, or null, goes in. The value read
					// back after execution becomes the new user's key.
					P = CommandHelper.AddInputParam(Command, "@UserId", System.Data.DbType.Guid, providerUserKey);
					P.Direction = ParameterDirection.InputOutput;
					DbParameter P2 = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Command);
					CommandHelper.ExecuteNonQuery(Command);
					I = CommandHelper.GetReturnValue(P2);
					// Return codes outside 0 to 11 are mapped to 11, which is
					// MembershipCreateStatus.ProviderError, so the cast always gives a defined
					// value. For example, 7 stays DuplicateEmail, while -3 or 42 becomes
					// ProviderError.
					if (I < 0 || I > 11)
					{
						I = 11;
					}
					status = (MembershipCreateStatus)I;
					if (I == 0)
					{
						providerUserKey = new Guid(P.Value.ToString());
						D = D.ToLocalTime();
						// The user is built locally rather than read back: not locked out, no
						// comment, and all four activity dates equal to the rounded creation time
						// in local time.
						Result = new MembershipUser(this.Name, username, providerUserKey, email, passwordQuestion, null, isApproved, false, D, D, D, D, new DateTime(1754, 1, 1));
					}
				}
				finally
				{
					Cnn.Close();
					Cnn = null;
				}
			}
			return Result;
		}

		/// <summary>
		/// Deletes a user by name. deleteAllRelatedData selects entry 1 or 0 of
		/// UserTables.DelTabCount as the tables to delete from.
		/// </summary>
		public override bool DeleteUser(string username, bool deleteAllRelatedData)
		{
			SecUtility.CheckParameter(ref username, true, true, true, 256, SUserName);
			DbCommand Command;
			ConnectionHolder Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Command = CommandHelper.CreateProcedure("Users_DeleteUser", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Command, "@UserName", username);
				CommandHelper.AddInputParam(Command, "@TablesToDeleteFrom", UserTables.DelTabCount[deleteAllRelatedData ? 1 : 0]);
				// The count of tables touched comes back in the @NumTablesDeletedFrom output
				// parameter; zero gives false.
				DbParameter P1 = CommandHelper.AddOutputParam(Command, "@NumTablesDeletedFrom", System.Data.DbType.Int32);
				CommandHelper.ExecuteNonQuery(Command);
				int Result = CommandHelper.GetReturnValue(P1);
				return Result > 0;
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
		}

		/// <summary>
		/// Returns one page of users matching the email pattern, each built by
		/// CreateMembershipUser. totalRecords is the procedure's return value, read after the
		/// reader is closed, and stays 0 when no reader comes back.
		/// </summary>
		public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords)
		{
			System.Data.Common.DbDataReader R;
			DbCommand Cmd;
			ConnectionHolder Cnn;
			MembershipUserCollection Result;
			DbParameter P;
			SecUtility.CheckParameter(ref emailToMatch, false, false, false, 256, SEmailToMatch);
			if (pageIndex < 0)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageIndex_bad"), SPageIndex);
			}
			if (pageSize < 1)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageSize_bad"), SPageSize);
			}
			// Requires pageIndex of at least 0 and pageSize of at least 1, then compares pageIndex
			// * (2 * pageSize - 1) with int.MaxValue. Example: pageIndex 2 and pageSize 10 give 2
			// * 19 = 38.
			long V2 = pageIndex * (pageSize + pageSize - 1);
			if (V2 > int.MaxValue)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageIndex_PageSize_bad"), SPageIndexAndSize);
			}
			totalRecords = 0;
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_FindUsersByEmail", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@EmailToMatch", emailToMatch);
				CommandHelper.AddInputParam(Cmd, "@PageIndex", pageIndex);
				CommandHelper.AddInputParam(Cmd, "@PageSize", pageSize);
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				Result = new MembershipUserCollection();
				// SequentialAccess works here because CreateMembershipUser reads columns in
				// strictly increasing order.
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.SequentialAccess);
				if (R != null)
				{
					try
					{
						while (R.Read())
						{
							Result.Add(this.CreateMembershipUser(R, null, null));
						}
					}
					finally
					{
						R.Close();
						R = null;
						totalRecords = CommandHelper.GetReturnValue(P);
					}
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Same paging rules and result handling as FindUsersByEmail, but matches on user names
		/// through Membership_FindUsersByName.
		/// </summary>
		public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
		{
			System.Data.Common.DbDataReader R;
			DbCommand Cmd;
			ConnectionHolder Cnn;
			MembershipUserCollection Result;
			DbParameter P;
			SecUtility.CheckParameter(ref usernameToMatch, true, true, false, 256, SUserNametoMatch);
			if (pageIndex < 0)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageIndex_bad"), SPageIndex);
			}
			if (pageSize < 1)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageSize_bad"), SPageSize);
			}
			long V2 = pageIndex * (pageSize + pageSize - 1);
			if (V2 > int.MaxValue)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageIndex_PageSize_bad"), SPageIndexAndSize);
			}
			totalRecords = 0;
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_FindUsersByName", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserNameToMatch", usernameToMatch);
				CommandHelper.AddInputParam(Cmd, "@PageIndex", pageIndex);
				CommandHelper.AddInputParam(Cmd, "@PageSize", pageSize);
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				Result = new MembershipUserCollection();
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.SequentialAccess);
				if (R != null)
				{
					try
					{
						while (R.Read())
						{
							Result.Add(this.CreateMembershipUser(R, null, null));
						}
					}
					finally
					{
						R.Close();
						R = null;
						totalRecords = CommandHelper.GetReturnValue(P);
					}
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Pages through every user of the application; the paging checks and totalRecords handling
		/// follow FindUsersByEmail.
		/// </summary>
		public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
		{
			System.Data.Common.DbDataReader R;
			DbCommand Cmd;
			ConnectionHolder Cnn;
			MembershipUserCollection Result;
			DbParameter P;
			if (pageIndex < 0)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageIndex_bad"), SPageIndex);
			}
			if (pageSize < 1)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageSize_bad"), SPageSize);
			}
			long V2 = pageIndex * (pageSize + pageSize - 1);
			if (V2 > int.MaxValue)
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "PageIndex_PageSize_bad"), SPageIndexAndSize);
			}
			totalRecords = 0;
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_GetAllUsers", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@PageIndex", pageIndex);
				CommandHelper.AddInputParam(Cmd, "@PageSize", pageSize);
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				Result = new MembershipUserCollection();
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.SequentialAccess);
				if (R != null)
				{
					try
					{
						while (R.Read())
						{
							Result.Add(this.CreateMembershipUser(R, null, null));
						}
					}
					finally
					{
						R.Close();
						R = null;
						totalRecords = CommandHelper.GetReturnValue(P);
					}
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// The procedure receives Membership.UserIsOnlineTimeWindow and the current UTC time, and
		/// its return value is returned directly as the count.
		/// </summary>
		public override int GetNumberOfUsersOnline()
		{
			DbCommand Command;
			ConnectionHolder Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Command = CommandHelper.CreateProcedure("Membership_GetNumberOfUsersOnline", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Command, "@MinutesSinceLastInActive", System.Web.Security.Membership.UserIsOnlineTimeWindow);
				CommandHelper.AddInputParam(Command, "@CurrentTimeUtc", System.DateTime.UtcNow);
				DbParameter P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Command);
				CommandHelper.ExecuteNonQuery(Command);
				int Result = CommandHelper.GetReturnValue(P);
				return Result;
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
		}

		/// <summary>
		/// The length is the larger of MinRequiredPasswordLength and 14. A minimum of 7 gives 14
		/// characters, and a minimum of 20 gives 20. The non-alphanumeric minimum is passed through
		/// unchanged.
		/// </summary>
		public string GeneratePassword()
		{
			string Result = System.Web.Security.Membership.GeneratePassword(Math.Max(MinRequiredPasswordLength, PASSWORD_SIZE), MinRequiredNonAlphanumericCharacters);
			return Result;
		}

		/// <summary>
		/// Only available when retrieval is enabled, which Initialize forbids together with hashed
		/// storage. The answer is encoded with the user's salt and format, and the stored password
		/// is fetched with it. The stored value is then decoded by UnEncodePassword.
		/// </summary>
		public override string GetPassword(string username, string passwordAnswer)
		{
			string Result, E;
			string S;
			int passwordFormat;
			int status;
			if (!EnablePasswordRetrieval)
			{
				throw new System.NotSupportedException(SR.GetString(SR.Meta.Instance, "Membership_PasswordRetrieval_not_supported"));
			}
			SecUtility.CheckParameter(ref username, true, true, true, 256, SUserName);
			// GetEncodedPasswordAnswer makes its own read to get the salt, so this path reaches
			// the database twice.
			string EncodedPasswordAnswer = this.GetEncodedPasswordAnswer(username, passwordAnswer);
			SecUtility.CheckParameter(ref EncodedPasswordAnswer, RequiresQuestionAndAnswer, RequiresQuestionAndAnswer, false, 128, SPasswordAnswer);
			passwordFormat = 0;
			status = 0;
			string Password = GetPasswordFromDB(username, EncodedPasswordAnswer, RequiresQuestionAndAnswer, out passwordFormat, out status);
			// A null or empty result means the lookup failed. The status then selects
			// MembershipPasswordException for answer and lockout codes, and ProviderException
			// otherwise.
			if (string.IsNullOrEmpty(Password))
			{
				S = GetExceptionText(status);
				if (IsStatusDueToBadPassword(status))
				{
					throw new System.Web.Security.MembershipPasswordException(S);
				}
				throw new System.Configuration.Provider.ProviderException(S);
			}
			E = UnEncodePassword(Password, passwordFormat);
			Result = E;
			return Result;
		}

		/// <summary>
		/// Looks the user up by Guid key, optionally marking activity, and returns null when no row
		/// comes back. Because the key is passed to CreateMembershipUser, the id column is not read
		/// there and supplies the user name instead.
		/// </summary>
		public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
		{
			DbCommand Cmd;
			ConnectionHolder Cnn;
			System.Data.Common.DbDataReader R;
			MembershipUser Result = null;
			if (providerUserKey == null)
			{
				throw new System.ArgumentNullException(SProviderUserKey);
			}
			if (!(providerUserKey is Guid))
			{
				throw new System.ArgumentException(SR.GetString(SR.Meta.Instance, "Membership_InvalidProviderUserKey"), SProviderUserKey);
			}
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_GetUserByUserId", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@UserId", providerUserKey);
				CommandHelper.AddInputParam(Cmd, "@UpdateLastActivity", userIsOnline);
				CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", System.DateTime.UtcNow);
				CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.Default);
				if (R != null)
				{
					try
					{
						if (R.Read())
						{
							Result = this.CreateMembershipUser(R, providerUserKey, null);
						}
					}
					finally
					{
						R.Close();
						R = null;
					}
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Looks the user up by name within the application. The given name is passed as UserNameIn
		/// for rows that lack a name column.
		/// </summary>
		public override MembershipUser GetUser(string username, bool userIsOnline)
		{
			DbCommand Cmd;
			ConnectionHolder Cnn;
			System.Data.Common.DbDataReader R;
			MembershipUser Result = null;
			SecUtility.CheckParameter(ref username, true, false, true, 256, SUserName);
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_GetUserByName", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserName", username);
				CommandHelper.AddInputParam(Cmd, "@UpdateLastActivity", userIsOnline);
				CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", System.DateTime.UtcNow);
				CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.Default);
				if (R != null)
				{
					try
					{
						if (R.Read())
						{
							Result = this.CreateMembershipUser(R, null, username);
						}
					}
					finally
					{
						R.Close();
						R = null;
					}
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Returns the first matching user name, or null when nothing matches.
		/// </summary>
		public override string GetUserNameByEmail(string email)
		{
			DbCommand Cmd;
			ConnectionHolder Cnn;
			System.Data.Common.DbDataReader R;
			DbParameter P;
			string Result;
			SecUtility.CheckParameter(ref email, false, false, false, 256, SEmail);
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				string UserName = null;
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_GetUserByEmail", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@Email", email);
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd, CommandBehavior.SequentialAccess);
				if (R != null)
				{
					try
					{
						if (R.Read())
						{
							UserName = GetNullableString(R, 0);
							// When unique emails are required, a second matching row is treated as
							// an inconsistency and throws instead of silently picking the first.
							if (RequiresUniqueEmail && R.Read())
							{
								throw new System.Configuration.Provider.ProviderException(SR.GetString(SR.Meta.Instance, "Membership_more_than_one_user_with_email"));
							}
						}
					}
					finally
					{
						R.Close();
						R = null;
					}
				}
				Result = UserName;
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Reads configuration into the fields that every other member uses, so it must run before
		/// any of them. A missing name falls back to the class name.
		/// </summary>
		public override void Initialize(string name, NameValueCollection config)
		{
			ConfigHelper.ValidateConfigIsAssigned(config);
			if (string.IsNullOrEmpty(name))
			{
				name = GetType().Name;
			}
			ConfigHelper.EnsureDescription(config, "MembershipSqlProvider_description");
			base.Initialize(name, config);
			// Resetting the schema check here means each initialization triggers a fresh check on
			// the next database call.
			FSchemaVersionCheck = 0;
			ConfigHelper.GetConnectionSettings(config, ref FConnectionSettings);
			ConfigHelper.GetApplicationName(config, ref FApplicationName);
			ConfigHelper.GetCommandTimeout(config, ref FCommandTimeout);
			ConfigHelper.ExtractBooleanValue(config, "enablePasswordRetrieval", false, ref FEnablePasswordRetrieval);
			ConfigHelper.ExtractBooleanValue(config, "enablePasswordReset", true, ref FEnablePasswordReset);
			ConfigHelper.ExtractBooleanValue(config, "requiresQuestionAndAnswer", true, ref FRequiresQuestionAndAnswer);
			ConfigHelper.ExtractBooleanValue(config, "requiresUniqueEmail", true, ref FRequiresUniqueEmail);
			ConfigHelper.ExtractIntValue(config, "maxInvalidPasswordAttempts", 5, false, 0, ref FMaxInvalidPasswordAttempts);
			ConfigHelper.ExtractIntValue(config, "passwordAttemptWindow", 10, false, 0, ref FPasswordAttemptWindow);
			ConfigHelper.ExtractIntValue(config, "minRequiredPasswordLength", 7, false, 128, ref FMinRequiredPasswordLength);
			ConfigHelper.ExtractIntValue(config, "minRequiredNonalphanumericCharacters", 1, true, 128, ref FMinRequiredNonalphanumericCharacters);
			// Cross-field rule: the non-alphanumeric minimum may not exceed the length minimum.
			// For example, 8 symbols with a minimum length of 7 throws HttpException.
			if (FMinRequiredNonalphanumericCharacters > FMinRequiredPasswordLength)
			{
				throw new System.Web.HttpException(SR.GetString(SR.Meta.Instance, "MinRequiredNonalphanumericCharacters_can_not_be_more_than_MinRequiredPasswordLength"));
			}
			ConfigHelper.ExtractStringValue(config, "passwordStrengthRegularExpression", ref FPasswordStrengthRegularExpression);
			System.ArgumentException Ex;
			Regex DummyRegex;
			// A configured pattern is trimmed and compiled once here, so a malformed expression
			// fails at startup as ProviderException. A missing pattern becomes empty, which the
			// password checks treat as no pattern.
			if (FPasswordStrengthRegularExpression != null)
			{
				FPasswordStrengthRegularExpression = FPasswordStrengthRegularExpression.Trim();
				if (FPasswordStrengthRegularExpression.Length != 0)
				{
					try
					{
						DummyRegex = new Regex(FPasswordStrengthRegularExpression);
					}
					catch (System.ArgumentException E)
					{
						Ex = E;
						throw new System.Configuration.Provider.ProviderException(Ex.Message, Ex);
					}
				}
			}
			else
			{
				FPasswordStrengthRegularExpression = string.Empty;
			}
			string PasswordFormatStr = default;
			ConfigHelper.ExtractStringValue(config, "passwordFormat", ref PasswordFormatStr);
			// A missing format means Hashed. Any other value must exactly match Clear, Encrypted
			// or Hashed, or configuration fails.
			if (string.IsNullOrEmpty(PasswordFormatStr))
			{
				PasswordFormatStr = SHashed;
			}
			if (PasswordFormatStr == SClear)
			{
				FPasswordFormat = MembershipPasswordFormat.Clear;
			}
			else if (PasswordFormatStr == SEncrypted)
			{
				FPasswordFormat = MembershipPasswordFormat.Encrypted;
			}
			else if (PasswordFormatStr == SHashed)
			{
				FPasswordFormat = MembershipPasswordFormat.Hashed;
			}
			else
			{
				throw new System.Configuration.Provider.ProviderException(SR.GetString(SR.Meta.Instance, "Provider_bad_password_format"));
			}
			// Hashed passwords cannot be decoded, so retrieval combined with hashing is rejected
			// here instead of failing later in UnEncodePassword.
			if (PasswordFormat == MembershipPasswordFormat.Hashed && EnablePasswordRetrieval)
			{
				throw new System.Configuration.Provider.ProviderException(SR.GetString(SR.Meta.Instance, "Provider_can_not_retrieve_hashed_password"));
			}
			// name is removed before the remaining attributes are passed to ValidateConfigIsEmpty.
			config.Remove("name");
			ConfigHelper.ValidateConfigIsEmpty(config, name);
		}

		/// <summary>
		/// Replaces the password with a generated one and returns it in plain text. The user's
		/// stored format and salt are read first, so the answer and the new password are encoded
		/// like the existing record.
		/// </summary>
		public override string ResetPassword(string username, string passwordAnswer)
		{
			string Result;
			ConnectionHolder Cnn;
			int Status;
			string S;
			DbParameter P;
			ValidatePasswordEventArgs Args;
			string EncodedPasswordAnswer;
			string newPassword;
			DateTime V3;
			bool IsApproved;
			int FailedPasswordAttemptCount;
			int FailedPasswordAnswerAttemptCount;
			string Password;
			DateTime V4;
			int passwordFormat;
			string salt;
			if (!EnablePasswordReset)
			{
				throw new System.NotSupportedException(SR.GetString(SR.Meta.Instance, "Not_configured_to_support_password_resets"));
			}
			SecUtility.CheckParameter(ref username, true, true, true, 256, SUserName);
			this.GetPasswordWithFormat(username, false, out Status, out Password, out passwordFormat, out salt, out FailedPasswordAttemptCount, out FailedPasswordAnswerAttemptCount, out IsApproved, out V4, out V3);
			// A failed lookup stops the reset before any password is generated.
			if (Status != 0)
			{
				if (IsStatusDueToBadPassword(Status))
				{
					throw new System.Web.Security.MembershipPasswordException(GetExceptionText(Status));
				}
				throw new System.Configuration.Provider.ProviderException(GetExceptionText(Status));
			}
			if (passwordAnswer != null)
			{
				passwordAnswer = passwordAnswer.Trim();
			}
			if (!string.IsNullOrEmpty(passwordAnswer))
			{
				EncodedPasswordAnswer = EncodePassword(passwordAnswer.ToLower(CultureInfo.InvariantCulture), passwordFormat, salt);
			}
			else
			{
				EncodedPasswordAnswer = passwordAnswer;
			}
			SecUtility.CheckParameter(ref EncodedPasswordAnswer, RequiresQuestionAndAnswer, RequiresQuestionAndAnswer, false, 128, SPasswordAnswer);
			// The generated password still goes through ValidatingPassword; a cancel throws
			// FailureInformation if set, otherwise ProviderException.
			newPassword = GeneratePassword();
			Args = new ValidatePasswordEventArgs(username, newPassword, false);
			OnValidatingPassword(Args);
			if (Args.Cancel)
			{
				if (Args.FailureInformation != null)
				{
					throw Args.FailureInformation;
				}
				throw new System.Configuration.Provider.ProviderException(SR.GetString(SR.Meta.Instance, "Membership_Custom_Password_Validation_Failure"));
			}
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				DbCommand Cmd = CommandHelper.CreateProcedure("Membership_ResetPassword", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserName", username);
				// The new password is encoded with the existing salt and format. The attempt limit
				// and window are sent with it, and the answer is added only when question and
				// answer are required.
				CommandHelper.AddInputParam(Cmd, "@NewPassword", EncodePassword(newPassword, passwordFormat, salt));
				CommandHelper.AddInputParam(Cmd, "@MaxInvalidPasswordAttempts", MaxInvalidPasswordAttempts);
				CommandHelper.AddInputParam(Cmd, "@PasswordAttemptWindow", PasswordAttemptWindow);
				CommandHelper.AddInputParam(Cmd, "@PasswordSalt", salt);
				CommandHelper.AddInputParam(Cmd, "@PasswordFormat", passwordFormat);
				CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", System.DateTime.UtcNow);
				if (RequiresQuestionAndAnswer)
				{
					CommandHelper.AddInputParam(Cmd, "@PasswordAnswer", EncodedPasswordAnswer);
				}
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				CommandHelper.ExecuteNonQuery(Cmd);
				Status = CommandHelper.GetReturnValue(P);
				if (Status != 0)
				{
					S = GetExceptionText(Status);
					if (IsStatusDueToBadPassword(Status))
					{
						throw new System.Web.Security.MembershipPasswordException(S);
					}
					throw new System.Configuration.Provider.ProviderException(S);
				}
				Result = newPassword;
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
			return Result;
		}

		/// <summary>
		/// Returns true when Membership_UnlockUser returns 0. Any other code gives false rather
		/// than an exception.
		/// </summary>
		public override bool UnlockUser(string username)
		{
			SecUtility.CheckParameter(ref username, true, true, true, 256, SUserName);
			DbCommand Cmd;
			ConnectionHolder Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_UnlockUser", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserName", username);
				DbParameter P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				CommandHelper.ExecuteNonQuery(Cmd);
				bool Result = CommandHelper.GetReturnValue(P) == 0;
				return Result;
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
		}

		/// <summary>
		/// Writes the email, comment, approval flag and last login and activity dates of an
		/// existing user. The name is only validated, while the checked email is written back into
		/// user.Email before being sent. Dates are converted to UTC because CreateMembershipUser
		/// hands them out in local time. A nonzero code throws ProviderException.
		/// </summary>
		public override void UpdateUser(MembershipUser user)
		{
			DbCommand Cmd;
			ConnectionHolder Cnn;
			int Status;
			DbParameter P;
			if (user == null)
			{
				throw new System.ArgumentNullException(SUser);
			}
			string S = user.UserName;
			SecUtility.CheckParameter(ref S, true, true, true, 256, SUserName);
			S = user.Email;
			SecUtility.CheckParameter(ref S, RequiresUniqueEmail, RequiresUniqueEmail, false, 256, SEmail);
			user.Email = S;
			Cnn = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				this.CheckSchemaVersion(Cnn.Connection);
				Cmd = CommandHelper.CreateProcedure("Membership_UpdateUser", Cnn.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(Cmd, "@UserName", user.UserName);
				CommandHelper.AddInputParam(Cmd, "@Email", user.Email);
				CommandHelper.AddInputParam(Cmd, "@Comment", System.Data.DbType.String, user.Comment);
				CommandHelper.AddInputParam(Cmd, "@IsApproved", user.IsApproved);
				CommandHelper.AddInputParam(Cmd, "@LastLoginDate", user.LastLoginDate.ToUniversalTime());
				CommandHelper.AddInputParam(Cmd, "@LastActivityDate", user.LastActivityDate.ToUniversalTime());
				CommandHelper.AddInputParam(Cmd, "@UniqueEmail", Convert.ToInt32(RequiresUniqueEmail));
				CommandHelper.AddInputParam(Cmd, "@CurrentTimeUtc", System.DateTime.UtcNow);
				P = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				CommandHelper.ExecuteNonQuery(Cmd);
				Status = CommandHelper.GetReturnValue(P);
				if (Status != 0)
				{
					throw new System.Configuration.Provider.ProviderException(GetExceptionText(Status));
				}
			}
			finally
			{
				Cnn.Close();
				Cnn = null;
			}
		}

		/// <summary>
		/// Login check: invalid arguments give false instead of throwing. CheckPassword runs with
		/// date updates on and approval required, so a successful call also records the login.
		/// </summary>
		public override bool ValidateUser(string username, string password)
		{
			bool Result;
			if (SecUtility.ValidateParameter(ref username, true, true, true, 256) && SecUtility.ValidateParameter(ref password, true, true, false, 128) && CheckPassword(username, password, true, true))
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Sets PASSWORD_SIZE once, before any instance can call GeneratePassword.
		/// </summary>
		static AdoMembershipProvider()
		{
			PASSWORD_SIZE = 14;
		}

		/// <summary>
		/// All setup happens in Initialize; the constructor leaves every field at its default.
		/// </summary>
		public AdoMembershipProvider()
		{
		}
	}
}
