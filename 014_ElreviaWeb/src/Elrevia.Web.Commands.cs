/*
 * Runs membership, role, profile, personalization and web-event procedures as C# methods. Each
 * method takes a DbCommand whose named parameters carry its inputs and receive its outputs. A
 * method reads values from Command.Parameters, builds new SQL commands on the same connection
 * through CommandHelper, and writes status codes into @ReturnValue, @Count or other output
 * parameters; the int or reader it returns is a separate result. Protected lookup helpers turn
 * application, user, role and path names into ids by matching lowercased input against the
 * Lowered* columns. Some procedures call others here directly with a child command from
 * CreateProcedure and then read its output parameters. Paged and detached results are copied into
 * DataTables before a reader over them is returned.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Web
{
    /// <summary>
    /// Public methods are named like procedures (DoCreateUser, for one, builds a "Users_CreateUser"
    /// command and hands it to the Users_CreateUser method) and take the command that holds their
    /// parameters. The protected internal and private static members are helpers they share.
    /// Several public methods carry RequiresDbTransaction with RepeatableRead; the method bodies do
    /// not act on that attribute themselves.
    /// </summary>
    [TUnitName("Elrevia.Web.Commands")]
    public class AdoProviderProcedures: AdoProviderProcedureBase
    {
        protected internal int DoCreateUser(System.Data.Common.DbCommand Command, [In] Object ApplicationId, [In] String UserName, Boolean IsUserAnonymous, DateTime LastActivityDate, ref Object NewUserId)
        {
            System.Data.Common.DbCommand LCommand;
            System.Data.Common.DbParameter LUserId;
            int MResult;
            LCommand = CommandHelper.CreateProcedure("Users_CreateUser", Command, -1);
            CommandHelper.AddInputParam(LCommand, "@ApplicationId", ApplicationId);
            CommandHelper.AddInputParam(LCommand, "@UserName", UserName);
            CommandHelper.AddInputParam(LCommand, "@IsUserAnonymous", IsUserAnonymous);
            CommandHelper.AddInputParam(LCommand, "@LastActivityDate", LastActivityDate);
            // The @UserId parameter is typed Guid and made InputOutput so Users_CreateUser can
            // both read a requested id and overwrite the value with a generated one.
            LUserId = CommandHelper.AddInputParam(LCommand, "@UserId", System.Data.DbType.Guid, NewUserId);
            LUserId.Direction = System.Data.ParameterDirection.InputOutput;
            // Users_CreateUser writes into the same parameter object held in LUserId, so reading
            // LUserId.Value on the next line picks up the generated id without any database round
            // trip for output values.
            MResult = this.Users_CreateUser(LCommand);
            NewUserId = LUserId.Value;
            return MResult;
        }
        
        /// <summary>
        /// Returns the ApplicationId whose LoweredApplicationName equals ApplicationName
        /// lowercased, or null when no row matches or no reader comes back. The match is
        /// case-insensitive on the caller side: "Shop" and "SHOP" both look up "shop".
        /// ApplicationName must not be null because ToLower is called on it. Most procedures below
        /// start with this lookup, and a null result is what they treat as an unknown application.
        /// </summary>
        protected internal Object LookupApplicationID(System.Data.Common.DbCommand Command, String ApplicationName)
        {
            Object MResult;
            System.Data.Common.DbDataReader LReader;
            System.Data.Common.DbCommand LCommand;
            MResult = null;
            LCommand = CommandHelper.CreateCommand("SELECT ApplicationId FROM aspnet_Applications WHERE @ApplicationName = LoweredApplicationName", Command);
            CommandHelper.AddInputParam(LCommand, "@ApplicationName", ApplicationName.ToLower());
            // SingleRow limits the result to the first matching row; application names are
            // expected to map to one id.
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.SingleRow);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                        MResult = LReader["ApplicationID"];
                }
                finally
                {
                    // Closed in finally so the reader does not stay open on the shared connection
                    // when Read throws; the caller issues further commands on that connection
                    // right after this returns.
                    LReader.Close();
                LReader = null;
                }
            }
            return MResult;
        }
        
        /// <summary>
        /// Returns the RoleId for RoleName within the given application, or null when none matches.
        /// The name is lowercased and compared with LoweredRoleName, so role lookups are
        /// case-insensitive. RoleName must not be null. A role with the same name in another
        /// application is not found, since ApplicationId is part of the filter.
        /// </summary>
        protected internal Object LookupRoleID(System.Data.Common.DbCommand Command, Object ApplicationId, String RoleName)
        {
            System.Data.Common.DbCommand LCommand;
            System.Data.Common.DbDataReader LReader;
            Object MResult;
            MResult = null;
            LCommand = CommandHelper.CreateCommand("SELECT RoleId FROM aspnet_Roles WHERE "
                             + " LoweredRoleName = @RoleName AND ApplicationId = @ApplicationId", Command);
            CommandHelper.AddInputParam(LCommand, "@RoleName", RoleName.ToLower());
            CommandHelper.AddInputParam(LCommand, "@ApplicationId", ApplicationId);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.SingleRow);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                        MResult = LReader["RoleId"];
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
            return MResult;
        }
        
        /// <summary>
        /// Returns the UserId for UserName within ApplicationId, or null. Unlike the other lookups
        /// it checks its inputs first: a null ApplicationId or a null or empty name returns null
        /// without running a query. That lets callers chain it straight after LookupApplicationID,
        /// where an unknown application then reads as an unknown user.
        /// </summary>
        protected internal Object LookupUserID(System.Data.Common.DbCommand Command, Object ApplicationId, String UserName)
        {
            System.Data.Common.DbCommand LCommand;
            System.Data.Common.DbDataReader LReader;
            Object MResult;
            MResult = null;
            if ((ApplicationId == null) || String.IsNullOrEmpty(UserName))
                return MResult;
            LCommand = CommandHelper.CreateCommand("SELECT UserId FROM aspnet_Users WHERE (LoweredUserName = @UserName) AND (ApplicationId = @ApplicationId)", Command);
            CommandHelper.AddInputParam(LCommand, "@UserName", UserName.ToLower());
            CommandHelper.AddInputParam(LCommand, "@ApplicationId", ApplicationId);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.SingleRow);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                        MResult = LReader["UserId"];
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
            return MResult;
        }
        
        /// <summary>
        /// Returns the PathId whose LoweredPath equals PathName lowercased within the application,
        /// or null. PathName must not be null. Paths_CreatePath uses it to re-read the id after
        /// inserting.
        /// </summary>
        protected internal Object LookupPathID(System.Data.Common.DbCommand Command, Object ApplicationId, String PathName)
        {
            System.Data.Common.DbCommand LCommand;
            System.Data.Common.DbDataReader LReader;
            Object MResult;
            MResult = null;
            LCommand = CommandHelper.CreateCommand("SELECT PathId FROM aspnet_Paths WHERE  LoweredPath = @Path AND ApplicationId = @ApplicationId", Command);
            CommandHelper.AddInputParam(LCommand, "@Path", PathName.ToLower());
            CommandHelper.AddInputParam(LCommand, "@ApplicationId", ApplicationId);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.SingleRow);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                        MResult = LReader["PathId"];
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
            return MResult;
        }
        
        /// <summary>
        /// Returns a reader over a table with no columns and no rows. Procedures hand this back for
        /// "not found" cases so the caller gets a reader whose first Read() is false instead of a
        /// null reference.
        /// </summary>
        protected internal System.Data.Common.DbDataReader EmptyReader()
        {
            return new System.Data.DataTable().CreateDataReader();
        }

        /// <summary>
        /// Copies a window of rows from Reader into a new DataTable and returns a reader over that
        /// table. StartRowIndex and LastRowIndex are 0-based and inclusive, as produced by
        /// GetPageParameters. Rows before the window are read and skipped; the loop stops right
        /// after the last wanted row, so later rows are never fetched. Example: bounds 10 and 19
        /// load rows 10 to 19 and exit once the counter reaches 20. Reader is not closed here; the
        /// caller owns it.
        /// </summary>
        protected internal System.Data.Common.DbDataReader GetSubsetResult(System.Data.Common.DbDataReader Reader, int StartRowIndex, int LastRowIndex)
        {
            int I;
            Object[] Values;
            System.Data.DataTable LTable;
            LTable = new System.Data.DataTable();
            // The schema is copied first, with the same names and field types, so LoadDataRow can
            // take the values in the reader's column order.
            for (I = 0; I <= Reader.FieldCount - 1; I++)
                LTable.Columns.Add(Reader.GetName(I), Reader.GetFieldType(I));
            // One buffer is reused for every row; LoadDataRow stores the values in a new row, so
            // overwriting the buffer on the next Read does not alter rows already loaded.
            Values = new Object[Reader.FieldCount];
            // BeginLoadData suspends notifications, index upkeep and constraints during the bulk
            // load; EndLoadData sits in finally so the table is restored even when reading fails.
            LTable.BeginLoadData();
            try
            {
                I = 0;
                while (Reader.Read())
                {
                    if (I >= StartRowIndex)
                    {
                        Reader.GetValues(Values);
                        // acceptChanges true leaves the loaded rows in the Unchanged state.
                        LTable.LoadDataRow(Values, true);
                    }
                    ++I;
                    if (I > LastRowIndex)
                        break;
                }
            }
            finally
            {
                LTable.EndLoadData();
            }
            return LTable.CreateDataReader();
        }

        /// <summary>
        /// Builds a one-row reader whose columns are named from ColNames and typed string, holding
        /// Values as its only row. Procedures use it to report which role or user stopped them.
        /// Example: ColNames {"User","RoleName"} with values "bob" and "admin" yields one row bob |
        /// admin. Both arrays are cloned first, so the caller's arrays are not kept.
        /// </summary>
        protected internal System.Data.Common.DbDataReader CreateResultReader(String[] ColNames, params Object[] Values)
        {
            if (!Object.ReferenceEquals(Values, null))
                Values = (Object[])Values.Clone();
            if (!Object.ReferenceEquals(ColNames, null))
                ColNames = (String[])ColNames.Clone();
            System.Data.DataTable LTable;
            int I;
            LTable = new System.Data.DataTable();
            // A null ColNames gives a table with no columns; the bound computes 0 - 1 and the loop
            // body is skipped.
            for (I = 0; I <= ((!Object.ReferenceEquals(ColNames, null)) ? ColNames.Length : 0) - 1; I++)
                LTable.Columns.Add(ColNames[I], typeof(String));
            LTable.BeginLoadData();
            try
            {
                LTable.LoadDataRow(Values, true);
            }
            finally
            {
                LTable.EndLoadData();
            }
            return LTable.CreateDataReader();
        }

        protected internal void GetPageParameters(System.Data.Common.DbCommand Command, ref int PageLowerBound, ref int PageUpperBound)
        {
            int LPageIndex;
            int LPageSize;
            LPageIndex = (int)(Command.Parameters["@PageIndex"].Value);
            LPageSize = (int)(Command.Parameters["@PageSize"].Value);
            PageLowerBound = LPageSize * LPageIndex;
            PageUpperBound = LPageSize - 1 + PageLowerBound;
        }
        
        protected internal System.Data.Common.DbDataReader CommonGetUser(System.Data.Common.DbCommand Command, [In]String WhereClause, [In]String OrderByClause,
            [In]String[] AddlParamNames, [In]params Object[] AddlParamValues)
        {
            System.Data.Common.DbDataReader MResult;
            System.Data.Common.DbCommand LCmd;
            String LName;
            Object LAppId;
            int Li;
            int PageLowerBound = 0, PageUpperBound = 0;
            System.Data.Common.DbDataReader LTmpReader;
            Object RecordCount;
            MResult = null;
            RecordCount = 0;
            LName = Command.Parameters["@ApplicationName"].Value as String;
            LAppId = this.LookupApplicationID(Command, LName);
            if (!Object.ReferenceEquals(LAppId, null))
            {
                // The count query joins the same tables with the same WhereClause as the select
                // below, so the total matches the rows being paged.
                LCmd = CommandHelper.CreateCommand("SELECT COUNT(*) FROM "
                                   + "  aspnet_Users u, aspnet_Membership m WHERE "
                                   + " u.ApplicationId = @ApplicationId"
                                   + " AND u.UserId = m.UserId "
                                   + WhereClause, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", LAppId);
                // The extra parameters are added to each new command in turn, since each command
                // built by CreateCommand has its own collection. A null AddlParamNames makes the
                // bound 0 - 1, so none are added.
                for (Li = 0; Li <= ((!Object.ReferenceEquals(AddlParamNames, null)) ? AddlParamNames.Length : 0) - 1; Li++)
                    CommandHelper.AddInputParam(LCmd, AddlParamNames[Li], AddlParamValues[Li]);
                RecordCount = CommandHelper.ExecuteScalar(LCmd);
                LCmd = CommandHelper.CreateCommand("SELECT u.UserName, m.Email, m.PasswordQuestion, m.Comment, m.IsApproved"
                                                                  + ", m.CreateDate, m.LastLoginDate, u.LastActivityDate"
                                                                  + ", m.LastPasswordChangedDate, u.UserId, m.IsLockedOut, m.LastLockoutDate"
                                                                  + " FROM   aspnet_Membership m, aspnet_Users u"
                                                                  + " WHERE  u.ApplicationId = @ApplicationId"
                                                                  + " AND u.UserId = m.UserId "
                                                                  + WhereClause
                                                                  + OrderByClause, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", LAppId);
                for (Li = 0; Li <= ((!Object.ReferenceEquals(AddlParamNames, null)) ? AddlParamNames.Length : 0) - 1; Li++)
                    CommandHelper.AddInputParam(LCmd, AddlParamNames[Li], AddlParamValues[Li]);
                // The database reader stays open only while the window is copied; the finally
                // closes it once GetSubsetResult has loaded the rows into a table.
                LTmpReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                try
                {
                    GetPageParameters(Command, ref PageLowerBound, ref PageUpperBound);
                    MResult = GetSubsetResult(LTmpReader, PageLowerBound, PageUpperBound);
                    // @ReturnValue gets the total number of matches, not the rows on this page.
                    // Example: 45 matches with page size 10 and page index 4 give bounds 40 to 49,
                    // a page of five rows, and @ReturnValue 45.
                    Command.Parameters["@ReturnValue"].Value = RecordCount;
                }
                finally
                {
                    LTmpReader.Close();
                LTmpReader = null;
                }
            }
            return MResult;
        }
        
        public int CheckSchemaVersion(System.Data.Common.DbCommand Command)
        {
            int MResult;
            System.Data.Common.DbDataReader LReader;
            object v;
            Object compatibleVersion;
            MResult = 1;
            try
            {
                System.Data.Common.DbCommand LCmd;
                LCmd = CommandHelper.CreateCommand("SELECT * FROM aspnet_SchemaVersions WHERE (Feature = @Feature)", Command);
                CommandHelper.CopyParams(Command, LCmd, new String[]{"@Feature"}, false);
                LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleRow);
                if (!Object.ReferenceEquals(LReader, null))
                {
                    try
                    {
                        if (LReader.Read())
                        {
                            compatibleVersion = Command.Parameters["@CompatibleSchemaVersion"].Value;
                            v = LReader["CompatibleSchemaVersion"];
                            if (Char.IsNumber(v as String, 0) && (Convert.ToDouble(compatibleVersion) >= Convert.ToDouble(v)))
                                MResult = 0;
                        }
                    }
                    finally
                    {
                        LReader.Close();
                    LReader = null;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception inside the try, including a missing parameter, ends up as status 2
                // instead of propagating.
                MResult = 2;
            }
			// This assignment is outside the try, so a missing @ReturnValue parameter throws to
			// the caller instead of becoming status 2.
			Command.Parameters["@ReturnValue"].Value = MResult;
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Applications_CreateApplication(System.Data.Common.DbCommand Command)
        {
            Object ApplicationId;
            System.Data.Common.DbCommand LCmd;
            int MResult;
            MResult = -1;
            // The lookup is case-insensitive, so "Shop" and "shop" resolve to one row; only the
            // spelling from the first insert is kept in ApplicationName.
            ApplicationId = this.LookupApplicationID(Command, Command.Parameters["@ApplicationName"].Value as String);
            if (ApplicationId == null)
            {
                LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_Applications (ApplicationId, ApplicationName, LoweredApplicationName) VALUES "
                                   + " (@ApplicationId, @ApplicationName, @LoweredApplicationName)", Command);
                ApplicationId = Guid.NewGuid();
                // @ApplicationName must hold a non-null string here; ToLower is called on it
                // directly.
                String LoweredName = (Command.Parameters["@ApplicationName"].Value as String).ToLower();
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                // The name as given is copied from the caller's command, and the lowercased form
                // is added separately for the Lowered* lookups.
                CommandHelper.CopyParams(Command, LCmd, new String[]{"@ApplicationName"}, false);
                CommandHelper.AddInputParam(LCmd, "@LoweredApplicationName", LoweredName);
                MResult = CommandHelper.ExecuteNonQuery(LCmd);
            }
            // Written after either branch, so the caller gets the existing id or the new Guid from
            // the same output parameter.
            Command.Parameters["@ApplicationId"].Value = ApplicationId;
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Paths_CreatePath(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object AppId, PathId;
            int MResult;
            MResult = 0;
            AppId = Command.Parameters["@ApplicationId"].Value;
            String LPath = Command.Parameters["@Path"].Value as String;
            LCmd = CommandHelper.CreateCommand("SELECT PathId FROM aspnet_Paths WHERE @Path = LoweredPath AND ApplicationId = @ApplicationId", Command);
            CommandHelper.AddInputParam(LCmd, "@Path", LPath.ToLower());
            CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
            PathId = CommandHelper.ExecuteScalar(LCmd);
            // ExecuteScalar yields null or DBNull when no row matched; both count as "path not
            // stored yet".
            if (Object.ReferenceEquals(PathId, null) || Object.Equals(PathId, DBNull.Value))
            {
                LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_Paths (ApplicationId, PathId, Path, LoweredPath) VALUES"
                                   + " (@ApplicationId, @PathId, @Path, @LoweredPath)", Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                CommandHelper.AddInputParam(LCmd, "@PathId", Guid.NewGuid());
                CommandHelper.AddInputParam(LCmd, "@Path", LPath);
                CommandHelper.AddInputParam(LCmd, "@LoweredPath", LPath.ToLower());
                CommandHelper.ExecuteNonQuery(LCmd);
            }
            // The id is re-read with LookupPathID instead of being taken from the Guid generated
            // above, so both branches fill @PathId the same way.
            Command.Parameters["@PathId"].Value = this.LookupPathID(Command, AppId, LPath);
            return MResult;
        }
        
        public int Users_CreateUser(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCommand;
            Object AppId, UserId;
            Boolean IsAnonymous;
            int AResult;
            AResult = 0;
            AppId = Command.Parameters["@ApplicationId"].Value;
            String LName = Command.Parameters["@UserName"].Value as String;
            // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the strings
            // "True"/"False", so callers can pass any of these for @IsUserAnonymous.
            IsAnonymous = Convert.ToBoolean(Command.Parameters["@IsUserAnonymous"].Value);
            // A direct cast: @LastActivityDate must hold a boxed DateTime, and DBNull or null
            // throws.
            DateTime LJustNow = (DateTime)Command.Parameters["@LastActivityDate"].Value;
            UserId = Command.Parameters["@UserId"].Value;
            if ((UserId == null) || Object.Equals(UserId, DBNull.Value))
            {
                UserId = Guid.NewGuid();
                // Written back before the insert so the caller, such as DoCreateUser, can read the
                // generated id from the parameter even though this method returns only a status.
                Command.Parameters["@UserId"].Value = UserId;
            }
            else
            {
                LCommand = CommandHelper.CreateCommand("SELECT UserId FROM   aspnet_Users "
                                   + "WHERE  @UserId = UserId", Command);
                CommandHelper.AddInputParam(LCommand, "@UserId", System.Data.DbType.Guid, UserId);
                // The id check is not scoped by application; an id used in any application leads
                // to -1.
                using(System.Data.Common.DbDataReader Reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.Default))
                {
                    if (Reader != null)
                    {
                        if (Reader.Read())
                        {
                            AResult = -1;
                            return AResult;
                        }
                    }
                }
            }
            LCommand = CommandHelper.CreateCommand("INSERT INTO aspnet_Users"
                                                           + " (ApplicationId, UserId, UserName, LoweredUserName, IsAnonymous, LastActivityDate)"
                                                           + " VALUES (@ApplicationId, @UserId, @UserName, @LoweredUserName, @IsUserAnonymous, @LastActivityDate)", Command);
            CommandHelper.AddInputParam(LCommand, "@ApplicationId", System.Data.DbType.Guid, AppId);
            CommandHelper.AddInputParam(LCommand, "@UserId", System.Data.DbType.Guid, UserId);
            CommandHelper.AddInputParam(LCommand, "@UserName", LName);
            // The lowered name is stored for the case-insensitive LookupUserID matches made
            // elsewhere in this class.
            CommandHelper.AddInputParam(LCommand, "@LoweredUserName", LName.ToLower());
            CommandHelper.AddInputParam(LCommand, "@IsUserAnonymous", IsAnonymous);
            CommandHelper.AddInputParam(LCommand, "@LastActivityDate", LJustNow);
            int Result = CommandHelper.ExecuteNonQuery(LCommand);
            // The exception propagates; callers in this class wrap DoCreateUser in try/catch and
            // turn it into a status code such as 10 or -1.
            if (Result != 1)
                throw new InvalidOperationException("Assertion failure");
            return AResult;
        }

        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Users_DeleteUser(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCommand;
            String UserName;
            String AppName;
            int TablesToDeleteFrom;
            Object AppId;
            int NumTablesDeletedFrom;
            int MResult;
            MResult = 0;
            AppName = Command.Parameters["@ApplicationName"].Value as String;
            UserName = Command.Parameters["@UserName"].Value as String;
            // A direct cast: @TablesToDeleteFrom must hold a boxed int.
            TablesToDeleteFrom = (int)Command.Parameters["@TablesToDeleteFrom"].Value;
            NumTablesDeletedFrom = 0;
            AppId = this.LookupApplicationID(Command, AppName);
            Object UserId = this.LookupUserID(Command, AppId, UserName);
            if (UserId != null)
            {
                if ((TablesToDeleteFrom & 1) == 1)
                {
                    LCommand = CommandHelper.CreateCommand("DELETE FROM aspnet_Membership WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCommand, "@UserId", UserId);
                    if (CommandHelper.ExecuteNonQuery(LCommand) > 0)
                        ++NumTablesDeletedFrom;
                }
                if ((TablesToDeleteFrom & 2) == 2)
                {
                    LCommand = CommandHelper.CreateCommand("DELETE FROM aspnet_UsersInRoles "
                                       + " WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCommand, "@UserId", UserId);
                    if (CommandHelper.ExecuteNonQuery(LCommand) > 0)
                        ++NumTablesDeletedFrom;
                }
                if ((TablesToDeleteFrom & 4) == 4)
                {
                    LCommand = CommandHelper.CreateCommand("DELETE FROM aspnet_Profile WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCommand, "@UserId", UserId);
                    if (CommandHelper.ExecuteNonQuery(LCommand) > 0)
                        ++NumTablesDeletedFrom;
                }
                if ((TablesToDeleteFrom & 8) == 8)
                {
                    LCommand = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationPerUser WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCommand, "@UserId", UserId);
                    if (CommandHelper.ExecuteNonQuery(LCommand) > 0)
                        ++NumTablesDeletedFrom;
                }
                // 15 is 1|2|4|8. A mask such as 7 leaves the aspnet_Users row in place even though
                // other tables were cleared.
                if ((TablesToDeleteFrom & 15) == 15)
                {
                    LCommand = CommandHelper.CreateCommand("SELECT UserId FROM aspnet_Users WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCommand, "@UserId", UserId);
                    using(System.Data.Common.DbDataReader LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.SingleRow))
                    {
                        if (LReader != null)
                        {
                            if (LReader.Read())
                            {
                                // The reader is closed before the DELETE runs on the same
                                // connection; the using block disposes it again afterwards, which
                                // a closed reader allows.
                                LReader.Close();
                                LCommand = CommandHelper.CreateCommand("DELETE FROM aspnet_Users WHERE @UserId = UserId", Command);
                                CommandHelper.AddInputParam(LCommand, "@UserId", UserId);
                                if (CommandHelper.ExecuteNonQuery(LCommand) > 0)
                                    ++NumTablesDeletedFrom;
                            }
                        }
                    }
                }
            }
            Command.Parameters["@NumTablesDeletedFrom"].Value = NumTablesDeletedFrom;
            return MResult;
        }
        
        public int Membership_ChangePasswordQuestionAndAnswer(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            Object UserId;
            int MResult;
            MResult = 1;
            // The join to aspnet_Membership means a user row without membership data is not found,
            // and the result stays 1.
            LCmd = CommandHelper.CreateCommand("SELECT  u.UserId"
                               + " FROM    aspnet_Membership m, aspnet_Users u, aspnet_Applications a"
                               + " WHERE   LoweredUserName = @UserName AND u.ApplicationId = a.ApplicationId "
                               + " AND @ApplicationName = a.LoweredApplicationName AND u.UserId = m.UserId", Command);
            CommandHelper.CopyParams(Command, LCmd, new String[]{"@UserName", "@ApplicationName"}, true);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleRow);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                    {
                        UserId = LReader["UserId"];
                        // Closed before the UPDATE so the connection is free; the finally below
                        // closes it again, which is allowed on a closed reader.
                        LReader.Close();
                        if (!Object.ReferenceEquals(UserId, null))
                        {
                            LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                               + " SET    PasswordQuestion = @NewPasswordQuestion,"
                                               + " PasswordAnswer = @NewPasswordAnswer"
                                               + " WHERE  UserId=@UserId", Command);
                            CommandHelper.CopyParams(Command, LCmd, new String[]{"@NewPasswordQuestion", "@NewPasswordAnswer"}, false);
                            CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                            if (CommandHelper.ExecuteNonQuery(LCmd) == 1)
                            {
                                MResult = 0;
                            }
                        }
                    }
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
            Command.Parameters["@ReturnValue"].Value = MResult;
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Membership_CreateUser(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            int AResult;
            int ErrorCode;
            System.Data.Common.DbDataReader LReader;
            Object UserId;
            AResult = 0;
            ErrorCode = 0;
            UserId = null;
            try
            {
                String ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                String Password = Command.Parameters["@Password"].Value as String;
                String PasswordSalt = Command.Parameters["@PasswordSalt"].Value as String;
                String Email = Command.Parameters["@Email"].Value as String;
                // LoweredEmail stays null for a null email; it is used both in the uniqueness
                // query and in the insert.
                String LoweredEmail = Email == null ? null : Email.ToLower();
                String PasswordQuestion = Command.Parameters["@PasswordQuestion"].Value as String;
                String PasswordAnswer = Command.Parameters["@PasswordAnswer"].Value as String;
                Boolean IsApproved = Convert.ToBoolean(Command.Parameters["@IsApproved"].Value);
                Boolean UniqueEmail;
                DateTime CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                DateTime CreateDate;
                if (Command.Parameters.IndexOf("@CreateDate") > 0)
                {
                    CreateDate = (DateTime)Command.Parameters["@CreateDate"].Value;
                }
                // @UniqueEmail and @PasswordFormat are optional; when they are not taken from the
                // collection, UniqueEmail defaults to false and PasswordFormat to 0.
                if (Command.Parameters.IndexOf("@UniqueEmail") > 0)
                {
                    UniqueEmail = Convert.ToBoolean(Command.Parameters["@UniqueEmail"].Value);
                }
                else
                {
                    UniqueEmail = false;
                }
                int PasswordFormat;
                if (Command.Parameters.IndexOf("@PasswordFormat") > 0)
                {
                    PasswordFormat = (int)Command.Parameters["@PasswordFormat"].Value;
                }
                else
                {
                    PasswordFormat = 0;
                }
                if (Command.Parameters.IndexOf("@UserId") > 0)
                {
                    UserId = Command.Parameters["@UserId"].Value;
                }
                Object NewUserId = null;
                Object ApplicationId = null;
                Boolean IsLockedOut = false;
                Boolean NewUserCreated = false;
                // 1754-01-01 is the value this class writes into lockout and attempt-window dates
                // when they are unset; UnlockUser and the reset branches below use the same value.
                var paramLastLockoutDate = new DateTime(1754, 1, 1);
                Boolean TransactionStarted = false;
                // A transaction is opened here only when the caller has none, and
                // TransactionStarted makes sure only one opened here is committed. The commit sits
                // in the finally below, so it also runs after the early returns with a failure
                // status.
                if (Command.Transaction == null)
                {
                    Command.Transaction = Command.Connection.BeginTransaction();
                    TransactionStarted = true;
                }
                try
                {
                    try
                    {
                        // A child procedure command for Applications_CreateApplication is called
                        // in-process; the Guid output parameter added next carries the application
                        // id back and is read after the call.
                        LCmd = CommandHelper.CreateProcedure("Applications_CreateApplication", Command, -1);
                        CommandHelper.AddInputParam(LCmd, "@ApplicationName", ApplicationName);

                        System.Data.Common.DbParameter LApplId = CommandHelper.AddOutputParam(LCmd, "@ApplicationId", System.Data.DbType.Guid);
                        try
                        {
                            this.Applications_CreateApplication(LCmd);
                        }
                        catch (Exception)
                        {
                            // The status -1 is set here and written to @ReturnValue by the outer
                            // finally; the return value is still ErrorCode, 0.
                            AResult = -1;
                            return ErrorCode;
                        }
                        ApplicationId = LApplId.Value;
                        // CreateDate is set to @CurrentTimeUtc and used from here on as the user's
                        // creation, login and password-change time.
                        CreateDate = CurrentTimeUtc;
                        NewUserId = this.LookupUserID(Command, ApplicationId, UserName);
                        if (NewUserId == null)
                        {
                            try
                            {
                                // The caller's @UserId, which may be null or DBNull, is passed on
                                // so Users_CreateUser either keeps that id or makes a new one.
                                NewUserId = UserId;
                                AResult = this.DoCreateUser(Command, ApplicationId, UserName, false, CreateDate, ref NewUserId);
                                // -1: the id belongs to another user row and nothing was
                                // inserted, status 10 as when the create fails.
                                if (AResult == -1)
                                {
                                    AResult = 10;
                                    return ErrorCode;
                                }
                                NewUserCreated = true;
                            }
                            catch (Exception)
                            {
                                AResult = 10;
                                return ErrorCode;
                            }
                        }
                        else
                        {
                            // The user row already exists. It is rejected with 6 when the caller's
                            // id is not DBNull and differs from the stored id; this includes a
                            // null UserId, because Equals(null) is false. Example: stored id A and
                            // requested id B give 6, while a DBNull request goes on with A.
                            NewUserCreated = false;
                            if (!NewUserId.Equals(UserId) && !Object.Equals(DBNull.Value, UserId))
                            {
                                AResult = 6;
                                return ErrorCode;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        AResult = -1;
                        return ErrorCode;
                    }
                    // A user row can exist without membership data (role and profile code here
                    // create such rows); only an existing aspnet_Membership row makes the user a
                    // duplicate, status 6.
                    LCmd = CommandHelper.CreateCommand("SELECT UserId FROM aspnet_Membership WHERE @NewUserId = UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@NewUserId", NewUserId);
                    using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleResult))
                    {
                        if (LReader != null)
                        {
                            if (LReader.Read())
                            {
                                AResult = 6;
                                return ErrorCode;
                            }
                        }
                    }
                    // From here UserId is the id being used, and it is the value the outer finally
                    // writes to @UserId.
                    UserId = NewUserId;
                    if (UniqueEmail)
                    {
                        // Email uniqueness is checked within the application on LoweredEmail. With
                        // a null email the comparison is "= NULL", which matches no rows in SQL,
                        // so a null email does not conflict.
                        LCmd = CommandHelper.CreateCommand("SELECT * FROM "
                                           + " aspnet_Membership m "
                                           + "WHERE ApplicationId = @ApplicationId AND LoweredEmail = @LoweredEmail", Command);
                        CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                        CommandHelper.AddInputParam(LCmd, "@LoweredEmail", LoweredEmail);
                        using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleResult))
                        {
                            if (LReader != null)
                            {
                                if (LReader.Read())
                                {
                                    AResult = 7;
                                    return ErrorCode;
                                }
                            }
                        }
                    }
                    // Only a user row created by this call gets its LastActivityDate set to
                    // CreateDate; an existing row keeps its own.
                    if (NewUserCreated)
                    {
                        LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Users "
                                           + "SET    LastActivityDate = @CreateDate"
                                           + " WHERE  @UserId = UserId", Command);
                        CommandHelper.AddInputParam(LCmd, "@CreateDate", CreateDate);
                        CommandHelper.AddInputParam(LCmd, "@UserId", System.Data.DbType.Guid, UserId);
                        try
                        {
                            CommandHelper.ExecuteNonQuery(LCmd);
                        }
                        catch (Exception)
                        {
                            AResult = -1;
                            return ErrorCode;
                        }
                    }
                    // The new row starts with no lockout, both attempt counters at 0,
                    // LastLoginDate and LastPasswordChangedDate equal to CreateDate, and the
                    // lockout and window-start dates at 1754-01-01, the same values
                    // Membership_UnlockUser writes.
                    LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_Membership "
                                       + "( ApplicationId, UserId, [PASSWORD], PasswordFormat, PasswordSalt, Email, LoweredEmail, PasswordQuestion, PasswordAnswer, IsApproved, IsLockedOut, CreateDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart )"
                                       + " VALUES ( @ApplicationId, @UserId, @PasswordStr, @PasswordFormat, @PasswordSalt, @Email, @LoweredEmail, @PasswordQuestion, @PasswordAnswer, @IsApproved, @IsLockedOut, @CreateDate, @LastLoginDate, @LastPasswordChangedDate, @LastLockoutDate, @FailedPasswordAttemptCount, @FailedPasswordAttemptWindowStart, @FailedPasswordAnswerAttemptCount, @FailedPasswordAnswerAttemptWindowStart )", true, Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.AddInputParam(LCmd, "@PasswordStr", Password);
                    CommandHelper.AddInputParam(LCmd, "@PasswordFormat", PasswordFormat);
                    CommandHelper.AddInputParam(LCmd, "@PasswordSalt", PasswordSalt);
                    CommandHelper.AddInputParam(LCmd, "@Email", Email);
                    CommandHelper.AddInputParam(LCmd, "@LoweredEmail", LoweredEmail);
                    CommandHelper.AddInputParam(LCmd, "@PasswordQuestion", PasswordQuestion);
                    CommandHelper.AddInputParam(LCmd, "@PasswordAnswer", PasswordAnswer);
                    CommandHelper.AddInputParam(LCmd, "@IsApproved", IsApproved);
                    CommandHelper.AddInputParam(LCmd, "@IsLockedOut", IsLockedOut);
                    CommandHelper.AddInputParam(LCmd, "@CreateDate", CreateDate);
                    CommandHelper.AddInputParam(LCmd, "@LastLoginDate", CreateDate);
                    CommandHelper.AddInputParam(LCmd, "@LastPasswordChangedDate", CreateDate);
                    CommandHelper.AddInputParam(LCmd, "@LastLockoutDate", paramLastLockoutDate);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptCount", (Object )0);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptWindowStart", new DateTime(1754, 1, 1));
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptCount", (Object )0);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptWindowStart", new DateTime(1754, 1, 1));
                    try
                    {
                        CommandHelper.ExecuteNonQuery(LCmd);
                    }
                    catch (Exception)
                    {
                        AResult = -1;
                        return ErrorCode;
                    }
                }
                finally
                {
                    if (TransactionStarted)
                    {
                        // After the commit, Transaction is cleared so the caller's command does
                        // not keep pointing at a finished transaction.
                        Command.Transaction.Commit();

                        Command.Transaction = null;
                    }
                }
            }
            finally
            {
                // Runs on every path, including the early returns, so the caller always gets a
                // status. On early returns UserId can still be the caller's original value or
                // null.
                Command.Parameters["@UserId"].Value = UserId;
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return ErrorCode;
        }
        
        public System.Data.Common.DbDataReader Membership_FindUsersByEmail(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbDataReader MResult;
            String EmailToMatch;
            EmailToMatch = Command.Parameters["@EmailToMatch"].Value as String;
            if (String.IsNullOrEmpty(EmailToMatch))
            {
                // An empty name array with no values: CommonGetUser adds no extra parameters.
                MResult = CommonGetUser(Command, "AND m.Email IS NULL", " ORDER BY m.LoweredEmail", new String[0]);
            }
            else
            {
                MResult = CommonGetUser(Command, "AND m.LoweredEmail LIKE @EmailToMatch", " ORDER BY m.LoweredEmail", 
                    new String[]{"@EmailToMatch"}, EmailToMatch.ToLower());
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Membership_FindUsersByName(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbDataReader MResult;
            String UserNameToMatch;
            UserNameToMatch = Command.Parameters["@UserNameToMatch"].Value as String;
            MResult = CommonGetUser(Command, "AND u.LoweredUserName LIKE @UserNameToMatch", " ORDER BY u.UserName",
                new String[]{"@UserNameToMatch"}, UserNameToMatch.ToLower());
            return MResult;
        }
        
        /// <summary>
        /// Lists every membership user of the application, ordered by UserName; the empty
        /// WhereClause leaves only the application and join filters, and CommonGetUser applies the
        /// paging.
        /// </summary>
        public System.Data.Common.DbDataReader Membership_GetAllUsers(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbDataReader MResult;
            MResult = CommonGetUser(Command, String.Empty, " ORDER BY u.UserName", new String[0]);
            return MResult;
        }
        
        public int Membership_GetNumberOfUsersOnline(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object RecordCount;
            String Name;
            int MinutesSinceLastInActive;
            DateTime DateOffset;
            int MResult;
            MResult = 0;
            RecordCount = null;
            try
            {
                Name = Command.Parameters["@ApplicationName"].Value as String;
                MinutesSinceLastInActive = (int)Command.Parameters["@MinutesSinceLastInActive"].Value;
                DateTime Time = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                // The offset is subtracted from the caller's time, not the server clock, so the
                // window follows @CurrentTimeUtc.
                DateOffset = Time.AddMinutes(-MinutesSinceLastInActive);
                LCmd = CommandHelper.CreateCommand("SELECT  COUNT(*)"
                                   + " FROM    aspnet_Users u, aspnet_Applications a, aspnet_Membership m"
                                   + " WHERE   u.ApplicationId = a.ApplicationId AND "
                                   + " LastActivityDate > @DateActive AND "
                                   + " a.LoweredApplicationName = @ApplicationName AND "
                                   + " u.UserId = m.UserId ", Command);
                CommandHelper.AddInputParam(LCmd, "@DateActive", DateOffset);
                CommandHelper.AddInputParam(LCmd, "@ApplicationName", Name.ToLower());
                RecordCount = CommandHelper.ExecuteScalar(LCmd);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = RecordCount;
            }
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public System.Data.Common.DbDataReader Membership_GetPassword(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            int AResult;
            Boolean IsLockedOut;
            System.Data.Common.DbDataReader MResult;
            AResult = 0;
            IsLockedOut = false;
            MResult = null;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                int MaxInvalidPasswordAttempts = (int)Command.Parameters["@MaxInvalidPasswordAttempts"].Value;
                int PasswordAttemptWindow = (int)Command.Parameters["@PasswordAttemptWindow"].Value;
                DateTime CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                // The answer parameter is optional: it is absent when no question and answer is
                // required.
                String PasswordAnswer = Command.Parameters.Contains("@PasswordAnswer") ? Command.Parameters["@PasswordAnswer"].Value as String : null;
                // The columns are read by ordinal below (0 UserId to 9
                // FailedPasswordAnswerAttemptWindowStart), so this select list and those indexes
                // must change together.
                LCmd = CommandHelper.CreateCommand("SELECT  u.UserId, m.[PASSWORD], m.PasswordAnswer, m.PasswordFormat, "
                                   + "m.IsLockedOut, m.LastLockoutDate, m.FailedPasswordAttemptCount, "
                                   + "m.FailedPasswordAttemptWindowStart, m.FailedPasswordAnswerAttemptCount, m.FailedPasswordAnswerAttemptWindowStart "
                                   + "FROM    aspnet_Applications a, aspnet_Users u, aspnet_Membership m"
                                   + " WHERE   @ApplicationName = a.LoweredApplicationName AND u.ApplicationId = a.ApplicationId"
                                   + " AND u.UserId = m.UserId AND @UserName = u.LoweredUserName", true, Command);
                CommandHelper.CopyParams(Command, LCmd, new String[]{"@ApplicationName", "@UserName"}, true);
                Object ReturnUserId;
                String Password;
                String PasswordAnswer2;
                int PasswordFormat;
                DateTime LastLockoutDate;
                int FailedPasswordAttemptCount;
                DateTime FailedPasswordAttemptWindowStart;
                int FailedPasswordAnswerAttemptCount;
                DateTime FailedPasswordAnswerAttemptWindowStart;
                LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                try
                {
                    if (LReader.Read())
                    {
                        ReturnUserId = ReaderHelper.GetGuid(LReader, 0);
                        Password = LReader.GetString(1);
                        PasswordAnswer2 = LReader.GetString(2);
                        PasswordFormat = LReader.GetInt32(3);
                        IsLockedOut = ReaderHelper.GetBoolean(LReader, 4);
                        LastLockoutDate = LReader.GetDateTime(5);
                        FailedPasswordAttemptCount = LReader.GetInt32(6);
                        FailedPasswordAttemptWindowStart = LReader.GetDateTime(7);
                        FailedPasswordAnswerAttemptCount = LReader.GetInt32(8);
                        FailedPasswordAnswerAttemptWindowStart = LReader.GetDateTime(9);
                    }
                    else
                    {
                        AResult = 1;
                        // Returns before any update; the finally closes the reader and the outer
                        // finally writes status 1.
                        return MResult;
                    }
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
                if (IsLockedOut)
                {
                    // A locked account stops before the answer check, so its counters and lockout
                    // date are not changed by this call.
                    AResult = 99;
                    return MResult;
                }
                // Only the answer check and the counter update sit inside this branch. With no
                // @PasswordAnswer, the password reader is produced without a check.
                if (!String.IsNullOrEmpty(PasswordAnswer))
                {
                    // The comparison lowercases both sides, so "Blue" matches "blue". A null or
                    // empty stored answer counts as a mismatch when an answer was supplied.
                    if (String.IsNullOrEmpty(PasswordAnswer2) || (PasswordAnswer2.ToLower() != PasswordAnswer.ToLower()))
                    {
                        // If the last failure lies outside the window, counting restarts at 1;
                        // otherwise the count goes up by one. Either way the window start moves to
                        // now. Example: a 10-minute window and a count of 2 started at 12:00 give
                        // 3 at 12:05 but 1 at 12:20.
                        if (CurrentTimeUtc > (FailedPasswordAnswerAttemptWindowStart.AddMinutes(PasswordAttemptWindow)))
                        {
                            FailedPasswordAnswerAttemptWindowStart = CurrentTimeUtc;
                            FailedPasswordAnswerAttemptCount = 1;
                        }
                        else
                        {
                            FailedPasswordAnswerAttemptCount = FailedPasswordAnswerAttemptCount + 1;
                            FailedPasswordAnswerAttemptWindowStart = CurrentTimeUtc;
                        }
                        // Lockout happens on the failure that reaches the maximum. Example: with a
                        // maximum of 5 the fifth wrong answer locks the account and sets
                        // LastLockoutDate to now, yet this call still reports 3, not 99.
                        if (FailedPasswordAnswerAttemptCount >= MaxInvalidPasswordAttempts)
                        {
                            IsLockedOut = true;
                            LastLockoutDate = CurrentTimeUtc;
                        }
                        AResult = 3;
                    }
                    else
                    {
                        // A correct answer clears the answer counter and resets its window start
                        // to 1754-01-01 only when failures were recorded; otherwise the values
                        // read earlier are written back unchanged.
                        if (FailedPasswordAnswerAttemptCount > 0)
                        {
                            FailedPasswordAnswerAttemptCount = 0;
                            FailedPasswordAnswerAttemptWindowStart = new DateTime(1754, 1, 1);
                        }
                    }
                    // All six lockout fields are written back, including the password-attempt
                    // values read earlier, which this method does not change.
                    LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                       + " SET IsLockedOut = @IsLockedOut,"
                                       + " LastLockoutDate = @LastLockoutDate,"
                                       + " FailedPasswordAttemptCount = @FailedPasswordAttemptCount,"
                                       + " FailedPasswordAttemptWindowStart = @FailedPasswordAttemptWindowStart,"
                                       + " FailedPasswordAnswerAttemptCount = @FailedPasswordAnswerAttemptCount,"
                                       + " FailedPasswordAnswerAttemptWindowStart = @FailedPasswordAnswerAttemptWindowStart"
                                       + " WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@IsLockedOut", IsLockedOut);
                    CommandHelper.AddInputParam(LCmd, "@LastLockoutDate", LastLockoutDate);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptCount", FailedPasswordAttemptCount);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptWindowStart", FailedPasswordAttemptWindowStart);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptCount", FailedPasswordAnswerAttemptCount);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptWindowStart", FailedPasswordAnswerAttemptWindowStart);
                    CommandHelper.AddInputParam(LCmd, "@UserId", ReturnUserId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
                if (AResult == 0)
                {
                    // Selecting the two parameters returns them as a one-row result, so the
                    // password already read is handed back without querying the table again.
                    LCmd = CommandHelper.CreateCommand("SELECT @PasswordStr, @PasswordFormat", Command);
                    CommandHelper.AddInputParam(LCmd, "@PasswordStr", Password);
                    CommandHelper.AddInputParam(LCmd, "@PasswordFormat", PasswordFormat);
                    // Loaded into a table, so the reader handed back is not still open on the
                    // connection when the transaction around this procedure is committed.
                    System.Data.DataTable LTable = new System.Data.DataTable();
                    LTable.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default));
                    MResult = LTable.CreateDataReader();
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Membership_GetPasswordWithFormat(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCommand;
            int ARust;
            System.Data.DataTable MTable;
            bool IsApproved;
            Object UserId;
            System.Data.Common.DbCommand Cmd;
            System.Data.Common.DbDataReader MResult;
            LCommand = CommandHelper.CreateCommand("SELECT  u.UserId, m.IsLockedOut, m.[PASSWORD], m.PasswordFormat, m.PasswordSalt,"
                           + " m.FailedPasswordAttemptCount, m.FailedPasswordAnswerAttemptCount, m.IsApproved,"
                           + " u.LastActivityDate, m.LastLoginDate"
                           + " FROM    aspnet_Applications a, aspnet_Users u, aspnet_Membership m"
                           + " WHERE   @ApplicationName = a.LoweredApplicationName AND u.ApplicationId = a.ApplicationId"
                           + " AND u.UserId = m.UserId AND @UserName = u.LoweredUserName ", true, Command);
            CommandHelper.CopyParams(Command, LCommand, new String[]{"@ApplicationName", "@UserName"}, true);
            MResult = null;
            ARust = 1;
            MTable = new System.Data.DataTable();
            MTable.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCommand, System.Data.CommandBehavior.SingleRow), System.Data.LoadOption.OverwriteChanges);
            // A reader over the loaded table is used only to read the first row's values; MTable
            // stays the source of the reader that is returned.
            System.Data.Common.DbDataReader LReader = MTable.CreateDataReader();
            if (LReader.Read())
            {
                UserId = LReader["UserId"];
                IsApproved = ReaderHelper.GetBoolean(LReader, LReader.GetOrdinal("IsApproved"));
                if (ReaderHelper.GetBoolean(LReader, LReader.GetOrdinal("IsLockedOut")))
                {
                    ARust = 99;
                }
                else
                {
                    if (UserId != null)
                    {
                        // Removing index 0 twice drops UserId and then IsLockedOut, which has
                        // moved to index 0 after the first removal.
                        MTable.Columns.RemoveAt(0);
                        MTable.Columns.RemoveAt(0);
                        MResult = MTable.CreateDataReader();
                        ARust = 0;
                    }
                }
                // @UpdateLastLoginActivityDate must be present; Convert.ToBoolean accepts a bool,
                // a number or a "True"/"False" string.
                if (Convert.ToBoolean(Command.Parameters["@UpdateLastLoginActivityDate"].Value) && IsApproved)
                {
                    Cmd = CommandHelper.CreateCommand("UPDATE  aspnet_Membership"
                                       + " SET     LastLoginDate = @CurrentTimeUtc"
                                       + " WHERE   UserId = @UserId ", Command);
                    CommandHelper.CopyParams(Command, Cmd, new String[]{"@CurrentTimeUtc"}, false);
                    CommandHelper.AddInputParam(Cmd, "@UserId", UserId);
                    CommandHelper.ExecuteNonQuery(Cmd);
                    // The first update command is disposed before the second is built; the second
                    // is left to the helper's handling.
                    Cmd.Dispose();
                    Cmd = CommandHelper.CreateCommand("UPDATE  aspnet_Users"
                                       + " SET     LastActivityDate = @CurrentTimeUtc"
                                       + " WHERE   @UserId = UserId ", Command);
                    CommandHelper.CopyParams(Command, Cmd, new String[]{"@CurrentTimeUtc"}, false);
                    CommandHelper.AddInputParam(Cmd, "@UserId", UserId);
                    CommandHelper.ExecuteNonQuery(Cmd);
                }
            }
            Command.Parameters["@ReturnValue"].Value = ARust;
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Membership_GetUserByEmail(System.Data.Common.DbCommand Command)
        {
            System.Data.DataTable MTable;
            System.Data.Common.DbCommand LCmd;
            int PResult;
            System.Data.Common.DbDataReader MResult;
            PResult = 0;
            try
            {
                String AppName = Command.Parameters["@ApplicationName"].Value as String;
                String LoweredAppName = AppName.ToLower();
                String Email = Command.Parameters["@Email"].Value as String;
                if (String.IsNullOrEmpty(Email))
                {
                    LCmd = CommandHelper.CreateCommand("SELECT  u.UserName"
                                       + " FROM    aspnet_Applications a, aspnet_Users u, aspnet_Membership m"
                                       + " WHERE   @ApplicationName = a.LoweredApplicationName AND u.ApplicationId = a.ApplicationId   "
                                       + " AND u.UserId = m.UserId AND m.LoweredEmail IS NULL ", Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationName", LoweredAppName);
                }
                else
                {
                    LCmd = CommandHelper.CreateCommand("SELECT  u.UserName"
                                       + " FROM    aspnet_Applications a, aspnet_Users u, aspnet_Membership m"
                                       + " WHERE   @ApplicationName = a.LoweredApplicationName AND u.ApplicationId = a.ApplicationId"
                                       + " AND u.UserId = m.UserId AND @Email = m.LoweredEmail", Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationName", LoweredAppName);
                    CommandHelper.AddInputParam(LCmd, "@Email", Email.ToLower());
                }
                MTable = new System.Data.DataTable();
                // Loading into a table detaches the result from the database reader, so the row
                // count can be checked before the reader is handed back.
                MTable.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default));
                MResult = MTable.CreateDataReader();
                if (MTable.Rows.Count == 0)
                    PResult = 1;
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = PResult;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Membership_GetUserByName(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.DataTable LTable;
            int AResult;
            Object AppId;
            System.Data.Common.DbDataReader LResult;
            AResult = 0;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                DateTime CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                Boolean UpdateLastActivity = Convert.ToBoolean(Command.Parameters["@UpdateLastActivity"].Value);
                AppId = this.LookupApplicationID(Command, Name);
                // The ids are only needed for the update; the select itself joins by the lowered
                // names. An unknown application yields no rows below, so the -1 return happens
                // before the ids are used.
                Object UserId = this.LookupUserID(Command, AppId, UserName);
                LTable = new System.Data.DataTable();
                LCmd = CommandHelper.CreateCommand("SELECT  m.Email, m.PasswordQuestion, m.Comment, m.IsApproved, m.CreateDate, m.LastLoginDate, "
                                   + "u.LastActivityDate, m.LastPasswordChangedDate, u.UserId, m.IsLockedOut, m.LastLockoutDate"
                                   + " FROM    aspnet_Applications a, aspnet_Users u, aspnet_Membership m"
                                   + " WHERE   @ApplicationName = a.LoweredApplicationName AND u.ApplicationId = a.ApplicationId"
                                   + " AND @UserName = u.LoweredUserName AND u.UserId = m.UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationName", Name.ToLower());
                CommandHelper.AddInputParam(LCmd, "@UserName", UserName.ToLower());
                LTable.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default));
                LResult = LTable.CreateDataReader();
                if (LTable.Rows.Count == 0)
                {
                    AResult = -1;
                    return LResult;
                }
                if (UpdateLastActivity)
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE   aspnet_Users"
                                       + " SET      LastActivityDate = @CurrentTimeUtc"
                                       + " WHERE    @UserId = UserId AND @ApplicationId = ApplicationId", Command);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                    int LastActivityDateIndex = LTable.Columns.IndexOf("LastActivityDate");
                    // The ReadOnly flag is cleared before the assignment so the loaded column
                    // accepts the new value.
                    LTable.Columns[LastActivityDateIndex].ReadOnly = false;
                    // Only the first row is patched; it is the row the caller reads.
                    LTable.Rows[0][LastActivityDateIndex] = CurrentTimeUtc;
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return LResult;
        }
        
        public System.Data.Common.DbDataReader Membership_GetUserByUserId(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader MResult;
            int AResult;
            MResult = null;
            AResult = 0;
            try
            {
                Object UserId = Command.Parameters["@UserId"].Value;
                DateTime CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                Boolean UpdateLastActivity = Convert.ToBoolean(Command.Parameters["@UpdateLastActivity"].Value);
                if (UpdateLastActivity)
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE   aspnet_Users"
                                       + " SET      LastActivityDate = @CurrentTimeUtc"
                                       + " WHERE    @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    if (CommandHelper.ExecuteNonQuery(LCmd) == 0)
                    {
                        MResult = EmptyReader();
                        AResult = -1;
                        return MResult;
                    }
                }
                LCmd = CommandHelper.CreateCommand("SELECT  m.Email, m.PasswordQuestion, m.Comment, m.IsApproved, m.CreateDate, m.LastLoginDate, "
                                   + "u.LastActivityDate, m.LastPasswordChangedDate, u.UserName, m.IsLockedOut, m.LastLockoutDate"
                                   + " FROM    aspnet_Users u, aspnet_Membership m"
                                   + " WHERE   @UserId = u.UserId AND u.UserId = m.UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                MResult = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Membership_ResetPassword(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            Object UserId, AppId;
            int AResult;
            int ErrorCode;
            AResult = 0;
            ErrorCode = 0;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                String NewPassword = Command.Parameters["@NewPassword"].Value as String;
                int MaxInvalidPasswordAttempts = (int)(Command.Parameters["@MaxInvalidPasswordAttempts"].Value);
                int PasswordAttemptWindow = (int)(Command.Parameters["@PasswordAttemptWindow"].Value);
                String PasswordSalt = Command.Parameters["@PasswordSalt"].Value as String;
                DateTime CurrentTimeUtc = (DateTime)(Command.Parameters["@CurrentTimeUtc"].Value);
                int PasswordFormat = (int)Command.Parameters["@PasswordFormat"].Value;
                String PasswordAnswer;
                // A missing @PasswordAnswer becomes "", which the check below treats as "no answer
                // required".
                if (Command.Parameters.Contains("@PasswordAnswer"))
                    PasswordAnswer = Command.Parameters["@PasswordAnswer"].Value as String;
                else
                    PasswordAnswer = "";
                int FailedPasswordAttemptCount;
                Boolean IsLockedOut;
                DateTime LastLockoutDate;
                int FailedPasswordAnswerAttemptCount;
                DateTime FailedPasswordAttemptWindowStart;
                DateTime FailedPasswordAnswerAttemptWindowStart;
                AppId = this.LookupApplicationID(Command, Name);
                UserId = this.LookupUserID(Command, AppId, UserName);
                if (UserId == null)
                {
                    AResult = 1;
                    return ErrorCode;
                }
                LCmd = CommandHelper.CreateCommand("SELECT IsLockedOut, LastLockoutDate, FailedPasswordAttemptCount,"
                                   + " FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount,"
                                   + "FailedPasswordAnswerAttemptWindowStart"
                                   + " FROM aspnet_Membership WHERE @UserId = UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default))
                {
                    if (LReader.Read())
                    {
                        IsLockedOut = ReaderHelper.GetBoolean(LReader, 0);
                        LastLockoutDate = LReader.GetDateTime(1);
                        FailedPasswordAttemptCount = LReader.GetInt32(2);
                        FailedPasswordAttemptWindowStart = LReader.GetDateTime(3);
                        FailedPasswordAnswerAttemptCount = LReader.GetInt32(4);
                        FailedPasswordAnswerAttemptWindowStart = LReader.GetDateTime(5);
                    }
                    else
                    {
                        AResult = 1;
                        return ErrorCode;
                    }
                }
                if (IsLockedOut)
                {
                    AResult = 99;
                    return ErrorCode;
                }
                // An empty or null answer counts as matching, so the password is reset without
                // reading the stored answer.
                Boolean PasswordAnswerMatches = String.IsNullOrEmpty(PasswordAnswer);
                if (!PasswordAnswerMatches)
                {
                    LCmd = CommandHelper.CreateCommand("SELECT PasswordAnswer FROM aspnet_Membership WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default))
                    {
                        // The stored answer is compared with InvariantCultureIgnoreCase, so letter
                        // case is ignored.
                        if (LReader.Read() && PasswordAnswer.Equals(LReader.GetString(0), StringComparison.InvariantCultureIgnoreCase))
                        {
                            PasswordAnswerMatches = true;
                        }
                    }
                }
                if (PasswordAnswerMatches)
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                       + " SET    [PASSWORD] = @NewPassword,"
                                       + " LastPasswordChangedDate = @CurrentTimeUtc,"
                                       + " PasswordFormat = @PasswordFormat,"
                                       + " PasswordSalt = @PasswordSalt"
                                       + " WHERE  @UserId = UserId", true, Command);
                    CommandHelper.AddInputParam(LCmd, "@NewPassword", NewPassword);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                    CommandHelper.AddInputParam(LCmd, "@PasswordFormat", PasswordFormat);
                    CommandHelper.AddInputParam(LCmd, "@PasswordSalt", PasswordSalt);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                    // Clearing the counter here changes only the local values; they are written by
                    // the block below only when an answer was supplied.
                    if (FailedPasswordAnswerAttemptCount > 0)
                    {
                        FailedPasswordAnswerAttemptCount = 0;
                        FailedPasswordAnswerAttemptWindowStart = new DateTime(1754, 1, 1);
                    }
                }
                else
                {
                    // The same window rule as in Membership_GetPassword: a failure after window
                    // start plus PasswordAttemptWindow minutes restarts counting at 1; otherwise
                    // the count grows, and the window start moves to now in both cases.
                    if (CurrentTimeUtc > (FailedPasswordAnswerAttemptWindowStart.AddMinutes(PasswordAttemptWindow)))
                    {
                        FailedPasswordAnswerAttemptWindowStart = CurrentTimeUtc;
                        FailedPasswordAnswerAttemptCount = 1;
                    }
                    else
                    {
                        FailedPasswordAnswerAttemptWindowStart = CurrentTimeUtc;
                        FailedPasswordAnswerAttemptCount = FailedPasswordAnswerAttemptCount + 1;
                    }
                    // The failure that reaches the maximum locks the account and sets
                    // LastLockoutDate to now; this call still reports 3.
                    if (FailedPasswordAnswerAttemptCount >= MaxInvalidPasswordAttempts)
                    {
                        IsLockedOut = true;
                        LastLockoutDate = CurrentTimeUtc;
                    }
                    AResult = 3;
                }
                // With no answer supplied nothing in the lockout fields changed, so no update is
                // issued.
                if (!String.IsNullOrEmpty(PasswordAnswer))
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                       + " SET IsLockedOut = @IsLockedOut,"
                                       + " LastLockoutDate = @LastLockoutDate,"
                                       + " FailedPasswordAttemptCount = @FailedPasswordAttemptCount,"
                                       + " FailedPasswordAttemptWindowStart = @FailedPasswordAttemptWindowStart,"
                                       + " FailedPasswordAnswerAttemptCount = @FailedPasswordAnswerAttemptCount,"
                                       + " FailedPasswordAnswerAttemptWindowStart = @FailedPasswordAnswerAttemptWindowStart"
                                       + " WHERE @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@IsLockedOut", IsLockedOut);
                    CommandHelper.AddInputParam(LCmd, "@LastLockoutDate", LastLockoutDate);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptCount", FailedPasswordAttemptCount);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptWindowStart", FailedPasswordAttemptWindowStart);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptCount", FailedPasswordAnswerAttemptCount);
                    CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptWindowStart", FailedPasswordAnswerAttemptWindowStart);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return ErrorCode;
        }
        
        public int Membership_SetPassword(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object UserId;
            int AResult;
            int ErrorCode;
            Object AppId;
            AResult = 0;
            ErrorCode = 0;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                String NewPassword = Command.Parameters["@NewPassword"].Value as String;
                String PasswordSalt = Command.Parameters["@PasswordSalt"].Value as String;
                DateTime CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                int PasswordFormat = (int)Command.Parameters["@PasswordFormat"].Value;
                AppId = this.LookupApplicationID(Command, Name);
                UserId = this.LookupUserID(Command, AppId, UserName);
                if (UserId == null)
                {
                    AResult = 1;
                    return ErrorCode;
                }
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                   + " SET [PASSWORD] = @NewPassword, PasswordFormat = @PasswordFormat, PasswordSalt = @PasswordSalt,"
                                   + " LastPasswordChangedDate = @CurrentTimeUtc"
                                   + " WHERE @UserId = UserId", true, Command);
                CommandHelper.AddInputParam(LCmd, "@NewPassword", NewPassword);
                CommandHelper.AddInputParam(LCmd, "@PasswordFormat", PasswordFormat);
                CommandHelper.AddInputParam(LCmd, "@PasswordSalt", PasswordSalt);
                CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                CommandHelper.ExecuteNonQuery(LCmd);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return ErrorCode;
        }
        
        public int Membership_UnlockUser(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object UserId;
            int AResult;
            int ErrorCode;
            Object AppId;
            AResult = 0;
            ErrorCode = 0;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                AppId = this.LookupApplicationID(Command, Name);
                UserId = this.LookupUserID(Command, AppId, UserName);
                if (UserId == null)
                {
                    AResult = 1;
                    return ErrorCode;
                }
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                   + " SET IsLockedOut = 0,"
                                   + " FailedPasswordAttemptCount = 0,"
                                   + " FailedPasswordAttemptWindowStart = @CreateDate1,"
                                   + " FailedPasswordAnswerAttemptCount = 0,"
                                   + " FailedPasswordAnswerAttemptWindowStart = @CreateDate2,"
                                   + " LastLockoutDate = @CreateDate3"
                                   + " WHERE @UserId = UserId", Command);
                // One date is bound to three placeholders with distinct names, so each placeholder
                // has its own parameter.
                var CreateDate = new DateTime(1754, 1, 1);
                CommandHelper.AddInputParam(LCmd, "@CreateDate1", CreateDate);
                CommandHelper.AddInputParam(LCmd, "@CreateDate2", CreateDate);
                CommandHelper.AddInputParam(LCmd, "@CreateDate3", CreateDate);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                CommandHelper.ExecuteNonQuery(LCmd);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return ErrorCode;
        }

        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Membership_UpdateUser(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object UserId;
            int AResult;
            int MResult;
            Object AppId;
            AResult = 0;
            MResult = 0;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                String Email = Command.Parameters["@Email"].Value as String;
                String Comment = Command.Parameters["@Comment"].Value as String;
                Boolean IsApproved = Convert.ToBoolean(Command.Parameters["@IsApproved"].Value);
                DateTime LastLoginDate = (DateTime)Command.Parameters["@LastLoginDate"].Value;
                DateTime LastActivityDate = (DateTime)Command.Parameters["@LastActivityDate"].Value;
                int UniqueEmail = (int)Command.Parameters["@UniqueEmail"].Value;
                DateTime CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                AppId = this.LookupApplicationID(Command, Name);
                UserId = this.LookupUserID(Command, AppId, UserName);
                if (UserId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                if (UniqueEmail == 1)
                {
                    // "@UserId <> UserId" leaves out the user's own row, so keeping the current
                    // email does not count as a conflict.
                    LCmd = CommandHelper.CreateCommand("SELECT * FROM "
                                       + " aspnet_Membership"
                                       + " WHERE ApplicationId = @ApplicationId "
                                       + " AND @UserId <> UserId AND LoweredEmail = @Email", Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.AddInputParam(LCmd, "@Email", Email.ToLower());
                    using(System.Data.Common.DbDataReader LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default))
                    {
                        if (LReader != null)
                        {
                            if (LReader.Read())
                            {
                                AResult = 7;
                                return MResult;
                            }
                        }
                    }
                }
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Users"
                                   + " SET   LastActivityDate = @LastActivityDate"
                                   + " WHERE @UserId = UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@LastActivityDate", LastActivityDate);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                CommandHelper.ExecuteNonQuery(LCmd);
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                   + " SET    Email            = @Email,"
                                   + " LoweredEmail     = @LoweredEmail,"
                                   + " Comment          = @Comment,"
                                   + " IsApproved       = @IsApproved,"
                                   + " LastLoginDate    = @LastLoginDate"
                                   + " WHERE @UserId = UserId", Command);
                // LoweredEmail is null for a null email, so the lookups on LoweredEmail do not
                // find this user by email.
                String LoweredEmail = Email == null ? null : Email.ToLower();
                CommandHelper.AddInputParam(LCmd, "@Email", Email);
                CommandHelper.AddInputParam(LCmd, "@LoweredEmail", LoweredEmail);
                CommandHelper.AddInputParam(LCmd, "@Comment", System.Data.DbType.String, Comment);
                CommandHelper.AddInputParam(LCmd, "@IsApproved", IsApproved);
                CommandHelper.AddInputParam(LCmd, "@LastLoginDate", LastLoginDate);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                CommandHelper.ExecuteNonQuery(LCmd);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Membership_UpdateUserInfo(System.Data.Common.DbCommand Command)
        {
            // The dates start as default values so they are definitely assigned; on the paths that
            // use them, the reader has replaced them.
            DateTime LastLockoutDate = default(DateTime), FailedPasswordAttemptWindowStart = default(DateTime), FailedPasswordAnswerAttemptWindowStart = default(DateTime);
            System.Data.Common.DbCommand LCmd;
            int MResult;
            System.Data.Common.DbDataReader LReader;
            int AResult;
            MResult = 0;
            AResult = 0;
            try
            {
                String Name = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                Boolean IsPasswordCorrect = Convert.ToBoolean(Command.Parameters["@IsPasswordCorrect"].Value);
                Boolean UpdateLastLoginActivityDate = Convert.ToBoolean(Command.Parameters["@UpdateLastLoginActivityDate"].Value);
                int MaxInvalidPasswordAttempts = (int)(Command.Parameters["@MaxInvalidPasswordAttempts"].Value);
                int PasswordAttemptWindow = (int)(Command.Parameters["@PasswordAttemptWindow"].Value);
                DateTime CurrentTimeUtc = (DateTime)(Command.Parameters["@CurrentTimeUtc"].Value);
                DateTime LastLoginDate = (DateTime)Command.Parameters["@LastLoginDate"].Value;
                DateTime LastActivityDate = (DateTime)Command.Parameters["@LastActivityDate"].Value;
                int FailedPasswordAttemptCount = 0;
                int FailedPasswordAnswerAttemptCount = 0;
                Boolean IsLockedOut = false;
                Object UserId = null;
                LCmd = CommandHelper.CreateCommand("SELECT  u.UserId, m.IsApproved, m.IsLockedOut, m.LastLockoutDate, m.FailedPasswordAttemptCount,"
                                   + " m.FailedPasswordAttemptWindowStart, m.FailedPasswordAnswerAttemptCount, m.FailedPasswordAnswerAttemptWindowStart"
                                   + " FROM    aspnet_Applications a, aspnet_Users u, aspnet_Membership m"
                                   + " WHERE   @ApplicationName = a.LoweredApplicationName AND u.ApplicationId = a.ApplicationId "
                                   + " AND u.UserId = m.UserId AND @UserName = u.LoweredUserName", Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationName", Name.ToLower());
                CommandHelper.AddInputParam(LCmd, "@UserName", UserName.ToLower());
                using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default))
                {
                    if (LReader != null)
                    {
                        if (LReader.Read())
                        {
                            UserId = ReaderHelper.GetGuid(LReader, 0);
                            IsLockedOut = ReaderHelper.GetBoolean(LReader, 2);
                            LastLockoutDate = LReader.GetDateTime(3);
                            FailedPasswordAttemptCount = LReader.GetInt32(4);
                            FailedPasswordAttemptWindowStart = LReader.GetDateTime(5);
                            FailedPasswordAnswerAttemptCount = LReader.GetInt32(6);
                            FailedPasswordAnswerAttemptWindowStart = LReader.GetDateTime(7);
                        }
                        else
                        {
                            AResult = 1;
                        }
                    }
                    else
                    {
                        AResult = 1;
                    }
                }
                // A locked account returns here with @ReturnValue still 0, the same as a recorded
                // success; no fields are written.
                if ((AResult != 0) || IsLockedOut)
                {
                    return MResult;
                }
                if (!IsPasswordCorrect)
                {
                    // Same window rule as the answer checks above, applied to the password
                    // counter. Example: a 10-minute window with 2 failures started at 9:00 gives 3
                    // at 9:04, or 1 at 9:30.
                    if (CurrentTimeUtc > (FailedPasswordAttemptWindowStart.AddMinutes(PasswordAttemptWindow)))
                    {
                        FailedPasswordAttemptWindowStart = CurrentTimeUtc;
                        FailedPasswordAttemptCount = 1;
                    }
                    else
                    {
                        FailedPasswordAttemptWindowStart = CurrentTimeUtc;
                        FailedPasswordAttemptCount = FailedPasswordAttemptCount + 1;
                    }
                    // The failure that reaches @MaxInvalidPasswordAttempts locks the account and
                    // sets LastLockoutDate to now; it is saved by the update below.
                    if (FailedPasswordAttemptCount >= MaxInvalidPasswordAttempts)
                    {
                        IsLockedOut = true;
                        LastLockoutDate = CurrentTimeUtc;
                    }
                }
                else
                {
                    // A correct password clears both the password and the answer counters, and
                    // resets their window starts and LastLockoutDate, but only when a counter was
                    // non-zero; otherwise the values read are written back.
                    if (FailedPasswordAttemptCount > 0 || FailedPasswordAnswerAttemptCount > 0)
                    {
                        FailedPasswordAttemptCount = 0;
                        FailedPasswordAttemptWindowStart = new DateTime(1754, 1, 1);
                        FailedPasswordAnswerAttemptCount = 0;
                        FailedPasswordAnswerAttemptWindowStart = new DateTime(1754, 1, 1);
                        LastLockoutDate = new DateTime(1754, 1, 1);
                    }
                }
                // The login and activity dates come from the caller's @LastActivityDate and
                // @LastLoginDate, not from @CurrentTimeUtc.
                if (UpdateLastLoginActivityDate)
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE  aspnet_Users"
                                       + " SET     LastActivityDate = @LastActivityDate"
                                       + " WHERE   @UserId = UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@LastActivityDate", LastActivityDate);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    try
                    {
                        CommandHelper.ExecuteNonQuery(LCmd);
                    }
                    catch (Exception)
                    {
                        AResult = -1;
                        return MResult;
                    }
                    LCmd = CommandHelper.CreateCommand("UPDATE  aspnet_Membership"
                                       + " SET     LastLoginDate = @LastLoginDate"
                                       + " WHERE   UserId = @UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@LastLoginDate", LastLoginDate);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    try
                    {
                        CommandHelper.ExecuteNonQuery(LCmd);
                    }
                    catch (Exception)
                    {
                        AResult = -1;
                        return MResult;
                    }
                }
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Membership"
                                   + " SET IsLockedOut = @IsLockedOut,"
                                   + " LastLockoutDate = @LastLockoutDate,"
                                   + " FailedPasswordAttemptCount = @FailedPasswordAttemptCount,"
                                   + " FailedPasswordAttemptWindowStart = @FailedPasswordAttemptWindowStart,"
                                   + " FailedPasswordAnswerAttemptCount = @FailedPasswordAnswerAttemptCount,"
                                   + " FailedPasswordAnswerAttemptWindowStart = @FailedPasswordAnswerAttemptWindowStart"
                                   + " WHERE @UserId = UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@IsLockedOut", IsLockedOut);
                CommandHelper.AddInputParam(LCmd, "@LastLockoutDate", LastLockoutDate);
                CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptCount", FailedPasswordAttemptCount);
                CommandHelper.AddInputParam(LCmd, "@FailedPasswordAttemptWindowStart", FailedPasswordAttemptWindowStart);
                CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptCount", FailedPasswordAnswerAttemptCount);
                CommandHelper.AddInputParam(LCmd, "@FailedPasswordAnswerAttemptWindowStart", FailedPasswordAnswerAttemptWindowStart);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                try
                {
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
                catch (Exception)
                {
                    AResult = -1;
                    return MResult;
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Roles_CreateRole(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd, LCmd2;
            Object RoleId;
            int ErrorCode;
            int MResult;
            MResult = 1;
            ErrorCode = 0;
            LCmd = CommandHelper.CreateProcedure("Applications_CreateApplication", Command, -1);
            CommandHelper.CopyParams(Command, LCmd, new String[]{"@ApplicationName"}, false);
            System.Data.Common.DbParameter LAppId = CommandHelper.AddOutputParam(LCmd, "@ApplicationId", System.Data.DbType.Guid);
            this.Applications_CreateApplication(LCmd);
            Object ApplicationId = LAppId.Value;
            String RoleName = Command.Parameters["@RoleName"].Value as String;
            // The lookup is case-insensitive and scoped to the application, so "Admins" exists
            // when "admins" is stored for the same application.
            RoleId = this.LookupRoleID(Command, ApplicationId, RoleName);
            if (RoleId != null)
            {
                ErrorCode = 1;
            }
            else
            {
                RoleId = Guid.NewGuid();
                LCmd2 = CommandHelper.CreateCommand("INSERT INTO aspnet_Roles"
                                    + " (ApplicationId, RoleId, RoleName, LoweredRoleName)"
                                    + " VALUES (@ApplicationId, @RoleId, @RoleName, @LoweredRoleName)", Command);
                CommandHelper.AddInputParam(LCmd2, "@ApplicationId", LAppId.Value);
                CommandHelper.AddInputParam(LCmd2, "@RoleId", RoleId);
                CommandHelper.AddInputParam(LCmd2, "@RoleName", RoleName);
                CommandHelper.AddInputParam(LCmd2, "@LoweredRoleName", RoleName.ToLower());
                if (CommandHelper.ExecuteNonQuery(LCmd2) != 1)
                    ErrorCode = -1;
            }
            Command.Parameters["@ReturnValue"].Value = ErrorCode;
            return MResult;
        }

        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Roles_DeleteRole(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Boolean DeleteOnlyIfRoleIsEmpty;
            Object ApplicationId;
            Object RoleId;
            String RoleName, AppName;
            int AResult;
            int MResult;
            MResult = 1;
            AResult = 0;
            AppName = Command.Parameters["@ApplicationName"].Value as String;
            RoleName = Command.Parameters["@RoleName"].Value as String;
            DeleteOnlyIfRoleIsEmpty = Convert.ToBoolean(Command.Parameters["@DeleteOnlyIfRoleIsEmpty"].Value);
            ApplicationId = LookupApplicationID(Command, AppName);
            if (!Object.ReferenceEquals(ApplicationId, null))
            {
                try
                {
                    RoleId = this.LookupRoleID(Command, ApplicationId, RoleName);
                    if (Object.ReferenceEquals(RoleId, null))
                    {
                        AResult = 1;
                    }
                    else
                    {
                        if (DeleteOnlyIfRoleIsEmpty)
                        {
                            System.Data.Common.DbDataReader LReader;
                            LCmd = CommandHelper.CreateCommand("SELECT RoleId FROM aspnet_UsersInRoles "
                                               + " WHERE @RoleId = RoleId ", Command);
                            CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                            using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleResult))
                            {
                                if (LReader != null)
                                {
                                    if (LReader.Read())
                                    {
                                        AResult = 2;
                                        return MResult;
                                    }
                                }
                            }
                        }
                        // The links in aspnet_UsersInRoles are removed before the role row, so no
                        // link is left pointing at the deleted RoleId.
                        LCmd = CommandHelper.CreateCommand("DELETE FROM aspnet_UsersInRoles "
                                           + " WHERE @RoleId = RoleId", Command);
                        CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                        CommandHelper.ExecuteNonQuery(LCmd);
                        LCmd = CommandHelper.CreateCommand("DELETE FROM  aspnet_Roles"
                                           + " WHERE @RoleId = RoleId AND ApplicationId = @ApplicationId", Command);
                        CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                        CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                        CommandHelper.ExecuteNonQuery(LCmd);
                    }
                }
                finally
                {
                    Command.Parameters["@ReturnValue"].Value = AResult;
                }
            }
            return MResult;
        }

        public System.Data.Common.DbDataReader Roles_GetAllRoles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            int AResult;
            System.Data.Common.DbDataReader MResult;
            AResult = 0;
            LCmd = CommandHelper.CreateCommand("SELECT r.RoleName"
                               + " FROM   aspnet_Applications a, aspnet_Roles r"
                               + " WHERE  @ApplicationName = a.LoweredApplicationName AND a.ApplicationID = r.ApplicationID"
                               + " ORDER BY r.RoleName", Command);
            CommandHelper.CopyParams(Command, LCmd, new String[]{"@ApplicationName"}, true);
            MResult = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SequentialAccess);
            if (!Object.ReferenceEquals(MResult, null))
                AResult = 1;
            Command.Parameters["@ReturnValue"].Value = AResult;
            return MResult;
        }
        
        public int Roles_RoleExists(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            int AResult;
            Object RoleName;
            AResult = 0;
            LCmd = CommandHelper.CreateCommand("SELECT r.RoleName"
                               + " FROM   aspnet_Applications a, aspnet_Roles r"
                               + " WHERE  @ApplicationName = a.LoweredApplicationName"
                               + " AND a.ApplicationID = r.ApplicationID AND @RoleName = r.LoweredRoleName", Command);
            CommandHelper.CopyParams(Command, LCmd, new String[]{"@ApplicationName", "@RoleName"}, true);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleRow);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                    {
                        RoleName = LReader["RoleName"];
                        if (!Object.ReferenceEquals(RoleName, null))
                            AResult = 1;
                    }
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
            Command.Parameters["@ReturnValue"].Value = AResult;
            return AResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public System.Data.Common.DbDataReader UsersInRoles_AddUsersToRoles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd, LCmd2;
            System.Data.Common.DbDataReader LReader;
            Object[] UserIds, RoleIds;
            Object RoleId, UserId;
            System.Data.Common.DbDataReader MResult;
            String[] Roles, Users;
            String ApplicationName, NewUserName, RoleName;
            DateTime CurrentTimeUtc;
            Object ApplicationId;
            char[] RoleLinkChar;
            int I, J;
            int AResult;
            AResult = 0;
            MResult = null;
            try
            {
                RoleLinkChar = new char[]{','};
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                // Split keeps entries as written, without trimming, so "admin, editor" looks up "
                // editor" with a leading space.
                Roles = (Command.Parameters["@RoleNames"].Value as String).Split(RoleLinkChar);
                Users = (Command.Parameters["@UserNames"].Value as String).Split(RoleLinkChar);
                CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                ApplicationId = LookupApplicationID(Command, ApplicationName);
                if (Object.ReferenceEquals(ApplicationId, null))
                {
                    AResult = 2;
                    return MResult;
                }
                // All roles are resolved before any user is created, so an unknown role stops the
                // call before anything is written.
                RoleIds = new Object[((!Object.ReferenceEquals(Roles, null)) ? Roles.Length : 0)];
                for (I = 0; I <= ((!Object.ReferenceEquals(Roles, null)) ? Roles.Length : 0) - 1; I++)
                {
                    RoleName = Roles[I];
                    RoleIds[I] = LookupRoleID(Command, ApplicationId, RoleName);
                    if (RoleIds[I] == null)
                    {
                        AResult = 2;
                        return CreateResultReader(new String[]{"RoleName"}, RoleName);
                    }
                }
                UserIds = new Object[((!Object.ReferenceEquals(Users, null)) ? Users.Length : 0)];
                for (I = 0; I <= ((!Object.ReferenceEquals(Users, null)) ? Users.Length : 0) - 1; I++)
                {
                    UserIds[I] = LookupUserID(Command, ApplicationId, Users[I]);
                    if (UserIds[I] == null)
                    {
                        // A missing user gets a new Guid and a row with IsAnonymous 0 and
                        // @CurrentTimeUtc as LastActivityDate; the id is kept in UserIds for the
                        // pairing loop.
                        UserId = Guid.NewGuid();
                        NewUserName = Users[I];
                        LCmd2 = CommandHelper.CreateCommand("INSERT INTO aspnet_Users"
                                            + " (ApplicationId, UserId, UserName, LoweredUserName, IsAnonymous, LastActivityDate)"
                                            + " VALUES (@ApplicationId, @UserId, @UserName, @LoweredUserName, 0, @CurrentTimeUtc)", Command);
                        CommandHelper.AddInputParam(LCmd2, "@ApplicationId", ApplicationId);
                        CommandHelper.AddInputParam(LCmd2, "@UserId", UserId);
                        CommandHelper.AddInputParam(LCmd2, "@UserName", NewUserName);
                        CommandHelper.AddInputParam(LCmd2, "@LoweredUserName", NewUserName.ToLower());
                        CommandHelper.AddInputParam(LCmd2, "@CurrentTimeUtc", CurrentTimeUtc);
                        CommandHelper.ExecuteNonQuery(LCmd2);
                        UserIds[I] = UserId;
                    }
                }
                // Pairs are processed role by role, then user by user. Pairs inserted before a
                // duplicate is found are not removed by this method.
                for (I = 0; I <= ((!Object.ReferenceEquals(Roles, null)) ? Roles.Length : 0) - 1; I++)
                {
                    RoleId = RoleIds[I];
                    for (J = 0; J <= ((!Object.ReferenceEquals(Users, null)) ? Users.Length : 0) - 1; J++)
                    {
                        UserId = UserIds[J];
                        LCmd = CommandHelper.CreateCommand("SELECT UserId, RoleId"
                                           + " FROM   aspnet_UsersInRoles "
                                           + " WHERE UserId = @UserId AND RoleId = @RoleId", Command);
                        CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                        CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                        using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default))
                        {
                            if (LReader != null)
                            {
                                if (LReader.Read())
                                {
                                    AResult = 3;
                                    // Users[J] and Roles[I] name the pair found; the reader's
                                    // columns are User and RoleName.
                                    return CreateResultReader(new String[]{"User", "RoleName"}, Users[J], Roles[I]);
                                }
                            }
                        }
                        LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_UsersInRoles "
                                           + " (UserId, RoleId)"
                                           + " VALUES (@UserId, @RoleId)", Command);
                        CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                        CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                        CommandHelper.ExecuteNonQuery(LCmd);
                    }
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader UsersInRoles_FindUsersInRole(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId, RoleId;
            int AResult;
            System.Data.Common.DbDataReader MResult;
            AResult = 0;
            MResult = null;
            try
            {
                String AppName = Command.Parameters["@ApplicationName"].Value as String;
                String RoleName = Command.Parameters["@RoleName"].Value as String;
                String UserNameToMatch = Command.Parameters["@UserNameToMatch"].Value as String;
                ApplicationId = this.LookupApplicationID(Command, AppName);
                if (ApplicationId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                RoleId = LookupRoleID(Command, ApplicationId, RoleName);
                if (RoleId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                LCmd = CommandHelper.CreateCommand("SELECT u.UserName"
                                   + " FROM   aspnet_Users u, aspnet_UsersInRoles  ur"
                                   + " WHERE  u.UserId = ur.UserId AND @RoleId = ur.RoleId AND u.ApplicationId = @ApplicationId"
                                   + " AND LoweredUserName LIKE @UserNameToMatch"
                                   + " ORDER BY u.UserName", Command);
                CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                CommandHelper.AddInputParam(LCmd, "@UserNameToMatch", UserNameToMatch.ToLower());
                MResult = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader UsersInRoles_GetRolesForUser(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId, UserId;
            int AResult;
            System.Data.Common.DbDataReader MResult;
            AResult = 0;
            MResult = null;
            try
            {
                String AppName = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                ApplicationId = this.LookupApplicationID(Command, AppName);
                if (ApplicationId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                UserId = this.LookupUserID(Command, ApplicationId, UserName);
                if (UserId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                LCmd = CommandHelper.CreateCommand("SELECT r.RoleName"
                                   + " FROM   aspnet_Roles r, aspnet_UsersInRoles  ur"
                                   + " WHERE  r.RoleId = ur.RoleId AND r.ApplicationId = @ApplicationId AND ur.UserId = @UserId"
                                   + " ORDER BY r.RoleName", Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                MResult = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }

            return MResult;
        }
        
        public System.Data.Common.DbDataReader UsersInRoles_GetUsersInRoles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId, RoleId;
            int AResult;
            System.Data.Common.DbDataReader MResult;
            AResult = 0;
            MResult = null;
            try
            {
                String AppName = Command.Parameters["@ApplicationName"].Value as String;
                String RoleName = Command.Parameters["@RoleName"].Value as String;
                ApplicationId = this.LookupApplicationID(Command, AppName);
                if (ApplicationId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                RoleId = LookupRoleID(Command, ApplicationId, RoleName);
                if (RoleId == null)
                {
                    AResult = 1;
                    return MResult;
                }
                LCmd = CommandHelper.CreateCommand("SELECT u.UserName"
                                   + " FROM   aspnet_Users u, aspnet_UsersInRoles ur"
                                   + " WHERE  u.UserId = ur.UserId AND @RoleId = ur.RoleId AND u.ApplicationId = @ApplicationId"
                                   + " ORDER BY u.UserName", Command);
                CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                MResult = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        public int UsersInRoles_IsUserInRole(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            Object ApplicationId;
            int AResult;
            int MResult;
            AResult = 0;
            MResult = 0;
            try
            {
                String AppName = Command.Parameters["@ApplicationName"].Value as String;
                String UserName = Command.Parameters["@UserName"].Value as String;
                String RoleName = Command.Parameters["@RoleName"].Value as String;
                ApplicationId = this.LookupApplicationID(Command, AppName);
                if (ApplicationId == null)
                {
                    AResult = 2;
                    return MResult;
                }
                object UserId = this.LookupUserID(Command, ApplicationId, UserName);
                if (UserId == null)
                {
                    AResult = 2;
                    return MResult;
                }
                object RoleId = this.LookupRoleID(Command, ApplicationId, RoleName);
                if (RoleId == null)
                {
                    AResult = 3;
                    return MResult;
                }
                LCmd = CommandHelper.CreateCommand("SELECT * FROM aspnet_UsersInRoles"
                                   + " WHERE  UserId = @UserId AND RoleId = @RoleId", Command);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default))
                {
                    if (LReader != null)
                    {
                        if (LReader.Read())
                        {
                            AResult = 1;
                        }
                    }
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }

        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public System.Data.Common.DbDataReader UsersInRoles_RemoveUsersFromRoles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object[] UserIds, RoleIds;
            Object RoleId, UserId;
            System.Data.Common.DbDataReader MResult;
            String[] Roles, Users;
            String ApplicationName, RoleName;
            Object ApplicationId;
            char[] RoleLinkChar;
            int I, J;
            int AResult;
            int RowsAffected;
            AResult = 0;
            MResult = null;
            try
            {
                RoleLinkChar = new char[]{','};
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                Roles = (Command.Parameters["@RoleNames"].Value as String).Split(RoleLinkChar);
                Users = (Command.Parameters["@UserNames"].Value as String).Split(RoleLinkChar);
                ApplicationId = this.LookupApplicationID(Command, ApplicationName);
                if (Object.ReferenceEquals(ApplicationId, null))
                {
                    AResult = 2;
                    return MResult;
                }
                // Roles and then users are all resolved before the first delete, so an unknown
                // name stops the call before anything is deleted.
                RoleIds = new Object[((!Object.ReferenceEquals(Roles, null)) ? Roles.Length : 0)];
                for (I = 0; I <= ((!Object.ReferenceEquals(Roles, null)) ? Roles.Length : 0) - 1; I++)
                {
                    RoleName = Roles[I];
                    RoleIds[I] = this.LookupRoleID(Command, ApplicationId, RoleName);
                    if (RoleIds[I] == null)
                    {
                        AResult = 2;
                        // The empty string fills the UserName column so this reader has the same
                        // two columns as the pair reader returned below.
                        return CreateResultReader(new String[]{"UserName", "RoleName"}, "", RoleName);
                    }
                }
                UserIds = new Object[((!Object.ReferenceEquals(Users, null)) ? Users.Length : 0)];
                for (I = 0; I <= ((!Object.ReferenceEquals(Users, null)) ? Users.Length : 0) - 1; I++)
                {
                    UserIds[I] = this.LookupUserID(Command, ApplicationId, Users[I]);
                    if (UserIds[I] == null)
                    {
                        AResult = 1;
                        return CreateResultReader(new String[]{"UserName"}, Users[I]);
                    }
                }
                try
                {
                    for (I = 0; I <= ((!Object.ReferenceEquals(Roles, null)) ? Roles.Length : 0) - 1; I++)
                    {
                        RoleId = RoleIds[I];
                        for (J = 0; J <= ((!Object.ReferenceEquals(Users, null)) ? Users.Length : 0) - 1; J++)
                        {
                            UserId = UserIds[J];
                            LCmd = CommandHelper.CreateCommand("DELETE FROM aspnet_UsersInRoles "
                                               + " WHERE UserId = @UserId AND RoleId = @RoleId", Command);
                            CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                            CommandHelper.AddInputParam(LCmd, "@RoleId", RoleId);
                            RowsAffected = CommandHelper.ExecuteNonQuery(LCmd);
                            // A pair that deleted no row stops the loop with status 3; links
                            // deleted before it remain deleted.
                            if (RowsAffected != 1)
                            {
                                AResult = 3;
                                return CreateResultReader(new String[]{"UserName", "RoleName"}, Users[J], Roles[I]);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A database error during the deletes becomes status 3 and the method goes on
                    // to return null.
                    AResult = 3;
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = AResult;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Profile_GetProperties(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.DataTable LTable;
            Object ApplicationId, UserId;
            System.Data.Common.DbDataReader MResult;
            String ApplicationName, UserName;
            DateTime JustNow;
            Object ReturnValue;
            ReturnValue = 0;
            MResult = null;
            try
            {
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                UserName = Command.Parameters["@UserName"].Value as String;
                JustNow = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                ApplicationId = LookupApplicationID(Command, ApplicationName);
                if (ApplicationId == null)
                {
                    MResult = EmptyReader();
                    return MResult;
                }
                UserId = LookupUserID(Command, ApplicationId, UserName);
                if (UserId == null)
                {
                    MResult = EmptyReader();
                    return MResult;
                }
                LCmd = CommandHelper.CreateCommand("SELECT  PropertyNames, PropertyValuesString, PropertyValuesBinary"
                                   + " FROM    aspnet_Profile"
                                   + " WHERE   UserId = @UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                LTable = new System.Data.DataTable();
                LTable.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default));
                MResult = LTable.CreateDataReader();
                if (LTable.Rows.Count > 0)
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE  aspnet_Users"
                                       + " SET     LastActivityDate = @CurrentTimeUtc"
                                       + " WHERE   UserId = @UserId", Command);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", JustNow);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
            }
            finally
            {
                // The parameter is written only if the caller supplied it, so callers may leave
                // @ReturnValue out.
                if(Command.Parameters.Contains ("@ReturnValue"))
                    Command.Parameters["@ReturnValue"].Value = ReturnValue;
            }
            return MResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public int Profile_SetProperties(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId;
            Object UserId;
            DateTime CurrentTimeUtc;
            int AResult;
            AResult = 0;
            try
            {
                String ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                String PropertyNames = Command.Parameters["@PropertyNames"].Value as String;
                String PropertyValuesString = Command.Parameters["@PropertyValuesString"].Value as String;
                byte[] PropertyValuesBinary = Command.Parameters["@PropertyValuesBinary"].Value as byte[];
                String UserName = Command.Parameters["@UserName"].Value as String;
                Boolean IsUserAnonymous = Convert.ToBoolean(Command.Parameters["@IsUserAnonymous"].Value);
                DateTime LastActivityDate = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                LCmd = CommandHelper.CreateProcedure("Applications_CreateApplication", Command, -1);
                CommandHelper.AddInputParam(LCmd, "@ApplicationName", ApplicationName);
                System.Data.Common.DbParameter LAppId = CommandHelper.AddOutputParam(LCmd, "@ApplicationId", System.Data.DbType.Guid);
                try
                {
                    this.Applications_CreateApplication(LCmd);
                }
                catch (Exception)
                {
                    AResult = -1;
                    return AResult;
                }
                ApplicationId = LAppId.Value;
                // DateTime.UtcNow is used only as the creation time of a new user row; the update
                // below then replaces its LastActivityDate with the caller's @CurrentTimeUtc.
                CurrentTimeUtc = DateTime.UtcNow;
                UserId = LookupUserID(Command, ApplicationId, UserName);
                if (Object.ReferenceEquals(UserId, null))
                {
                    try
                    {
                        // UserId is null here, so Users_CreateUser generates a new id and does not
                        // reach its -1 branch; AResult is 0 unless it throws.
                        AResult = DoCreateUser(Command, ApplicationId, UserName, IsUserAnonymous, CurrentTimeUtc, ref UserId);
                    }
                    catch (Exception)
                    {
                        AResult = -1;
                        return AResult;
                    }
                }
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Users"
                                   + " SET    LastActivityDate = @CurrentTimeUtc"
                                   + " WHERE  UserId = @UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", LastActivityDate);
                CommandHelper.AddInputParam(LCmd, "@UserId", System.Data.DbType.Guid, UserId);
                try
                {
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
                catch (Exception)
                {
                    AResult = -1;
                    return AResult;
                }
                LCmd = CommandHelper.CreateCommand("SELECT * FROM "
                                   + "  aspnet_Profile"
                                   + " WHERE  UserId = @UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@UserId", System.Data.DbType.Guid, UserId);
                try
                {
                    // Existence is decided by whether a first row can be read; the reader is
                    // disposed before the write is issued on the same connection.
                    Boolean exists = false;
                    using(var reader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleResult))
                    {
                        if (reader != null)
                        {
                            exists = reader.Read();
                        }
                    }
                    if (exists)
                    {
                        LCmd = CommandHelper.CreateCommand("UPDATE aspnet_Profile"
                                           + " SET    PropertyNames=@PropertyNames, PropertyValuesString = @PropertyValuesString,"
                                           + " PropertyValuesBinary = @PropertyValuesBinary, LastUpdatedDate=@CurrentTimeUtc"
                                           + " WHERE  UserId = @UserId", Command);
                    }
                    else
                    {
                        LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_Profile (PropertyNames, PropertyValuesString,"
                                           + " PropertyValuesBinary, LastUpdatedDate, UserId)"
                                           + " VALUES (@PropertyNames, @PropertyValuesString, @PropertyValuesBinary, @CurrentTimeUtc, @UserId)", Command);
                    }
                    // Both statement texts use the same five parameter names, so one set of
                    // bindings serves the update and the insert.
                    CommandHelper.AddInputParam(LCmd, "@PropertyNames", System.Data.DbType.String, PropertyNames);
                    CommandHelper.AddInputParam(LCmd, "@PropertyValuesString", System.Data.DbType.String, PropertyValuesString);
                    CommandHelper.AddInputParam(LCmd, "@PropertyValuesBinary", System.Data.DbType.Binary, PropertyValuesBinary);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", LastActivityDate);
                    CommandHelper.AddInputParam(LCmd, "@UserId", System.Data.DbType.Guid, UserId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
                catch (Exception)
                {
                    AResult = -1;
                    return AResult;
                }
            }
            finally
            {
            }
            return AResult;
        }
        
        [RequiresDbTransaction(System.Data.IsolationLevel.RepeatableRead)]
        public System.Data.Common.DbDataReader Profile_DeleteProfiles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            String ApplicationName;
            String[] UserNames;
            char[] RoleLinkChar;
            Int32 TablesToDeleteFrom;
            int NumTablesDeletedFrom;
            String UserName;
            System.Data.Common.DbDataReader MResult;
            uint I;
            Object ReturnValue;
            ReturnValue = 0;
            MResult = null;
            try
            {
                RoleLinkChar = new char[]{','};
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                UserNames = (Command.Parameters["@UserNames"].Value as String).Split(RoleLinkChar);
                Int32 DeletedRows = 0;
                for (I = 0; I < ((!Object.ReferenceEquals(UserNames, null)) ? UserNames.Length : 0); I++)
                {
                    UserName = UserNames[I];
                    if (!String.IsNullOrEmpty(UserName))
                    {
                        LCmd = CommandHelper.CreateProcedure("Users_DeleteUser", Command, -1);
                        CommandHelper.AddInputParam(LCmd, "@ApplicationName", ApplicationName);
                        CommandHelper.AddInputParam(LCmd, "@UserName", UserName);
                        // 4 is the aspnet_Profile bit of Users_DeleteUser's mask, so only profile
                        // rows go; the user row and other tables stay.
                        TablesToDeleteFrom = 4;
                        CommandHelper.AddInputParam(LCmd, "@TablesToDeleteFrom", System.Data.DbType.Int32, (Object )TablesToDeleteFrom);
                        System.Data.Common.DbParameter LNumTablesDeletedFrom = CommandHelper.AddOutputParam(LCmd, "@NumTablesDeletedFrom", System.Data.DbType.Int32);
                        try
                        {
                            this.Users_DeleteUser(LCmd);
                        }
                        catch (Exception)
                        {
                            return MResult;
                        }
                        // With mask 4, NumTablesDeletedFrom is 0 or 1, so DeletedRows counts
                        // names, not rows.
                        NumTablesDeletedFrom = (int)(LNumTablesDeletedFrom.Value);
                        if (NumTablesDeletedFrom != 0)
                            DeletedRows = DeletedRows + 1;
                    }
                }
                MResult = CommandHelper.MakeScalarResult(DeletedRows);
            }
            finally
            {
                if(Command.Parameters.Contains ("@ReturnValue"))
                    Command.Parameters["@ReturnValue"].Value = ReturnValue;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Profile_DeleteInactiveProfiles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            Object IsAnon, AppId;
            int DeletedRows;
            String ApplicationName;
            int ProfileAuthOptions;
            DateTime InactiveSinceDate;
            System.Data.Common.DbDataReader MResult;
            Object ReturnValue;
            ReturnValue = 0;
            MResult = null;
            try
            {
                IsAnon = null;
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                ProfileAuthOptions = (int)Command.Parameters["@ProfileAuthOptions"].Value;
                InactiveSinceDate = (DateTime)Command.Parameters["@InactiveSinceDate"].Value;
                AppId = this.LookupApplicationID(Command, ApplicationName);
                if (Object.ReferenceEquals(AppId, null))
                {
                    MResult = EmptyReader();
                    return MResult;
                }
                String SQL;
                System.Data.Common.DbCommand LCmd2;
                bool SupportsBool = System.Convert.ToBoolean(CommandHelper.GetConnectionProperty(Command, "SupportsBool"));
                if (ProfileAuthOptions < 2)
                {
                    SQL = "SELECT  UserId FROM aspnet_Users u WHERE ApplicationId = @ApplicationId AND (LastActivityDate <= @InactiveSinceDate)"
                          + "  AND (IsAnonymous = @IsUserAnonymous)";
                    // 0 binds IsAnonymous = true and 1 binds false; for 2 and above the filter is
                    // left out and IsAnon stays null, so the parameter is not added.
                    IsAnon = ProfileAuthOptions == 0;
                }
                else
                {
                    SQL = "SELECT  UserId FROM aspnet_Users u WHERE ApplicationId = @ApplicationId AND (LastActivityDate <= @InactiveSinceDate) ";
                }
                // When SupportsBool is true, the select becomes the IN subquery of a single
                // DELETE, and ExecuteNonQuery below returns the deleted count.
                if (SupportsBool)
                    SQL = "DELETE FROM aspnet_Profile WHERE UserId IN ("
                          + SQL
                          + ")";
                LCmd = CommandHelper.CreateCommand(SQL, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                CommandHelper.AddInputParam(LCmd, "@InactiveSinceDate", InactiveSinceDate);
                if (!Object.ReferenceEquals(IsAnon, null))
                    CommandHelper.AddInputParam(LCmd, "@IsUserAnonymous", IsAnon);
                if (SupportsBool)
                {
                    DeletedRows = CommandHelper.ExecuteNonQuery(LCmd);
                }
                else
                {
                    DeletedRows = 0;
                    LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                    if (!Object.ReferenceEquals(LReader, null))
                    {
                        System.Data.Common.DbParameter LId;
                        System.Collections.ArrayList list = new System.Collections.ArrayList();
                        try
                        {
                            while (LReader.Read())
                            {
                                // The ids are collected as strings and the reader is closed before
                                // any DELETE runs on the same connection.
                                list.Add(LReader.GetString(0));
                            }
                        }
                        finally
                        {
                            LReader.Close();
                        }
                        if (list.Count > 0)
                        {
                            LCmd2 = CommandHelper.CreateCommand("DELETE FROM aspnet_Profile WHERE UserId = @Id", Command);
                            LId = CommandHelper.AddInputParam(LCmd2, "@Id", System.Data.DbType.AnsiStringFixedLength);
                            foreach (Object userId in list)
                            {
                                LId.Value = userId;
                                // One command is reused with only the parameter value changed; the
                                // total is the sum of rows deleted per id.
                                DeletedRows = DeletedRows + CommandHelper.ExecuteNonQuery(LCmd2);
                            }
                        }
                    }
                }
                MResult = CommandHelper.MakeScalarResult(DeletedRows);
            }
            finally
            {
                if(Command.Parameters.Contains ("@ReturnValue"))
                    Command.Parameters["@ReturnValue"].Value = ReturnValue;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Profile_GetNumberOfInactiveProfiles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object IsAnon, AppId;
            String ApplicationName;
            int ProfileAuthOptions;
            System.Data.Common.DbDataReader MResult;
            DateTime InactiveSinceDate;
            try
            {
                IsAnon = null;
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                ProfileAuthOptions = (int)Command.Parameters["@ProfileAuthOptions"].Value;
                InactiveSinceDate = (DateTime)Command.Parameters["@InactiveSinceDate"].Value;
                AppId = this.LookupApplicationID(Command, ApplicationName);
                if (Object.ReferenceEquals(AppId, null))
                {
                    MResult = EmptyReader();
                    return MResult;
                }
                String SQL = "SELECT  COUNT(*)"
                             + " FROM    aspnet_Users u, aspnet_Profile p"
                             + " WHERE   ApplicationId = @ApplicationId AND u.UserId = p.UserId"
                             + " AND (LastActivityDate <= @InactiveSinceDate) ";
                if (ProfileAuthOptions < 2)
                {
                    SQL = SQL + " AND (IsAnonymous = @IsUserAnonymous)";
                    IsAnon = ProfileAuthOptions == 0;
                }
                LCmd = CommandHelper.CreateCommand(SQL, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                CommandHelper.AddInputParam(LCmd, "@InactiveSinceDate", InactiveSinceDate);
                if (!Object.ReferenceEquals(IsAnon, null))
                    CommandHelper.AddInputParam(LCmd, "@IsUserAnonymous", IsAnon);
                MResult = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
            }
            finally
            {
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader Profile_GetProfiles(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd, LCmd2;
            Object IsAnon, AppId;
            Object InactiveSinceDate;
            String ApplicationName;
            int ProfileAuthOptions;
            String UserNameToMatch;
            int PageLowerBound = 0, PageUpperBound = 0;
            String WhereClause;
            System.Data.Common.DbDataReader LReader;
            Object ReturnValue;
            System.Data.Common.DbDataReader MResult;
            ReturnValue = null;
            try
            {
                IsAnon = null;
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                ProfileAuthOptions = (int)Command.Parameters["@ProfileAuthOptions"].Value;
                // A present @UserNameToMatch must hold a string; DBNull fails the cast.
                if (Command.Parameters.Contains("@UserNameToMatch"))
                    UserNameToMatch = ((String )(Command.Parameters["@UserNameToMatch"].Value)).ToLower();
                else
                    UserNameToMatch = null;
                // Only absence turns the date filter off; a DBNull value still adds the filter,
                // and comparing with NULL matches no rows.
                if (Command.Parameters.Contains("@InactiveSinceDate"))
                    InactiveSinceDate = Command.Parameters["@InactiveSinceDate"].Value;
                else
                    InactiveSinceDate = null;
                AppId = this.LookupApplicationID(Command, ApplicationName);
                if (Object.ReferenceEquals(AppId, null))
                {
                    MResult = EmptyReader();
                    return MResult;
                }
                WhereClause = "";
                if (!Object.ReferenceEquals(InactiveSinceDate, null))
                    WhereClause = WhereClause + " AND (LastActivityDate <= @InactiveSinceDate)";
                // The same option values as Profile_DeleteInactiveProfiles: 0 anonymous, 1
                // authenticated, 2 and above no filter.
                if (ProfileAuthOptions < 2)
                {
                    WhereClause = WhereClause + " AND (IsAnonymous = @IsUserAnonymous)";
                    IsAnon = ProfileAuthOptions == 0;
                }
                if (!String.IsNullOrEmpty(UserNameToMatch))
                    WhereClause = WhereClause + " AND (LoweredUserName LIKE @UserNameToMatch)";
                LCmd = CommandHelper.CreateCommand("SELECT  COUNT(*)"
                                   + " FROM    aspnet_Users u, aspnet_Profile p"
                                   + " WHERE   ApplicationId = @ApplicationId AND u.UserId = p.UserId" + WhereClause, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                if (!Object.ReferenceEquals(InactiveSinceDate, null))
                    CommandHelper.AddInputParam(LCmd, "@InactiveSinceDate", System.Data.DbType.DateTime, InactiveSinceDate);
                if (!Object.ReferenceEquals(IsAnon, null))
                    CommandHelper.AddInputParam(LCmd, "@IsUserAnonymous", IsAnon);
                if (!String.IsNullOrEmpty(UserNameToMatch))
                    CommandHelper.AddInputParam(LCmd, "@UserNameToMatch", UserNameToMatch);
                ReturnValue = CommandHelper.ExecuteScalar(LCmd);
                LCmd2 = CommandHelper.CreateCommand("SELECT  u.UserName, u.IsAnonymous, u.LastActivityDate, p.LastUpdatedDate,"
                                    + " p.PropertyNames, p.PropertyValuesString, PropertyValuesBinary"
                                    + " FROM    aspnet_Users u, aspnet_Profile p"
                                    + " WHERE   ApplicationId = @ApplicationId AND u.UserId = p.UserId" + WhereClause
                                    + " ORDER BY UserName", Command);
                CommandHelper.AddInputParam(LCmd2, "@ApplicationId", AppId);
                if (!Object.ReferenceEquals(InactiveSinceDate, null))
                    CommandHelper.AddInputParam(LCmd2, "@InactiveSinceDate", InactiveSinceDate);
                if (!Object.ReferenceEquals(IsAnon, null))
                    CommandHelper.AddInputParam(LCmd2, "@IsUserAnonymous", IsAnon);
                if (!String.IsNullOrEmpty(UserNameToMatch))
                    CommandHelper.AddInputParam(LCmd2, "@UserNameToMatch", UserNameToMatch);
                // SequentialAccess requires columns to be read in ascending order;
                // GetProfileSubsetResult reads 0 to 3, then 4, 5 and 6, which keeps that order.
                using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd2, System.Data.CommandBehavior.SequentialAccess))
                {
                    GetPageParameters(Command, ref PageLowerBound, ref PageUpperBound);
                    MResult = GetProfileSubsetResult(LReader, PageLowerBound, PageUpperBound);
                }
            }
            finally
            {
                if(Command.Parameters.Contains ("@ReturnValue"))
                    Command.Parameters["@ReturnValue"].Value = ReturnValue;
            }
            return MResult;
        }
        
        public int PersonalizationAdministration_DeleteAllState(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbCommand LCmd2;
            System.Data.Common.DbDataReader LReader;
            Boolean AllUsersScope;
            String ApplicationName;
            Object AppId;
            int RowsAffected;
            int MResult;
            MResult = 0;
            AllUsersScope = Convert.ToBoolean(Command.Parameters["@AllUsersScope"].Value);
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            AppId = LookupApplicationID(Command, ApplicationName);
            if (Object.ReferenceEquals(AppId, null))
            {
                RowsAffected = 0;
            }
            else
            {
                String SQL;
                bool SupportsBool = System.Convert.ToBoolean(CommandHelper.GetConnectionProperty(Command, "SupportsBool"));
                SQL = "SELECT Paths.PathId"
                      + " FROM aspnet_Paths Paths"
                      + " WHERE  Paths.ApplicationId = @ApplicationId";
                if (SupportsBool)
                {
                    if (AllUsersScope)
                        SQL = "DELETE FROM aspnet_PersonalizationAllUsers"
                              + " WHERE PathId IN ("
                              + SQL + ")";
                    else
                        SQL = "DELETE FROM aspnet_PersonalizationPerUser"
                              + " WHERE PathId IN ("
                              + SQL + ")";
                }
                LCmd = CommandHelper.CreateCommand(SQL, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                if (SupportsBool)
                {
                    RowsAffected = CommandHelper.ExecuteNonQuery(LCmd);
                }
                else
                {
                    RowsAffected = 0;
                    LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                    if (!Object.ReferenceEquals(LReader, null))
                    {
                        System.Data.Common.DbParameter LId;
                        System.Collections.ArrayList list = new System.Collections.ArrayList();
                        try
                        {
                            while (LReader.Read())
                            {
                                // The ids are read into a list and the reader is closed before the
                                // per-id deletes run on the same connection.
                                list.Add(LReader.GetString(0));
                            }
                        }
                        finally
                        {
                            LReader.Close();
                        }
                        if (list.Count > 0)
                        {
                            if (AllUsersScope)
                                LCmd2 = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationAllUsers WHERE PathID = @Id", Command);
                            else
                                LCmd2 = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationPerUser WHERE PathID = @Id", Command);
                            LId = CommandHelper.AddInputParam(LCmd2, "@Id", System.Data.DbType.AnsiStringFixedLength);
                            foreach (Object pathId in list)
                            {
                                LId.Value = pathId;
                                RowsAffected = RowsAffected + CommandHelper.ExecuteNonQuery(LCmd2);
                            }
                        }
                    }
                }
            }
            Command.Parameters["@Count"].Value = RowsAffected;
            return MResult;
        }
        
        public System.Data.Common.DbDataReader PersonalizationAdministration_FindState(System.Data.Common.DbCommand Command)
        {
            int PageLowerBound = 0, PageUpperBound = 0;
            System.Data.Common.DbCommand LCmd;
            Boolean AllUsersScope;
            String ApplicationName;
            Object AppId;
            System.Data.Common.DbDataReader LReader;
            System.Data.DataTable LTable;
            Object paramInactiveSinceDate;
            System.Data.Common.DbDataReader MResult;
            int RowsAffected;
            MResult = null;
            RowsAffected = 0;
            try
            {
                AllUsersScope = Convert.ToBoolean(Command.Parameters["@AllUsersScope"].Value);
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                String PathToMatch = "";
                if (Command.Parameters.Contains("@Path"))
                {
                    PathToMatch = Command.Parameters["@Path"].Value as String;
                    if (!String.IsNullOrEmpty(PathToMatch))
                        PathToMatch = PathToMatch.ToLower();
                }
                String UserNameToMatch = "";
                if (Command.Parameters.Contains("@UserName"))
                {
                    UserNameToMatch = Command.Parameters["@UserName"].Value as String;
                    if (!String.IsNullOrEmpty(UserNameToMatch))
                        UserNameToMatch = UserNameToMatch.ToLower();
                }
                if (Command.Parameters.Contains("@InactiveSinceDate"))
                    paramInactiveSinceDate = Command.Parameters["@InactiveSinceDate"].Value;
                else
                    paramInactiveSinceDate = null;
                AppId = LookupApplicationID(Command, ApplicationName);
                if (Object.ReferenceEquals(AppId, null))
                {
                    RowsAffected = 0;
                    return MResult;
                }
                // The bounds are computed before branching; the shared branch reads them again
                // below and gets the same values.
                GetPageParameters(Command, ref PageLowerBound, ref PageUpperBound);
                String LQuery;
                System.Data.Common.DbCommand Cmd2;
                System.Data.Common.DbDataReader LReader2;
                if (AllUsersScope)
                {
                    bool SupportsBool = System.Convert.ToBoolean(CommandHelper.GetConnectionProperty(Command, "SupportsBool"));
                    if (SupportsBool)
                    {
                        if (!String.IsNullOrEmpty(PathToMatch))
                            LQuery = "FROM aspnet_Paths Paths, aspnet_PersonalizationAllUsers SharedDataPerPath FULL OUTER JOIN aspnet_PersonalizationPerUser UserDataPerPath"
                                     + " ON SharedDataPerPath.PathId = UserDataPerPath.PathId"
                                     + " WHERE (Paths.ApplicationId = @ApplicationId) AND (Paths.LoweredPath LIKE @Path) AND (Paths.PathId = SharedDataPerPath.PathId OR Paths.PathId = UserDataPerPath.PathId)";
                        else
                            LQuery = "FROM aspnet_Paths Paths, aspnet_PersonalizationAllUsers SharedDataPerPath FULL OUTER JOIN aspnet_PersonalizationPerUser UserDataPerPath"
                                     + " ON SharedDataPerPath.PathId = UserDataPerPath.PathId"
                                     + " WHERE (Paths.ApplicationId = @ApplicationId) AND (Paths.PathId = SharedDataPerPath.PathId OR Paths.PathId = UserDataPerPath.PathId)";
                        // The count uses the same FROM and WHERE as the select below, so it counts
                        // the joined rows that query returns.
                        LCmd = CommandHelper.CreateCommand("SELECT COUNT(*) " + LQuery, Command);
                        CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                        CommandHelper.AddInputParam(LCmd, "@Path", PathToMatch);
                        var LCount = CommandHelper.ExecuteScalar(LCmd);
                        RowsAffected = Convert.ToInt32(LCount);
                        LQuery = "SELECT Paths.PathId, Paths.Path " + LQuery + " ORDER BY Paths.Path ASC";
                        Cmd2 = CommandHelper.CreateCommand(LQuery, Command);
                        CommandHelper.AddInputParam(Cmd2, "@ApplicationId", AppId);
                        CommandHelper.AddInputParam(Cmd2, "@Path", PathToMatch);
                    }
                    else
                    {
                        // Without SupportsBool, the FULL OUTER JOIN is written as a UNION of a
                        // LEFT and a RIGHT join. UNION also drops duplicate PathId/Path rows. Here
                        // the total comes from reading the rows rather than from a COUNT query.
                        if (!String.IsNullOrEmpty(PathToMatch))
                            LQuery = "(SELECT Paths.PathId, Paths.Path"
                                     + " FROM aspnet_Paths Paths, aspnet_PersonalizationAllUsers SharedDataPerPath LEFT OUTER JOIN aspnet_PersonalizationPerUser UserDataPerPath"
                                     + " ON SharedDataPerPath.PathId = UserDataPerPath.PathId"
                                     + " WHERE (Paths.ApplicationId = @ApplicationId) AND (Paths.LoweredPath LIKE @Path) AND (Paths.PathId = SharedDataPerPath.PathId OR Paths.PathId = UserDataPerPath.PathId)"
                                     + " ORDER BY Paths.Path ASC)"
                                     + " UNION"
                                     + " (SELECT Paths.PathId, Paths.Path"
                                     + " FROM aspnet_Paths Paths, aspnet_PersonalizationAllUsers SharedDataPerPath RIGHT OUTER JOIN aspnet_PersonalizationPerUser UserDataPerPath"
                                     + " ON SharedDataPerPath.PathId = UserDataPerPath.PathId"
                                     + " WHERE (Paths.ApplicationId = @ApplicationId) AND (Paths.LoweredPath LIKE @Path) AND (Paths.PathId = SharedDataPerPath.PathId OR Paths.PathId = UserDataPerPath.PathId)"
                                     + " ORDER BY Paths.Path ASC)";
                        else
                            LQuery = "(SELECT Paths.PathId, Paths.Path"
                                     + " FROM aspnet_Paths Paths, aspnet_PersonalizationAllUsers SharedDataPerPath LEFT OUTER JOIN aspnet_PersonalizationPerUser UserDataPerPath"
                                     + " ON SharedDataPerPath.PathId = UserDataPerPath.PathId"
                                     + " WHERE (Paths.ApplicationId = @ApplicationId) AND (Paths.PathId = SharedDataPerPath.PathId OR Paths.PathId = UserDataPerPath.PathId)"
                                     + " ORDER BY Paths.Path ASC)"
                                     + " UNION"
                                     + " (SELECT Paths.PathId, Paths.Path"
                                     + " FROM aspnet_Paths Paths, aspnet_PersonalizationAllUsers SharedDataPerPath RIGHT OUTER JOIN aspnet_PersonalizationPerUser UserDataPerPath"
                                     + " ON SharedDataPerPath.PathId = UserDataPerPath.PathId"
                                     + " WHERE (Paths.ApplicationId = @ApplicationId) AND (Paths.PathId = SharedDataPerPath.PathId OR Paths.PathId = UserDataPerPath.PathId)"
                                     + " ORDER BY Paths.Path ASC)";
                        LCmd = CommandHelper.CreateCommand(LQuery, Command);
                        CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                        CommandHelper.AddInputParam(LCmd, "@Path", PathToMatch);
                        // @ApplicationId and @Path are added a second time in the same order, once
                        // for each SELECT of the UNION.
                        CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                        CommandHelper.AddInputParam(LCmd, "@Path", PathToMatch);
                        LReader2 = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                        RowsAffected = 0;
                        if (!Object.ReferenceEquals(LReader2, null))
                        {
                            try
                            {
                                // Rows are counted by reading the result; the same query then runs
                                // again as Cmd2 to produce the data.
                                while (LReader2.Read())
                                    RowsAffected++;
                            }
                            finally
                            {
                                LReader2.Close();
                            }
                        }
                        Cmd2 = CommandHelper.CreateCommand(LQuery, Command);
                        CommandHelper.AddInputParam(Cmd2, "@ApplicationId", AppId);
                        CommandHelper.AddInputParam(Cmd2, "@Path", PathToMatch);
                        CommandHelper.AddInputParam(Cmd2, "@ApplicationId", AppId);
                        CommandHelper.AddInputParam(Cmd2, "@Path", PathToMatch);
                    }
                    LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, Cmd2, System.Data.CommandBehavior.Default);
                    if (!Object.ReferenceEquals(LReader, null))
                    {
                        try
                        {
                            GetPageParameters(Command, ref PageLowerBound, ref PageUpperBound);
                            LTable = new System.Data.DataTable();
                            // The result is loaded into a table first because GetStateSubsetResult
                            // issues two more queries per row on the same connection while walking
                            // it.
                            LTable.Load(LReader);
                            LReader = LTable.CreateDataReader();
                            MResult = GetStateSubsetResult(Command, LReader, PageLowerBound, PageUpperBound);
                        }
                        finally
                        {
                            LReader.Close();
                        LReader = null;
                        }
                    }
                }
                else
                {
                    // The per-user branch applies the optional path, user and date filters, and
                    // returns the requested page of the matching rows, ordered by path and user.
                    LQuery = "FROM aspnet_PersonalizationPerUser PerUser, aspnet_Users Users, aspnet_Paths Paths"
                             + " WHERE Paths.ApplicationId = @ApplicationId AND PerUser.UserId = Users.UserId"
                             + " AND PerUser.PathId = Paths.PathId ";
                    if (!String.IsNullOrEmpty(PathToMatch))
                        LQuery = LQuery + "AND (Paths.LoweredPath LIKE @Path) ";
                    if (!String.IsNullOrEmpty(UserNameToMatch))
                        LQuery = LQuery + "AND (Users.LoweredUserName LIKE @UserName) ";
                    if (!Object.ReferenceEquals(paramInactiveSinceDate, null))
                        LQuery = LQuery + "AND (Users.LastActivityDate <= @InactiveSinceDate) ";
                    LCmd = CommandHelper.CreateCommand("SELECT COUNT(*) " + LQuery, Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                    if (!String.IsNullOrEmpty(PathToMatch))
                        CommandHelper.AddInputParam(LCmd, "@Path", PathToMatch);
                    if (!String.IsNullOrEmpty(UserNameToMatch))
                        CommandHelper.AddInputParam(LCmd, "@UserName", UserNameToMatch);
                    if (!Object.ReferenceEquals(paramInactiveSinceDate, null))
                        CommandHelper.AddInputParam(LCmd, "@InactiveSinceDate", paramInactiveSinceDate);
                    RowsAffected = Convert.ToInt32(CommandHelper.ExecuteScalar(LCmd));
                    Cmd2 = CommandHelper.CreateCommand("SELECT Paths.Path, PerUser.LastUpdatedDate, DATALENGTH(PerUser.PageSettings), Users.UserName, Users.LastActivityDate " + LQuery + " ORDER BY Paths.Path ASC, Users.UserName ASC", Command);
                    CommandHelper.AddInputParam(Cmd2, "@ApplicationId", AppId);
                    if (!String.IsNullOrEmpty(PathToMatch))
                        CommandHelper.AddInputParam(Cmd2, "@Path", PathToMatch);
                    if (!String.IsNullOrEmpty(UserNameToMatch))
                        CommandHelper.AddInputParam(Cmd2, "@UserName", UserNameToMatch);
                    if (!Object.ReferenceEquals(paramInactiveSinceDate, null))
                        CommandHelper.AddInputParam(Cmd2, "@InactiveSinceDate", paramInactiveSinceDate);
                    LTable = new System.Data.DataTable();
                    // Loaded into a table and paged by GetSubsetResult; the DATALENGTH column
                    // carries whatever name the provider gives an unnamed expression.
                    LTable.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, Cmd2, System.Data.CommandBehavior.Default));
                    MResult = GetSubsetResult(LTable.CreateDataReader(), PageLowerBound, PageUpperBound);
                }
            }
            finally
            {
                Command.Parameters["@ReturnValue"].Value = RowsAffected;
            }
            return MResult;
        }
        
        public int PersonalizationAdministration_GetCountOfState(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Boolean AllUsersScope;
            String ApplicationName;
            String PathToMatch;
            Object paramInactiveSinceDate;
            String UserNameToMatch;
            Object AppId;
            Object Count;
            int MResult;
            MResult = 0;
            AllUsersScope = Convert.ToBoolean(Command.Parameters["@AllUsersScope"].Value);
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            PathToMatch = "";
            if (Command.Parameters.Contains("@Path"))
            {
                PathToMatch = Command.Parameters["@Path"].Value as String;
                if (!String.IsNullOrEmpty(PathToMatch))
                    PathToMatch = PathToMatch.ToLower();
            }
            UserNameToMatch = "";
            if (Command.Parameters.Contains("@UserName"))
            {
                UserNameToMatch = Command.Parameters["@UserName"].Value as String;
                if (!String.IsNullOrEmpty(UserNameToMatch))
                    UserNameToMatch = UserNameToMatch.ToLower();
            }
            paramInactiveSinceDate = null;
            if (Command.Parameters.Contains("@InactiveSinceDate"))
            {
                paramInactiveSinceDate = Command.Parameters["@InactiveSinceDate"].Value;
                if (Object.Equals(paramInactiveSinceDate, DBNull.Value))
                    paramInactiveSinceDate = null;
            }
            AppId = LookupApplicationID(Command, ApplicationName);
            if (Object.ReferenceEquals(AppId, null))
            {
                Count = 0;
            }
            else
            {
                String SQL;
                if (AllUsersScope)
                {
                    SQL = "SELECT COUNT(*) FROM aspnet_PersonalizationAllUsers AllUsers, aspnet_Paths Paths WHERE "
                            + " Paths.ApplicationId = @ApplicationId" + " AND AllUsers.PathId = Paths.PathId";
                    if (!String.IsNullOrEmpty(PathToMatch))
                        SQL = SQL + " AND (Paths.LoweredPath LIKE @Path)";
                    LCmd = CommandHelper.CreateCommand(SQL, Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                    if (!String.IsNullOrEmpty(PathToMatch))
                        CommandHelper.AddInputParam(LCmd, "@Path", System.Data.DbType.StringFixedLength, PathToMatch);
                }
                else
                {
                    SQL = "SELECT COUNT(*) FROM aspnet_PersonalizationPerUser PerUser, aspnet_Users Users, aspnet_Paths Paths"
                             + " WHERE Paths.ApplicationId = @ApplicationId AND PerUser.UserId = Users.UserId"
                             + " AND PerUser.PathId = Paths.PathId";
                    if (!String.IsNullOrEmpty(PathToMatch))
                        SQL = SQL + " AND (Paths.LoweredPath LIKE @Path)";
                    if (!String.IsNullOrEmpty(UserNameToMatch))
                        SQL = SQL + " AND (Users.LoweredUserName LIKE @UserName)";
                    if (!Object.ReferenceEquals(paramInactiveSinceDate, null))
                        SQL = SQL + " AND (Users.LastActivityDate <= @InactiveSinceDate)";
                    LCmd = CommandHelper.CreateCommand(SQL, Command);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                    if (!String.IsNullOrEmpty(PathToMatch))
                        CommandHelper.AddInputParam(LCmd, "@Path", System.Data.DbType.StringFixedLength, PathToMatch);
                    if (!String.IsNullOrEmpty(UserNameToMatch))
                        CommandHelper.AddInputParam(LCmd, "@UserName", System.Data.DbType.StringFixedLength, UserNameToMatch);
                    if (!Object.ReferenceEquals(paramInactiveSinceDate, null))
                        CommandHelper.AddInputParam(LCmd, "@InactiveSinceDate", System.Data.DbType.DateTime, paramInactiveSinceDate);
                }
                Count = CommandHelper.ExecuteScalar(LCmd);
            }
            Command.Parameters["@Count"].Value = Count;
            return MResult;
        }
        
        public int PersonalizationAdministration_ResetSharedState(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbCommand LCmd2;
            System.Data.Common.DbDataReader LReader;
            int RowsAffected;
            String ApplicationName;
            Object AppId;
            int MResult;
            MResult = 0;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            String Path = (Command.Parameters["@Path"].Value as String).ToLower();
            AppId = LookupApplicationID(Command, ApplicationName);
            if (Object.ReferenceEquals(AppId, null))
            {
                RowsAffected = 0;
            }
            else
            {
                String SQL;
                bool SupportsBool = System.Convert.ToBoolean(CommandHelper.GetConnectionProperty(Command, "SupportsBool"));
                SQL = "SELECT AllUsers.PathId"
                      + " FROM aspnet_PersonalizationAllUsers AllUsers, aspnet_Paths Paths"
                      + " WHERE  Paths.ApplicationId = @ApplicationId AND AllUsers.PathId = Paths.PathId AND Paths.LoweredPath = @Path";
                if (SupportsBool)
                {
                    SQL = "DELETE FROM aspnet_PersonalizationAllUsers"
                          + " WHERE PathId IN ("
                          + SQL + ")";
                }
                LCmd = CommandHelper.CreateCommand(SQL, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                CommandHelper.AddInputParam(LCmd, "@Path", Path);
                if (SupportsBool)
                {
                    RowsAffected = CommandHelper.ExecuteNonQuery(LCmd);
                }
                else
                {
                    RowsAffected = 0;
                    LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                    if (!Object.ReferenceEquals(LReader, null))
                    {
                        System.Data.Common.DbParameter LId;
                        System.Collections.ArrayList list = new System.Collections.ArrayList();
                        try
                        {
                            while (LReader.Read())
                            {
                                list.Add(LReader.GetString(0));
                            }
                        }
                        finally
                        {
                            LReader.Close();
                        }
                        if (list.Count > 0)
                        {
                            LCmd2 = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationAllUsers WHERE PathId = @Id", Command);
                            LId = CommandHelper.AddInputParam(LCmd2, "@Id", System.Data.DbType.AnsiStringFixedLength);
                            foreach (Object pathId in list)
                            {
                                LId.Value = pathId;
                                RowsAffected = RowsAffected + CommandHelper.ExecuteNonQuery(LCmd2);
                            }
                        }
                    }
                }
            }
            Command.Parameters["@Count"].Value = RowsAffected;
            return MResult;
        }
        
        public int PersonalizationAdministration_ResetUserState(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbCommand LCmd2;
            System.Data.Common.DbDataReader LReader;
            Object InactiveSinceDate, UserName, Path;
            Object AppId;
            int RowsAffected;
            String ApplicationName;
            int MResult;
            MResult = 0;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            if (Command.Parameters.Contains("@InactiveSinceDate"))
                InactiveSinceDate = Command.Parameters["@InactiveSinceDate"].Value;
            else
                InactiveSinceDate = null;
            if (Command.Parameters.Contains("@UserName"))
                UserName = ((String) (Command.Parameters["@UserName"].Value)).ToLower();
            else
                UserName = null;
            if (Command.Parameters.Contains("@Path"))
                Path = ((String) (Command.Parameters["@Path"].Value)).ToLower();
            else
                Path = null;
            AppId = LookupApplicationID(Command, ApplicationName);
            if (Object.ReferenceEquals(AppId, null))
            {
                Command.Parameters["@Count"].Value = (byte)0;
            }
            else
            {
                String SQL;
                bool SupportsBool = System.Convert.ToBoolean(CommandHelper.GetConnectionProperty(Command, "SupportsBool"));
                SQL = "SELECT PerUser.Id"
                      + " FROM aspnet_PersonalizationPerUser PerUser, aspnet_Users Users, aspnet_Paths Paths"
                      + " WHERE Paths.ApplicationId = @ApplicationId AND PerUser.UserId = Users.UserId"
                      + " AND PerUser.PathId = Paths.PathId";
                if (!Object.ReferenceEquals(InactiveSinceDate, null))
                    SQL += " AND (Users.LastActivityDate <= @InactiveSinceDate)";
                // User name and path use equality here, unlike the LIKE patterns in the find and
                // count procedures.
                if (!Object.ReferenceEquals(UserName, null))
                    SQL += " AND (Users.LoweredUserName = @UserName)";
                if (!Object.ReferenceEquals(Path, null))
                    SQL += " AND (Paths.LoweredPath = @Path)";
                if (SupportsBool)
                    SQL = "DELETE FROM aspnet_PersonalizationPerUser WHERE Id IN ( " + SQL + ")";
                LCmd = CommandHelper.CreateCommand(SQL, Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", AppId);
                if (!Object.ReferenceEquals(InactiveSinceDate, null))
                    CommandHelper.AddInputParam(LCmd, "@InactiveSinceDate", System.Data.DbType.DateTime, InactiveSinceDate);
                if (!Object.ReferenceEquals(UserName, null))
                    CommandHelper.AddInputParam(LCmd, "@UserName", UserName as String);
                if (!Object.ReferenceEquals(Path, null))
                    CommandHelper.AddInputParam(LCmd, "@Path", Path as String);
                if (SupportsBool)
                {
                    RowsAffected = CommandHelper.ExecuteNonQuery(LCmd);
                }
                else
                {
                    RowsAffected = 0;
                    LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default);
                    if (!Object.ReferenceEquals(LReader, null))
                    {
                        System.Data.Common.DbParameter LId;
                        System.Collections.ArrayList list = new System.Collections.ArrayList();
                        try
                        {
                            while (LReader.Read())
                            {
                                list.Add(LReader.GetString(0));
                            }
                        }
                        finally
                        {
                            LReader.Close();
                        }
                        if (list.Count > 0)
                        {
                            LCmd2 = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationPerUser WHERE Id = @Id", Command);
                            LId = CommandHelper.AddInputParam(LCmd2, "@Id", System.Data.DbType.AnsiStringFixedLength);
                            foreach (Object id in list)
                            {
                                LId.Value = id;
                                RowsAffected = RowsAffected + CommandHelper.ExecuteNonQuery(LCmd2);
                            }
                        }
                    }
                }
                Command.Parameters["@Count"].Value = RowsAffected;
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader PersonalizationAllUsers_GetPageSettings(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId;
            Object PathId;
            String ApplicationName, Path;
            System.Data.DataTable LResult;
            System.Data.Common.DbDataReader MResult;
            ApplicationId = null;
            PathId = null;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            Path = Command.Parameters["@Path"].Value as String;
            ApplicationId = LookupApplicationID(Command, ApplicationName);
            if (ApplicationId == null)
            {
                MResult = EmptyReader();
                return MResult;
            }
            PathId = LookupPathID(Command, ApplicationId, Path);
            if (Object.ReferenceEquals(PathId, null))
            {
                MResult = EmptyReader();
            }
            else
            {
                LCmd = CommandHelper.CreateCommand("SELECT p.PageSettings"
                                   + " FROM aspnet_PersonalizationAllUsers p"
                                   + " WHERE  p.PathId = @PathId", Command);
                CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
                LResult = new System.Data.DataTable();
                LResult.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default));
                MResult = LResult.CreateDataReader();
            }
            return MResult;
        }
        
        public int PersonalizationAllUsers_ResetPageSettings(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object AppId;
            Object PathId;
            String ApplicationName, Path;
            int MResult;
            MResult = 0;
            AppId = null;
            PathId = null;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            Path = Command.Parameters["@Path"].Value as String;
            AppId = LookupApplicationID(Command, ApplicationName);
            if (AppId != null)
            {
                PathId = LookupPathID(Command, AppId, Path);
                if (!Object.ReferenceEquals(PathId, null))
                {
                    LCmd = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationAllUsers WHERE PathId = @PathId", Command);
                    CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
            }
            return MResult;
        }
        
        public System.Data.Common.DbDataReader PersonalizationPerUser_GetPageSettings(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId;
            Object UserId;
            Object PathId;
            String ApplicationName, UserName, Path;
            DateTime CurrentTimeUtc;
            System.Data.DataTable LResult;
            System.Data.Common.DbDataReader MResult;
            ApplicationId = null;
            PathId = null;
            UserId = null;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            UserName = Command.Parameters["@UserName"].Value as String;
            Path = Command.Parameters["@Path"].Value as String;
            CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
            ApplicationId = LookupApplicationID(Command, ApplicationName);
            if (ApplicationId == null)
            {
                MResult = EmptyReader();
                return MResult;
            }
            PathId = LookupPathID(Command, ApplicationId, Path);
            if (Object.ReferenceEquals(PathId, null))
            {
                MResult = EmptyReader();
                return MResult;
            }
            UserId = LookupUserID(Command, ApplicationId, UserName);
            if (Object.ReferenceEquals(UserId, null))
            {
                MResult = EmptyReader();
                return MResult;
            }
            LCmd = CommandHelper.CreateCommand("UPDATE   aspnet_Users"
                               + " SET      LastActivityDate = @CurrentTimeUtc"
                               + " WHERE    UserId = @UserId", Command);
            CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", System.Data.DbType.DateTime, CurrentTimeUtc);
            CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
            int RowsAffected = CommandHelper.ExecuteNonQuery(LCmd);
            if (RowsAffected == 0)
            {
                MResult = EmptyReader();
                return MResult;
            }
            LCmd = CommandHelper.CreateCommand("SELECT  p.PageSettings"
                               + " FROM aspnet_PersonalizationPerUser p"
                               + " WHERE   p.PathId = @PathId"
                               + " AND p.UserId = @UserId", Command);
            CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
            CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
            LResult = new System.Data.DataTable();
            LResult.Load(CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.Default));
            MResult = LResult.CreateDataReader();
            return MResult;
        }
        
        public int PersonalizationPerUser_ResetPageSettings(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId;
            Object UserId;
            Object PathId;
            String ApplicationName, UserName, Path;
            DateTime CurrentTimeUtc;
            int MResult;
            MResult = 0;
            ApplicationId = null;
            UserId = null;
            PathId = null;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            UserName = Command.Parameters["@UserName"].Value as String;
            Path = Command.Parameters["@Path"].Value as String;
            CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
            ApplicationId = LookupApplicationID(Command, ApplicationName);
            if (ApplicationId != null)
            {
                PathId = LookupPathID(Command, ApplicationId, Path);
                if (!Object.ReferenceEquals(PathId, null))
                {
                    UserId = LookupUserID(Command, ApplicationId, UserName);
                    if (!Object.ReferenceEquals(UserId, null))
                    {
                        LCmd = CommandHelper.CreateCommand("UPDATE   aspnet_Users"
                                           + " SET      LastActivityDate = @CurrentTimeUtc"
                                           + " WHERE    UserId = @UserId", Command);
                        CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                        CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                        if (CommandHelper.ExecuteNonQuery(LCmd) != 0)
                        {
                            LCmd = CommandHelper.CreateCommand("DELETE FROM aspnet_PersonalizationPerUser"
                                               + " WHERE  PathId = @PathId AND UserId = @UserId", Command);
                            CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
                            CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                            CommandHelper.ExecuteNonQuery(LCmd);
                        }
                    }
                }
            }
            return MResult;
        }
        
        public int PersonalizationAllUsers_SetPageSettings(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            Object ApplicationId;
            Object PathId;
            String ApplicationName, Path;
            byte[] PageSettings;
            DateTime CurrentTimeUtc;
            int MResult;
            ApplicationId = null;
            PathId = null;
            ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
            Path = Command.Parameters["@Path"].Value as String;
            PageSettings = Command.Parameters[ParamNames.PageSettings].Value as byte[];
            CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
            LCmd = CommandHelper.CreateProcedure("Applications_CreateApplication", Command, -1);
            CommandHelper.AddInputParam(LCmd, "@ApplicationName", ApplicationName);
            System.Data.Common.DbParameter LAppId = CommandHelper.AddOutputParam(LCmd, "@ApplicationId", System.Data.DbType.Guid);
            this.Applications_CreateApplication(LCmd);
            ApplicationId = LAppId.Value;
            PathId = LookupPathID(Command, ApplicationId, Path);
            if (Object.ReferenceEquals(PathId, null))
            {
                LCmd = CommandHelper.CreateProcedure("Paths_CreatePath", Command, -1);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                CommandHelper.AddInputParam(LCmd, "@Path", Path);
                System.Data.Common.DbParameter LPathId = CommandHelper.AddOutputParam(LCmd, "@PathId", System.Data.DbType.Guid);
                // Paths_CreatePath fills the @PathId output parameter with the stored id, which is
                // read on the next line.
                this.Paths_CreatePath(LCmd);
                PathId = LPathId.Value;
            }
            LCmd = CommandHelper.CreateCommand("SELECT PathId FROM "
                               + "  aspnet_PersonalizationAllUsers"
                               + " WHERE  PathId = @PathId", Command);
            CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
            Object ExistingPathId = CommandHelper.ExecuteScalar(LCmd);
            // ExecuteScalar yields null or DBNull when no row exists; either means an insert.
            if ((ExistingPathId != null) && !Object.Equals(ExistingPathId, DBNull.Value))
            {
                LCmd = CommandHelper.CreateCommand("UPDATE aspnet_PersonalizationAllUsers"
                                   + " SET    PageSettings = @PageSettings, LastUpdatedDate = @CurrentTimeUtc"
                                   + " WHERE PathId = @PathId", Command);
            }
            else
            {
                LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_PersonalizationAllUsers"
                                   + " (PageSettings, LastUpdatedDate, PathId)"
                                   + " VALUES (@PageSettings, @CurrentTimeUtc, @PathId)", Command);
            }
            // Both statements use the same three parameter names, so one set of bindings serves
            // the update and the insert.
            CommandHelper.AddInputParam(LCmd, ParamNames.PageSettings, System.Data.DbType.Binary, PageSettings);
            CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
            CommandHelper.AddInputParam(LCmd, "@PathId", System.Data.DbType.Guid, PathId);
            CommandHelper.ExecuteNonQuery(LCmd);
            MResult = 0;
            return MResult;
        }
        
        public int PersonalizationPerUser_SetPageSettings(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            Object ApplicationId;
            Object PathId;
            Object UserId;
            String ApplicationName, UserName, Path;
            byte[] PageSettings;
            DateTime CurrentTimeUtc;
            int MResult;
            Object ReturnValue;
            ReturnValue = null;
            PathId = null;
            UserId = null;
            try
            {
                ApplicationName = Command.Parameters["@ApplicationName"].Value as String;
                UserName = Command.Parameters["@UserName"].Value as String;
                Path = Command.Parameters["@Path"].Value as String;
                PageSettings = Command.Parameters[ParamNames.PageSettings].Value as byte[];
                CurrentTimeUtc = (DateTime)Command.Parameters["@CurrentTimeUtc"].Value;
                LCmd = CommandHelper.CreateProcedure("Applications_CreateApplication", Command, -1);
                CommandHelper.AddInputParam(LCmd, "@ApplicationName", ApplicationName);
                System.Data.Common.DbParameter LAppId = CommandHelper.AddOutputParam(LCmd, "@ApplicationId", System.Data.DbType.Guid);
                try
                {
                    this.Applications_CreateApplication(LCmd);
                }
                catch (Exception)
                {
                    MResult = -1;
                    return MResult;
                }
                ApplicationId = LAppId.Value;
                LCmd = CommandHelper.CreateCommand("SELECT u.PathId FROM   aspnet_Paths u WHERE  u.ApplicationId = @ApplicationId"
                                   + " AND u.LoweredPath = @Path", Command);
                CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                CommandHelper.AddInputParam(LCmd, "@Path", Path.ToLower());
                using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleRow))
                {
                    if (LReader != null)
                    {
                        if (LReader.Read())
                        {
                            PathId = LReader["PathId"];
                        }
                    }
                }
                if (PathId == null)
                {
                    LCmd = CommandHelper.CreateProcedure("Paths_CreatePath", Command, -1);
                    CommandHelper.AddInputParam(LCmd, "@ApplicationId", ApplicationId);
                    CommandHelper.AddInputParam(LCmd, "@Path", Path);
                    // LAppId is reused to hold the @PathId output parameter of the child command.
                    LAppId = CommandHelper.AddOutputParam(LCmd, "@PathId", System.Data.DbType.Guid);
                    try
                    {
                        this.Paths_CreatePath(LCmd);
                    }
                    catch (Exception)
                    {
                        MResult = -1;
                        return MResult;
                    }
                    PathId = LAppId.Value;
                }
                UserId = LookupUserID(Command, ApplicationId, UserName);
                if (Object.ReferenceEquals(UserId, null))
                {
                    try
                    {
                        // The value returned by DoCreateUser is replaced by the row count of the
                        // activity update below.
                        MResult = DoCreateUser(Command, ApplicationId, UserName, false, CurrentTimeUtc, ref UserId);
                    }
                    catch (Exception)
                    {
                        MResult = -1;
                        return MResult;
                    }
                }
                LCmd = CommandHelper.CreateCommand("UPDATE   aspnet_Users"
                                   + " SET      LastActivityDate = @CurrentTimeUtc"
                                   + " WHERE    UserId = @UserId", Command);
                CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                MResult = CommandHelper.ExecuteNonQuery(LCmd);
                if (MResult == 0)
                    return MResult;
                // ReturnValue is reused as a local flag: non-null means a per-user row already
                // exists for this user and path.
                ReturnValue = null;
                LCmd = CommandHelper.CreateCommand("SELECT PathId FROM "
                                   + "  aspnet_PersonalizationPerUser"
                                   + " WHERE  UserId = @UserId AND PathId = @PathId", Command);
                CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
                using(LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleRow))
                {
                    if (LReader != null)
                    {
                        if (LReader.Read())
                        {
                            ReturnValue = LReader["PathId"];
                        }
                    }
                }
                if (ReturnValue != null)
                {
                    LCmd = CommandHelper.CreateCommand("UPDATE aspnet_PersonalizationPerUser"
                                       + " SET    PageSettings = @PageSettings, LastUpdatedDate = @CurrentTimeUtc"
                                       + " WHERE UserId = @UserId AND PathId = @PathId", Command);
                    CommandHelper.AddInputParam(LCmd, ParamNames.PageSettings, System.Data.DbType.Binary, PageSettings);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
                else
                {
                    LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_PersonalizationPerUser"
                                       + " (Id, UserId, PathId, PageSettings, LastUpdatedDate)"
                                       + " VALUES (@Id, @UserId, @PathId, @PageSettings, @CurrentTimeUtc)", Command);
                    // The per-user row gets its own new Guid as Id, the key Membership-independent
                    // deletes such as PersonalizationAdministration_ResetUserState use.
                    CommandHelper.AddInputParam(LCmd, "@Id", Guid.NewGuid());
                    CommandHelper.AddInputParam(LCmd, "@UserId", UserId);
                    CommandHelper.AddInputParam(LCmd, "@PathId", PathId);
                    CommandHelper.AddInputParam(LCmd, ParamNames.PageSettings, System.Data.DbType.Binary, PageSettings);
                    CommandHelper.AddInputParam(LCmd, "@CurrentTimeUtc", CurrentTimeUtc);
                    CommandHelper.ExecuteNonQuery(LCmd);
                }
                MResult = 0;
            }
            finally
            {
            }
            return MResult;
        }
        
        public int Personalization_GetApplicationId(System.Data.Common.DbCommand Command)
        {
            Object RetVal;
            String Result;
            int MResult;
            MResult = 0;
            RetVal = null;
            Result = Command.Parameters["@ApplicationName"].Value as String;
            RetVal = LookupApplicationID(Command, Result);
            if (!Object.ReferenceEquals(RetVal, null))
                Command.Parameters["@ApplicationId"].Value = RetVal;
            return MResult;
        }
        
        /// <summary>
        /// Logs a web event by inserting one aspnet_WebEvent_Events row, with its parameters copied
        /// from the caller's command through the CopyParams overload that takes no name list. It
        /// returns the affected row count.
        /// </summary>
        public int WebEvent_LogEvent(System.Data.Common.DbCommand Command)
        {
            System.Data.Common.DbCommand LCmd;
            int MResult;
            LCmd = CommandHelper.CreateCommand("INSERT INTO aspnet_WebEvent_Events"
                             + " (EventId, EventTimeUtc, EventTime, EventType, EventSequence, EventOccurrence,"
                             + " EventCode, EventDetailCode, [MESSAGE], ApplicationPath, ApplicationVirtualPath,"
                             + " MachineName, RequestUrl, ExceptionType, Details)"
                             + " VALUES (@EventId, @EventTimeUtc, @EventTime, @EventType, @EventSequence, @EventOccurrence,"
                             + " @EventCode, @EventDetailCode, @Message, @ApplicationPath, @ApplicationVirtualPath,"
                             + " @MachineName, @RequestUrl, @ExceptionType, @Details"
                             + " ) ", true, Command);
            CommandHelper.CopyParams(Command, LCmd);
            MResult = CommandHelper.ExecuteNonQuery(LCmd);
            return MResult;
        }

        /// <summary>
        /// Pages profile rows like GetSubsetResult, but it keeps only the first four columns and
        /// adds a computed DataSize. The reader must supply the columns in the order
        /// Profile_GetProfiles selects them: four plain columns, then property names, string values
        /// and binary values. DataSize is twice the names length plus twice the string-values
        /// length plus twice the byte length. Example: 10 characters, 20 characters and 8 bytes
        /// give 20 + 40 + 16 = 76.
        /// </summary>
        private static System.Data.Common.DbDataReader GetProfileSubsetResult(System.Data.Common.DbDataReader Reader, int StartRowIndex, int LastRowIndex)
        {
            int I, J;
            int DataSize;
            Object[] Values;
            String PropertyNames, PropertyValuesString;
            byte[] PropertyValuesBinary;
            System.Data.DataTable LTable;
            LTable = new System.Data.DataTable();
            for (I = 0; I <= 3; I++)
                LTable.Columns.Add(Reader.GetName(I), Reader.GetFieldType(I));
            LTable.Columns.Add("DataSize", typeof(int));
            // The buffer holds the four copied values plus DataSize at index 4.
            Values = new Object[LTable.Columns.Count];
            LTable.BeginLoadData();
            try
            {
                I = 0;
                while (Reader.Read())
                {
                    if (I >= StartRowIndex)
                    {
                        for (J = 0; J <= 3; J++)
                            Values[J] = Reader.GetValue(J);
                        PropertyNames = Reader.GetString(4);
                        PropertyValuesString = Reader.GetString(5);
                        // The binary column is read with GetValue and as byte[], so DBNull becomes
                        // null and adds 0 to DataSize.
                        PropertyValuesBinary = Reader.GetValue(6) as byte[];
                        DataSize = ((PropertyNames != null) ? PropertyNames.Length : 0) * 2
                                   + ((PropertyValuesString != null) ? PropertyValuesString.Length : 0) * 2
                                   + ((PropertyValuesBinary != null) ? PropertyValuesBinary.Length : 0) * 2;
                        Values[4] = DataSize;
                        LTable.LoadDataRow(Values, true);
                    }
                    ++I;
                    if (I > LastRowIndex)
                        break;
                }
            }
            finally
            {
                LTable.EndLoadData();
            }
            return LTable.CreateDataReader();
        }

        /// <summary>
        /// Reads the shared row for PathID and stores its LastUpdatedDate and the byte length of
        /// PageSettings in the ref arguments. GetBytes with a null buffer returns the field's
        /// length. Both outputs are set to null when no row exists; if no reader comes back, they
        /// keep their incoming values.
        /// </summary>
        private static void GetSharedDataInfo(System.Data.Common.DbCommand Command, Object PathID, ref Object LastUpdatedDate, ref Object SharedDataLength)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            LCmd = CommandHelper.CreateCommand("SELECT SharedDataPerPath.LastUpdatedDate, SharedDataPerPath.PageSettings"
                               + " FROM aspnet_PersonalizationAllUsers SharedDataPerPath"
                               + " WHERE  SharedDataPerPath.PathId = @PathId", Command);
            CommandHelper.AddInputParam(LCmd, "@PathId", PathID);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SingleResult);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    if (LReader.Read())
                    {
                        LastUpdatedDate = LReader.GetValue(0);
                        SharedDataLength = (int)LReader.GetBytes(1, 0, null, 0, 0);
                    }
                    else
                    {
                        LastUpdatedDate = null;
                        SharedDataLength = null;
                    }
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
        }

        /// <summary>
        /// Sums the PageSettings byte lengths of the per-user rows for PathID and counts those
        /// rows. The totals go to the ref arguments, or null for both when there are no rows.
        /// Example: three rows of 100, 0 and 50 bytes give 150 and 3. If no reader comes back, the
        /// arguments keep their incoming values.
        /// </summary>
        private static void GetUserDataInfo(System.Data.Common.DbCommand Command, Object PathID, ref Object UserDataLength, ref Object UserCount)
        {
            System.Data.Common.DbCommand LCmd;
            System.Data.Common.DbDataReader LReader;
            int DataLength, Count;
            LCmd = CommandHelper.CreateCommand("SELECT UserDataPerPath.PageSettings"
                               + " FROM aspnet_PersonalizationPerUser UserDataPerPath"
                               + " WHERE UserDataPerPath.PathId = @PathId", Command);
            CommandHelper.AddInputParam(LCmd, "@PathId", PathID);
            LReader = CommandHelper.ExecuteReader(CommandHelper.MetaClass.Instance, LCmd, System.Data.CommandBehavior.SequentialAccess);
            if (!Object.ReferenceEquals(LReader, null))
            {
                try
                {
                    DataLength = 0;
                    Count = 0;
                    while (LReader.Read())
                    {
                        // GetBytes with a null buffer returns the field length without copying
                        // data, which works under SequentialAccess for this single column.
                        DataLength = DataLength + (int)LReader.GetBytes(0, 0, null, 0, 0);
                        ++Count;
                    }
                    if ((DataLength > 0) || (Count > 0))
                    {
                        UserDataLength = DataLength;
                        UserCount = Count;
                    }
                    else
                    {
                        UserDataLength = null;
                        UserCount = null;
                    }
                }
                finally
                {
                    LReader.Close();
                LReader = null;
                }
            }
        }

        /// <summary>
        /// Builds the all-users state page. The reader must supply PathId at ordinal 0 and Path at
        /// 1. For each row in the window, two helper queries fill the shared date and size and the
        /// per-user size and count, giving Path, LastUpdatedDate, SharedDataLength, UserDataLength
        /// and UserCount. Paging follows the same inclusive 0-based bounds as GetSubsetResult. Each
        /// loaded row costs two more queries on the command's connection, so the reader passed in
        /// must not hold that connection.
        /// </summary>
        private static System.Data.Common.DbDataReader GetStateSubsetResult(System.Data.Common.DbCommand Command, System.Data.Common.DbDataReader Reader, int StartRowIndex, int LastRowIndex)
        {
            int I;
            Object PathId;
            Object[] Values;
            System.Data.DataTable LTable;
            LTable = new System.Data.DataTable();
            LTable.Columns.Add("Path", typeof(String));
            LTable.Columns.Add("LastUpdatedDate", typeof(DateTime));
            LTable.Columns.Add("SharedDataLength", typeof(int));
            LTable.Columns.Add("UserDataLength", typeof(int));
            LTable.Columns.Add("UserCount", typeof(int));
            Values = new Object[LTable.Columns.Count];
            LTable.BeginLoadData();
            try
            {
                I = 0;
                while (Reader.Read())
                {
                    if (I >= StartRowIndex)
                    {
                        PathId = Reader.GetValue(0);
                        Values[0] = Reader.GetValue(1);
                        // Array elements are passed by ref, so the helpers write straight into the
                        // row buffer; a null they store is loaded as DBNull.
                        GetSharedDataInfo(Command, PathId, ref Values[1], ref Values[2]);
                        GetUserDataInfo(Command, PathId, ref Values[3], ref Values[4]);
                        LTable.LoadDataRow(Values, true);
                    }
                    ++I;
                    if (I > LastRowIndex)
                        break;
                }
            }
            finally
            {
                LTable.EndLoadData();
            }
            return LTable.CreateDataReader();
        }
    }
}
