/*
 * Holds a single server constant, the RSH_FORCEPORTSINRANGE flag, which is set to true.
 */
namespace IdRSHServer.Units
{
    public sealed class IdRSHServer
    {
        #region Constants
        public const bool RSH_FORCEPORTSINRANGE = true;
        #endregion
    }		// class IdRSHServer

}		// namespace IdRSHServer.Units
