/*
 * Holds POP3 client defaults: implicit TLS is off, and authentication uses user name and password.
 */
namespace IdPOP3.Units
{
    public sealed class IdPOP3
    {
        #region Constants
        public const bool DEF_POP3USE_IMPLICIT_TLS = false;
        public const TIdPOP3AuthenticationType DEF_ATYPE = TIdPOP3AuthenticationType.atUserPass;
        #endregion
    }		// class IdPOP3

}		// namespace IdPOP3.Units
