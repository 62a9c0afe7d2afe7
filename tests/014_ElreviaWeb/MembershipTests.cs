using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Linq;
using System.Web.Security;
using Elrevia.Web.Security;
using Npgsql;
using Xunit;

namespace Elrevia.Web.Tests
{
	[Collection("db")]
	public class MembershipTests
	{
		static MembershipUser Create(AdoMembershipProvider P, string Name, string Email, out MembershipCreateStatus Status)
		{
			return P.CreateUser(Name, "secret1", Email, "colour?", "Blue", true, null, out Status);
		}

		[Fact]
		public void CreateUser_ThenValidateRightAndWrongPassword()
		{
			var P = DatabaseFixture.Membership("CreateApp");
			var U = Create(P, "alice", "alice@example.org", out var Status);
			Assert.Equal(MembershipCreateStatus.Success, Status);
			Assert.Equal("alice", U.UserName);
			Assert.IsType<Guid>(U.ProviderUserKey);
			Assert.True(P.ValidateUser("alice", "secret1"));
			Assert.False(P.ValidateUser("alice", "wrong1"));
			Assert.False(P.ValidateUser("nobody", "secret1"));
		}

		[Fact]
		public void CreateUser_RejectsDuplicateNameDuplicateEmailAndMissingEmail()
		{
			var P = DatabaseFixture.Membership("DupApp");
			Create(P, "bob", "bob@example.org", out var Status);
			Assert.Equal(MembershipCreateStatus.Success, Status);
			Assert.Null(Create(P, "bob", "bob2@example.org", out Status));
			Assert.Equal(MembershipCreateStatus.DuplicateUserName, Status);
			Assert.Null(Create(P, "bobby", "BOB@example.org", out Status));
			Assert.Equal(MembershipCreateStatus.DuplicateEmail, Status);
			Assert.Null(Create(P, "bobbie", "", out Status));
			Assert.Equal(MembershipCreateStatus.InvalidEmail, Status);
		}

		[Fact]
		public void CreateAndUpdateUser_WithoutEmail()
		{
			var P = DatabaseFixture.Membership("NoEmailApp", UniqueEmail: false);
			var U = Create(P, "sam", null, out var Status);
			Assert.Equal(MembershipCreateStatus.Success, Status);
			Assert.Null(P.GetUser("sam", false).Email);
			U.Comment = "no mail";
			P.UpdateUser(U);
			Assert.Equal("no mail", P.GetUser("sam", false).Comment);
		}

		[Fact]
		public void CreateUser_RejectsAKeyThatAnotherUserHolds()
		{
			var P = DatabaseFixture.Membership("KeyApp");
			var U = Create(P, "lena", "lena@example.org", out var Status);
			Assert.Null(P.CreateUser("lars", "secret1", "lars@example.org", "colour?", "Blue", true, U.ProviderUserKey, out Status));
			Assert.Equal(MembershipCreateStatus.DuplicateProviderUserKey, Status);
		}

		[Fact]
		public void CreateUser_StoresNameAndEmailTrimmed()
		{
			var P = DatabaseFixture.Membership("TrimApp");
			var U = Create(P, "  judy ", " judy@example.org ", out var Status);
			Assert.Equal(MembershipCreateStatus.Success, Status);
			Assert.Equal("judy", U.UserName);
			Assert.Equal("judy@example.org", P.GetUser("judy", false).Email);
			Assert.Equal("judy", P.GetUserNameByEmail("judy@example.org"));
		}

		[Fact]
		public void ChangePassword_AndQuestionAndAnswer()
		{
			var P = DatabaseFixture.Membership("ChangeApp");
			Create(P, "carol", "carol@example.org", out _);
			Assert.False(P.ChangePassword("carol", "wrong1", "newpass"));
			Assert.True(P.ChangePassword("carol", "secret1", "newpass"));
			Assert.True(P.ValidateUser("carol", "newpass"));
			Assert.False(P.ValidateUser("carol", "secret1"));
			Assert.True(P.ChangePasswordQuestionAndAnswer("carol", "newpass", "pet?", "Rex"));
			Assert.Equal("pet?", P.GetUser("carol", false).PasswordQuestion);
		}

		[Fact]
		public void ResetPassword_NeedsTheRightAnswer()
		{
			var P = DatabaseFixture.Membership("ResetApp");
			Create(P, "dave", "dave@example.org", out _);
			Assert.Throws<MembershipPasswordException>(() => P.ResetPassword("dave", "Red"));
			string NewPassword = P.ResetPassword("dave", "blue");
			Assert.True(P.ValidateUser("dave", NewPassword));
		}

		[Fact]
		public void GetPassword_ReturnsClearPasswordForTheRightAnswer()
		{
			var P = DatabaseFixture.Membership("ClearApp", "Clear", true);
			Create(P, "erin", "erin@example.org", out _);
			Assert.Equal("secret1", P.GetPassword("erin", "Blue"));
			Assert.Throws<MembershipPasswordException>(() => P.GetPassword("erin", "Green"));
		}

		[Fact]
		public void GetPassword_WithoutQuestionAndAnswer()
		{
			var P = DatabaseFixture.Membership("NoAnswerApp", "Clear", true, false);
			Create(P, "ruth", "ruth@example.org", out _);
			Assert.Equal("secret1", P.GetPassword("ruth", null));
		}

		[Fact]
		public void WrongPasswords_LockOut_UntilUnlock()
		{
			var P = DatabaseFixture.Membership("LockApp");
			Create(P, "frank", "frank@example.org", out _);
			for (int I = 0; I < 3; I++)
				Assert.False(P.ValidateUser("frank", "wrong1"));
			Assert.True(P.GetUser("frank", false).IsLockedOut);
			Assert.False(P.ValidateUser("frank", "secret1"));
			Assert.True(P.UnlockUser("frank"));
			Assert.True(P.ValidateUser("frank", "secret1"));
		}

		[Fact]
		public void UpdateUser_GetUser_DeleteUser()
		{
			var P = DatabaseFixture.Membership("UpdateApp");
			var U = Create(P, "grace", "grace@example.org", out _);
			U.Email = "grace@example.net";
			U.Comment = "moved";
			P.UpdateUser(U);
			var Read = P.GetUser(U.ProviderUserKey, false);
			Assert.Equal("grace", Read.UserName);
			Assert.Equal("grace@example.net", Read.Email);
			Assert.Equal("moved", Read.Comment);
			Assert.Equal("grace", P.GetUserNameByEmail("GRACE@example.net"));
			Assert.True(P.DeleteUser("grace", true));
			Assert.Null(P.GetUser("grace", false));
			Assert.False(P.DeleteUser("grace", true));
		}

		[Fact]
		public void DeleteProfiles_PassesOverAnUnknownUser()
		{
			Create(DatabaseFixture.Membership("ProfileApp"), "olga", "olga@example.org", out _);
			DatabaseFixture.Execute("INSERT INTO aspnet_Profile SELECT UserId, 'n', 'v', '', now() FROM aspnet_Users WHERE LoweredUserName = 'olga'");
			var Cnn = ConnectionHelper.GetConnection(ConfigurationManager.ConnectionStrings["AspNetAdo"], true);
			try
			{
				var Cmd = CommandHelper.CreateProcedure("Profile_DeleteProfiles", Cnn.Connection);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", "ProfileApp");
				CommandHelper.AddInputParam(Cmd, "@UserNames", "nobody,olga");
				Assert.Equal(1, CommandHelper.ExecuteScalar(Cmd));
			}
			finally { Cnn.Close(); }
		}

		[Fact]
		public void FindState_PerUserScope_ReturnsOnlyTheAskedPage()
		{
			var P = DatabaseFixture.Membership("StateApp");
			foreach (string N in new[] { "pia", "per", "pol" })
				Create(P, N, N + "@state.org", out _);
			DatabaseFixture.Execute("INSERT INTO aspnet_Paths SELECT ApplicationId, md5('StateApp')::uuid, '~/a.aspx', '~/a.aspx' FROM aspnet_Applications WHERE LoweredApplicationName = 'stateapp';"
				+ "INSERT INTO aspnet_PersonalizationPerUser SELECT md5(u.UserName)::uuid, md5('StateApp')::uuid, u.UserId, '\\x01', now() FROM aspnet_Users u, aspnet_Applications a"
				+ " WHERE u.ApplicationId = a.ApplicationId AND a.LoweredApplicationName = 'stateapp'");
			var Cnn = ConnectionHelper.GetConnection(ConfigurationManager.ConnectionStrings["AspNetAdo"], true);
			try
			{
				var Cmd = CommandHelper.CreateProcedure("PersonalizationAdministration_FindState", Cnn.Connection);
				CommandHelper.AddInputParam(Cmd, "@AllUsersScope", false);
				CommandHelper.AddInputParam(Cmd, "@ApplicationName", "StateApp");
				CommandHelper.AddInputParam(Cmd, "@PageIndex", 1);
				CommandHelper.AddInputParam(Cmd, "@PageSize", 2);
				var Ret = CommandHelper.AddReturnParam(CommandHelper.Meta.Instance, Cmd);
				var R = CommandHelper.ExecuteReader(CommandHelper.Meta.Instance, Cmd);
				Assert.True(R.Read());
				Assert.Equal("pol", R.GetString(3));
				Assert.False(R.Read());
				Assert.Equal(3, CommandHelper.GetReturnValue(Ret));
			}
			finally { Cnn.Close(); }
		}

		[Fact]
		public void FindUsers_GetAllUsersPaged_UsersOnline()
		{
			var P = DatabaseFixture.Membership("FindApp");
			foreach (string N in new[] { "hank", "hanna", "ivan" })
				Create(P, N, N + "@find.org", out _);
			Assert.Equal(new[] { "hank", "hanna" }, P.FindUsersByName("han%", 0, 10, out int Total).Cast<MembershipUser>().Select(U => U.UserName));
			Assert.Equal(2, Total);
			Assert.Equal(new[] { "ivan" }, P.FindUsersByEmail("IVAN@%", 0, 10, out Total).Cast<MembershipUser>().Select(U => U.UserName));
			Assert.Equal(new[] { "ivan" }, P.GetAllUsers(1, 2, out Total).Cast<MembershipUser>().Select(U => U.UserName));
			Assert.Equal(3, Total);
			Assert.Equal(3, P.GetNumberOfUsersOnline());
		}

		[Fact]
		public void CacheConnectionFalse_KeepsNoSecondConnectionOpen()
		{
			var S = ConfigurationManager.ConnectionStrings["AspNetAdo"];
			var H = ConnectionHelper.GetConnection(new ConnectionStringSettings("NoCache", S.ConnectionString + ";Pooling=false;Application Name=nocache;cacheConnection=false", S.ProviderName), true);
			try
			{
				using (var Cmd = new NpgsqlCommand("SELECT count(*) FROM pg_stat_activity WHERE application_name = 'nocache'", (NpgsqlConnection)H.Connection))
					Assert.Equal(1L, Cmd.ExecuteScalar());
			}
			finally { H.Close(); }
		}

		[Fact]
		public void SchemaVersionCheck_RejectsAnIncompatibleDatabase()
		{
			DatabaseFixture.Execute("UPDATE aspnet_SchemaVersions SET CompatibleSchemaVersion = '2' WHERE Feature = 'membership'");
			try
			{
				var P = DatabaseFixture.Membership("SchemaApp");
				Assert.Throws<ProviderException>(() => P.ValidateUser("anyone", "secret1"));
			}
			finally
			{
				DatabaseFixture.Execute("UPDATE aspnet_SchemaVersions SET CompatibleSchemaVersion = '1' WHERE Feature = 'membership'");
			}
		}
	}
}
