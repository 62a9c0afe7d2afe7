/*
 * Holds two client constants, IDRemoteUseStdErr and IDRemoteFixPort, and both flags are set to
 * true.
 */
namespace IdRemoteCMDClient.Units
{
    public sealed class IdRemoteCMDClient
    {
        #region Constants
        public const bool IDRemoteUseStdErr = true;
        public const bool IDRemoteFixPort = true;
        #endregion
    }		// class IdRemoteCMDClient

}		// namespace IdRemoteCMDClient.Units
