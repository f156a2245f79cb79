namespace DalteMex.SmartProUSBDriver.FileOP
{
    // Summary:
    // Upgrade - file indexing and upgrade status messages between device.
    public enum SWUpgradeStatus
    {
        //! No upgrade task performing.
        SwUpgrade_NoAction = 0x00,
        //! Start the decompression of downloaded compressed upgrade files.
        SwUpgrade_StartDecompress,
        //! Decompressing in progress.
        SwUpgrade_Decompressing,
        //! Decompressing completed.
        SwUpgrade_DecompressComplete,
        //! Start the upgrading of decompressed upgrade files.
        SwUpgrade_StartUpgrade,
        //! Upgrading in progress.
        SwUpgrade_Upgrading,
        //! Upgrading completed.
        SwUpgrade_UpgradingComplete,
        //! Start the searching of the upgrade files directory to scan for existing upgrade files.
        SwUpgrade_FileIndexScan,
        //! Write the indexed upgrade files to the device's index file.
        SwUpgrade_FileIndexWrite,
        //! File indexing and index file writing completed.
        SwUpgrade_FileIndexComplete,
        //! Start the downloading of upgrade files as requested.
        SwUpgrade_StartDownload,
        //! Downloading in progress.
        SwUpgrade_Downloading,
        //! Downloading completed.
        SwUpgrade_DownloadComplete,
        //! Device reset during upgrade and is starting up
        SwUpgrade_Starting,
        //! An error occurred during decompression of downloaded upgrade files.
        SwUpgrade_DecompressError = 0x1000,
        //! An error occurred during upgrading of decompressed upgrade files.
        SwUpgrade_UpgradingError,
        //! An error occurred during the deletion of upgrade files.
        SwUpgrade_FileDeletingError,
        //! An error occurred during file indexing or storing of file index files.
        SwUpgrade_FileIndexError,
        //! An error occurred during the downloading of upgrade files.
        SwUpgrade_DownloadError,
    }
}
