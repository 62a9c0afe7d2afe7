namespace IdRSH.Units
{
    /// <summary>
    /// Empty sealed class; client defaults come from the remote command client constants.
    /// </summary>
    public sealed class IdRSH
    {
    }		// class IdRSH

}		// namespace IdRSH.Units
