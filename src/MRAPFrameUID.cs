/*
 * A UID frame splits a prefix-stripped payload into GUID, MAC, a tag-type byte and tag data,
 * stored as byte arrays keyed by field. Alternatively it starts with zeroed arrays of the standard
 * sizes for a given tag type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static IxlaDex.MRAP;

namespace IxlaDex
{
    public class MRAPFrameUID : MRAPFrame
    {
        #region Properties

        /// <summary>
        /// Held apart from the field table; it is the single byte between the MAC and the tag data.
        /// </summary>
        public TagType TagType { get; private set; }
        readonly Dictionary<UIDFields, Byte[]> _fields = new Dictionary<UIDFields, Byte[]>();
        #endregion Properties

        #region types

        public enum UIDFields : byte
        {
            GUID = 0x01,
            MAC = 0x02,
            TAG_DATA = 0x03,
        }

        #endregion types

        #region Constructors
        /// <summary>
        /// Layout: bytes 0-7 GUID, 8-13 MAC, 14 tag type, 15-18 tag data. When called from Parse,
        /// data has at least 15 bytes, so data[14] exists, but tag data may come back shorter than
        /// 4 bytes.
        /// </summary>
        public MRAPFrameUID(Byte[] data, DateTime timeStamp) : base(MRAPFrameType.UID, timeStamp)
        {
            _fields.Add(UIDFields.GUID, data.Take(MRAPConstants.MRAP_FRAME_UID_GUID_LEN).ToArray());
            _fields.Add(UIDFields.MAC, data.Skip(MRAPConstants.MRAP_FRAME_UID_GUID_LEN).Take(MRAPConstants.BLE_MAC_LEN).ToArray());
            TagType = (TagType)data[14];
            _fields.Add(UIDFields.TAG_DATA, data.Skip(15).Take(MRAPConstants.MRAP_FRAME_UID_TAG_DATA_LEN).ToArray());
            
        }

        public MRAPFrameUID(TagType tagType, DateTime timeStamp) : base(MRAPFrameType.UID, timeStamp)
        {
            this.TagType = tagType;
            _fields.Add(UIDFields.GUID, new Byte[MRAPConstants.MRAP_FRAME_UID_GUID_LEN]);
            _fields.Add(UIDFields.MAC, new Byte[MRAPConstants.BLE_MAC_LEN]);
            _fields.Add(UIDFields.TAG_DATA, new Byte[MRAPConstants.MRAP_FRAME_UID_TAG_DATA_LEN]);
        }
        #endregion Constructors

        /// <summary>
        /// The setter replaces the array as given, with no size check.
        /// </summary>
        public Byte[] this[UIDFields field]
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
