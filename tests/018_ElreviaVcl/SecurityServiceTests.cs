using System;
using System.Linq;
using Elrevia.Vcl;
using Xunit;

namespace Tests018
{
	[Collection("Firebird")]
	public class SecurityServiceTests
	{
		static TIBSecurityService NewService()
		{
			TIBSecurityService S = new TIBSecurityService(null);
			S.ServerName = FirebirdFixture.Server;
			S.Protocol = TProtocol.TCP;
			S.Params.Add("user_name=" + FirebirdFixture.User);
			S.Params.Add("password=" + FirebirdFixture.Password);
			S.LoginPrompt = false;
			S.Active = true;
			return S;
		}

		/// <summary>An action runs on the server after it starts; the next one waits for it.</summary>
		static void Wait(TIBSecurityService S)
		{
			while (S.IsServiceRunning)
				System.Threading.Thread.Sleep(10);
		}

		static TUserInfo Find(TIBSecurityService S, string Name)
		{
			S.DisplayUsers();
			return Enumerable.Range(0, S.UserInfoCount).Select(i => S[i]).FirstOrDefault(u => u.UserName == Name);
		}

		[Fact]
		public void AddModifyDisplayAndDeleteUser()
		{
			string Name = "IBXTEST" + (DateTime.Now.Ticks % 100000).ToString();
			TIBSecurityService S = NewService();
			try
			{
				S.UserName = Name;
				S.Password = "secret";
				S.FirstName = "First";
				S.AddUser();
				Wait(S);
				Assert.Equal("First", Find(S, Name).FirstName);

				S.UserName = Name;
				S.LastName = "Last";
				S.ModifyUser();
				Wait(S);
				TUserInfo U = Find(S, Name);
				Assert.Equal("Last", U.LastName);
				Assert.Equal("First", U.FirstName);

				S.UserName = Name;
				S.DeleteUser();
				Wait(S);
				Assert.Null(Find(S, Name));
			}
			finally
			{
				S.Active = false;
				S.Free();
			}
		}

		/// <summary>Firebird knows no embedded user administration: the EUA statement fails on the server.</summary>
		[Fact]
		public void EnableEUAFailsOnFirebird()
		{
			TIBSecurityService S = NewService();
			try
			{
				S.UserDatabase = FirebirdFixture.DatabaseName.Substring(FirebirdFixture.DatabaseName.IndexOf(':') + 1);
				EIBInterBaseError E = Assert.Throws<EIBInterBaseError>(() => S.EnableEUA(true));
				Assert.True(E.SQLCode < 0);
			}
			finally
			{
				S.Active = false;
				S.Free();
			}
		}
	}
}
