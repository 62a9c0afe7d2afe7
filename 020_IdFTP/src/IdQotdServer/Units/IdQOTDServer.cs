namespace IdQotdServer.Units
{
    /// <summary>
    /// Empty sealed class; it only reserves this unit's name for the server.
    /// </summary>
    public sealed class IdQotdServer
    {
    }		// class IdQotdServer

}		// namespace IdQotdServer.Units
