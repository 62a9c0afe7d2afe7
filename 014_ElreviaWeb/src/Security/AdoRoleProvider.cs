/*
 * Keeps ASP.NET roles in a database by calling stored procedures, and plugs into the standard
 * RoleProvider contract. Initialize must run first: it fills the connection settings, application
 * name and command timeout that every later call reads. Each public operation follows the same
 * path. It validates its arguments through SecUtility, opens a ConnectionHolder, runs the shared
 * schema-version check, builds a stored-procedure command that always carries the application
 * name, then turns result rows or the procedure's integer return code into a value or a
 * ProviderException, and closes the holder in a finally block. The two batch operations send each
 * user/role pair in its own call, all inside one transaction.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Web;
using System.Web.Security;
using Elrevia.Delphi;
namespace Elrevia.Web.Security
{
	/// <summary>
	/// Under code access security, the two AspNetHostingPermission attributes require at least
	/// Minimal hosting permission from any class that derives from this one and from direct callers
	/// that link to it.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Web.Security.AdoRoleProvider"), AspNetHostingPermissionAttribute(SecurityAction.InheritanceDemand,
	  Level=AspNetHostingPermissionLevel.Minimal), AspNetHostingPermissionAttribute(SecurityAction.LinkDemand,
	  Level=AspNetHostingPermissionLevel.Minimal)]
	public class AdoRoleProvider : RoleProvider
	{
		#region Constants
		/// <summary>
		/// These are passed as the last argument of the SecUtility checks to name the argument
		/// being validated, so each one matches the method parameter it labels.
		/// </summary>
		internal const string SRoleName = "roleName";
		internal const string SRoleNames = "roleNames";
		internal const string SUserName = "userName";
		internal const string SUserNames = "userNames";
		internal const string SUsernameToMatch = "usernameToMatch";
		#endregion
		#region Instance variables
		/// <summary>
		/// Initialize fills these four fields from the provider configuration; every
		/// stored-procedure call depends on them.
		/// </summary>
		private string FApplicationName;
		private int FCommandTimeout;
		/// <summary>
		/// Passed by reference to SecUtility.CheckSchemaVersion on every operation, so its value
		/// carries across calls; Initialize resets it to 0.
		/// </summary>
		private int FSchemaVersionCheck;
		private ConnectionStringSettings FConnectionSettings;
		#endregion
		#region Accessors
		/// <summary>
		/// Each CreateProcedure call in the class receives this timeout, so one configured value
		/// governs every stored procedure.
		/// </summary>
		protected int CommandTimeout
		{
			get
			{
				int timeout = FCommandTimeout;
				return timeout;
			}
		}
		public override String ApplicationName
		{
			get
			{
				String applicationName = FApplicationName;
				return applicationName;
			}
			set
			{
				// The limit allows names of up to 256 characters, so a 256-character name is
				// stored and a 257-character name throws before the field changes.
				if (value.Length > 256)
				{
					throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_application_name_too_long"));
				}
				FApplicationName = value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Each public operation calls this on the freshly opened connection, before any command
		/// runs. It asks for the "role manager" feature at schema version "1.100" and shares
		/// FSchemaVersionCheck with every earlier call.
		/// </summary>
		protected void CheckSchemaVersion(DbConnection connection)
		{
			AdoRoleProvider provider = this;
			DbConnection schemaConnection = connection;
			String[] features = new String[]{"role manager"};
			SecUtility.CheckSchemaVersion(provider, schemaConnection, features, "1.100", ref FSchemaVersionCheck);
		}
		public override void AddUsersToRoles(String[] usernames, String[] roleNames)
		{
			// Both arrays are validated before any connection is opened, so a bad element fails
			// fast with no database work. Each element is held to the same 256-character limit as
			// the single-name methods.
			SecUtility.CheckArrayParameter(ref roleNames, true, true, true, 256, SRoleNames);
			SecUtility.CheckArrayParameter(ref usernames, true, true, true, 256, SUserNames);
			uint roleIndex;
			DbTransaction transaction = null;
			ConnectionHolder holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				uint userIndex;
				String userName, roleName;
				String[] users = usernames;
				// The nested loops send one procedure call per user/role pair. For example, 2
				// users and 3 roles give 6 calls to AddUsersRoles, in user-major order.
				for (userIndex = 0u; userIndex < (users != null ? users.Length : 0); userIndex++)
				{
					userName = users[(int) userIndex];
					String[] roles = roleNames;
					for (roleIndex = 0u; roleIndex < (roles != null ? roles.Length : 0); roleIndex++)
					{
						roleName = roles[(int) roleIndex];
						// The transaction is begun lazily on the first pair, so if the loops
						// produce no pairs nothing is begun, and both the Commit and Rollback
						// branches are skipped.
						if (transaction == null)
						{
							transaction = holder.Connection.BeginTransaction();
						}
						AddUsersRoles(this, holder, transaction, userName, roleName);
					}
				}
				if (transaction != null)
				{
					// Commit happens only after every pair succeeded. A ProviderException for any
					// one pair goes to the catch block and undoes all the pairs written before it.
					transaction.Commit();
				}
			}
			catch(Exception)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				// A bare throw rethrows the original exception, for example the ProviderException
				// naming the user or role, with its stack intact.
				throw;
			}
			finally
			{
				// The finally block runs on success and on failure, so the connection is released
				// even after a rollback.
				holder.Close();
				holder = null;
			}
		}
		public override void CreateRole(String roleName)
		{
			SecUtility.CheckParameter(ref roleName, true, true, true, 256, SRoleName);
			DbCommand command;
			ConnectionHolder holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				command = CommandHelper.CreateProcedure("Roles_CreateRole", holder.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(command, "@RoleName", roleName);
				DbParameter returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
				CommandHelper.ExecuteNonQuery(command);
				int returnValue = CommandHelper.GetReturnValue(returnParam);
				// Return code 0 means the role was created. Code 1 means it already exists and
				// throws with the role name in the message. Any other code throws the generic
				// failure.
				switch (returnValue)
				{
					case 0:
						return;
					case 1:
					{
							Object[] args = new Object[1];
							args[0] = roleName;
							throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_role_already_exists", args));
						}
					default:
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
				}
			}
			finally
			{
				holder.Close();
				holder = null;
			}
		}
		public override bool DeleteRole(String roleName, bool throwOnPopulatedRole)
		{
			DbCommand command;
			ConnectionHolder holder;
			DbParameter returnParam;
			bool deleted = false;
			SecUtility.CheckParameter(ref roleName, true, true, true, 256, SRoleName);
			holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				command = CommandHelper.CreateProcedure("Roles_DeleteRole", holder.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(command, "@RoleName", roleName);
				// throwOnPopulatedRole is forwarded as the procedure's @DeleteOnlyIfRoleIsEmpty
				// flag.
				CommandHelper.AddInputParam(command, "@DeleteOnlyIfRoleIsEmpty", throwOnPopulatedRole);
				returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
				CommandHelper.ExecuteNonQuery(command);
				// Code 2 means the role still has members and throws. Any other non-zero code
				// returns false instead of throwing, and only code 0 reports a deletion.
				switch (CommandHelper.GetReturnValue(returnParam))
				{
					case 0:
						deleted = true;
						break;
					case 2:
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Role_is_not_empty"));
					default:
						deleted = false;
						break;
				}
			}
			finally
			{
				holder.Close();
				holder = null;
			}
			return deleted;
		}
		public override String[] FindUsersInRole(String roleName, String usernameToMatch)
		{
			SecUtility.CheckParameter(ref roleName, true, true, true, 256, SRoleName);
			// usernameToMatch is checked with different flags from roleName (the third flag is
			// false), while keeping the same 256-character limit.
			SecUtility.CheckParameter(ref usernameToMatch, true, true, false, 256, SUsernameToMatch);
			DbDataReader reader;
			DbCommand command;
			StringCollection users;
			ConnectionHolder holder;
			DbParameter returnParam;
			String[] result = new String[0];
			holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				users = new StringCollection();
				command = CommandHelper.CreateProcedure("UsersInRoles_FindUsersInRole", holder.Connection, CommandTimeout, null);
				returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
				CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(command, "@RoleName", roleName);
				CommandHelper.AddInputParam(command, "@UserNameToMatch", usernameToMatch);
				// SequentialAccess suits this loop, which reads only column 0 of each row, in
				// order.
				reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, command, CommandBehavior.SequentialAccess);
				if (reader != null)
				{
					try
					{
						while (reader.Read())
						{
							users.Add(reader.GetString(0));
						}
					}
					finally
					{
						reader.Close();
						reader = null;
					}
				}
				// The return code is consulted only when no rows came back; any returned rows are
				// the result as they stand. It is read after the reader is closed because, with
				// ADO.NET providers such as SqlClient, return values are filled in only once the
				// reader is closed.
				if (users.Count > 0)
				{
					result = new String[users.Count];
					users.CopyTo(result, 0);
				}
				else
				{
					int returnValue = CommandHelper.GetReturnValue(returnParam);
					switch (returnValue)
					{
						// An empty match with code 0 is a valid empty answer. Code 1 means the
						// role itself is missing and throws with its name.
						case 0:
							result = new String[0];
							break;
						case 1:
						{
								Object[] args = new Object[1];
								args[0] = roleName;
								throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_role_not_found", args));
							}
						default:
							throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
					}
				}
			}
			finally
			{
				holder.Close();
				holder = null;
			}
			return result;
		}
		public override String[] GetAllRoles()
		{
			DbDataReader reader;
			StringCollection roles;
			ConnectionHolder holder;
			DbCommand command;
			DbParameter returnParam;
			// This starts as an empty array so the method never returns null; the copy below
			// replaces it.
			String[] result = new String[0];
			holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				roles = new StringCollection();
				command = CommandHelper.CreateProcedure("Roles_GetAllRoles", holder.Connection, CommandTimeout, null);
				returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
				CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
				reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, command, CommandBehavior.SequentialAccess);
				if (reader != null)
				{
					try
					{
						while (reader.Read())
						{
							roles.Add(reader.GetString(0));
						}
					}
					finally
					{
						reader.Close();
						reader = null;
					}
				}
				// The array is sized to the row count, so a database with no roles gives an empty
				// array; this method does not inspect the return code.
				result = new String[roles.Count];
				roles.CopyTo(result, 0);
			}
			finally
			{
				holder.Close();
				holder = null;
			}
			return result;
		}
		public override String[] GetRolesForUser(String username)
		{
			// The username is checked with the second flag false, unlike role names. The guard
			// below then handles an empty name.
			SecUtility.CheckParameter(ref username, true, false, true, 256, SUserName);
			DbDataReader reader;
			StringCollection roles;
			DbCommand command;
			ConnectionHolder holder;
			DbParameter returnParam;
			String[] result = new String[0];
			// A null or empty username skips the database entirely and returns the empty array set
			// above.
			if ((username?.Length ?? 0) >= 1)
			{
				holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
				try
				{
					CheckSchemaVersion(holder.Connection);
					roles = new StringCollection();
					command = CommandHelper.CreateProcedure("UsersInRoles_GetRolesForUser", holder.Connection, CommandTimeout, null);
					CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
					CommandHelper.AddInputParam(command, "@UserName", username);
					returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
					reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, command, CommandBehavior.SequentialAccess);
					if (reader != null)
					{
						try
						{
							while (reader.Read())
							{
								roles.Add(reader.GetString(0));
							}
						}
						finally
						{
							reader.Close();
							reader = null;
						}
					}
					if (roles.Count > 0)
					{
						result = new String[roles.Count];
						roles.CopyTo(result, 0);
					}
					else
					{
						int returnValue = CommandHelper.GetReturnValue(returnParam);
						// The unsigned cast folds the range test into one comparison. Codes 0 and
						// 1 give an empty array, while a negative code such as -1 becomes
						// 4294967295 and falls to the exception together with 2 and above.
						if ((uint) returnValue < 2u)
						{
							result = new String[0];
						}
						else
						{
							throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
						}
					}
				}
				finally
				{
					holder.Close();
					holder = null;
				}
			}
			return result;
		}
		public override String[] GetUsersInRole(String roleName)
		{
			SecUtility.CheckParameter(ref roleName, true, true, true, 256, SRoleName);
			DbDataReader reader;
			StringCollection users;
			DbCommand command;
			ConnectionHolder holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			// Every path below either assigns this or throws, so the caller never sees the initial
			// null.
			String[] result = null;
			try
			{
				CheckSchemaVersion(holder.Connection);
				users = new StringCollection();
				command = CommandHelper.CreateProcedure("UsersInRoles_GetUsersInRoles", holder.Connection, CommandTimeout, null);
				DbParameter returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
				CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(command, "@RoleName", roleName);
				reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, command, CommandBehavior.SequentialAccess);
				if (reader != null)
				{
					try
					{
						while (reader.Read())
						{
							users.Add(reader.GetString(0));
						}
					}
					finally
					{
						reader.Close();
						reader = null;
					}
				}
				if (users.Count > 0)
				{
					result = new String[users.Count];
					users.CopyTo(result, 0);
				}
				else
				{
					int returnValue = CommandHelper.GetReturnValue(returnParam);
					// This uses the same mapping as FindUsersInRole: code 0 gives an empty array,
					// code 1 means the role was not found, and any other code is a generic
					// failure.
					switch (returnValue)
					{
						case 0:
							result = new String[0];
							break;
						case 1:
						{
								Object[] args = new Object[1];
								args[0] = roleName;
								throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_role_not_found", args));
							}
						default:
							throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
					}
				}
			}
			finally
			{
				holder.Close();
				holder = null;
			}
			return result;
		}
		public override void Initialize(String name, NameValueCollection config)
		{
			ConfigHelper.ValidateConfigIsAssigned(config);
			// A null or empty name falls back to the runtime type name, so a subclass gets its own
			// name rather than "AdoRoleProvider".
			if (String.IsNullOrEmpty(name))
			{
				name = GetType().Name;
			}
			// The description default is applied before base.Initialize, so the base class sees
			// it.
			ConfigHelper.EnsureDescription(config, "RoleSqlProvider_description");
			base.Initialize(name, config);
			ConfigHelper.GetConnectionSettings(config, ref FConnectionSettings);
			ConfigHelper.GetApplicationName(config, ref FApplicationName);
			ConfigHelper.GetCommandTimeout(config, ref FCommandTimeout);
			// This runs after the three getters, so it checks the configuration as they left it.
			ConfigHelper.ValidateConfigIsEmpty(config, name);
			// Resetting the counter means the next operation's schema check starts from 0 for this
			// configuration.
			FSchemaVersionCheck = 0;
		}
		public override bool IsUserInRole(String username, String roleName)
		{
			DbCommand command;
			ConnectionHolder holder;
			bool isInRole = false;
			SecUtility.CheckParameter(ref roleName, true, true, true, 256, SRoleName);
			SecUtility.CheckParameter(ref username, true, false, true, 256, SUserName);
			// An empty username returns false without opening a connection.
			if (username.Length < 1)
			{
				isInRole = false;
			}
			else
			{
				holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
				try
				{
					CheckSchemaVersion(holder.Connection);
					command = CommandHelper.CreateProcedure("UsersInRoles_IsUserInRole", holder.Connection, CommandTimeout, null);
					DbParameter returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
					CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
					CommandHelper.AddInputParam(command, "@UserName", username);
					CommandHelper.AddInputParam(command, "@RoleName", roleName);
					CommandHelper.ExecuteNonQuery(command);
					int returnValue = CommandHelper.GetReturnValue(returnParam);
					// Only code 1 means membership. Codes 0, 2 and 3 all give false, so a missing
					// user or role reads as not in the role rather than as an error. Any other
					// code throws.
					switch (returnValue)
					{
						case 1:
							isInRole = true;
							break;
						case 0:
						case 2:
						case 3:
							isInRole = false;
							break;
						default:
							throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
					}
				}
				finally
				{
					holder.Close();
					holder = null;
				}
			}
			return isInRole;
		}
		/// <summary>
		/// This follows the same flow as AddUsersToRoles: pairs run in user-major order, a lazy
		/// transaction is committed only if every pair succeeds, and any failure rolls back and
		/// rethrows.
		/// </summary>
		public override void RemoveUsersFromRoles(String[] usernames, String[] roleNames)
		{
			SecUtility.CheckArrayParameter(ref roleNames, true, true, true, 256, SRoleNames);
			SecUtility.CheckArrayParameter(ref usernames, true, true, true, 256, SUserNames);
			uint roleIndex;
			DbTransaction transaction = null;
			ConnectionHolder holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				uint userIndex;
				String userName, roleName;
				String[] users = usernames;
				for (userIndex = 0u; userIndex < (users != null ? users.Length : 0); userIndex++)
				{
					userName = users[(int) userIndex];
					String[] roles = roleNames;
					for (roleIndex = 0u; roleIndex < (roles != null ? roles.Length : 0); roleIndex++)
					{
						roleName = roles[(int) roleIndex];
						if (transaction == null)
						{
							transaction = holder.Connection.BeginTransaction();
						}
						RemoveUsers(this, holder, transaction, userName, roleName);
					}
				}
				if (transaction != null)
				{
					transaction.Commit();
				}
			}
			catch(Exception)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				throw;
			}
			finally
			{
				holder.Close();
				holder = null;
			}
		}
		public override bool RoleExists(String roleName)
		{
			DbCommand command;
			ConnectionHolder holder;
			DbParameter returnParam;
			bool exists = false;
			SecUtility.CheckParameter(ref roleName, true, true, true, 256, SRoleName);
			holder = ConnectionHelper.GetConnection(FConnectionSettings, true);
			try
			{
				CheckSchemaVersion(holder.Connection);
				command = CommandHelper.CreateProcedure("Roles_RoleExists", holder.Connection, CommandTimeout, null);
				CommandHelper.AddInputParam(command, "@ApplicationName", ApplicationName);
				CommandHelper.AddInputParam(command, "@RoleName", roleName);
				returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
				CommandHelper.ExecuteNonQuery(command);
				// Code 0 returns false and code 1 returns true. Code 2 raises the
				// Role_is_not_empty message, and any other code raises the generic failure.
				switch (CommandHelper.GetReturnValue(returnParam))
				{
					case 0:
						exists = false;
						break;
					case 1:
						exists = true;
						break;
					case 2:
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Role_is_not_empty"));
					default:
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
				}
			}
			finally
			{
				holder.Close();
				holder = null;
			}
			return exists;
		}
		/// <summary>
		/// This runs for one user/role pair at a time on the caller's open holder. The provider
		/// instance is passed in as Self because the method is static and needs the timeout and
		/// application name.
		/// </summary>
		private static void AddUsersRoles([In] AdoRoleProvider Self, ConnectionHolder holder, DbTransaction Transaction, String userName,
		  String roleName)
		{
			String firstValue = null, secondValue = null;
			DbCommand command = CommandHelper.CreateProcedure("UsersInRoles_AddUsersToRoles", holder.Connection, Self.CommandTimeout, null);
			// Attaching the caller's transaction makes this call part of the batch that
			// AddUsersToRoles commits or rolls back as a whole.
			if (Transaction != null)
			{
				command.Transaction = Transaction;
			}
			DbDataReader reader;
			DbParameter returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
			CommandHelper.AddInputParam(command, "@ApplicationName", Self.ApplicationName);
			// The plural-named procedure parameters each receive a single name, because the caller
			// loops over pairs.
			CommandHelper.AddInputParam(command, "@RoleNames", roleName);
			CommandHelper.AddInputParam(command, "@UserNames", userName);
			CommandHelper.AddInputParam(command, "@CurrentTimeUtc", DateTime.UtcNow);
			// SingleRow is used because at most one row is read. Its first and second columns,
			// when present, supply the names used in the error messages below.
			reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, command, CommandBehavior.SingleRow);
			if (reader != null)
			{
				try
				{
					if (reader.Read())
					{
						// Each column is read only if the row has it, so a one-column row leaves
						// secondValue null.
						if (reader.FieldCount > 0)
						{
							firstValue = reader.GetString(0);
						}
						if (reader.FieldCount > 1)
						{
							secondValue = reader.GetString(1);
						}
					}
				}
				finally
				{
					reader.Close();
					reader = null;
				}
			}
			int returnValue = CommandHelper.GetReturnValue(returnParam);
			// Code 1 reports the user as not found and code 2 reports the role as not found, both
			// from firstValue. Code 3 reports the user as already in the role using both values.
			// Any error code throws, which makes the caller roll back the whole batch.
			switch (returnValue)
			{
				case 0:
					break;
				case 1:
				{
						Object[] userArgs = new Object[1];
						userArgs[0] = firstValue;
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_this_user_not_found", userArgs));
					}
				case 2:
				{
						Object[] roleArgs = new Object[1];
						roleArgs[0] = firstValue;
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_role_not_found", roleArgs));
					}
				case 3:
					{
						Object[] pairArgs = new Object[2];
						pairArgs[0] = firstValue;
						pairArgs[1] = secondValue;
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_this_user_already_in_role", pairArgs));
					}
				default:
					throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
			}
		}
		private static void RemoveUsers([In] AdoRoleProvider Self, ConnectionHolder holder, DbTransaction transaction, String username,
		  String roleName)
		{
			String firstValue = null, secondValue = null;
			// Here the transaction is handed straight to CreateProcedure rather than assigned
			// afterwards, which ties the call to the batch as AddUsersRoles does.
			DbCommand command = CommandHelper.CreateProcedure("UsersInRoles_RemoveUsersFromRoles", holder.Connection, Self.CommandTimeout, transaction);
			DbDataReader reader;
			DbParameter returnParam = CommandHelper.AddReturnParam(CommandHelper.MetaClass.Instance, command);
			CommandHelper.AddInputParam(command, "@ApplicationName", Self.ApplicationName);
			CommandHelper.AddInputParam(command, "@UserNames", username);
			CommandHelper.AddInputParam(command, "@RoleNames", roleName);
			reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, command, CommandBehavior.SingleRow);
			if (reader != null)
			{
				try
				{
					if (reader.Read())
					{
						if (reader.FieldCount > 0)
						{
							firstValue = reader.GetString(0);
						}
						if (reader.FieldCount > 1)
						{
							secondValue = reader.GetString(1);
						}
					}
				}
				finally
				{
					reader.Close();
					reader = null;
				}
			}
			int returnValue = CommandHelper.GetReturnValue(returnParam);
			// Code 1 uses firstValue for the user. Code 2 takes the role name from secondValue,
			// unlike AddUsersRoles, which uses firstValue. Code 3 reports the user as already not
			// in the role.
			switch (returnValue)
			{
				case 0:
					break;
				case 1:
				{
						Object[] userArgs = new Object[1];
						userArgs[0] = firstValue;
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_this_user_not_found", userArgs));
					}
				case 2:
				{
						Object[] roleArgs = new Object[1];
						roleArgs[0] = secondValue;
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_role_not_found", roleArgs));
					}
				case 3:
					{
						Object[] pairArgs = new Object[2];
						pairArgs[0] = firstValue;
						pairArgs[1] = secondValue;
						throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_this_user_already_not_in_role", pairArgs));
					}
				default:
					throw new ProviderException(SR.GetString(SR.Meta.Instance, "Provider_unknown_failure"));
			}
		}
		#endregion
		#region Constructors
		/// <summary>
		/// All setup happens in Initialize; an instance used before Initialize has no connection
		/// settings.
		/// </summary>
		public AdoRoleProvider()
		{
		}
		#endregion
	}
}
