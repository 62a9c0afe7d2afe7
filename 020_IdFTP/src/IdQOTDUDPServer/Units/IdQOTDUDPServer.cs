namespace IdQOTDUDPServer.Units
{
    /// <summary>
    /// Empty sealed class kept so the UDP quote server unit has a type.
    /// </summary>
    public sealed class IdQOTDUDPServer
    {
    }		// class IdQOTDUDPServer

}		// namespace IdQOTDUDPServer.Units
