using System;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using DalteMex.Utilities;

namespace DalteMex.SmartProUSBDriver
{
    // Summary:
    // Control messages exchanged with the device.
    public enum CtrlMessageType
    {
        //!< Invalid primary message type.
        UNKNOWNCTLMSG = 0x00,
        //!< Primary message for initiating connection to the device.
        CONNECT_TO_USB = 0x01,
        //!< Primary message for initiating the disconnection from the device.
        DISCONNECT_FROM_USB = 0x02,
        //!< This message is sent by the client upon receiving a data message from the server.
        DEVICE_DATA_LOCAL_ACK = 0x03
    }

    // Summary:
    // Data messages exchanged with the device.
    public enum DataMessageType
    {
        //! Keeps the USB port awake by sending this message periodically.
        KEEP_DEVICE_ALIVE = 100,
        //! Resets the device remotely using this message that will result in the equivalent of a 'power cycle'.
        DEVICE_RESET,
        //!< Requests the device to perform a reboot. A reboot differs from a device reset that it performs a complete shutdown of part of itself or whole device and reinitialises itself.
        DEVICE_REBOOT,
        //!< Requests the device to start the decompressing of downloaded upgrade files.
        DEVICE_START_DECOMPRESSFILES,
        //!< Requests the device to start the deletion of files as per upgrade file list sent.
        DEVICE_START_DELETEFILES,
        //!< Requests the device to commence the upgrading of decompressed upgrade files.
        DEVICE_START_SWUPGRADE,
        //!< Sends upgrade file list for the device to perform the requested upgrade tasks.
        SEND_UPGFILELIST,
        //!< Requests the device for the upgrade file info of a file.
        REQUEST_DEVFILE_INFO,
        //!< Reply containing the upgrade file info requested.
        REQUEST_DEVFILE_INFO_REPLY,
        //!< Sends the upgrade file info to the device.
        SEND_SERVERFILE_INFO,
        //!< Writes an upgrade file header sent to the device.
        FILE_HEADER_WRITE,
        //!< Writes an upgrade file block sent to the device.
        FILE_BLOCK_WRITE,
        //!< Requests an upgrade file block from the device.
        FILE_BLOCK_READ,
        //!< The reply containing the upgrade file block requested.
        FILE_BLOCK_READ_REPLY,
        //!< Requests an upgrade header and deletes the upgrade file from device. 
        FILE_HEADER_READ_AND_DELETE,
        //!< A reply containing the upgrade file header requested.
        FILE_HEADER_READ_AND_DELETE_REPLY,
        //!< Requests an upgrade header.
        FILE_HEADER_READ,
        //!< A reply containing the upgrade file header requested.
        FILE_HEADER_READ_REPLY,
        //!< Requests the upgrade status.
        REQUEST_SWUPG_STATUS,
        //!< A reply containing the software upgrade status.
        SWUPG_STATUS_REPLY,
        //!< Requests the number of contract tokens the device holds.
        REQUEST_TOKEN_COUNT,
        //!< A reply containing the number of contract tokens the device holds.
        TOKEN_COUNT_REPLY,
        //!< Instructs the device to add a set of tokens.
        REQUEST_ADD_TOKENS,
        //!< A reply containing the result of the add tokens request.
        ADD_TOKENS_REPLY,
        //!< Check whether the device has any available Historic logs.
        REQUEST_HISTORICLOGS_AVAILABLE,
        //!< A reply containing the result whether the device has any available Historic logs.
        HISTORICLOGS_AVAILABLE_REPLY,
        //!< Instructs the device to remove the existing tokens and set the received number of tokens in the device.
        REQUEST_SET_TOKENS,
        //!< A reply containing the result of the set number of tokens request.
        SET_TOKENS_REPLY,
        //!< Requests the device to start the searching of the upgrade files directory to scan for existing upgrade files.
        DEVICE_START_FILEINDEX_SCAN,
        //!< Requests the number of upgrade files in the device.
        GET_EXISTING_UPGRADEFILE_COUNT,
        //!< A reply containing the number of upgrade files present in the device.
        EXISTING_UPGRADEFILE_COUNT_REPLY,
        //! Request the device to go into busy state.
        DEVICE_SET_BUSY,
        //!< Reply wether the device state is changed to busy.
        DEVICE_SET_BUSY_REPLY,
        //!< Request for the device containing the saved licences.
        REQUEST_LICENCE_DB,
        //!< Reply containing the device contained licences.
        REQUEST_LICENCE_DB_REPLY,
        //!< Indicates the server's licence service has obtained the device's licences. This enables the device to check against.
        SYNC_LICENCE_DB,
        //!< A reply to indicate the licences were receieved by the device.
        SYNC_LICENCE_DB_REPLY,
        //!< Sent licence registration is complete.
        REGISTRATION_COMPLETE,
        //!< Request for a device to check if a file exists.
        CHECK_FILE_EXISTS,
        //!< A reply containing if a file exists in the device.
        CHECK_FILE_EXISTS_REPLY,
        //!< Request for a device Authentication.
        REQUEST_AUTHENTICATION,
        //!< A reply containing the authentication result.
        REQUEST_AUTHENTICATION_REPLY,
        //!< Gets the raw licence DB from the SNTP32 and passes it to the server where it gets decoded.
        USB_LM_REQUEST_LICENCE_RAW_DB,
        //!< A reply with the raw licence DB.
        USB_LM_REQUEST_LICENCE_RAW_DB_REPLY,
        //!< Passes an already decoded licence DB to the device.
        USB_LM_REQUEST_LICENCE_PLAIN_DB,
        //!< Reply whether the transmission of already decoded licence DB is successful.
        USB_LM_REQUEST_LICENCE_PLAIN_DB_REPLY,
        //!< Instruct the server notification to NEED LICENCE CHECK or LICENCE CHECK COMPLETE.
        USB_LM_SERVER_OPERATION,
        //!< Reply whether the instruction transmission was successful.
        USB_LM_SERVER_OPERATION_REPLY,
        //!< Instruct the server to recovery licence.
        USB_LM_SERVER_RECOVERY,
        //!< Reply whether the instruction transmission was successful.
        USB_LM_SERVER_RECOVERY_REPLY,
        //!< Request the state of the device licence service state machine.
        USB_LM_DEVICE_STATE,
        //!< Reply containing the state of the device licence service state machine.
        USB_LM_DEVICE_STATE_REPLY,
        //!< Request for the Idle State of the device.
        GET_IDLE_STATE,
        //!< Reply containing all the different status of the Idle State. /see IDLEREQUEST_STATES.
        GET_IDLE_STATE_REPLY,
        //!< Request for the SRTC status.
        GET_SRTC_STATUS,
        //!< Reply containing the status of the SRTC.
        GET_SRTC_STATUS_REPLY,
        //!< Request SRTC Update.
        SET_SRTC_UPDATE,
        //!< Reply whether the SRTC update request is successful or not.
        SET_SRTC_UPDATE_REPLY,
        //!< Takes the screenshot.
        TAKE_SCREENSHOT,
        //!< Request for a device to check if a file is unlocked.
        CHECK_FILE_UNLOCKED,
        //!< A reply containing if a file is unlocked in the device.
        CHECK_FILE_UNLOCKED_REPLY,
        //!< Checks whether the device has any encrypted logs available.
        REQUEST_ENCRYPTEDLOGS_AVAILABLE,
        //!< Reply containing whether the device has any encrypted logs available.
        ENCRYPTEDLOGS_AVAILABLE_REPLY,
        //!< Deletes the file.
        DELETE_FILE,
        //!< Reply containing the status whether the file deletion was successful.
        DELETE_FILE_REPLY,
    }

    // Summary:
    // Errors returned after Device Handler API calls.
    public enum CommErrorCode
    {
        //! The operation returned successfully.
        COMMS_SUCCESS = 32768,
        //! Successfully connected to the device.
        COMMS_CONNECT_TO_DEVICE_SUCCESS = 32784,
        //! Successfully disconnected from the device.
        COMMS_DISCONNECT_SUCCESS = 32785,
        //! Returned by server when requesting for device info of the file in device.
        COMMS_REQUEST_DEVFILE_INFO_SUCCESS = 32800,
        //! Returned by server when performed the action to send server file info successfully.
        COMMS_SEND_SERVERFILE_INFO_SUCCESS = 32801,
        //! Indicates successful operations in server for upgrade file header write to device.
        COMMS_FILE_HEADER_WRITE_SUCCESS = 32802,
        //! Indicates successful operations in server for upgrade file block write to device.
        COMMS_FILE_BLOCK_WRITE_SUCCESS = 32803,
        //! Returned by server when send the upgrade file block from device successfully.
        COMMS_FILE_BLOCK_READ_SUCCESS = 32804,
        //! Returned by server when send the upgrade file header read and delete successfully.
        COMMS_FILE_HEADER_READ_AND_DELETE_SUCCESS = 32805,
        //! Returned by server when send the upgrade file header read successfully.
        COMMS_FILE_HEADER_READ_SUCCESS = 32806,
        //! Returned by server when requesting for the upgrade status successfully.
        COMMS_REQUEST_SWUPG_STATUS_SUCCESS = 32807,
        //! Returned by server when requesting whether the device have historcil logs.
        COMMS_REQUEST_HISTORICLOGS_AVAILABLE_SUCCESS = 32808,
        //! Indicates successful retrieval of token count from device.
        COMMS_TOKEN_COUNT_SUCCESS = 32809,
        //! Returned by server when sent add tokens request to device successfully.
        COMMS_ADD_TOKENS_SUCCESS = 32810,
        //! Returned by server when sent set tokens request to device successfully.
        COMMS_SET_TOKENS_SUCCESS = 32811,
        //! Returned by server when sent device start index scan request to device successfully.
        COMMS_START_FILEINDEX_SCAN_SUCCESS = 32812,
        //! Returned by server when sent licence database to database successfully.
        COMMS_SYNC_LICENCE_DB_SUCCESS = 32813,
        //! Returned by server when sent check file exists request successfully to device.
        COMMS_CHECK_FILE_EXISTS_SUCCESS = 32814,
        //! Returned by server when sent device authentication request successfully.
        COMMS_REQUEST_AUTHENTICATION_SUCCESS = 32815,
        //! Returned by server when instructed to obtain the device's licences successfully.
        COMMS_USB_LM_REQUEST_LICENCE_RAW_DB_SUCCESS = 32816,
        //! Returned by server when passing the licence to the device successfully.
        COMMS_USB_LM_REQUEST_LICENCE_PLAIN_DB_SUCCESS = 32817,
        //! Returned when operation server licence method requested successfully.
        COMMS_USB_LM_SERVER_OPERATION_SUCCESS = 32818,
        //! Returned when processing device recovery licence method requested successfully.
        COMMS_USB_LM_SERVER_RECOVERY_SUCCESS = 32819,
        //! Returned by server when sent device licence db request to SNTPDiag32 successfully.
        COMMS_USB_LM_DEVICE_STATE_SUCCESS = 32820,
        //! Returned by server when sent check file unlocked request successfully to device.
        COMMS_CHECK_FILE_UNLOCKED_SUCCESS = 32821,
        //! Returned by server when requesting whether the device have encrypted logs.
        COMMS_REQUEST_ENCRYPTEDLOGS_AVAILABLE_SUCCESS = 32822,
        //! Returned by server when sent file delete request successfully to device.
        COMMS_DELETE_FILE_SUCCESS = 32823,

        //! COMMS USB SuccessAck Code
        //! Returned by device in answer to a request for the information of a file.
        COMMS_REQUEST_DEVFILE_INFO_REPLY = 32832,
        //! Returned by device when upgrade file block data is read.
        COMMS_FILE_BLOCK_READ_REPLY = 32833,
        //! Returned by device when upgrade file block data is read and deleted from its drive.
        COMMS_FILE_HEADER_READ_AND_DELETE_REPLY = 32834,
        //! Returned by device when upgrade file header is read.
        COMMS_FILE_HEADER_READ_REPLY = 32835,
        //! Returned by device in answer to the request for the software upgrade status.
        COMMS_SWUPG_STATUS_REPLY = 32836,
        //! Returned by device in answer to the request whether historic logs are available.
        COMMS_HISTORICLOG_REPLY = 32837,
        //! Returned by device when the number of contract tokens are read from the device.
        COMMS_TOKEN_COUNT_REPLY = 32838,
        //! Returned by device when the result of the request to add tokens are read from the device.
        COMMS_ADD_TOKENS_REPLY = 32839,
        //! Returned by device when the result of the request to set tokens are read from the device.
        COMMS_SET_TOKENS_REPLY = 32840,
        //! Returned by device when the number of upgrade files are read from the device.
        COMMS_EXISTING_UPGRADEFILES_REPLY = 32841,
        //! Returned by the device in answer to a request for a licences.
        COMMS_LICENCE_REQUEST_REPLY = 32848,
        //! Returned by device if licences were sent successfully.
        COMMS_LICENCE_SYNC_REPLY = 32849,
        //! Returned by device in answer to the request if the file exists in its drive.
        COMMS_FILE_EXISTS_REPLY = 32850,
        //! Returned by the devices in answer of a requested for a device authentication.
        COMMS_AUTHENTICATION_REPLY = 32851,
        //! Returned by device when raw licence db is sent to SNTPD32.
        COMMS_USB_LM_REQUEST_LICENCE_RAW_DB_REPLY = 32852,
        //! Returned by device when passed the licence to the device successfully and pass back the licence status.
        COMMS_USB_LM_REQUEST_LICENCE_PLAIN_DB_REPLY = 32853,
        //! Returned by device when sent the notification to NEED LICENCE CHECK or LICENCE CHECK COMPLETE passed back successfully.
        COMMS_USB_LM_SERVER_OPERATION_REPLY = 32854,
        //! Returned by device when reported the licence status back after licence recovery action is processed successfully.
        COMMS_USB_LM_SERVER_RECOVERY_REPLY = 32855,
        //! Returned by device when able to retrieve the state of the device licence service state machine.
        COMMS_USB_LM_DEVICE_STATE_REPLY = 32856,
        //! Returned by device containing the state of the device.
        COMMS_GET_IDLE_STATE_REPLY = 32857,
        //! Returned by device when SRTC Update request is success.
        COMMS_SET_SRTC_UPDATE_REPLY = 32858,
        //! Returned by device in answer to the request if the file is unlocked in its drive.
        COMMS_FILE_UNLOCKED_REPLY = 32859,
        //! Returned by device when the status of the SRTC is conveyed to device.
        COMMS_SRTC_STATE_REPLY = 32860,
        //! Returned by device when read encrypted log from SNTP32 successfully.
        COMMS_ENCRYPTEDLOG_REPLY = 32861,
        //! Returned by device when file delete process is successful.
        COMMS_DELETE_FILE_REPLY = 32862,

        // COMMS USB PositiveAck Code
        //! Returned by device when the upgrade file info is sent successfully.
        COMMS_SEND_SERVERFILE_INFO_ACK = 32864,
        //! Indicates successful operations in device for upgrade file header write from server.
        COMMS_FILE_HEADER_WRITE_ACK = 32865,
        //! Indicates successful operations in device for upgrade file block write from server.
        COMMS_FILE_BLOCK_WRITE_ACK = 32866,
        //! Returned by device when sent the device reset request successfully.
        COMMS_DEVICE_RESET_ACK = 32867,
        //! Returned by device when sent the device reboot request successfully.
        COMMS_DEVICE_REBOOT_ACK = 32868,
        //! Returned by device when the upgrade file list is sent successfully.
        COMMS_SEND_UPGFILELIST_ACK = 32869,
        //! Returned by device when sent the device start decompression request successfully.
        COMMS_DEVICE_START_DECOMPRESSFILES_ACK = 32870,
        //! Returned by device when sent the device start software upgrade request successfully.
        COMMS_DEVICE_START_SWUPGRADE_ACK = 32871,
        //! Returned by device when take screenshot request is made
        COMMS_TAKE_SCREENSHOT_ACK = 32872,
        //! Indicates USB COMMS success codes:

        //! Returned by device when sent device alive request successfully.
        COMMS_KEEP_DEVICE_ALIVE_SUCCESS = 32880,
        //! Returned by device when sent the device reset request successfully.
        COMMS_DEVICE_RESET_SUCCESS,
        //! Returned by device when sent the device reboot request successfully.
        COMMS_DEVICE_REBOOT_SUCCESS,
        //! Returned by device when sent the upgrade file list successfully.
        COMMS_SEND_UPGFILELIST_SUCCESS,
        //! Returned by device when sent the device start decompression request successfully.
        COMMS_DEVICE_START_DECOMPRESSFILES_SUCCESS,
        //! Returned by device when sent the device start software upgrade request successfully.
        COMMS_DEVICE_START_SWUPGRADE_SUCCESS,
        //! Returned by device when sent request to set the device to busy and wait successfully.
        COMMS_DEVICE_SET_BUSY_SUCCESS,
        //! indicates USB COMMS error codes:
        //!< indicates Error in starting the USB comms remote channel thread.
        COMMS_CHANNELTHREADFAILURE = 0x1010,
        //! indicates USB comms message queue is full.
        COMMS_MESSAGEQ_FULL = 0x2010,
        //!< indicates receipt of unexpected message from device using serial interface.
        COMMS_UNSOLICITED_MESSAGE,
        //!< indicates the USB port is already connected.
        COMMS_USBALREADYCONNECTED,
        //!< indicates the USB port is not connected.
        COMMS_NOT_CONNECTED,
        //!< Returned if a received message with an invalid message type.
        COMMS_UNEXPECTED_MESSAGE,
        //!< Returned if a received message has a Reply Type that is not understood
        COMMS_UNKNOWN_CONTROL_REPLY_MESSAGE,
        //!< Returned if a received message is incorrect.
        COMMS_INCORRECT_CONTROL_MESSAGE,
        //!< Returned if the replied primary message type is not the same as the received repliying message type,
        COMMS_UNPROCESSED_CTRL_MESSAGE,
        //!< Returned if the client fails to make a connection to the device successfully.
        COMMS_CONNECT_TO_DEVICE_FAILURE,
        //!< Returned if the client fails to make a disconnection from the device successfully.
        COMMS_DISCONNECT_FROM_DEVICE_FAILURE,
        //!< Returned if a received message of type is not expected.
        COMMS_INCORRECT_MESSAGE,
        //!< Returned if received a command while waiting for a reply.
        COMMS_WAITING_FOR_PREVIOUS_REPLY,
        //!< Returned if a received message is a positive/negative acknowledgement code but client do not understand it.
        COMMS_UNKNOWN_DATAMSG_LOCAL_ACK_CODE,
        //!< Returned if a received message received is not a valid data message.
        COMMS_BAD_DATA_MESSAGE,
        //!< Returned if received a control reply while waiting data message.
        COMMS_UNEXPECTED_CONTROL_REPLY,
        //!< Returned if received a data message while waiting for control reply.
        COMMS_UNEXPECTED_DATA_REPLY,
        //!< Returned if received a data message that is not recognized by the client.
        COMMS_UNKNOWN_DATA_MESSAGE_RECEIVED,
        //!< Returned if received a upgrade file block or file header message from device and fails to write the file to drive.
        COMMS_FILE_WRITE_ERROR,
        //!< Returned if received a general message from device and fails the CRC check on a message.
        COMMS_MSG_CRC_ERROR,
        //!< Returned if received a general message from device and fails to read the message.
        COMMS_GENERAL_ACK_MSG_READ_ERROR,

        //!< Returned if fails to read a upgrade file from drive.
        COMMS_DWLD_FILE_ERROR = 0x2050,
        //!< Returned if fails to read the content of an upgrade file block from device.
        COMMS_DWLD_FILEBLK_DESERIALISATION_ERROR,
        //!< Returned if fails to read the content of an upgrade file header from device.
        COMMS_DWLD_FILEHEADER_DESERIALISATION_ERROR,
        //!< Returned if fails to check whether the upgrade file can be read from drive.
        COMMS_DWLD_FILE_SETUP_ERROR,
        //!< Returned if failed to open the file to read from drive.
        COMMS_UPLD_FILE_ERROR,
        //!< Returned if fails to serialise the upgrade file block sent from device.
        COMMS_UPLD_FILEBLK_SERIALISATION_ERROR,
        //!< Returned if fails to read the upgrade file block to send to device .
        COMMS_UPLD_FILEBLK_ERROR,
        //!< Returned if fails to read the upgrade file header to send to device .
        COMMS_UPLD_FILEHEADER_ERROR,
        //!< Returned if fails to serialise the upgrade file header sent from device.
        COMMS_UPLD_FILEHEADER_SERIALISATION_ERROR,
        //!< Returned if fails to serialise the upgrade file list sent from device.
        COMMS_UPGFILELIST_SERIALISATION_ERROR,
        //!< Returned if fails to read the correct upgrade file header or block from the drive.
        COMMS_LOCAL_FILE_HEADER_ERROR = 0x2070,
        //!< Returned if fails to read the correct upgrade file block from the drive.
        COMMS_LOCAL_FILE_BLOCK_ERROR,
        //!< Returned if fails to start the decompression thread in SNTPDiag32.
        COMMS_START_DECOMPRESSING_THREAD_ERROR,
        //!< Returned if fails to start the command to perform upgrade.
        COMMS_START_UPGCOMMAND_ERROR,

        // Licensing Manager
        //!< Returned if the device USB District Data has not changed.
        COMMS_LICENCE_SYNC_ERROR = 0x2080,
        //!< Returned if SNTPD32 does contain the requested devices symbolic address.
        COMMS_LICENCE_REQUEST_ERROR,
        //!< Returned if the device recovery licence request had failed.
        COMMS_LICENCE_RECOVERY_ERROR,
        //!< Returned if the request of the device status had failed.
        COMMS_LICENCE_STATUS_ERROR,
        //!< Returned if the device fails to decode the licences.
        COMMS_LICENCE_REQUEST_PLAIN_ERROR = 0x2085,
        //!< Returned when SRTC Request Failed.
        COMMS_SRTC_REQUEST_FAILED,
        //!< Returned when SRTC Request Successful.
        COMMS_SRTC_REQUEST_SUCCESS,

        //!< The usb device has not been assigned.
        COMMS_USBDEVICE_NOTASSIGNED = 0x4010,

        // Summary:
        // Device Errors

        //!< indicates error while consuming messages from the queues that could result in a dropped message.
        DEVICE_CONN_ERROR = 0xA000,
        //!< indicates error in accessing the communication channel.
        DEVICE_IO_CHANNEL_NOTEXIST,
        //!< indicates unknown message received.
        UNPROCESSED_CTRL_MESSAGE,
        //!< indicates receipt of incorrect data packet from device using usb interface.
        INCORRECT_MESSAGE,
        //!< indicates receipt of wrong control message from device using usb interface.
        BAD_CONTROL_MESSAGE,
        //!< indicates receipt of wrong data packet from device using usb interface.
        BAD_DATA_MESSAGE,
        //!< indicates receipt of data message while expecting for control reply from device using usb interface.
        WAITING_FOR_PREVIOUS_REPLY,
        //!< indicates no usb cable connected to the USB port.
        DEVICE_NOTCONNECTED,
        //!< indicates received message but the local connection has already timeout.
        RX_TIMEOUT_OCCURED,
        //!< indicates the response from Server has timeout.
        COMMS_WAITINGACK_TIMEOUT,

        //!< indicates receipt of unreadable message from device using usb interface.
        GENERAL_ACK_MSG_READ_ERROR = 0xA010,
        //!< indicates failure in file upload and download in handling remote data from device using usb interface.
        FILE_WRITE_ERROR,
        //!< indicates receipt of invalid CRC message in general ack from device using usb interface.
        MSG_CRC_ERROR,
        //!< indicates receipt of drop messages from device using usb interface.
        UNEXPECTED_MSG_RECEIVED_ERROR,
        //!< indicates failure in file download task while handling remote data from device using usb interface.
        DWLD_FILE_ERROR,
        //!< indicates failure in upgrade file block deserialisation from device using usb interface.
        DWLD_FILEBLK_DESERIALISATION_ERROR,
        //!< indicates failure in upgrade file header deserialisation from device using usb interface.
        DWLD_FILEHEADER_DESERIALISATION_ERROR,
        //!< indicates failure in file setup to start the file download from device using usb interface.
        DWLD_FILE_SETUP_ERROR,
        //!< indicates failure in file setup to start the file upload from device using usb interface.
        UPLD_FILE_ERROR,
        //!< indicates failure in block data of upgrade file serialisation to device using usb interface.
        UPLD_FILEBLK_SERIALISATION_ERROR,
        //!< indicates failure in upload block data of upgrade file from server to device using usb interface.
        UPLD_FILEBLK_ERROR = 0xA020,
        //!< indicates failure in upload header data of upgrade file from server to device using usb interface.
        UPLD_FILEHEADER_ERROR,
        //!< indicates failure in serialising upgrade file header data from server to device using usb interface.
        UPLD_FILEHEADER_SERIALISATION_ERROR,
        //!< indicates failure in serialising upgrade file list data from server to device using usb interface.
        UPGFILELIST_SERIALISATION_ERROR,
        //!< indicates failure in starting the decompression task in SNTPDiag32 from device using usb interface.
        START_DECOMPRESSING_THREAD_ERROR,
        //!< indicates failure in starting the upgrade task in SNTPDiag32 from device using usb interface.
        START_UPGCOMMAND_ERROR,
        //!< indicates failure in device attempt to start its file index from device using usb interface.
        DEVICE_START_FILEINDEX_SCAN_ERROR,
    }
}
