namespace IdQotd.Units
{
    /// <summary>
    /// Empty sealed class; the namespace keeps this unit's name for the quote client.
    /// </summary>
    public sealed class IdQotd
    {
    }		// class IdQotd

}		// namespace IdQotd.Units
