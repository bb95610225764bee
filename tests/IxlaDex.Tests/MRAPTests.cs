/*
 * Feeds hand-built advertising payloads through GapScanResponse and MRAP.Parse with one fixed
 * timestamp, asserting the frame kind, the timestamp and each field's bytes; malformed or
 * unrelated payloads must give RSV, and directly built frames start zero-filled.
 */
using System;
using SelvelorBLELibrary;
using Xunit;
using static IxlaDex.MRAP;

namespace IxlaDex.Tests
{
    public class MRAPTests
    {
        static readonly DateTime _timeStamp = new DateTime(2026, 12, 13, 10, 0, 0);

        static MRAPFrame Parse(string hex)
        {
            return MRAP.Parse(new GapScanResponse(Convert.FromHexString(hex), _timeStamp));
        }

        [Fact]
        public void ParsesUIDFrame()
        {
            // The first AD structure has type 01, not FF; the second has length 0x17 = 23, so FF
            // plus 22 data bytes, from which GUID, MAC and TAG_DATA are expected.
            MRAPFrameUID frame = Assert.IsType<MRAPFrameUID>(Parse("02010617FF0D00010102030405060708A1A2A3A4A5A60511223344"));

            Assert.Equal(MRAPFrameType.UID, frame.FrameType);
            Assert.Equal(_timeStamp, frame.Timestamp);
            Assert.Equal(TagType.ClimateSensor, frame.TagType);
            Assert.Equal(Convert.FromHexString("0102030405060708"), frame[MRAPFrameUID.UIDFields.GUID]);
            Assert.Equal(Convert.FromHexString("A1A2A3A4A5A6"), frame[MRAPFrameUID.UIDFields.MAC]);
            Assert.Equal(Convert.FromHexString("11223344"), frame[MRAPFrameUID.UIDFields.TAG_DATA]);
        }

        [Fact]
        public void ParsesDATFrame()
        {
            // Length 0x1C = 28 gives FF plus 27 data bytes; the final EE lands in neither expected
            // field.
            MRAPFrameDAT frame = Assert.IsType<MRAPFrameDAT>(Parse("1CFF0D0003B1B2B3B4B5B6101112131415161718191A1B1C1D1E1F20EE"));

            Assert.Equal(MRAPFrameType.DAT, frame.FrameType);
            Assert.Equal(_timeStamp, frame.Timestamp);
            Assert.Equal(Convert.FromHexString("B1B2B3B4B5B6"), frame[MRAPFrameDAT.DATFields.MAC]);
            Assert.Equal(Convert.FromHexString("101112131415161718191A1B1C1D1E1F20"), frame[MRAPFrameDAT.DATFields.SENSOR_DATA]);
        }

        /// <summary>
        /// Compared with the UID payload, these change the first data byte, cut the data short,
        /// drop the TAG_DATA tail, or carry no FF structure at all.
        /// </summary>
        [Theory]
        [InlineData("17FF0E00010102030405060708A1A2A3A4A5A60511223344")]
        [InlineData("03FF0D00")]
        [InlineData("12FF0D00010102030405060708A1A2A3A4A5A6")]
        [InlineData("05FF0D000201")]
        [InlineData("020106")]
        public void OtherResponsesGiveRSVFrame(string hex)
        {
            Assert.Equal(MRAPFrameType.RSV, Parse(hex).FrameType);
        }

        [Fact]
        public void BlankFramesStartZeroFilledAndTakeFields()
        {
            MRAPFrameUID uid = new MRAPFrameUID(TagType.Node, _timeStamp);
            MRAPFrameDAT dat = new MRAPFrameDAT(_timeStamp);

            Assert.Equal(new Byte[8], uid[MRAPFrameUID.UIDFields.GUID]);
            Assert.Equal(new Byte[6], uid[MRAPFrameUID.UIDFields.MAC]);
            Assert.Equal(new Byte[4], uid[MRAPFrameUID.UIDFields.TAG_DATA]);
            Assert.Equal(new Byte[6], dat[MRAPFrameDAT.DATFields.MAC]);
            Assert.Equal(new Byte[17], dat[MRAPFrameDAT.DATFields.SENSOR_DATA]);

            Byte[] mac = Convert.FromHexString("A1A2A3A4A5A6");
            uid[MRAPFrameUID.UIDFields.MAC] = mac;
            dat[MRAPFrameDAT.DATFields.MAC] = mac;
            Assert.Equal(mac, uid[MRAPFrameUID.UIDFields.MAC]);
            Assert.Equal(mac, dat[MRAPFrameDAT.DATFields.MAC]);
        }
    }
}
