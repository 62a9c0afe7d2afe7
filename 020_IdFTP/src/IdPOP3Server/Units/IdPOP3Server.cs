/*
 * Holds POP3 server constants: implicit TLS off by default, and the "+OK" and "-ERR" reply status
 * indicators.
 */
namespace IdPOP3Server.Units
{
    public sealed class IdPOP3Server
    {
        #region Constants
        public const bool DEF_POP3_IMPLICIT_TLS = false;
        public const string OK = "+OK";
        public const string ERR = "-ERR";
        #endregion
    }		// class IdPOP3Server

}		// namespace IdPOP3Server.Units
