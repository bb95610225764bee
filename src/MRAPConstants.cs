/*
 * Byte lengths for MRAP frame fields. The UID frame's 22 equals the 3-byte prefix plus 8 GUID, 6
 * MAC, 1 tag-type and 4 tag-data bytes.
 */
namespace IxlaDex
{
    public static class MRAPConstants
    {
        public const byte MRAP_FRAME_UID_LEN = 31;
        public const byte MRAP_FRAME_DAT_LEN = 31;

        public const byte MRAP_FRAME_UID_MFG_DATA_LEN = 22;
        public const byte MRAP_FRAME_DAT_MFG_DATA_LEN = 21;

        public const int BLE_MAC_LEN = 6;
        public const int MRAP_FRAME_DAT_DEVICE_DAT_LEN = 17;
        public const int MRAP_FRAME_UID_GUID_LEN = 8;
        public const int MRAP_FRAME_UID_TAG_DATA_LEN = 4;
    }
}
