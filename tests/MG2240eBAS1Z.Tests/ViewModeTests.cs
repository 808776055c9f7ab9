/*
 * Checks that the view models read and write the right slots of the shared AllData. State carries
 * over from test to test, so each test sets the values it later reads. The cases cover zone and
 * channel mapping, the mute bit, index clamping, the feedback and sensitivity mappings, the filter
 * reset, the bypass flags and the default file's factory values.
 */
using MG2240eBAS1Z.cls;
using MG2240eBAS1Z.viewmode;
using MG2240eBAS2Z.mode;
using MG2240eBAS2Z.viewmode;
using System;
using System.IO;
using Xunit;

namespace MG2240eBAS1Z.Tests
{
    public class ViewModeTests
    {
        private static AllData data = AllData.getInstance();

        [Fact]
        public void DefaultFileHoldsTheFactoryResetValues()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "default_file_admin.Z2HDM");
            // device starts at 255 so that a missing device key, which readDimeData leaves
            // untouched, fails the check below.
            byte device = 255;
            GeneralUI.cls.ReadFileAtlas.getInstance().readDimeData<byte>(ref device, "device", file);
            ReadAtlasFile.readFile(file);

            Assert.Equal(1, device);
            ushort[] micBands = { 16, 96, 121, 171, 226 };
            ushort[] auxBands = { 46, 96, 121, 196, 246 };
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(micBands[i], data.micFrequencyEqs[i].frequency);
                Assert.Equal(24, data.micFrequencyEqs[i].eq);
                Assert.Equal(auxBands[i], data.auxFrequencyEqs[i].frequency);
                Assert.Equal(24, data.auxFrequencyEqs[i].eq);
            }
            foreach (MaskingEq band in data.maskingEqs)
            {
                Assert.Equal(30, band.zone1Eq);
                Assert.Equal(30, band.zone2Eq);
            }
            foreach (HiLowPassAndByPass filter in data.hiLowPassAndByPasses)
            {
                // High-pass 16 and low-pass 366 are the ends of the fqIndexToFq scale, 20 Hz and
                // 20 kHz.
                Assert.Equal(16, filter.hiFrequency);
                Assert.Equal(366, filter.lowFrequency);
                Assert.Equal(1, filter.hiOnOff);
                Assert.Equal(1, filter.lowOnOff);
            }
        }

        [Fact]
        public void HeadersEditTheirZonesNoiseAndTheShsEq()
        {
            // Zone 1's header writes noise[0] and zone 2's writes noise[1]; a fresh zone 2 header
            // then reads 4 back out of AllData.
            new HeadMaskingZone1ViewMode().noise = 3;
            new HeadMaskingZone2ViewMode().noise = 4;
            new HeadMicLine().micLineSHSEQ = 1;
            new HeadAux().auxSHSEQ = 0;

            Assert.Equal(new byte[] { 3, 4 }, new[] { data.noise[0].noise, data.noise[1].noise });
            Assert.Equal(4, new HeadMaskingZone2ViewMode().noise);
            Assert.Equal(1, data.micLine);
            Assert.Equal(0, new HeadAux().auxSHSEQ);
        }

        [Fact]
        public void SchedulerEditsItsOwnZone()
        {
            data.scrs[0].scrDay = 1;
            data.scrs[0].scrOnOff = 0;
            // Index 1 is zone 2; zone 1's values are set first so the checks show that the zone 2
            // view model left them alone.
            ScrViewMode zone2 = new ScrViewMode(1);
            zone2.day = 9;
            zone2.onOff = 1;

            Assert.Equal(new byte[] { 1, 9 }, new[] { data.scrs[0].scrDay, data.scrs[1].scrDay });
            Assert.Equal(new byte[] { 0, 1 }, new[] { data.scrs[0].scrOnOff, data.scrs[1].scrOnOff });
            Assert.Equal(1, new ScrViewMode(0).day);
        }

        [Fact]
        public void MuteSetsAndClearsBit7AndKeepsTheLevel()
        {
            MixerViewMode mixer = new MixerViewMode();
            // Setting mute to 0 sets bit 7: 21 is 0x15, so the byte becomes 0x80 | 0x15 = 0x95,
            // while the level property still reads 21.
            mixer.micLineZone1Vol = 21;
            mixer.muteMicLineZone1Vol = 0;
            Assert.Equal(0x95, data.zoneDatas[0].mic_volume);
            Assert.Equal(21, mixer.micLineZone1Vol);
            // Changing the level of a muted channel keeps the mute: 30 is 0x1E, giving 0x9E; mute
            // 1 then clears bit 7 and leaves 30.
            mixer.micLineZone1Vol = 30;
            Assert.Equal(0x9E, data.zoneDatas[0].mic_volume);
            mixer.muteMicLineZone1Vol = 1;
            Assert.Equal(30, data.zoneDatas[0].mic_volume);

            // zone 2 stores the mute only through setNotifyChanged
            mixer.masterZone2Vol = 40;
            // 40 is 0x28, so muting gives 0xA8.
            mixer.muteMasterZone2Vol = 0;
            Assert.Equal(0xA8, data.zoneDatas[1].master_volume);
            mixer.muteMasterZone2Vol = 1;
            Assert.Equal(40, data.zoneDatas[1].master_volume);
        }

        [Fact]
        public void MutedZone2LevelsReadTheirLevel()
        {
            foreach (ZoneData zone in data.zoneDatas)
            {
                // Every level of both zones is muted, so the getters must mask off bit 7 to return
                // 21 to 25.
                zone.mic_volume = 0x80 | 21;
                zone.aux_volume = 0x80 | 22;
                zone.masking_value = 0x80 | 23;
                zone.master_volume = 0x80 | 24;
                zone.masking_privacy = 0x80 | 25;
            }
            MixerViewMode mixer = new MixerViewMode();

            Assert.Equal(new byte[] { 21, 22, 23, 24, 25, 25 },
                new[] { mixer.micLineZone2Vol, mixer.auxZone2Vol, mixer.maskingZone2Vol, mixer.masterZone2Vol, mixer.maskingZone2Privacy, mixer.maskingZone1Privacy });
            Assert.Equal(21, new MicLineViewMode().micLineZone2Vol);
            Assert.Equal(22, new AuxViewMode().auxZone2Vol);
            Assert.Equal(23, new MaskingZone2ViewMode().maskingVol);
        }

        [Fact]
        public void HighPassSettersClampTheIndex()
        {
            MicLineViewMode micLine = new MicLineViewMode();
            // Mic/line and aux high-pass indexes are kept in 6..286 and masking ones in 16..286: 3
            // and 5 become 6, 10 becomes 16, and 300 and 287 become 286.
            micLine.micLineHpfVal = 3;
            Assert.Equal(6, data.hiLowPassAndByPasses[0].hiFrequency);
            micLine.micLineHpfVal = 300;
            Assert.Equal(286, data.hiLowPassAndByPasses[0].hiFrequency);

            AuxViewMode aux = new AuxViewMode();
            aux.auxHpfVal = 5;
            Assert.Equal(6, data.hiLowPassAndByPasses[1].hiFrequency);

            MaskingZone1ViewMode zone1 = new MaskingZone1ViewMode();
            zone1.maskingHpfVal = 10;
            Assert.Equal(16, data.hiLowPassAndByPasses[2].hiFrequency);
            new MaskingZone2ViewMode().maskingHpfVal = 287;
            Assert.Equal(286, data.hiLowPassAndByPasses[3].hiFrequency);
        }

        [Fact]
        public void FeedbackSliderMapsToTheDeviceValue()
        {
            // The slider value and the stored feedback differ: 100 shows as 109 and 130 as 154,
            // while a stored 0 shows as 0 and leaves 36 in AllData.
            data.feedback = 100;
            Assert.Equal(109, new MicLineViewMode().feedBackVal);
            data.feedback = 130;
            Assert.Equal(154, new MicLineViewMode().feedBackVal);
            data.feedback = 0;
            Assert.Equal(0, new MicLineViewMode().feedBackVal);
            Assert.Equal(36, data.feedback);

            MicLineViewMode micLine = new MicLineViewMode();
            // The mapping back does not exactly undo the forward one: slider 109 stores 99, not
            // 100, while 145 stores 121 and still reads back as 145.
            micLine.feedBackVal = 109;
            Assert.Equal(99, data.feedback);
            micLine.feedBackVal = 145;
            Assert.Equal(121, data.feedback);
            Assert.Equal(145, micLine.feedBackVal);
        }

        [Fact]
        public void AuxSensitivityHasFourSteps()
        {
            AuxViewMode aux = new AuxViewMode();
            // Step n is stored as codes[n]; step 4, past the table, stores 0, and a stored code
            // not in the table, such as 0x20, reads as step 0.
            byte[] codes = { 0x00, 0x18, 0x30, 0x3C };
            for (byte step = 0; step < 4; step++)
            {
                aux.auxSens = step;
                Assert.Equal(codes[step], data.limiterVoxSense[1].voxSense);
                Assert.Equal(step, aux.auxSens);
            }
            aux.auxSens = 4;
            Assert.Equal(0, data.limiterVoxSense[1].voxSense);
            data.limiterVoxSense[1].voxSense = 0x20;
            Assert.Equal(0, aux.auxSens);
        }

        [Fact]
        public void ResetEqResetsTheLastMaskingZonesFilters()
        {
            // The masking view model created last decides which zone the reset targets: with zone
            // 2 made last, only index 3 returns to 16, 366, 1, 1; making zone 1 again moves the
            // reset to index 2.
            new MaskingZone1ViewMode();
            new MaskingZone2ViewMode();
            foreach (HiLowPassAndByPass filter in data.hiLowPassAndByPasses)
            {
                filter.hiFrequency = 100;
                filter.lowFrequency = 200;
                filter.hiOnOff = 0;
                filter.lowOnOff = 0;
            }
            ByPassEqAndResetEqViewMode.m_ResetHiLowPass();

            HiLowPassAndByPass zone2 = data.hiLowPassAndByPasses[3];
            Assert.Equal(new[] { 16, 366, 1, 1 }, new int[] { zone2.hiFrequency, zone2.lowFrequency, zone2.hiOnOff, zone2.lowOnOff });
            Assert.Equal(100, data.hiLowPassAndByPasses[2].hiFrequency);

            new MaskingZone1ViewMode();
            ByPassEqAndResetEqViewMode.m_ResetHiLowPass();
            Assert.Equal(16, data.hiLowPassAndByPasses[2].hiFrequency);
            Assert.Equal(1, data.hiLowPassAndByPasses[2].lowOnOff);
        }

        [Fact]
        public void BypassPropertiesStoreTheirChannelsFlag()
        {
            ByPassEqAndResetEqViewMode footer = new ByPassEqAndResetEqViewMode();
            // Each bool is stored as 1 or 0 in byPassEq of index 0 (mic/line), 1 (aux) and 2
            // (masking zone 1), and new footers read it back from there.
            footer.micLineByPassEq = true;
            footer.auxByPassEq = false;
            footer.maskingByPassEq = true;

            Assert.Equal(new byte[] { 1, 0, 1 }, new[] { data.hiLowPassAndByPasses[0].byPassEq, data.hiLowPassAndByPasses[1].byPassEq, data.hiLowPassAndByPasses[2].byPassEq });
            footer.micLineByPassEq = false;
            Assert.False(new ByPassEqAndResetEqViewMode().micLineByPassEq);
            Assert.True(new ByPassEqAndResetEqViewMode().maskingByPassEq);
        }
    }
}
