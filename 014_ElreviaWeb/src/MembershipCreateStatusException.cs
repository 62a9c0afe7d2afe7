// The exception ValidateUserParams throws to carry a MembershipCreateStatus to its own catch.
using System;
using System.Web.Security;

namespace Elrevia.Web
{
	public partial class MembershipCreateStatusException : Exception
	{
		public readonly MembershipCreateStatus Status;

		public MembershipCreateStatusException(MembershipCreateStatus AStatus)
			: base(AStatus.ToString())
		{
			Status = AStatus;
		}
	}
}
