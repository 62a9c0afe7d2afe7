namespace TruCheckRemote
{
    /// <summary>
    /// Values of SystemSettings.uccMode (an int there): how UCC/EAN application identifiers are
    /// checked. 0 checks none.
    /// </summary>
    public enum UccMode
    {
        uccNone = 0
    }
}
