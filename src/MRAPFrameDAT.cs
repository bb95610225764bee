/*
 * A DAT frame keeps a MAC and a sensor-data block as byte arrays keyed by field. They are filled
 * either from a payload that Parse has stripped of its 3-byte prefix, or as zeroed arrays when
 * building a frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static IxlaDex.MRAP;

namespace IxlaDex
{
    public class MRAPFrameDAT : MRAPFrame
    {
        readonly Dictionary<DATFields, Byte[]> _fields = new Dictionary<DATFields, Byte[]>();
        #region types

        public enum DATFields : byte
        {
            MAC = 0x01,
            SENSOR_DATA = 0x02,
        }

        #endregion types

        #region Constructors

        /// <summary>
        /// Offsets 0-5 are the MAC and 6-22 the sensor data. A shorter payload yields shorter
        /// arrays rather than an exception.
        /// </summary>
        public MRAPFrameDAT(Byte[] data, DateTime timeStamp) :base(MRAPFrameType.DAT, timeStamp)
        {
            _fields.Add(DATFields.MAC, data.Take(MRAPConstants.BLE_MAC_LEN).ToArray());
            // Sensor data is the device data after the MAC, as long as the blank frame allocates.
            _fields.Add(DATFields.SENSOR_DATA, data.Skip(MRAPConstants.BLE_MAC_LEN).Take(MRAPConstants.MRAP_FRAME_DAT_DEVICE_DAT_LEN).ToArray());
        }

        public MRAPFrameDAT(DateTime timeStamp) : base(MRAPFrameType.DAT, timeStamp)
        {
            _fields.Add(DATFields.MAC, new Byte[MRAPConstants.BLE_MAC_LEN]);
            _fields.Add(DATFields.SENSOR_DATA, new Byte[MRAPConstants.MRAP_FRAME_DAT_DEVICE_DAT_LEN]);
        }
        #endregion Constructors

        /// <summary>
        /// Both fields exist from construction, so reads of either defined field succeed. The
        /// setter replaces the array without checking its length.
        /// </summary>
        public Byte[] this[DATFields field]
        {
            get
            {
                return _fields[field];
            }
            set
            {
                _fields[field] = value;
            }
        }

    }
}
