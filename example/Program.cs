/*
 * Decodes one hex string of raw BLE advertising data into an MRAP frame and prints its common
 * fields, then the fields of whichever UID or DAT frame it turns out to be.
 */
using System;
using IxlaDex;
using SelvelorBLELibrary;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// Parses the raw advertising data given as one hex argument and prints the frame.
        /// </summary>
        public static void Main(string[] args)
        {
            // args[0] must be present and hold an even number of hex digits, or the indexer or
            // Convert.FromHexString throws before anything prints; the timestamp is just the
            // moment of parsing.
            MRAPFrame frame = MRAP.Parse(new GapScanResponse(Convert.FromHexString(args[0]), DateTime.Now));
            Console.WriteLine("FrameType: " + frame.FrameType);
            Console.WriteLine("Timestamp: " + frame.Timestamp);
            if (frame is MRAPFrameUID uid)
            {
                Console.WriteLine("TagType: " + uid.TagType);
                Console.WriteLine("GUID: " + Convert.ToHexString(uid[MRAPFrameUID.UIDFields.GUID]));
                Console.WriteLine("MAC: " + Convert.ToHexString(uid[MRAPFrameUID.UIDFields.MAC]));
                Console.WriteLine("TAG_DATA: " + Convert.ToHexString(uid[MRAPFrameUID.UIDFields.TAG_DATA]));
            }
            else if (frame is MRAPFrameDAT dat)
            {
                Console.WriteLine("MAC: " + Convert.ToHexString(dat[MRAPFrameDAT.DATFields.MAC]));
                Console.WriteLine("SENSOR_DATA: " + Convert.ToHexString(dat[MRAPFrameDAT.DATFields.SENSOR_DATA]));
            }
        }
    }
}
