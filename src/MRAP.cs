/*
 * Turns a BLE scan response into an MRAP frame by reading its manufacturer-specific advertisement
 * data. Parse checks a two-byte company ID and a frame-type byte, then hands the bytes after those
 * three to the matching frame subclass, along with the scan's timestamp. Any input it cannot
 * classify yields a plain MRAPFrame of type RSV stamped with the current local time.
 */
using System;
using System.Linq;
using SelvelorBLELibrary;
using static IxlaDex.MRAPConstants;

namespace IxlaDex
{
    public class MRAP
    {
        #region types
        /// <summary>
        /// Values of the third manufacturer-data byte; Parse decodes only UID and DAT.
        /// </summary>
        public enum MRAPFrameType : byte
        {
            UID = 1,
            TLM = 2,
            DAT = 3,
            EID = 4,
            RSV = 255
        }

        public enum TagType : byte
        {
            Unknown = 0,
            Motion = 1,
            Life = 2,
            Pendant = 3,
            LEDProx = 4,
            ClimateSensor = 5,
            STEMMotorCtrl = 6,
            SmartGrowSwitch = 7,
            SmartSensorProbe = 8,
            SmartFuelGauge = 9,
            GARDTagV2 = 10,
            EnvironmentSensor = 11,
            AssetTagSigFox = 12,
            PeopleCounter = 13,
            SmartMoistureProbe = 14,
            SensorBuoy = 15,
            DoorMonitor = 16,
            LeakDetector = 17,
            EnvironmentSensorDualBand = 18,
            SmartSensorProbeDualBand = 19,
            MaskSnorkel = 20,
            AirQualitySensor = 21,
            StemponicsControllerDualBand = 249,
            GenericTagRouter = 250,
            MetroTracker = 251,
            CellularTagRouter = 252,
            HandHeldNode = 253,
            Node = 254,
        }

        #endregion types

        public static MRAPFrame Parse(GapScanResponse gapScanResponse)
        {
            MRAPFrame frame = new MRAPFrame();
            byte[] data = gapScanResponse[GapScanResponse.GAP_ADTYPES.MANUFACTURER_SPECIFIC];
            // Stays 0 when fewer than two bytes are present, which then fails the company check
            // below.
            UInt16 companyID = 0x00;
            if (data.Length >= 2)
            {
                // Read in the platform's byte order; on a little-endian host the bytes 0x0D 0x00
                // give 13.
                companyID = BitConverter.ToUInt16(data, 0);
            }
            
            if (companyID != 13 || data.Length < 3)
            {
                return frame;
            }
            MRAPFrameType type = (MRAPFrameType)data[2];
            //manufacturer data for MRAP frame type starts at position 3

            switch (type)
            {
                // Needs more than 3 + 8 + 6 = 17 bytes, so the subclass can read the tag-type byte
                // at offset 14 of the remainder. Shorter UID payloads fall through to the RSV
                // frame, as do TLM, EID and unknown types.
                case MRAPFrameType.UID when data.Length > 3 + MRAP_FRAME_UID_GUID_LEN + BLE_MAC_LEN:
                    frame = new MRAPFrameUID(data.Skip(3).ToArray(), gapScanResponse.Timestamp);
                    break;
                case MRAPFrameType.DAT:
                    // DAT has no length guard here, so short payloads are left to the subclass.
                    frame = new MRAPFrameDAT(data.Skip(3).ToArray(), gapScanResponse.Timestamp);
                    break;
            }
            return frame;
        }
    }
}
