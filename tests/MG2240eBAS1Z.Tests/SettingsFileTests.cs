/*
 * Checks that the settings file round-trips through AllData. The shared object is filled with
 * distinct numbers, written out, overwritten with other numbers, then read back, so a value the
 * reader misses or puts in the wrong slot shows its second number instead of the first. Other
 * tests read hand-written [Data] files to show that keys missing from a file, or left empty, keep
 * the values already in AllData and do not stop later keys from being read.
 */
using MG2240eBAS1Z.cls;
using MG2240eBAS2Z.mode;
using System.IO;
using Xunit;

// AllData is one shared object, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MG2240eBAS1Z.Tests
{
    public class SettingsFileTests
    {
        /// <summary>
        /// Gives every value of AllData its own number, shifted by seed.
        /// </summary>
        private static void fill(int seed)
        {
            AllData d = AllData.getInstance();
            // Offsets are spaced so no two fields share a number: with seed 1, zone 0's mic_volume
            // is 1, zone 1's is 2, and the last byte, aux, is 136; seed 50 tops out at 185, still
            // inside a byte.
            for (int i = 0; i < 2; i++)
            {
                d.zoneDatas[i].mic_volume = (byte)(seed + i);
                d.zoneDatas[i].aux_volume = (byte)(seed + 2 + i);
                d.zoneDatas[i].masking_value = (byte)(seed + 4 + i);
                d.zoneDatas[i].master_volume = (byte)(seed + 6 + i);
                d.zoneDatas[i].masking_privacy = (byte)(seed + 8 + i);
                d.limiterVoxSense[i].limiter = (byte)(seed + 10 + i);
                d.limiterVoxSense[i].voxSense = (byte)(seed + 12 + i);
                d.noise[i].noise = (byte)(seed + 14 + i);
                d.scrs[i].scrDay = (byte)(seed + 16 + i);
                d.scrs[i].scrOnOff = (byte)(seed + 18 + i);
            }
            for (int i = 0; i < 5; i++)
            {
                d.micFrequencyEqs[i].eq = (byte)(seed + 20 + i);
                d.micFrequencyEqs[i].frequency = (ushort)(seed + 30 + i);
                d.auxFrequencyEqs[i].eq = (byte)(seed + 40 + i);
                d.auxFrequencyEqs[i].frequency = (ushort)(seed + 50 + i);
            }
            for (int i = 0; i < 20; i++)
            {
                d.maskingEqs[i].zone1Eq = (byte)(seed + 60 + i);
                d.maskingEqs[i].zone2Eq = (byte)(seed + 80 + i);
            }
            for (int i = 0; i < 4; i++)
            {
                d.hiLowPassAndByPasses[i].hiFrequency = (ushort)(seed + 100 + i);
                // Low-pass indexes from 301 up do not fit in a byte, so this group also checks
                // that full ushort values survive the file.
                d.hiLowPassAndByPasses[i].lowFrequency = (ushort)(seed + 300 + i);
                d.hiLowPassAndByPasses[i].hiOnOff = (byte)(seed + 110 + i);
                d.hiLowPassAndByPasses[i].lowOnOff = (byte)(seed + 120 + i);
            }
            d.feedback = (ushort)(seed + 400);
            d.feedBackOnOff = (byte)(seed + 130);
            d.lineMicOnoff = (byte)(seed + 131);
            d.auxMuteReceiveOnOff = (byte)(seed + 132);
            d.phantomOnOff = (byte)(seed + 133);
            d.micLine = (byte)(seed + 134);
            d.aux = (byte)(seed + 135);
        }

        [Fact]
        public void WrittenFileReadsBackEveryValue()
        {
            string file = Path.GetTempFileName();
            fill(1);
            WriteAtlasFile.WriteFile(file, 1);
            // Refilling with seed 50 changes every value in memory, so each assertion below can
            // only pass if readFile restored that value from the file.
            fill(50);
            ReadAtlasFile.readFile(file);

            AllData d = AllData.getInstance();
            // Expected values are seed 1 plus each offset from fill, e.g. zone 1's masking_value
            // is 1 + 4 + 1 = 6.
            Assert.Equal(new byte[] { 1, 2 }, new[] { d.zoneDatas[0].mic_volume, d.zoneDatas[1].mic_volume });
            Assert.Equal(new byte[] { 3, 4 }, new[] { d.zoneDatas[0].aux_volume, d.zoneDatas[1].aux_volume });
            Assert.Equal(new byte[] { 5, 6 }, new[] { d.zoneDatas[0].masking_value, d.zoneDatas[1].masking_value });
            Assert.Equal(new byte[] { 7, 8 }, new[] { d.zoneDatas[0].master_volume, d.zoneDatas[1].master_volume });
            Assert.Equal(new byte[] { 9, 10 }, new[] { d.zoneDatas[0].masking_privacy, d.zoneDatas[1].masking_privacy });
            Assert.Equal(new byte[] { 11, 12 }, new[] { d.limiterVoxSense[0].limiter, d.limiterVoxSense[1].limiter });
            Assert.Equal(new byte[] { 13, 14 }, new[] { d.limiterVoxSense[0].voxSense, d.limiterVoxSense[1].voxSense });
            Assert.Equal(new byte[] { 15, 16 }, new[] { d.noise[0].noise, d.noise[1].noise });
            Assert.Equal(new byte[] { 17, 18 }, new[] { d.scrs[0].scrDay, d.scrs[1].scrDay });
            Assert.Equal(new byte[] { 19, 20 }, new[] { d.scrs[0].scrOnOff, d.scrs[1].scrOnOff });
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(21 + i, d.micFrequencyEqs[i].eq);
                Assert.Equal(31 + i, d.micFrequencyEqs[i].frequency);
                Assert.Equal(41 + i, d.auxFrequencyEqs[i].eq);
                Assert.Equal(51 + i, d.auxFrequencyEqs[i].frequency);
            }
            for (int i = 0; i < 20; i++)
            {
                Assert.Equal(61 + i, d.maskingEqs[i].zone1Eq);
                Assert.Equal(81 + i, d.maskingEqs[i].zone2Eq);
            }
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(101 + i, d.hiLowPassAndByPasses[i].hiFrequency);
                Assert.Equal(301 + i, d.hiLowPassAndByPasses[i].lowFrequency);
                Assert.Equal(111 + i, d.hiLowPassAndByPasses[i].hiOnOff);
                Assert.Equal(121 + i, d.hiLowPassAndByPasses[i].lowOnOff);
            }
            Assert.Equal(401, d.feedback);
            Assert.Equal(131, d.feedBackOnOff);
            Assert.Equal(new byte[] { 132, 133, 134 }, new[] { d.lineMicOnoff, d.auxMuteReceiveOnOff, d.phantomOnOff });
            Assert.Equal(new byte[] { 135, 136 }, new[] { d.micLine, d.aux });
            File.Delete(file);
        }

        [Fact]
        public void BandFrequencyAbove255ReadsBack()
        {
            string file = Path.GetTempFileName();
            fill(1);
            // 260 and 286 are larger than a byte's 255, so they only read back if the file keeps
            // band frequencies at full ushort width.
            AllData.getInstance().micFrequencyEqs[4].frequency = 260;
            AllData.getInstance().auxFrequencyEqs[4].frequency = 286;
            WriteAtlasFile.WriteFile(file, 1);
            fill(50);
            ReadAtlasFile.readFile(file);

            Assert.Equal(260, AllData.getInstance().micFrequencyEqs[4].frequency);
            Assert.Equal(286, AllData.getInstance().auxFrequencyEqs[4].frequency);
            // the groups read after the band frequencies are read too
            Assert.Equal(101, AllData.getInstance().hiLowPassAndByPasses[0].hiFrequency);
            File.Delete(file);
        }

        [Fact]
        public void FileWithoutFilterSwitchesKeepsThem()
        {
            string file = Path.GetTempFileName();
            // Only the two frequency lists are present; the filters' on/off keys are missing
            // entirely.
            File.WriteAllText(file, "[Data]\nHiFrequency=20,21,22,23\nLowFrequency=366,365,364,363\n");
            fill(1);
            ReadAtlasFile.readFile(file);

            Assert.Equal(366, AllData.getInstance().hiLowPassAndByPasses[0].lowFrequency);
            // hiOnOff[0] keeps fill's 1 + 110 + 0 = 111 and lowOnOff[3] keeps 1 + 120 + 3 = 124,
            // because the file has no keys for them.
            Assert.Equal(111, AllData.getInstance().hiLowPassAndByPasses[0].hiOnOff);
            Assert.Equal(124, AllData.getInstance().hiLowPassAndByPasses[3].lowOnOff);
            File.Delete(file);
        }

        [Fact]
        public void FileWithoutSchedulerSwitchesKeepsThem()
        {
            string file = Path.GetTempFileName();
            // ScrSwitch is present but empty, and MicLine comes after it.
            File.WriteAllText(file, "[Data]\nScrDay=5,6\nScrSwitch=\nMicLine=7\n");
            fill(1);
            ReadAtlasFile.readFile(file);

            Assert.Equal(6, AllData.getInstance().scrs[1].scrDay);
            // Zone 2's scrOnOff keeps fill's 1 + 18 + 1 = 20 and micLine reads 7, so the empty key
            // neither overwrote the switches nor stopped the read.
            Assert.Equal(20, AllData.getInstance().scrs[1].scrOnOff);
            Assert.Equal(7, AllData.getInstance().micLine);
            File.Delete(file);
        }
    }
}
