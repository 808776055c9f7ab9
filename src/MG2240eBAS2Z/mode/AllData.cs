/*
 * Holds every editable setting in one object, created on first use, that the screens, the file
 * reader and writer, and the tests all reach through getInstance. Arrays are indexed by zone or
 * channel as their comments say, so edits made through any reference land in the same place.
 */
using System;

namespace MG2240eBAS2Z.mode
{
    /// <summary>
    /// Every setting that the screens edit, in one shared instance. The fields are public because
    /// the code passes them by ref.
    /// </summary>
    public class AllData
    {
        /// <summary>
        /// Null until the first getInstance call.
        /// </summary>
        private static AllData instance;

        public static AllData getInstance()
        {
            if (instance == null)
            {
                instance = new AllData();
            }
            return instance;
        }

        //0 zone1,1 zone2
        public ZoneData[] zoneDatas = { new ZoneData(), new ZoneData() };
        public FrequencyEq[] micFrequencyEqs = { new FrequencyEq(), new FrequencyEq(), new FrequencyEq(), new FrequencyEq(), new FrequencyEq() };
        public FrequencyEq[] auxFrequencyEqs = { new FrequencyEq(), new FrequencyEq(), new FrequencyEq(), new FrequencyEq(), new FrequencyEq() };
        /// <summary>
        /// Twenty bands; the array starts with null slots, which the private constructor fills so
        /// no band is null.
        /// </summary>
        public MaskingEq[] maskingEqs = new MaskingEq[20];
        //0 mic/line,1 aux,2 masking zone1,3 masking zone2
        public HiLowPassAndByPass[] hiLowPassAndByPasses = { new HiLowPassAndByPass(), new HiLowPassAndByPass(), new HiLowPassAndByPass(), new HiLowPassAndByPass() };
        //0 mic,1 aux
        public Limiter[] limiterVoxSense = { new Limiter(), new Limiter() };
        public Noise[] noise = { new Noise(), new Noise() };
        public Scr[] scrs = { new Scr(), new Scr() };
        public ushort feedback;
        public byte feedBackOnOff;
        public byte lineMicOnoff;
        public byte auxMuteReceiveOnOff;
        public byte phantomOnOff;
        public byte micLine;
        public byte aux;
        public String fileName = "Blank Project";

        /// <summary>
        /// Private, so getInstance is the only way to obtain an AllData.
        /// </summary>
        private AllData()
        {
            for (int i = 0; i < maskingEqs.Length; i++)
            {
                maskingEqs[i] = new MaskingEq();
            }
        }
    }
}
