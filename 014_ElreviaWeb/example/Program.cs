// Example host: runs each job of the membership and role providers that App.config configures.
using System;
using System.Linq;
using System.Web.Security;

static class Program
{
	static void Show(string Job, Func<object> Action)
	{
		object Result;
		try { Result = Action(); }
		catch (Exception E) { Result = E.GetType().Name + ": " + E.Message; }
		if (Result is string[] Names) Result = "[" + string.Join(", ", Names) + "]";
		Console.WriteLine(Job + ": " + Result);
	}

	static string Users(MembershipUserCollection C, int Total)
	{
		return "[" + string.Join(", ", C.Cast<MembershipUser>().Select(U => U.UserName)) + "] of " + Total;
	}

	static int Main()
	{
		MembershipProvider M = Membership.Provider;
		RoleProvider R = Roles.Provider;
		MembershipCreateStatus S;
		Console.WriteLine("Membership: " + M.Name + " (" + M.PasswordFormat + ", " + Membership.HashAlgorithmType + "), roles: " + R.Name);

		Show("create alice", () => { M.CreateUser("alice", "secret1", "alice@example.org", "Colour?", "Blue", true, null, out S); return S; });
		Show("create bob", () => { M.CreateUser("bob", "secret2", "bob@example.org", "Pet?", "Rex", true, null, out S); return S; });
		Show("create alice again", () => { M.CreateUser("alice", "secret1", "alice2@example.org", "Q?", "A", true, null, out S); return S; });
		Show("create carol without e-mail", () => { M.CreateUser("carol", "secret3", "", "Q?", "A", true, null, out S); return S; });
		Show("validate alice/secret1", () => M.ValidateUser("alice", "secret1"));
		Show("validate alice/wrong", () => M.ValidateUser("alice", "wrong"));
		Show("change password of alice", () => M.ChangePassword("alice", "secret1", "secret9"));
		Show("change question and answer of alice", () => M.ChangePasswordQuestionAndAnswer("alice", "secret9", "City?", "Paris"));
		Show("reset password of alice, wrong answer", () => M.ResetPassword("alice", "Blue"));
		Show("reset password of alice", () => { string P = M.ResetPassword("alice", "Paris"); return P + " (validates: " + M.ValidateUser("alice", P) + ")"; });
		MembershipProvider C = Membership.Providers["AdoMembershipClear"];
		Show("create dave (clear passwords)", () => { C.CreateUser("dave", "secret4", "dave@example.org", "Car?", "Ford", true, null, out S); return S; });
		Show("get password of dave", () => C.GetPassword("dave", "Ford"));
		for (int I = 1; I <= 3; I++)
			Show("validate bob/wrong #" + I, () => M.ValidateUser("bob", "wrong"));
		Show("bob locked out", () => M.GetUser("bob", false).IsLockedOut);
		Show("unlock bob", () => M.UnlockUser("bob") && !M.GetUser("bob", false).IsLockedOut);
		Show("update e-mail of bob", () => { var U = M.GetUser("bob", false); U.Email = "bob@example.net"; M.UpdateUser(U); return M.GetUser(U.ProviderUserKey, false).Email; });
		Show("user name by e-mail bob@example.net", () => M.GetUserNameByEmail("bob@example.net"));
		Show("find users by name a%", () => Users(M.FindUsersByName("a%", 0, 10, out int T), T));
		Show("find users by e-mail %example.net", () => Users(M.FindUsersByEmail("%example.net", 0, 10, out int T), T));
		Show("all users, page 1 of size 1", () => Users(M.GetAllUsers(1, 1, out int T), T));
		Show("users online", () => M.GetNumberOfUsersOnline());

		Show("create role Admins", () => { R.CreateRole("Admins"); return R.RoleExists("Admins"); });
		Show("create role Editors", () => { R.CreateRole("Editors"); return R.GetAllRoles(); });
		Show("create role admins again", () => { R.CreateRole("admins"); return true; });
		Show("add alice, bob to Admins; alice to Editors", () => { R.AddUsersToRoles(new[] { "alice", "bob" }, new[] { "Admins" }); R.AddUsersToRoles(new[] { "alice" }, new[] { "Editors" }); return true; });
		Show("is bob in Editors", () => R.IsUserInRole("bob", "Editors"));
		Show("roles of alice", () => R.GetRolesForUser("alice"));
		Show("users in Admins", () => R.GetUsersInRole("Admins"));
		Show("users in Admins like b%", () => R.FindUsersInRole("Admins", "b%"));
		Show("users in role Nobody", () => R.GetUsersInRole("Nobody"));
		Show("remove bob from Admins", () => { R.RemoveUsersFromRoles(new[] { "bob" }, new[] { "Admins" }); return R.GetUsersInRole("Admins"); });
		Show("delete populated role Editors", () => R.DeleteRole("Editors", true));
		Show("delete role Editors anyway", () => R.DeleteRole("Editors", false));
		Show("delete user bob", () => M.DeleteUser("bob", true));
		Show("get user bob", () => M.GetUser("bob", false) == null ? "none" : "still there");
		return 0;
	}
}
