using System.Configuration.Provider;
using Xunit;

namespace Elrevia.Web.Tests
{
	[Collection("db")]
	public class RoleTests
	{
		[Fact]
		public void Roles_CreateAddQueryRemoveDelete()
		{
			var M = DatabaseFixture.Membership("RoleApp");
			foreach (string N in new[] { "kate", "karl" })
				M.CreateUser(N, "secret1", N + "@roles.org", "q", "a", true, null, out _);
			var R = DatabaseFixture.Roles("RoleApp");
			R.CreateRole("Admins");
			R.CreateRole("Editors");
			Assert.Throws<ProviderException>(() => R.CreateRole("admins"));
			Assert.True(R.RoleExists("Admins"));
			Assert.Equal(new[] { "Admins", "Editors" }, R.GetAllRoles());

			R.AddUsersToRoles(new[] { "kate", "karl" }, new[] { "Admins" });
			R.AddUsersToRoles(new[] { "kate" }, new[] { "Editors" });
			Assert.True(R.IsUserInRole("kate", "Editors"));
			Assert.False(R.IsUserInRole("karl", "Editors"));
			Assert.Equal(new[] { "Admins", "Editors" }, R.GetRolesForUser("kate"));
			Assert.Equal(new[] { "karl", "kate" }, R.GetUsersInRole("Admins"));
			Assert.Equal(new[] { "kate" }, R.FindUsersInRole("Admins", "kat%"));

			R.RemoveUsersFromRoles(new[] { "karl" }, new[] { "Admins" });
			Assert.False(R.IsUserInRole("karl", "Admins"));
			Assert.Throws<ProviderException>(() => R.DeleteRole("Editors", true));
			Assert.True(R.DeleteRole("Editors", false));
			Assert.False(R.RoleExists("Editors"));
		}

		[Fact]
		public void Roles_MissingRoleAndDuplicateMembershipAreErrors()
		{
			var M = DatabaseFixture.Membership("RoleErrApp");
			M.CreateUser("lena", "secret1", "lena@roles.org", "q", "a", true, null, out _);
			var R = DatabaseFixture.Roles("RoleErrApp");
			R.CreateRole("Staff");
			Assert.Throws<ProviderException>(() => R.GetUsersInRole("Nobody"));
			Assert.Throws<ProviderException>(() => R.AddUsersToRoles(new[] { "lena" }, new[] { "Nobody" }));
			R.AddUsersToRoles(new[] { "lena" }, new[] { "Staff" });
			Assert.Throws<ProviderException>(() => R.AddUsersToRoles(new[] { "lena" }, new[] { "Staff" }));
			Assert.Throws<ProviderException>(() => R.RemoveUsersFromRoles(new[] { "lena" }, new[] { "Nobody" }));
		}
	}
}
