// Stand-in for the BLE library's scan response class: it splits raw advertising data into its AD
// structures and keeps the time the response was received.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelvelorBLELibrary
{
    public class GapScanResponse
    {
        readonly Dictionary<GAP_ADTYPES, Byte[]> _structures = new Dictionary<GAP_ADTYPES, Byte[]>();
        readonly DateTime _timeStamp;

        #region types

        public enum GAP_ADTYPES : byte
        {
            MANUFACTURER_SPECIFIC = 0xFF,
        }

        #endregion types

        #region Properties

        public DateTime Timestamp
        {
            get
            {
                return _timeStamp;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Each AD structure is a length byte, the AD type byte, then length - 1 data bytes; a zero
        /// length ends the data.
        /// </summary>
        public GapScanResponse(Byte[] advertisingData, DateTime timestamp)
        {
            _timeStamp = timestamp;
            for (int i = 0; i < advertisingData.Length && advertisingData[i] != 0; i += advertisingData[i] + 1)
            {
                _structures[(GAP_ADTYPES)advertisingData[i + 1]] = advertisingData.Skip(i + 2).Take(advertisingData[i] - 1).ToArray();
            }
        }

        #endregion Constructors

        /// <summary>
        /// The data bytes of that AD structure, or an empty array where the response has none.
        /// </summary>
        public Byte[] this[GAP_ADTYPES adType]
        {
            get
            {
                return _structures.TryGetValue(adType, out Byte[] data) ? data : new Byte[0];
            }
        }
    }
}
