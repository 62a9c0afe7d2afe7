namespace IdQOTDUDP.Units
{
    /// <summary>
    /// Empty sealed class kept so the UDP quote client unit has a type.
    /// </summary>
    public sealed class IdQOTDUDP
    {
    }		// class IdQOTDUDP

}		// namespace IdQOTDUDP.Units
