using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using Elrevia.Web.Security;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elrevia.Web.Tests
{
	/// <summary>Loads sql/schema.sql (fresh, empty tables) into the configured PostgreSQL database once per run.</summary>
	public class DatabaseFixture
	{
		public DatabaseFixture()
		{
			Execute(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DatabaseFixture).Assembly.Location), "sql", "schema.sql")));
		}

		public static void Execute(string Sql)
		{
			using (var Cnn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["AspNetAdo"].ConnectionString))
			{
				Cnn.Open();
				using (var Cmd = new NpgsqlCommand(Sql, Cnn))
					Cmd.ExecuteNonQuery();
			}
		}

		/// <summary>A membership provider initialised as ASP.NET does from a &lt;providers&gt; entry.</summary>
		public static AdoMembershipProvider Membership(string Application, string Format = "Hashed", bool Retrieval = false, bool QuestionAndAnswer = true, bool UniqueEmail = true)
		{
			var P = new AdoMembershipProvider();
			P.Initialize("AdoMembership", new NameValueCollection
			{
				{ "connectionStringName", "AspNetAdo" }, { "applicationName", Application },
				{ "passwordFormat", Format }, { "enablePasswordRetrieval", Retrieval.ToString() },
				{ "enablePasswordReset", "true" }, { "requiresQuestionAndAnswer", QuestionAndAnswer.ToString() }, { "requiresUniqueEmail", UniqueEmail.ToString() },
				{ "maxInvalidPasswordAttempts", "3" }, { "passwordAttemptWindow", "10" },
				{ "minRequiredPasswordLength", "6" }, { "minRequiredNonalphanumericCharacters", "0" },
			});
			return P;
		}

		public static AdoRoleProvider Roles(string Application)
		{
			var P = new AdoRoleProvider();
			P.Initialize("AdoRoles", new NameValueCollection { { "connectionStringName", "AspNetAdo" }, { "applicationName", Application } });
			return P;
		}
	}

	[CollectionDefinition("db")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
