namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	/// <summary>
	/// This interface is an API wrapper for the services API
	/// that support the access to a database server's security database
	/// </summary>
	[Elrevia.Delphi.TUnitName(@"Elrevia.Vcl.IBServices")]
	public partial class TIBSecurityService
		:
			TIBControlAndQueryService
	{

		/// <summary>
		/// clear all the internal params
		/// </summary>
		internal void ClearParams()
		{
			// Only these fields and the mask are reset. UserName, SQlRole, DefaultRole,
			// SystemUserName, GroupName, Description and ActiveUser keep their values.
			FModifyParams = 0;
			FFirstName = "";
			FMiddleName = "";
			FLastName = "";
			FGroupID = 0;
			FUserID = 0;
			FPassword = "";
		}

		/// <summary>
		/// set the current security action
		/// </summary>
		/// <param name="Value">
		/// The new action
		/// </param>
		internal void SetSecurityAction(TSecurityAction Value)
		{
			FSecurityAction = Value;
			if (Value == TSecurityAction.ActionDeleteUser)
			{
				// Choosing delete drops any pending field changes, so a later modify will not
				// resend them.
				ClearParams();
			}
		}

		/// <summary>
		/// set the first name
		/// </summary>
		internal void SetFirstName(String Value)
		{
			FFirstName = Value;
			// Each setter also sets a bit in FModifyParams, so ModifyUser sends only the fields
			// assigned since the last ClearParams, even if a value is set back to what it was.
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyFirstName;
		}

		/// <summary>
		/// set the middle name
		/// </summary>
		internal void SetMiddleName(String Value)
		{
			FMiddleName = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyMiddleName;
		}

		/// <summary>
		/// set the last name
		/// </summary>
		internal void SetLastName(String Value)
		{
			FLastName = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyLastName;
		}

		/// <summary>
		/// set the password
		/// </summary>
		internal void SetPassword(String Value)
		{
			FPassword = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyPassword;
		}

		/// <summary>
		/// set the User ID
		/// </summary>
		/// <param name="Value">
		/// new user ID
		/// </param>
		internal void SetUserId(int Value)
		{
			FUserID = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyUserId;
		}

		/// <summary>
		/// set the groupID
		/// </summary>
		/// <param name="Value">
		/// new group ID
		/// </param>
		internal void SetGroupId(int Value)
		{
			FGroupID = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyGroupId;
		}

		/// <summary>
		/// Internal method that fetches the user info
		/// </summary>
		internal void FetchUserInfo()
		{
			int i;
			int n;
			TIBSQL IBSQL1;
			int P;
			TIBDatabase Database1;
			TIBTransaction Transaction1;
			// Frees the objects from the previous fetch, so TUserInfo references kept from an
			// earlier call point at freed objects.
			n = (((FUserInfo) == null) ? 0 : FUserInfo.Length) - 1;
			for (i = 0; i <= n; i++)
				FUserInfo[i].Free();
			FUserInfo = null;
			i = 0;

			// An empty UserDatabase means the server's service API is used. Otherwise the users
			// are read directly from RDB$USERS in that database.
			if ((((Object) UserDatabase) == null || UserDatabase.Equals(""))) {
				ServiceQueryParams = "D";
				InternalServiceQuery(); //send the query
				P = 0;
				// The reply must start with the same 'D' byte sent as the query. Any unexpected
				// tag byte aborts parsing with ibxeOutputParsingError.
				if (Marshal.ReadByte(OutputBuffer, P) != (byte) 'D')
					Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
				// Skips the 'D' byte and the two bytes after it, leaving P on the first record
				// tag.
				P += 3;
				// Records repeat until a byte of value 1 appears. Each record must hold its tags
				// in the fixed order 7, 10, 11, 12, 5, 6, the same tags used when sending user
				// name, names and IDs.
				while (Marshal.ReadByte(OutputBuffer, P) != 1) {
					if (((i) >= ((((FUserInfo) == null) ? 0 : FUserInfo.Length))))
						Array.Resize(ref FUserInfo, i + 10);
					if (Marshal.ReadByte(OutputBuffer, P) != 7)
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
					++P;
					// Array.Resize fills new slots with null, so each new slot needs its own
					// TUserInfo.
					if (FUserInfo[i] == null)
						FUserInfo[i] = new TUserInfo();
					FUserInfo[i].UserName = ParseString(ref P);
					if (Marshal.ReadByte(OutputBuffer, P) != 10)
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
					++P;
					FUserInfo[i].FirstName = ParseString(ref P);
					if (Marshal.ReadByte(OutputBuffer, P) != 11)
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
					++P;
					FUserInfo[i].MiddleName = ParseString(ref P);
					if (Marshal.ReadByte(OutputBuffer, P) != 12)
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
					++P;
					FUserInfo[i].LastName = ParseString(ref P);
					if (Marshal.ReadByte(OutputBuffer, P) != 5)
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
					++P;
					FUserInfo[i].UserID = ParseInteger(ref P);
					if (Marshal.ReadByte(OutputBuffer, P) != 6)
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeOutputParsingError, new Object[]{null});
					++P;
					FUserInfo[i].GroupID = ParseInteger(ref P);
					++i;
				} //while
			} else {
				Database1 = new TIBDatabase(null);
				Transaction1 = new TIBTransaction(null);
				IBSQL1 = new TIBSQL(null);
				try {
					Database1.DefaultTransaction = Transaction1;
					Transaction1.DefaultDatabase = Database1;
					IBSQL1.Database = Database1;
					{
						TProtocol CurrentProtocol;
						CurrentProtocol = Protocol;
						if (CurrentProtocol == TProtocol.TCP)
							Database1.DatabaseName = Elrevia.Vcl.Units.SysUtils.Format("%s:%s", new Object[]{ServerName, UserDatabase});
						else if (CurrentProtocol == TProtocol.NamedPipe)
							Database1.DatabaseName = Elrevia.Vcl.Units.SysUtils.Format("\\\\%s\\%s", new Object[]{ServerName, UserDatabase});
						else if (CurrentProtocol == TProtocol.SPX)
							Database1.DatabaseName = Elrevia.Vcl.Units.SysUtils.Format("%s@%s", new Object[]{ServerName, UserDatabase});
						else if (CurrentProtocol == TProtocol.Local)
							Database1.DatabaseName = UserDatabase;
					}
					// Params and LoginPrompt are copied so this temporary connection logs in like
					// the service does.
					Database1.Params.Assign(Params);
					Database1.LoginPrompt = LoginPrompt;
					Database1.Connected = true;
					Transaction1.StartTransaction();
					IBSQL1.SQL.Text = "SELECT * FROM RDB$USERS";
					IBSQL1.ExecQuery();
					while (!(IBSQL1.Eof)) {
						if (((i) >= ((((FUserInfo) == null) ? 0 : FUserInfo.Length))))
							Array.Resize(ref FUserInfo, i + 10);
						if (FUserInfo[i] == null)
							FUserInfo[i] = new TUserInfo();
						FUserInfo[i].UserName = IBSQL1.FieldByName("RDB$USER_NAME").AsTrimString;
						FUserInfo[i].FirstName = IBSQL1.FieldByName("RDB$FIRST_NAME").AsTrimString;
						FUserInfo[i].MiddleName = IBSQL1.FieldByName("RDB$MIDDLE_NAME").AsTrimString;
						FUserInfo[i].LastName = IBSQL1.FieldByName("RDB$LAST_NAME").AsTrimString;
						FUserInfo[i].GroupID = IBSQL1.FieldByName("RDB$GID").AsInteger;
						FUserInfo[i].UserID = IBSQL1.FieldByName("RDB$UID").AsInteger;
						FUserInfo[i].GroupName = IBSQL1.FieldByName("RDB$GROUP_NAME").AsTrimString;
						FUserInfo[i].SystemUserName = IBSQL1.FieldByName("RDB$SYSTEM_USER_NAME").AsTrimString;
						FUserInfo[i].DefaultRole = IBSQL1.FieldByName("RDB$DEFAULT_ROLE").AsTrimString;
						FUserInfo[i].Description = IBSQL1.FieldByName("RDB$Description").AsTrimString;
						// A user counts as active only when the column, after trimming, is exactly
						// "Y".
						FUserInfo[i].ActiveUser = "Y".Equals(IBSQL1.FieldByName("RDB$USER_ACTIVE").AsTrimString);
						++i;
						IBSQL1.Next();
					}
					// The temporary database, transaction and query are freed in the finally
					// block, even when connecting or reading fails.
					Transaction1.Commit();
				} finally {
					Database1.Free();
					Transaction1.Free();
					IBSQL1.Free();
				}
			}
			// When nothing was read, FUserInfo stays null and UserInfoCount reports 0.
			if (i > 0)
				Array.Resize(ref FUserInfo, i);
		}

		/// <summary>
		/// Internal method that returns the user info at the given index
		/// </summary>
		internal TUserInfo GetUserInfo(int Index)
		{
			// Any index at or past the end returns null instead of raising an error.
			if (((Index) <= ((((FUserInfo) == null) ? 0 : FUserInfo.Length) - 1))) {
				return FUserInfo[Index];
			} else {
				return null;
			}
		}



		/// <summary>
		/// Internal method that returns the number of fetched users
		/// </summary>
		internal int GetUserInfoCount()
		{
			if (FUserInfo != null) {
				return (((FUserInfo) == null) ? 0 : FUserInfo.Length) - 1 + 1;
			} else {
				return 0;
			}
		}

		/// <summary>
		/// set the default role
		/// </summary>
		/// <param name="Value">
		/// new default role
		/// </param>
		internal void SetDefaultRole([In] String Value)
		{
			FDefaultRole = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyDefaultRole;
		}

		/// <summary>
		/// set user name to assume on the server
		/// </summary>
		/// <param name="Value">
		/// new system user name
		/// </param>
		internal void SetSystemUserName([In] String Value)
		{
			FSystemUserName = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifySystemUserName;
		}

		/// <summary>
		/// set group name
		/// </summary>
		/// <param name="Value">
		/// new group name
		/// </param>
		internal void SetGroupName([In] String Value)
		{
			FGroupName = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyGroupName;
		}

		/// <summary>
		/// set the description
		/// </summary>
		/// <param name="Value">
		/// new user description
		/// </param>
		internal void SetDescription([In] String Value)
		{
			FDescription = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyDescription;
		}

		/// <summary>
		/// set the active user flag
		/// </summary>
		/// <param name="Value">
		/// new value
		/// </param>
		internal void SetActiveUser([In] bool Value)
		{
			FActiveUser = Value;
			FModifyParams = FModifyParams | TSecurityModifyParams.ModifyActiveUser;
		}

		/// <summary>
		/// raise an error when the user name can't be used as an identifier in sql
		/// </summary>
		internal void CheckSQLUserName()
		{
			// A null name passes without error, and so does an empty one. Otherwise only letters,
			// digits, '_' and '$' are allowed, because the name is placed into the SQL text
			// unquoted.
			if (((Object) FUserName) == null)
				return;
			foreach (char C in FUserName)
				if (!Char.IsLetterOrDigit(C) && C != '_' && C != '$')
					Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeUserNameExpected, new Object[]{null});
		}

		/// <summary>
		/// Clear the object params when the service has been loaded
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			// Setting properties while loading marks bits in the mask. This resets the mask and
			// also the name, ID and password fields.
			ClearParams();
		}

		/// <summary>
		/// Set the service start parameters for the current
		/// security action. Called just before the
		/// service is started.
		/// </summary>
		protected internal override void SetServiceStartOptions()
		{
			UInt16 Len;
			switch (FSecurityAction) {
				case TSecurityAction.ActionAddUser :
					Action = 4;
					// Only an added user name is checked for spaces. All three actions reject a
					// null or empty name.
					if (((Elrevia.Delphi.Units.System.Pos(" ", FUserName)) > 0))
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeUserNameExpected, new Object[]{null});
					Len = ((FUserName) == null) ? ((UInt16)(0)) : ((UInt16)(FUserName.Length));
					if (((Len) == 0))
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeUserNameExpected, new Object[]{null});
					// The first character of the start parameters holds the same code as Action.
					ServiceStartParams = "\u0004";
					// Add sends every field whether or not it was set, so fields never set go out
					// as empty strings or 0.
					ServiceStartAddParam(FUserName, 7);
					ServiceStartAddParam(FUserID, 5);
					ServiceStartAddParam(FGroupID, 6);
					ServiceStartAddParam(FPassword, 8);
					ServiceStartAddParam(FFirstName, 10);
					ServiceStartAddParam(FMiddleName, 11);
					ServiceStartAddParam(FLastName, 12);
					// SQlRole is sent for add and modify but not for delete.
					ServiceStartAddParam(FSQLRole, Elrevia.Vcl.Units.IBServices.SPBConstantValues[11]);
					break;
				case TSecurityAction.ActionDeleteUser :
					Action = 5;
					Len = ((FUserName) == null) ? ((UInt16)(0)) : ((UInt16)(FUserName.Length));
					if (((Len) == 0))
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeUserNameExpected, new Object[]{null});
					ServiceStartParams = "\u0005";
					ServiceStartAddParam(FUserName, 7);
					break;
				case TSecurityAction.ActionModifyUser :
					Action = 6;
					Len = ((FUserName) == null) ? ((UInt16)(0)) : ((UInt16)(FUserName.Length));
					if (((Len) == 0))
						Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeUserNameExpected, new Object[]{null});
					ServiceStartParams = "\u0006";
					ServiceStartAddParam(FUserName, 7);
					// Modify sends only the fields whose bit is set in the mask.
					if ((FModifyParams & TSecurityModifyParams.ModifyUserId) != 0)
						ServiceStartAddParam(FUserID, 5);
					if ((FModifyParams & TSecurityModifyParams.ModifyGroupId) != 0)
						ServiceStartAddParam(FGroupID, 6);
					if ((FModifyParams & TSecurityModifyParams.ModifyPassword) != 0)
						ServiceStartAddParam(FPassword, 8);
					if ((FModifyParams & TSecurityModifyParams.ModifyFirstName) != 0)
						ServiceStartAddParam(FFirstName, 10);
					if ((FModifyParams & TSecurityModifyParams.ModifyMiddleName) != 0)
						ServiceStartAddParam(FMiddleName, 11);
					if ((FModifyParams & TSecurityModifyParams.ModifyLastName) != 0)
						ServiceStartAddParam(FLastName, 12);
					ServiceStartAddParam(FSQLRole, Elrevia.Vcl.Units.IBServices.SPBConstantValues[11]);
					break;
			} //switch
			// The mask and the cleared fields are reset after every service action, so the next
			// ModifyUser starts with no fields marked. The SQL path in ModifyUser never reaches
			// here, so its bits stay set.
			ClearParams();
		}

		/// <summary>
		/// a helper to connect through a TIBDatabase and execute sql directly
		/// </summary>
		protected internal void ExecuteSQL(String SQL)
		{
			TIBDatabase Database1;
			TIBTransaction Transaction1;
			TIBSQL IBSQL1;
			TIBDatabaseInfo DBInfo;
			Database1 = new TIBDatabase(null);
			Transaction1 = new TIBTransaction(null);
			IBSQL1 = new TIBSQL(null);
			try {
				Database1.DefaultTransaction = Transaction1;
				Transaction1.DefaultDatabase = Database1;
				IBSQL1.Database = Database1;
				{
					TProtocol CurrentProtocol;
					CurrentProtocol = Protocol;
					if (CurrentProtocol == TProtocol.TCP)
						Database1.DatabaseName = Elrevia.Vcl.Units.SysUtils.Format("%s:%s", new Object[]{ServerName, UserDatabase});
					else if (CurrentProtocol == TProtocol.NamedPipe)
						Database1.DatabaseName = Elrevia.Vcl.Units.SysUtils.Format("\\\\%s\\%s", new Object[]{ServerName, UserDatabase});
					else if (CurrentProtocol == TProtocol.SPX)
						Database1.DatabaseName = Elrevia.Vcl.Units.SysUtils.Format("%s@%s", new Object[]{ServerName, UserDatabase});
					else if (CurrentProtocol == TProtocol.Local)
						Database1.DatabaseName = UserDatabase;
				}
				Database1.Params.Assign(Params);
				Database1.LoginPrompt = LoginPrompt;
				IBSQL1.SQL.Text = SQL;
				// All SQL in this class goes through this method, so every call needs UserDatabase
				// plus the server, protocol and Params settings.
				Database1.Connected = true;
				{
					DBInfo = new TIBDatabaseInfo(this);
					try {
						DBInfo.Database = Database1;
						// The check needs an open connection, so it runs after connecting and
						// before the transaction starts. Databases below ODS 11.2 raise an error,
						// so none of the SQL user commands run on them.
						if ((DBInfo.FullODS < 11.2))
							throw new EIBClientError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Units.IBXConst.SIB75feature, new Object[]{"This "}));
					} finally {
						DBInfo.Free();
					}
				}
				Transaction1.StartTransaction();
				IBSQL1.ExecQuery();
				Transaction1.Commit();
			} finally {
				Database1.Free();
				Transaction1.Free();
				IBSQL1.Free();
			}
		}

		public TIBSecurityService(Component AOwner) : base(AOwner)
		{
			// A new component starts with no fields marked for modify.
			FModifyParams = 0;
		}

		public override void Dispose()
		{
			// Disposed_ makes a second call do nothing, so the user objects are freed only once.
			if (!Disposed_)
			{
				int n;
				int i;

				n = (((FUserInfo) == null) ? 0 : FUserInfo.Length) - 1;
				for (i = 0; i <= n; i++)
					FUserInfo[i].Free();
				FUserInfo = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Display users
		/// </summary>
		public void DisplayUsers()
		{
			// When a user database is set, no service is started and the rows come straight from
			// RDB$USERS.
			if ((((Object) UserDatabase) == null || UserDatabase.Equals(""))) {
				SecurityAction = TSecurityAction.ActionDisplayUser;
				ServiceStartParams = "\u0007";
				InternalServiceStart();
			}
			FetchUserInfo();
		}

		/// <summary>
		/// Display a specific user
		/// </summary>
		/// <param name="UserName">
		/// user
		/// </param>
		public void DisplayUser(String UserName)
		{
			// With a user database set, UserName is not passed on, and FetchUserInfo loads every
			// row of RDB$USERS.
			if ((((Object) UserDatabase) == null || UserDatabase.Equals(""))) {
				SecurityAction = TSecurityAction.ActionDisplayUser;
				ServiceStartParams = "\u0007";
				ServiceStartAddParam(UserName, 7);
				InternalServiceStart();
			}
			FetchUserInfo();
		}

		/// <summary>
		/// Add a user
		/// </summary>
		public void AddUser()
		{
			if ((((Object) FUserDatabase) == null || FUserDatabase.Equals(""))) {
				SecurityAction = TSecurityAction.ActionAddUser;
				ServiceStart();
			} else {
				//Insert
				String SQL;
				CheckSQLUserName();
				// The password clause is always written, even when empty. String values are quoted
				// with QuotedStr, and UID and GID appear only when greater than 0. For example:
				// CREATE USER JOE SET PASSWORD 'pw' UID 5 ACTIVE.
				SQL = "CREATE USER " + FUserName + " SET PASSWORD " + Elrevia.Vcl.Units.SysUtils.QuotedStr(Password);
				if ((((Object) DefaultRole) != null && !DefaultRole.Equals("")))
					SQL = SQL + " DEFAULT ROLE " + Elrevia.Vcl.Units.SysUtils.QuotedStr(DefaultRole);
				if ((((Object) SystemUserName) != null && !SystemUserName.Equals("")))
					SQL = SQL + " SYSTEM USER NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(SystemUserName);
				if ((((Object) GroupName) != null && !GroupName.Equals("")))
					SQL = SQL + " GROUP NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(GroupName);
				if (((UserID) > 0))
					SQL = SQL + " UID " + Elrevia.Vcl.Units.SysUtils.IntToStr(UserID);
				if (((GroupID) > 0))
					SQL = SQL + " GID " + Elrevia.Vcl.Units.SysUtils.IntToStr(GroupID);
				if ((((Object) Description) != null && !Description.Equals("")))
					SQL = SQL + " DESCRIPTION " + Elrevia.Vcl.Units.SysUtils.QuotedStr(Description);
				if ((((Object) FirstName) != null && !FirstName.Equals("")))
					SQL = SQL + " FIRST NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(FirstName);
				if ((((Object) MiddleName) != null && !MiddleName.Equals("")))
					SQL = SQL + " MIDDLE NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(MiddleName);
				if ((((Object) LastName) != null && !LastName.Equals("")))
					SQL = SQL + " LAST NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(LastName);
				// ACTIVE or INACTIVE is always appended, so ActiveUser must hold the wanted state
				// before adding.
				if (ActiveUser)
					SQL = SQL + " ACTIVE";
				else
					SQL = SQL + " INACTIVE";
				ExecuteSQL(SQL);
			}
		}

		/// <summary>
		/// Delete a user
		/// </summary>
		public void DeleteUser()
		{
			if ((((Object) FUserDatabase) == null || FUserDatabase.Equals(""))) {
				SecurityAction = TSecurityAction.ActionDeleteUser;
				ServiceStart();
			} else {
				//Delete
				CheckSQLUserName();
				ExecuteSQL("DROP USER " + FUserName);
			}
		}

		/// <summary>
		/// modify a user
		/// </summary>
		public void ModifyUser()
		{
			if ((((Object) FUserDatabase) == null || FUserDatabase.Equals(""))) {
				SecurityAction = TSecurityAction.ActionModifyUser;
				ServiceStart();
			} else {
				//Modify
				String SQL;
				CheckSQLUserName();
				SQL = "ALTER USER " + FUserName + " SET";
				// Each marked field adds its value, or a NO clause when the value is empty or not
				// greater than 0. For example, GroupID set to 0 adds " NO GID".
				if ((FModifyParams & TSecurityModifyParams.ModifyPassword) != 0)
					SQL = SQL + " PASSWORD " + Elrevia.Vcl.Units.SysUtils.QuotedStr(Password);
				if ((FModifyParams & TSecurityModifyParams.ModifyDefaultRole) != 0) {
					if ((((Object) DefaultRole) != null && !DefaultRole.Equals("")))
						SQL = SQL + " DEFAULT ROLE " + Elrevia.Vcl.Units.SysUtils.QuotedStr(DefaultRole);
					else
						SQL = SQL + " NO DEFAULT ROLE";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifySystemUserName) != 0) {
					if ((((Object) SystemUserName) != null && !SystemUserName.Equals("")))
						SQL = SQL + " SYSTEM USER NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(SystemUserName);
					else
						SQL = SQL + " NO SYSTEM USER NAME";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyGroupName) != 0) {
					if ((((Object) GroupName) != null && !GroupName.Equals("")))
						SQL = SQL + " GROUP NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(GroupName);
					else
						SQL = SQL + " NO GROUP NAME";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyUserId) != 0) {
					if (((UserID) > 0))
						SQL = SQL + " UID " + Elrevia.Vcl.Units.SysUtils.IntToStr(UserID);
					else
						SQL = SQL + " NO UID";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyGroupId) != 0) {
					if (((GroupID) > 0))
						SQL = SQL + " GID " + Elrevia.Vcl.Units.SysUtils.IntToStr(GroupID);
					else
						SQL = SQL + " NO GID";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyDescription) != 0) {
					if ((((Object) Description) != null && !Description.Equals("")))
						SQL = SQL + " DESCRIPTION " + Elrevia.Vcl.Units.SysUtils.QuotedStr(Description);
					else
						SQL = SQL + " NO DESCRIPTION";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyFirstName) != 0) {
					if ((((Object) FirstName) != null && !FirstName.Equals("")))
						SQL = SQL + " FIRST NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(FirstName);
					else
						SQL = SQL + " NO FIRST NAME";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyMiddleName) != 0) {
					if ((((Object) MiddleName) != null && !MiddleName.Equals("")))
						SQL = SQL + " MIDDLE NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(MiddleName);
					else
						SQL = SQL + " NO MIDDLE NAME";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyLastName) != 0) {
					if ((((Object) LastName) != null && !LastName.Equals("")))
						SQL = SQL + " LAST NAME " + Elrevia.Vcl.Units.SysUtils.QuotedStr(LastName);
					else
						SQL = SQL + " NO LAST NAME";
				}
				if ((FModifyParams & TSecurityModifyParams.ModifyActiveUser) != 0) {
					if (ActiveUser)
						SQL = SQL + " ACTIVE";
					else
						SQL = SQL + " INACTIVE";
				}
				ExecuteSQL(SQL);
			}
		}

		/// <summary>
		/// Returns the TUserInfo object at the given index after the
		/// DisplayUsers method is called.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("UserInfo")]
		[Browsable(false)]
		public TUserInfo this[int Index] {
			get {
				return GetUserInfo(Index);
			}
		}

		/// <summary>
		/// Returns the number of user(s) found when the
		/// DisplayUsers method is called.
		/// </summary>
		[Browsable(false)]
		public int UserInfoCount {
			get {
				return GetUserInfoCount();
			}
		}

		/// <summary>
		/// Turn the database admin option on or off
		/// </summary>
		public void EnableEUA(bool Value)
		{
			// Runs through ExecuteSQL, so UserDatabase must be set and the database must pass the
			// ODS 11.2 check.
			if (Value) {
				ExecuteSQL("ALTER DATABASE ADD ADMIN OPTION");
			} else {
				ExecuteSQL("ALTER DATABASE DROP ADMIN OPTION");
			}
		}

		/// <summary>
		/// Set the database admin option inactive or active
		/// </summary>
		public void SuspendEUA(bool Value)
		{
			// True makes the admin option inactive and false makes it active.
			if (Value) {
				ExecuteSQL("ALTER DATABASE SET ADMIN OPTION INACTIVE");
			} else {
				ExecuteSQL("ALTER DATABASE SET ADMIN OPTION ACTIVE");
			}
		}

		/// <summary>
		/// utilitie TUserInfo array
		/// </summary>
		[Browsable(false)]
		public TUserInfo[] UserInfos {
			get {
				return FUserInfo;
			}
		}

		/// <summary>
		/// Load the SPB with the correct add, delete, modify user strings
		/// </summary>
		[Browsable(true), DefaultValue((short) 0)]
		public TSecurityAction SecurityAction {
			get {
				return FSecurityAction;
			}
			set {
				SetSecurityAction(value);
			}
		}

		/// <summary>
		/// Name of the role (if any) to assume when creating, deleting
		/// or modifying a user
		/// </summary>
		[Browsable(true)]
		public String SQlRole {
			get {
				return FSQLRole;
			}
			set {
				FSQLRole = value;
			}
		}

		/// <summary>
		/// User ID (user name) for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String UserName {
			get {
				return FUserName;
			}
			set {
				FUserName = value;
			}
		}

		/// <summary>
		/// User name to assume on the server
		/// </summary>
		[Browsable(true)]
		public String SystemUserName {
			get {
				return FSystemUserName;
			}
			[param: In]
			set {
				SetSystemUserName(value);
			}
		}

		/// <summary>
		/// User's first name for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String FirstName {
			get {
				return FFirstName;
			}
			set {
				SetFirstName(value);
			}
		}

		/// <summary>
		/// User's middle name for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String MiddleName {
			get {
				return FMiddleName;
			}
			set {
				SetMiddleName(value);
			}
		}

		/// <summary>
		/// User's last name for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String LastName {
			get {
				return FLastName;
			}
			set {
				SetLastName(value);
			}
		}

		/// <summary>
		/// User ID for Add, Delete, or Modify operations.
		/// </summary>
		[Browsable(true), DefaultValue(0)]
		public int UserID {
			get {
				return FUserID;
			}
			set {
				SetUserId(value);
			}
		}

		/// <summary>
		/// Group ID for Add, Delete, or Modify operations.
		/// </summary>
		[Browsable(true), DefaultValue(0)]
		public int GroupID {
			get {
				return FGroupID;
			}
			set {
				SetGroupId(value);
			}
		}

		/// <summary>
		/// User's group name for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String GroupName {
			get {
				return FGroupName;
			}
			[param: In]
			set {
				SetGroupName(value);
			}
		}

		/// <summary>
		/// User Password for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String Password {
			get {
				return FPassword;
			}
			set {
				SetPassword(value);
			}
		}

		/// <summary>
		/// User's default role for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String DefaultRole {
			get {
				return FDefaultRole;
			}
			[param: In]
			set {
				SetDefaultRole(value);
			}
		}

		/// <summary>
		/// User's description for Add, Delete, or Modify operations
		/// </summary>
		[Browsable(true)]
		public String Description {
			get {
				return FDescription;
			}
			[param: In]
			set {
				SetDescription(value);
			}
		}

		/// <summary>
		/// Database that holds the users; when empty the services API is used
		/// </summary>
		[Browsable(true)]
		public String UserDatabase {
			get {
				return FUserDatabase;
			}
			set {
				FUserDatabase = value;
			}
		}

		/// <summary>
		/// Property that controls the current Enable setting of a
		/// given user.
		/// </summary>
		[Browsable(true), DefaultValue((short) 0)]
		public bool ActiveUser {
			get {
				return FActiveUser;
			}
			[param: In]
			set {
				SetActiveUser(value);
			}
		}
		[CLSCompliant(false)][ComVisible(false)]
		public partial class SecurityServiceFactory
		 : TIBControlAndQueryService.ComponentClassInfo
		{
			public SecurityServiceFactory() : base()
			{
				FInstanceTypeHandle = typeof(TIBSecurityService).TypeHandle;
				FClassParent = TIBControlAndQueryService.ComponentClassInfo.Instance;
			}
			static SecurityServiceFactory()
			{
				factoryInstance = new TIBSecurityService.SecurityServiceFactory();
			}
			public override System.Object CreateInstance(Component AOwner)
			{
				System.Object instance = new TIBSecurityService(AOwner);
				return instance;
			}
		}
	}
}
