/*
 * Base frame holding a frame type and a timestamp, both fixed at construction. Subclasses pass
 * their own type, and frames built without one are RSV.
 */
using System;
using static IxlaDex.MRAP;

namespace IxlaDex
{
    public class MRAPFrame
    {
        readonly MRAPFrameType _frameType;
        readonly DateTime _timeStamp;

        #region Properties

        public MRAPFrameType FrameType
        {
            get
            {
                return _frameType;
            }
        }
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
        /// Chains to the timestamp constructor, which sets RSV, then overwrites it with the given
        /// type.
        /// </summary>
        public MRAPFrame(MRAPFrameType frameType, DateTime timeStamp) : this(timeStamp)
        {
            _frameType = frameType;
        }

        public MRAPFrame(DateTime timeStamp)
        {
            _frameType = MRAPFrameType.RSV;
            _timeStamp = timeStamp;
        }

        /// <summary>
        /// Uses the local current time, not a scan timestamp.
        /// </summary>
        public MRAPFrame() : this(DateTime.Now)
        {
            _frameType = MRAPFrameType.RSV;
        }

        #endregion Constructors
    }
}
