// Replacement of the Indy unit IdGlobal: the string tests the protocol units call.
namespace IdGlobal.Units
{
	public static partial class IdGlobal
	{
		/// <summary>True when AString is not empty and holds only the digits 0-9.</summary>
		public static bool IsNumeric(string AString)
		{
			if (string.IsNullOrEmpty(AString)) return false;
			foreach (char C in AString)
				if (C < '0' || C > '9') return false;
			return true;
		}
	}
}

namespace IdPOP3
{
	/// <summary>How the POP3 client logs in (Indy unit IdPOP3).</summary>
	public enum TIdPOP3AuthenticationType { atUserPass, atAPOP, atSASL }
}
