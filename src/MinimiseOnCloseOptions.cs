namespace DordaNia.iContact.WinClient
{
    /// <summary>
    /// What the close button does: close the program, ask, or minimise it to the tray. Stored
    /// by name in the MinimiseOnClose setting.
    /// </summary>
    public enum MinimiseOnCloseOptions
    {
        No,
        Ask,
        Yes
    }
}
