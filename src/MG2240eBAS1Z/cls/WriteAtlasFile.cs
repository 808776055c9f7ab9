/*
 * Collects a device's settings from the shared AllData.getInstance() singleton and passes them,
 * key by key, to WriteFileAtlas.saveDimeIni under the section "Data" for the given file. WriteFile
 * saves the device type first and then runs each group writer in a fixed order. Lists of per-item
 * records are flattened into comma-separated strings, one string per property, so index N in every
 * string of a group refers to the same record. Single settings are passed either as their own Byte
 * or UInt16 fields or as ToString() text. Because the writers run one after another, an exception
 * in one leaves every later group unsaved.
 */
using GeneralUI.cls;
using System;
using System.Linq;
using System.Text;
using MG2240eBAS2Z.mode;

namespace MG2240eBAS1Z.cls
{
    public class WriteAtlasFile
    {
        /// <summary>
        /// The device type is saved before any data group, and every writer after it receives only
        /// fileName and reads the rest from the singleton.
        /// </summary>
        public static void WriteFile(string fileName,Byte deviceType)
        {
            WriteFileAtlas.saveDimeIni<Byte>("device", "Data", ref deviceType, fileName);
            writeZoneData(fileName);
            writeMicAuxEqDb(fileName);
            writeHiLowPass(fileName);
            writeMaskingEq(fileName);
            writeSensLimiter(fileName);
            writeFeedBack(fileName);
            WriteControl(fileName);
            writeByPassNoise(fileName);
            writeScr(fileName);
            writeSHSEQ(fileName);
        }

        /// <summary>
        /// Builds one comma-separated string per zone property in the order of zoneDatas. For
        /// example, three zones with mic volumes 3, 5 and 7 give "3,5,7," in the builder, and then
        /// "3,5,7" once the last character is cut.
        /// </summary>
        private static void writeZoneData(string fileName)
        {
            StringBuilder micValue = new StringBuilder();
            StringBuilder auxValue = new StringBuilder();
            StringBuilder maskingValue = new StringBuilder();
            StringBuilder masterVal = new StringBuilder();
            StringBuilder maskingPrivacyVal = new StringBuilder();

            foreach (ZoneData zoneData in AllData.getInstance().zoneDatas)
            {
                micValue.Append(zoneData.mic_volume + ",");
                auxValue.Append(zoneData.aux_volume + ",");
                maskingValue.Append(zoneData.masking_value + ",");
                masterVal.Append(zoneData.master_volume + ",");
                maskingPrivacyVal.Append(zoneData.masking_privacy + ",");
            }

            // Cutting the last character removes the trailing comma. If zoneDatas is empty, the
            // builder is empty, Length - 1 is -1 and Substring throws ArgumentOutOfRangeException,
            // so none of this method's keys are saved. The same holds for every list-based writer
            // below.
            String micVolume = micValue.ToString().Substring(0, micValue.ToString().Length - 1);
            String auxVolume = auxValue.ToString().Substring(0, auxValue.ToString().Length - 1);
            String masking_Volume = maskingValue.ToString().Substring(0, maskingValue.ToString().Length - 1);
            String master_Volume = masterVal.ToString().Substring(0, masterVal.ToString().Length - 1);
            String maskingPrivacy = maskingPrivacyVal.ToString().Substring(0, maskingPrivacyVal.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("MicLineVolume", "Data", ref micVolume, fileName);
            WriteFileAtlas.saveDimeIni<String>("AuxVolume", "Data", ref auxVolume, fileName);
            WriteFileAtlas.saveDimeIni<String>("MaskingVolume", "Data", ref masking_Volume, fileName);
            WriteFileAtlas.saveDimeIni<String>("MasterVolume", "Data", ref master_Volume, fileName);
            WriteFileAtlas.saveDimeIni<String>("MaskingPrivacy", "Data", ref maskingPrivacy, fileName);
        }

        /// <summary>
        /// Handles the mic list and then the aux list in the same way, each as a pair of aligned
        /// strings where position N of the Eq key and of the Frequency key come from the same
        /// FrequencyEq entry.
        /// </summary>
        private static void writeMicAuxEqDb(String fileName)
        {
            StringBuilder eqValue = new StringBuilder();
            StringBuilder frequencyValue = new StringBuilder();

            foreach (FrequencyEq micFrequencyEq in AllData.getInstance().micFrequencyEqs)
            {
                eqValue.Append(micFrequencyEq.eq + ",");
                frequencyValue.Append(micFrequencyEq.frequency + ",");
            }


            String micEq = eqValue.ToString().Substring(0, eqValue.ToString().Length - 1);
            String micFrequency = frequencyValue.ToString().Substring(0, frequencyValue.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("MicFrequency", "Data", ref micFrequency, fileName);
            WriteFileAtlas.saveDimeIni<String>("MicEq", "Data", ref micEq, fileName);

            // The builders are reused for the aux list. Substring only made new strings, so
            // without Clear the aux strings would begin with all the mic values and their trailing
            // comma.
            eqValue.Clear();
            frequencyValue.Clear();

            foreach (FrequencyEq auxFrequencyEq in AllData.getInstance().auxFrequencyEqs)
            {
                eqValue.Append(auxFrequencyEq.eq + ",");
                frequencyValue.Append(auxFrequencyEq.frequency + ",");
            }

            String auxEq = eqValue.ToString().Substring(0, eqValue.ToString().Length - 1);
            String auxFrequency = frequencyValue.ToString().Substring(0, frequencyValue.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("AuxEq", "Data", ref auxEq, fileName);
            WriteFileAtlas.saveDimeIni<String>("AuxFrequency", "Data", ref auxFrequency, fileName);
        }


        /// <summary>
        /// Writes four aligned strings from hiLowPassAndByPasses: hi and low frequencies and their
        /// on/off flags. The flag at position N belongs to the entry that gave the frequency at
        /// position N.
        /// </summary>
        private static void writeHiLowPass(String fileName)
        {
            StringBuilder hiFrequencyValue = new StringBuilder();
            StringBuilder lowFrequencyValue = new StringBuilder();
            StringBuilder hiOnOffValue = new StringBuilder();
            StringBuilder lowOnOffValue = new StringBuilder();

            foreach (HiLowPassAndByPass hiLowPassAndByPass in AllData.getInstance().hiLowPassAndByPasses)
            {
                hiFrequencyValue.Append(hiLowPassAndByPass.hiFrequency + ",");
                lowFrequencyValue.Append(hiLowPassAndByPass.lowFrequency + ",");
                hiOnOffValue.Append(hiLowPassAndByPass.hiOnOff + ",");
                lowOnOffValue.Append(hiLowPassAndByPass.lowOnOff + ",");
            }

            String hiPass = hiFrequencyValue.ToString().Substring(0, hiFrequencyValue.ToString().Length - 1);
            String lowPass = lowFrequencyValue.ToString().Substring(0, lowFrequencyValue.ToString().Length - 1);
            String hiOnoff = hiOnOffValue.ToString().Substring(0, hiOnOffValue.ToString().Length - 1);
            String lowOnoff = lowOnOffValue.ToString().Substring(0, lowOnOffValue.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("HiFrequency", "Data", ref hiPass, fileName);
            WriteFileAtlas.saveDimeIni<String>("HiOnOff", "Data", ref hiOnoff, fileName);
            WriteFileAtlas.saveDimeIni<String>("LowFrequency", "Data", ref lowPass, fileName);
            WriteFileAtlas.saveDimeIni<String>("LowOnOff", "Data", ref lowOnoff, fileName);
        }

        /// <summary>
        /// Each MaskingEq entry adds one value to the zone 1 string and one to the zone 2 string,
        /// so both keys hold the same number of values in list order.
        /// </summary>
        private static void writeMaskingEq(String fileName)
        {
            StringBuilder eqValue1 = new StringBuilder();
            StringBuilder eqValue2 = new StringBuilder();

            foreach (MaskingEq maskingEq in AllData.getInstance().maskingEqs)
            {
                eqValue1.Append(maskingEq.zone1Eq + ",");
                eqValue2.Append(maskingEq.zone2Eq + ",");
            }

            String eq1 = eqValue1.ToString().Substring(0, eqValue1.ToString().Length - 1);
            String eq2 = eqValue2.ToString().Substring(0, eqValue2.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("MaskingZone1Eq", "Data", ref eq1, fileName);
            WriteFileAtlas.saveDimeIni<String>("MaskingZone2Eq", "Data", ref eq2, fileName);
        }

        /// <summary>
        /// Limiter and vox values come from the same limiterVoxSense entries, so the two saved
        /// strings always have equal counts. The order of the two Substring lines does not matter,
        /// since each reads only its own builder.
        /// </summary>
        private static void writeSensLimiter(String fileName)
        {
            StringBuilder limiter = new StringBuilder();
            StringBuilder voxSense = new StringBuilder();

            foreach (Limiter limiterData in AllData.getInstance().limiterVoxSense)
            {
                limiter.Append(limiterData.limiter + ",");
                voxSense.Append(limiterData.voxSense + ",");
            }

            String vox = voxSense.ToString().Substring(0, voxSense.ToString().Length - 1);
            String limi = limiter.ToString().Substring(0, limiter.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("Limiter", "Data", ref limi, fileName);
            WriteFileAtlas.saveDimeIni<String>("VoxSence", "Data", ref vox, fileName);
        }

        /// <summary>
        /// Both values are passed by ref straight from fields of the shared instance, with no local
        /// copy and no conversion to text. They keep their UInt16 and Byte types.
        /// </summary>
        private static void writeFeedBack(string fileName)
        {
            WriteFileAtlas.saveDimeIni<UInt16>("Feedback", "Data", ref AllData.getInstance().feedback, fileName);
            WriteFileAtlas.saveDimeIni<Byte>("FeedBackOnOff", "Data", ref AllData.getInstance().feedBackOnOff, fileName);
        }

        /// <summary>
        /// These three settings are turned into text with ToString() and saved as strings, unlike
        /// the fields passed with their own types in writeFeedBack and writeSHSEQ.
        /// </summary>
        private static void WriteControl(string fileName)
        {
            String lineMic = AllData.getInstance().lineMicOnoff.ToString();
            String aux = AllData.getInstance().auxMuteReceiveOnOff.ToString();
            String phantom = AllData.getInstance().phantomOnOff.ToString();

            WriteFileAtlas.saveDimeIni<String>("LineMicOnoff", "Data", ref lineMic, fileName);
            WriteFileAtlas.saveDimeIni<String>("AuxMuteReceiveOnOff", "Data", ref aux, fileName);
            WriteFileAtlas.saveDimeIni<String>("PhantomOnOff", "Data", ref phantom, fileName);
        }
        
        /// <summary>
        /// Walks the noise array by index and takes the noise member of each element. It joins them
        /// with commas and trims the trailing comma the same way the other writers do.
        /// </summary>
        private static void writeByPassNoise(string fileName)
        {
            StringBuilder noiseValue = new StringBuilder();

            for(int i =0; i < AllData.getInstance().noise.Length; i++)
            {
                noiseValue.Append(AllData.getInstance().noise[i].noise + ",");
            }
            String noise = noiseValue.ToString().Substring(0, noiseValue.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("MaskingNoise", "Data", ref noise, fileName);
        }

        
        /// <summary>
        /// For each element of scrs, the day and the on/off value are appended at the same
        /// position. The ScrDay and ScrSwitch strings therefore line up element by element.
        /// </summary>
        private static void writeScr(string fileName)
        {
            StringBuilder scrDayValue = new StringBuilder();
            StringBuilder scrOnOffValue = new StringBuilder();

            for (int i = 0; i < AllData.getInstance().scrs.Length; i++)
            {
                scrDayValue.Append(AllData.getInstance().scrs[i].scrDay + ",");
                scrOnOffValue.Append(AllData.getInstance().scrs[i].scrOnOff + ",");
            }

            String scrDay = scrDayValue.ToString().Substring(0, scrDayValue.ToString().Length - 1);
            String scrOnOff = scrOnOffValue.ToString().Substring(0, scrOnOffValue.ToString().Length - 1);

            WriteFileAtlas.saveDimeIni<String>("ScrDay", "Data", ref scrDay, fileName);
            WriteFileAtlas.saveDimeIni<String>("ScrSwitch", "Data", ref scrOnOff, fileName);
        }
        
        /// <summary>
        /// Like writeFeedBack, this passes micLine and aux by ref as Byte fields of the shared
        /// instance rather than as text.
        /// </summary>
        private static void writeSHSEQ(string fileName)
        {
            WriteFileAtlas.saveDimeIni<Byte>("MicLine", "Data", ref AllData.getInstance().micLine, fileName);
            WriteFileAtlas.saveDimeIni<Byte>("Aux", "Data", ref AllData.getInstance().aux, fileName);
        }

    }
}
