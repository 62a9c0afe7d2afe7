namespace IdRemoteCMDServer.Units
{
    /// <summary>
    /// Empty sealed class; nothing here is shared with the command client's constants.
    /// </summary>
    public sealed class IdRemoteCMDServer
    {
    }		// class IdRemoteCMDServer

}		// namespace IdRemoteCMDServer.Units
