/*
 * Loads saved device settings from a file into the shared AllData singleton. readFile runs a fixed
 * series of private readers, and each one asks ReadFileAtlas.getInstance().readDimeData for a
 * named key. Most keys return a comma-separated string that is split, with entry i converted to a
 * byte or UInt16 and written into element i of a matching AllData array. A few keys hold a single
 * value. readSHS reads bytes straight into AllData fields by ref.
 */
using GeneralUI.cls;
using MG2240eBAS1Z.mode;
using MG2240eBAS2Z.mode;
using System;

namespace MG2240eBAS1Z.cls
{
    public class ReadAtlasFile
    {
        /// <summary>
        /// Each reader opens its keys on its own with the same fileName. There is no try/catch, so
        /// a value that fails conversion throws out of readFile. Sections already read stay
        /// applied, and the later ones keep their old values.
        /// </summary>
        public static void readFile(String fileName)
        {
            readVolume(fileName);
            readMicAuxEq(fileName);
            readMaskingEq(fileName);
            readHiLowPass(fileName);
            readSenseLimiter(fileName);
            readFeedBack(fileName);
            readControl(fileName);
            readByPassEqNoise(fileName);
            readScrs(fileName);
            readSHS(fileName);
        }
        /// <summary>
        /// Reads five per-zone lists (mic, aux, masking, privacy and master levels) into the same
        /// zoneDatas array. Entry i always goes to zone i. A list with fewer entries than zones
        /// leaves the remaining zones as they were.
        /// </summary>
        private static void readVolume(String fileName)
        {

            //MiceLine
            String volume_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref volume_tmp, "MicLineVolume", fileName);
            if (!volume_tmp.Equals(""))
            {
                String[] volumes = volume_tmp.Split(',');
                for (int i = 0; i < volumes.Length; i++)
                {
                    // For example, "12,0,255" sets zones 0, 1 and 2 to 12, 0 and 255.
                    // Convert.ToByte throws OverflowException above 255 and FormatException on
                    // text that is not a number.
                    AllData.getInstance().zoneDatas[i].mic_volume = Convert.ToByte((volumes[i]));
                }
            }
            //AUX
            volume_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref volume_tmp, "AuxVolume", fileName);
            if (!volume_tmp.Equals(""))
            {
                String[] volumes = volume_tmp.Split(',');
                for (int i = 0; i < volumes.Length; i++)
                {
                    AllData.getInstance().zoneDatas[i].aux_volume = Convert.ToByte(volumes[i]);
                }
            }
            //Masking
            volume_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref volume_tmp, "MaskingVolume", fileName);
            if (!volume_tmp.Equals(""))
            {
                String[] volumes = volume_tmp.Split(',');
                for (int i = 0; i < volumes.Length; i++)
                {
                    AllData.getInstance().zoneDatas[i].masking_value = Convert.ToByte(volumes[i]);
                }
            }
            //Privacy
            volume_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref volume_tmp, "MaskingPrivacy", fileName);
            if (!volume_tmp.Equals(""))
            {
                String[] volumes = volume_tmp.Split(',');
                for (int i = 0; i < volumes.Length; i++)
                {
                    AllData.getInstance().zoneDatas[i].masking_privacy = Convert.ToByte(volumes[i]);
                }
            }
            //Master
            volume_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref volume_tmp, "MasterVolume", fileName);
            if (!volume_tmp.Equals(""))
            {
                String[] volumes = volume_tmp.Split(',');
                for (int i = 0; i < volumes.Length; i++)
                {
                    AllData.getInstance().zoneDatas[i].master_volume = Convert.ToByte(volumes[i]);
                }
            }
        }
        /// <summary>
        /// Writes the same masking_privacy zone field that readVolume fills from "MaskingPrivacy",
        /// but under the key "Prvacy".
        /// </summary>
        private static void readPrivacy(String fileName)
        {
            String masking_privacy = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref masking_privacy, "Prvacy", fileName);
            if (!masking_privacy.Equals(""))
            {
                String[] privacy = masking_privacy.Split(',');
                for (int i = 0; i < privacy.Length; i++)
                {
                    AllData.getInstance().zoneDatas[i].masking_privacy = Convert.ToByte(privacy[i]);
                }
            }
        }

        /// <summary>
        /// Frequencies and EQ levels come from separate keys and are matched only by index. Band i
        /// takes its frequency from entry i of "MicFrequency" and its level from entry i of
        /// "MicEq", and the same holds for the aux pair.
        /// </summary>
        private static void readMicAuxEq(String fileName)
        {
            String frequency_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref frequency_tmp, "MicFrequency", fileName);
            if (!frequency_tmp.Equals(""))
            {
                String[] frequency = frequency_tmp.Split(',');
                for (int i = 0; i < frequency.Length; i++)
                {
                    // Frequencies are UInt16, so values from 0 to 65535 are accepted. Anything
                    // larger makes Convert throw.
                    AllData.getInstance().micFrequencyEqs[i].frequency = Convert.ToUInt16(frequency[i]);
                }
            }
            String eq_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref eq_tmp, "MicEq", fileName);
            if (!eq_tmp.Equals(""))
            {
                String[] eq = eq_tmp.Split(',');
                for (int i = 0; i < eq.Length; i++)
                {
                    AllData.getInstance().micFrequencyEqs[i].eq = Convert.ToByte(eq[i]);
                }
            }


            String aux_frequency_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref aux_frequency_tmp, "AuxFrequency", fileName);
            if (!aux_frequency_tmp.Equals(""))
            {
                String[] aux_frequency = aux_frequency_tmp.Split(',');
                for (int i = 0; i < aux_frequency.Length; i++)
                {
                    AllData.getInstance().auxFrequencyEqs[i].frequency = Convert.ToUInt16(aux_frequency[i]);
                }
            }
            // The aux frequency string is reused to hold the "AuxEq" list, so it is reset to empty
            // first.
            aux_frequency_tmp = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref aux_frequency_tmp, "AuxEq", fileName);
            if (!aux_frequency_tmp.Equals(""))
            {
                String[] aux_eqs = aux_frequency_tmp.Split(',');
                for (int i = 0; i < aux_eqs.Length; i++)
                {
                    AllData.getInstance().auxFrequencyEqs[i].eq = Convert.ToByte(aux_eqs[i]);
                }
            }

        }
        /// <summary>
        /// Band i of maskingEqs holds both zones' levels. Entry i of "MaskingZone1Eq" and entry i
        /// of "MaskingZone2Eq" land in the same element.
        /// </summary>
        private static void readMaskingEq(String fileName)
        {
            //----masking eq1--
            String masking_equalizer = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref masking_equalizer, "MaskingZone1Eq", fileName);
            if (!masking_equalizer.Equals(""))
            {
                String[] zone1Eqs = masking_equalizer.Split(',');
                for (int i = 0; i < zone1Eqs.Length; i++)
                {
                    AllData.getInstance().maskingEqs[i].zone1Eq = Convert.ToByte(zone1Eqs[i]);
                }
            }
            //----masking eq2
            masking_equalizer = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref masking_equalizer, "MaskingZone2Eq", fileName);
            if (!masking_equalizer.Equals(""))
            {
                String[] zone2Eqs = masking_equalizer.Split(',');
                for (int i = 0; i < zone2Eqs.Length; i++)
                {
                    AllData.getInstance().maskingEqs[i].zone2Eq = Convert.ToByte(zone2Eqs[i]);
                }
            }
        }

        /// <summary>
        /// Each filter element gets four values from four separate keys: high and low cutoff as
        /// UInt16, and high and low switch as byte. All four are joined by index.
        /// </summary>
        private static void readHiLowPass(String fileName)
        {
            //----先读取频率再读取开关
            String hiLowPass = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref hiLowPass, "HiFrequency", fileName);
            if (hiLowPass != null && !hiLowPass.Equals(""))
            {
                String[] highPassFrequencys = hiLowPass.Split(',');
                for (int i = 0; i < highPassFrequencys.Length; i++)
                {
                    AllData.getInstance().hiLowPassAndByPasses[i].hiFrequency = Convert.ToUInt16(highPassFrequencys[i]);
                }
            }
            hiLowPass = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref hiLowPass, "LowFrequency", fileName);
            if (!hiLowPass.Equals(""))
            {
                String[] lowPassFrequencys = hiLowPass.Split(',');
                for (int i = 0; i < lowPassFrequencys.Length; i++)
                {
                    AllData.getInstance().hiLowPassAndByPasses[i].lowFrequency = Convert.ToUInt16(lowPassFrequencys[i]);
                }
            }
            hiLowPass = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref hiLowPass, "HiOnOff", fileName);
            if (hiLowPass != null && !hiLowPass.Equals(""))
            {
                String[] highPassOnOffs = hiLowPass.Split(',');
                for (int i = 0; i < highPassOnOffs.Length; i++)
                {
                    AllData.getInstance().hiLowPassAndByPasses[i].hiOnOff = Convert.ToByte(highPassOnOffs[i]);
                }
            }
            hiLowPass = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref hiLowPass, "LowOnOff", fileName);
            if (hiLowPass != null && !hiLowPass.Equals(""))
            {
                String[] lowPassOnOffs = hiLowPass.Split(',');
                for (int i = 0; i < lowPassOnOffs.Length; i++)
                {
                    AllData.getInstance().hiLowPassAndByPasses[i].lowOnOff = Convert.ToByte(lowPassOnOffs[i]);
                }
            }
        }
        /// <summary>
        /// Limiter and vox sense levels share one array. Entry i of each list fills element i.
        /// </summary>
        private static void readSenseLimiter(String fileName)
        {
            String senseLimit = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref senseLimit, "Limiter", fileName);
            if (!senseLimit.Equals(""))
            {
                String[] limiters = senseLimit.Split(',');
                for (int i = 0; i < limiters.Length; i++)
                {
                    AllData.getInstance().limiterVoxSense[i].limiter = Convert.ToByte(limiters[i]);
                }
            }
            senseLimit = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref senseLimit, "VoxSence", fileName);
            if (!senseLimit.Equals(""))
            {
                String[] limiters = senseLimit.Split(',');
                for (int i = 0; i < limiters.Length; i++)
                {
                    AllData.getInstance().limiterVoxSense[i].voxSense = Convert.ToByte(limiters[i]);
                }
            }
        }
        /// <summary>
        /// Feedback is a single value and is not split. "1000" gives 1000, while a list such as
        /// "1,2" makes Convert.ToUInt16 throw FormatException.
        /// </summary>
        private static void readFeedBack(String fileName)
        {
            String feedBack = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref feedBack, "Feedback", fileName);
            if (!feedBack.Equals(""))
            {
                AllData.getInstance().feedback = Convert.ToUInt16(feedBack);
            }
            feedBack = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref feedBack, "FeedBackOnOff", fileName);
            if (!feedBack.Equals(""))
            {
                AllData.getInstance().feedBackOnOff = Convert.ToByte(feedBack);
            }
        }
        /// <summary>
        /// Each control switch is one global byte. Only the first entry of the list is used, so
        /// "1,0" stores 1 and ignores the rest.
        /// </summary>
        private static void readControl(String fileName)
        {
            String control = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref control, "LineMicOnoff", fileName);
            if (!control.Equals(""))
            {
                String[] controls = control.Split(',');
                AllData.getInstance().lineMicOnoff = Convert.ToByte(controls[0]);
            }
            //----aux_mute
            control = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref control, "AuxMuteReceiveOnOff", fileName);
            if (!control.Equals(""))
            {
                String[] controls = control.Split(',');
                AllData.getInstance().auxMuteReceiveOnOff = Convert.ToByte(controls[0]);
            }
            //----phantom
            control = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref control, "PhantomOnOff", fileName);
            if (!control.Equals(""))
            {
                String[] controls = control.Split(',');
                AllData.getInstance().phantomOnOff = Convert.ToByte(controls[0]);
            }
        }
        private static void readByPassEqNoise(String fileName)
        {
            String bypassEqNoise = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref bypassEqNoise, "MaskingNoise", fileName);
            if (bypassEqNoise!=null&&!bypassEqNoise.Equals(""))
            {
                // Entry i sets noise[i].noise, so "3,5" fills elements 0 and 1.
                String[] noises = bypassEqNoise.Split(',');
                for (int i = 0; i < noises.Length; i++)
                {
                    AllData.getInstance().noise[i].noise = Convert.ToByte(noises[i]);
                }
            }
        }
        /// <summary>
        /// Both keys are read before the check. The switches are read only with the days, and an
        /// empty or missing "ScrSwitch" leaves them unchanged.
        /// </summary>
        private static void readScrs(String fileName)
        {
            String scrDay = "";
            String scrSwitch = "";
            ReadFileAtlas.getInstance().readDimeData<String>(ref scrDay, "ScrDay", fileName);
            ReadFileAtlas.getInstance().readDimeData<String>(ref scrSwitch, "ScrSwitch", fileName);
            if (scrDay != null && !scrDay.Equals(""))
            {
                String[] scrDays = scrDay.Split(',');

                for (int i = 0; i < scrDays.Length; i++)
                {
                    AllData.getInstance().scrs[i].scrDay = Convert.ToByte(scrDays[i]);
                }
                if (scrSwitch != null && !scrSwitch.Equals(""))
                {
                    String[] scrSwitchs = scrSwitch.Split(',');
                    for (int i = 0; i < scrSwitchs.Length; i++)
                    {
                        // Switch i pairs with day i. A shorter switch list leaves the later
                        // entries' switches unchanged.
                        AllData.getInstance().scrs[i].scrOnOff = Convert.ToByte(scrSwitchs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// These values are read as bytes directly into the AllData fields by ref, with no empty
        /// check or splitting. What ends up stored depends entirely on readDimeData.
        /// </summary>
        private static void readSHS(String fileName)
        {
            ReadFileAtlas.getInstance().readDimeData<byte>(ref AllData.getInstance().micLine, "MicLine", fileName);
            ReadFileAtlas.getInstance().readDimeData<byte>(ref AllData.getInstance().aux, "Aux", fileName);
        }
    }
}
