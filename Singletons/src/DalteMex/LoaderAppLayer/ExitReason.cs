namespace DalteMex.LoaderAppLayer
{
    /// <summary>
    /// Why the device application last exited, as it writes it into the settings file.
    /// </summary>
    public enum ExitReason
    {
        NONE,
        OLD_FIRMWARE,
        OLD_FIRMWARE_SILENT,
        OLD_APP,
        OLD_APP_SILENT
    }
}
