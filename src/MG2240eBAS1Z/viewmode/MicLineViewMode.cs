/*
 * Exposes the mic/line equalizer, filters, feedback, switches and zone mic volumes to WPF bindings
 * by reading and writing the shared AllData singleton directly. Only the feedback slider position
 * is held locally. Each setter writes the AllData field and then passes that same field by ref to
 * setNotifyChanged under the property name. Command properties lazily wrap private handlers:
 * repeat buttons step frequencies by their Tag, a text box parses typed hertz or kilohertz through
 * fqToFQIndex, and slider load and change events toggle a marker line. The constructor puts its EQ
 * reset handler in a static delegate on ByPassEqAndResetEqViewMode, the view model the footer
 * pages bind to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Windows.Shapes;
using GeneralUI.cls;
using MG2240eBAS2Z.mode;

namespace MG2240eBAS1Z.viewmode
{
    class MicLineViewMode:ViewModeBase
    {
        //add
        private GeneralCommand m_addCmd;
        //sub
        private GeneralCommand m_subCmd;
        //slider_change
        private GeneralCommand m_sliderChangeCommand;
        //onLoad
        private GeneralCommand m_onLoaded;
        //textBox_keyDown
        private GeneralCommand m_textBoxEnter;

        //micline_vol_1
        public byte micLineVol_1
        {
            get
            {
                // The five bands are indices 0 to 4 of micFrequencyEqs, and the _1 to _5 volume
                // and frequency properties map to them in that order.
                return AllData.getInstance().micFrequencyEqs[0].eq;
            }

            set
            {
                // The store is written first, then the same field goes by ref to setNotifyChanged
                // with the name that bindings watch.
                AllData.getInstance().micFrequencyEqs[0].eq = value;
                this.setNotifyChanged<byte>("micLineVol_1", ref AllData.getInstance().micFrequencyEqs[0].eq, value);
            }
        }

        //micline_vol_2
        public byte micLineVol_2
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[1].eq;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[1].eq = value;
                this.setNotifyChanged<byte>("micLineVol_2", ref AllData.getInstance().micFrequencyEqs[1].eq, value);
            }
        }

        //micline_vol_3
        public byte micLineVol_3
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[2].eq;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[2].eq = value;
                this.setNotifyChanged<byte>("micLineVol_3", ref AllData.getInstance().micFrequencyEqs[2].eq, value);
            }
        }

        //micline_vol_4
        public byte micLineVol_4
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[3].eq;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[3].eq = value;
                this.setNotifyChanged<byte>("micLineVol_4", ref AllData.getInstance().micFrequencyEqs[3].eq, value);
            }
        }

        //micline_vol_5
        public byte micLineVol_5
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[4].eq;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[4].eq = value;
                this.setNotifyChanged<byte>("micLineVol_5", ref AllData.getInstance().micFrequencyEqs[4].eq, value);
            }
        }

        //miline_fq_1
        public ushort micLineFq_1
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[0].frequency;
            }

            // There is no range check here. Only addBt and subBt keep band frequencies between 16
            // and 286, while text entry passes whatever fqToFQIndex returns.
            set
            {
                AllData.getInstance().micFrequencyEqs[0].frequency = value;
                this.setNotifyChanged<ushort>("micLineFq_1", ref AllData.getInstance().micFrequencyEqs[0].frequency, value);
            }
        }

        //micline_fq_2
        public ushort micLineFq_2
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[1].frequency;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[1].frequency = value;
                this.setNotifyChanged<ushort>("micLineFq_2", ref AllData.getInstance().micFrequencyEqs[1].frequency, value);
            }
        }

        //micline_fq_3
        public ushort micLineFq_3
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[2].frequency;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[2].frequency = value;
                this.setNotifyChanged<ushort>("micLineFq_3", ref AllData.getInstance().micFrequencyEqs[2].frequency, value);
            }
        }

        //micline_fq_4
        public ushort micLineFq_4
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[3].frequency;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[3].frequency = value;
                this.setNotifyChanged<ushort>("micLineFq_4", ref AllData.getInstance().micFrequencyEqs[3].frequency, value);
            }
        }

        //micline_fq_5
        public ushort micLineFq_5
        {
            get
            {
                return AllData.getInstance().micFrequencyEqs[4].frequency;
            }

            set
            {
                AllData.getInstance().micFrequencyEqs[4].frequency = value;
                this.setNotifyChanged<ushort>("micLineFq_5", ref AllData.getInstance().micFrequencyEqs[4].frequency, value);
            }
        }

        //micline_hpf_val
        public ushort micLineHpfVal
        {
            get
            {
                // Both filters for this channel live at index 0 of hiLowPassAndByPasses.
                return AllData.getInstance().hiLowPassAndByPasses[0].hiFrequency;
            }

            set
            {
                // Clamps to 6..286 before storing: 3 becomes 6, 300 becomes 286, and 120 stays
                // 120. Text entry, the buttons and the reset all pass through this clamp.
                ushort temp = 6;
                if(value<6)
                {
                    temp = 6;
                }else if(value>286)
                {
                    temp = 286;
                }else
                {
                    temp = value;
                }
                AllData.getInstance().hiLowPassAndByPasses[0].hiFrequency = temp;
                this.setNotifyChanged<ushort>("micLineHpfVal", ref AllData.getInstance().hiLowPassAndByPasses[0].hiFrequency, temp);
            }
        }

        //micline_lpf_val
        public ushort micLineLpfVal
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[0].lowFrequency;
            }

            // The LPF setter has no clamp; only addBt caps it at 366 and subBt floors it at 16.
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[0].lowFrequency = value;
                this.setNotifyChanged<ushort>("micLineLpfVal", ref AllData.getInstance().hiLowPassAndByPasses[0].lowFrequency, value);
            }
        }

        //micline_hpf_flag
        public byte micLineHpfFlag
        {
            get
            {
                // The on/off flags are stored as bytes; the reset handler writes 1 to both.
                return AllData.getInstance().hiLowPassAndByPasses[0].hiOnOff;
            }

            set
            {
                AllData.getInstance().hiLowPassAndByPasses[0].hiOnOff = value;
                this.setNotifyChanged<byte>("micLineHpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[0].hiOnOff, value);
            }
        }

        //micline_lpf_flag
        public byte micLineLpfFlag
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[0].lowOnOff;
            }

            set
            {
                AllData.getInstance().hiLowPassAndByPasses[0].lowOnOff = value;
                this.setNotifyChanged<byte>("micLineLpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[0].lowOnOff, value);
            }
        }

        //feedBackVal
        ushort m_feedback = 0;
        public ushort feedBackVal
        {
            get
            {
                if (m_feedback == 0)
                {
                    if (AllData.getInstance().feedback == 0)
                    {
                        // A stored 0 is replaced by 36, the bottom of the mapped range. This
                        // writes back to AllData as a side effect of reading.
                        AllData.getInstance().feedback = 36;
                    }
                    // Below 121, stored 36..120 is stretched onto slider 0..144 with integer math:
                    // 94 gives (94-36)*145/85 = 98. From 121 up the slider shows stored+24, so 121
                    // gives 145.
                    if (AllData.getInstance().feedback < 121)
                    {
                        m_feedback = Convert.ToUInt16((AllData.getInstance().feedback - 36) * 145 / 85);
                    }
                    else
                    {
                        m_feedback = Convert.ToUInt16(AllData.getInstance().feedback+24);
                    }
                }
                return m_feedback;
            }

            set
            {
                ushort feedback=0;
                // This is the inverse mapping. Slider 0..144 compresses to 36..120, so 100 gives
                // 100*85/145+36 = 58+36 = 94. From 145 up it stores value-24, so 150 stores 126
                // and 144/145 meet at 120/121.
                if (value<145)
                {
                    feedback = Convert.ToUInt16(value * 85 / 145 + 36);   
                }else
                {
                    feedback = Convert.ToUInt16(value - 24);
                   
                }
                AllData.getInstance().feedback = feedback;
                // The exact slider value is cached because the integer round trip loses precision:
                // 100 stores 94, which would read back as 98.
                m_feedback = value;
                this.setNotifyChanged<ushort>("feedBackVal", ref AllData.getInstance().feedback, feedback);
            }
        }

        //feedBackFlag
        public byte feedBackFlag
        {
            get
            {
                return AllData.getInstance().feedBackOnOff;
            }

            set
            {
                // The feedback switch is held separately from the feedback level, in
                // AllData.feedBackOnOff.
                AllData.getInstance().feedBackOnOff = value;
                this.setNotifyChanged<byte>("feedBackFlag", ref AllData.getInstance().feedBackOnOff, value);
            }
        }

        //micLineControl
        public byte micLineControl
        {
            get
            {
                return AllData.getInstance().lineMicOnoff;
            }

            set
            {
                AllData.getInstance().lineMicOnoff = value;
                this.setNotifyChanged<byte>("micLineControl", ref AllData.getInstance().lineMicOnoff, value);
            }
        }

        //auxMuteControl
        public byte auxMuteControl
        {
            get
            {
                return AllData.getInstance().auxMuteReceiveOnOff;
            }

            set
            {
                AllData.getInstance().auxMuteReceiveOnOff = value;
                this.setNotifyChanged<byte>("auxMuteControl", ref AllData.getInstance().auxMuteReceiveOnOff, value);
            }
        }

        //phantomControl
        public byte phantomControl
        {
            get
            {
                return AllData.getInstance().phantomOnOff;
            }

            set
            {
                AllData.getInstance().phantomOnOff = value;
                this.setNotifyChanged<byte>("phantomControl", ref AllData.getInstance().phantomOnOff, value);
            }
        }

        //mic_sens
        public byte micSens
        {
            get
            {
                // Sensitivity and limiter for this channel both come from entry 0 of
                // limiterVoxSense.
                return AllData.getInstance().limiterVoxSense[0].voxSense;
            }

            set
            {
                AllData.getInstance().limiterVoxSense[0].voxSense = value;
                this.setNotifyChanged<byte>("micSens", ref AllData.getInstance().limiterVoxSense[0].voxSense, value);
            }
        }

        //mic_limiter
        public byte micLimiter
        {
            get
            {
                return AllData.getInstance().limiterVoxSense[0].limiter;
            }

            set
            {
                AllData.getInstance().limiterVoxSense[0].limiter = value;
                this.setNotifyChanged<byte>("micLimiter", ref AllData.getInstance().limiterVoxSense[0].limiter, value);
            }
        }

        //mic_volume
        public byte micLineZone1Vol
        {
            get
            {
                // Bit 7 of mic_volume is the mute flag; masking with 0x7F gives the volume alone,
                // e.g. 0x9E reads as 30.
                return Convert.ToByte(AllData.getInstance().zoneDatas[0].mic_volume & 0X7F);
            }

            set
            {
                // Writing the volume keeps the mute bit that is stored.
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].mic_volume & 0x80));
                // Both names are passed because muteMicLineZone1Vol returns the same raw byte,
                // including the mute bit.
                this.setNotifyChanged<byte>("micLineZone1Vol", ref AllData.getInstance().zoneDatas[0].mic_volume, value);
                this.setNotifyChanged<byte>("muteMicLineZone1Vol", ref AllData.getInstance().zoneDatas[0].mic_volume, value);
            }
        }

        //mute_mic_volume
        public byte muteMicLineZone1Vol
        {
            get
            {
                // Returns the whole byte with bit 7 included, not just 0 or 1, so 0x9E reads as
                // 158.
                return AllData.getInstance().zoneDatas[0].mic_volume;
            }

            set
            {
                byte _temp = 0;
                // Only value 1 clears bit 7; any other value sets it. For example, 0x1E with 0
                // becomes 0x9E, and with 1 stays 0x1E. The low seven volume bits are kept either
                // way.
                if(value == 1)
                {
                    _temp = Convert.ToByte(AllData.getInstance().zoneDatas[0].mic_volume & 0x7F);
                }else
                {
                    _temp = Convert.ToByte(AllData.getInstance().zoneDatas[0].mic_volume | 0x80);
                }
                AllData.getInstance().zoneDatas[0].mic_volume = _temp;
                this.setNotifyChanged<byte>("muteMicLineZone1Vol", ref AllData.getInstance().zoneDatas[0].mic_volume, _temp);
            }
        }

        //micLineZone2Vol
        public byte micLineZone2Vol
        {
            get
            {
                // Zone 2 follows the same bit layout as zone 1, at index 1 of zoneDatas.
                return Convert.ToByte(AllData.getInstance().zoneDatas[1].mic_volume & 0X7F);
            }

            set
            {
                // With stored 0x85 and new volume 30, this gives 30 | 0x80 = 0x9E, keeping the
                // mute bit.
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].mic_volume & 0x80));
                this.setNotifyChanged<byte>("micLineZone2Vol", ref AllData.getInstance().zoneDatas[1].mic_volume, value);
                this.setNotifyChanged<byte>("muteMicLineZone2Vol", ref AllData.getInstance().zoneDatas[1].mic_volume, value);
            }
        }

        //mute_mic_volume
        public byte muteMicLineZone2Vol
        {
            get
            {
                return AllData.getInstance().zoneDatas[1].mic_volume;
            }

            set
            {
                byte _temp = 0;
                // As in zone 1, only 1 clears bit 7 and every other value sets it.
                if (value == 1)
                {
                    _temp = Convert.ToByte(AllData.getInstance().zoneDatas[1].mic_volume & 0x7F);
                }
                else
                {
                    _temp = Convert.ToByte(AllData.getInstance().zoneDatas[1].mic_volume | 0x80);
                }
                AllData.getInstance().zoneDatas[1].mic_volume = _temp;
                this.setNotifyChanged<byte>("muteMicLineZone2Vol", ref AllData.getInstance().zoneDatas[1].mic_volume, _temp);
            }
        }

        //add
        public GeneralCommand addCommand
        {
            get
            {
                // The command is created on the first get and then reused, so every binding shares
                // one instance.
                if(m_addCmd == null)
                {
                    m_addCmd = new GeneralCommand((para)=> {
                        this.addBt(para);
                    });
                }

                return m_addCmd;
            }
        }

        //sub
        public GeneralCommand subCommand
        {
            get
            {
                if (m_subCmd == null)
                {
                    m_subCmd = new GeneralCommand((para) => {
                        this.subBt(para);
                    });
                }

                return m_subCmd;
            }
        }

        //OnSliderChangedCommand
        public GeneralCommand OnSliderChangedCommand
        {
            get
            {
                if(m_sliderChangeCommand == null)
                {
                    m_sliderChangeCommand = new GeneralCommand((para) => {
                        this.sliderChange(para);
                    });
                }
                return m_sliderChangeCommand;
            }
        }

        //OnLoaded of slider
        public GeneralCommand OnLoaded
        {
            // This command's handler receives RoutedEventArgs, while OnSliderChangedCommand's
            // handler receives the slider itself.
            get
            {
                if(m_onLoaded == null)
                {
                    m_onLoaded = new GeneralCommand((para) => {
                        this.onLoaded(para);
                    });
                }

                return m_onLoaded;
            }
        }

        //textBoxEnter
        public GeneralCommand textBoxEnter
        {
            get
            {
                if(m_textBoxEnter == null)
                {
                    m_textBoxEnter = new GeneralCommand((para) => {
                        this.onTextBoxEnter(para);
                    });
                }
                return m_textBoxEnter;
            }
        }

        /**
         * text box enter
         */
        private void onTextBoxEnter(object para)
        {
            // para must be the TextBox itself. txt.Text is read outside the try, so any other
            // argument fails there.
            TextBox txt = para as TextBox;
            ushort lineFq = 100;
            // Empty input returns at once and leaves the stored value unchanged.
            if(txt.Text.Equals(""))
            {
                return;
            }
            else
            {
                string text ;
                try
                {
                    text = txt.Text;
                    // IndexOf > 0 needs the K to follow at least one character, so a leading K
                    // falls through to ushort.Parse and is rejected. An uppercase K is looked for
                    // first. Only the text before the first K is used, so "1.5k" means 1500 and
                    // "2k5" means 2000.
                    if (text.IndexOf("K") > 0 || text.IndexOf("k") > 0)
                    {
                        if (text.IndexOf("K") > 0)
                        {
                            text = txt.Text.Substring(0, txt.Text.IndexOf("K"));
                        }
                        else
                        {
                            text = txt.Text.Substring(0, txt.Text.IndexOf("k"));
                        }
                        // The explicit decimal-to-ushort cast truncates ("1.2345k" gives 1234). It
                        // throws OverflowException outside 0..65535, as with "70k", and the catch
                        // below handles that.
                        lineFq = (ushort)(Convert.ToDecimal(text) * 1000);
                    }
                    else
                    {
                        lineFq = ushort.Parse(text);
                    }
                }
                catch
                {
                    // Any parse or overflow failure resets the box to 100 and selects the text for
                    // retyping, without changing any stored value.
                    txt.Text = "100";
                    txt.SelectAll();
                    return;
                }
                
            }

            string name = txt.Name;
            // The TextBox name picks the target, and unknown names are ignored. The bands and the
            // HPF call fqToFQIndex with true, the LPF with false, and the HPF setter then clamps
            // the result to 6..286.
            switch (name)
            {
                case "micLine1":
                    micLineFq_1 = this.fqToFQIndex(lineFq, true);
                    break;
                case "micLine2":
                    micLineFq_2 = this.fqToFQIndex(lineFq, true);
                    break;
                case "micLine3":
                    micLineFq_3 = this.fqToFQIndex(lineFq, true);
                    break;
                case "micLine4":
                    micLineFq_4 = this.fqToFQIndex(lineFq, true);
                    break;
                case "micLine5":
                    micLineFq_5 = this.fqToFQIndex(lineFq, true);
                    break;
                case "micLineHPF":
                    micLineHpfVal = this.fqToFQIndex(lineFq,true);
                    break;
                case "micLineLPF":
                    micLineLpfVal = this.fqToFQIndex(lineFq, false);
                    break;
                default:
                    break;
            }
            
        }

        public MicLineViewMode()
        {
            // This assigns a static delegate, so the most recently constructed instance is the one
            // whose reset runs.
            ByPassEqAndResetEqViewMode.m_BypassEqOrResetEq = new ByPassEqAndResetEqViewMode.BypassEqOrResetEq(this.byPassEqOrResetEq);
        }

        //add fq
        private void addBt(object sender)
        {
            // sender must be a RepeatButton whose Tag names the control; tags that match no case
            // do nothing.
            string tag = (sender as RepeatButton).Tag.ToString();
            switch (tag)
            {
                // The bands and the HPF stop at 286 and the LPF at 366. Each ++ goes through the
                // property setter, so the change is stored and notified.
                case "addMicLine1": if (!(this.micLineFq_1 >= 286)) micLineFq_1++;
                    break;
                case "addMicLine2": if (!(this.micLineFq_2 >= 286)) micLineFq_2++;
                    break;
                case "addMicLine3": if (!(micLineFq_3 >= 286)) micLineFq_3++;
                    break;
                case "addMicLine4": if (!(micLineFq_4 >= 286)) micLineFq_4++;
                    break;
                case "addMicLine5": if (!(micLineFq_5 >= 286)) micLineFq_5++;
                    break;
                case "addHpf": if (!(this.micLineHpfVal >= 286)) micLineHpfVal++;
                    break;
                case "addLpf":if(micLineLpfVal<366) micLineLpfVal++;
                    break;
            }
        }

        //sub fq
        private void subBt(object sender)
        {
            string tag = (sender as RepeatButton).Tag.ToString();
            switch (tag)
            {
                // Lower limits are 16 for the bands and the LPF, and 6 for the HPF, which matches
                // the floor of the HPF setter's clamp.
                case "subMicLine1": if (this.micLineFq_1 > 16) micLineFq_1--;
                    break;
                case "subMicLine2": if (this.micLineFq_2 > 16) micLineFq_2--;
                    break;
                case "subMicLine3": if (this.micLineFq_3 > 16) micLineFq_3--;
                    break;
                case "subMicLine4": if (this.micLineFq_4 > 16) micLineFq_4--;
                    break;
                case "subMicLine5": if (this.micLineFq_5 > 16) micLineFq_5--;
                    break;
                case "subHpf": if (this.micLineHpfVal > 6) micLineHpfVal--;
                    break;
                case "subLpf":if(this.micLineLpfVal > 16) micLineLpfVal--;
                    break;
            }
        }

        //slider changed
        private void sliderChange(object sender)
        {
            CustomSlider slider = sender as CustomSlider;
            // Only the first Line found inside the slider is used, as a marker that is shown at a
            // single position and hidden elsewhere.
            List<Line> list = FindControl.findChildred<Line>(slider);
            if (list != null && list.Count > 0)
            {
                // With a maximum of 48 the marker shows at the midpoint 24; with 60 or 80 it shows
                // only at the top value. Any other maximum, or a slider with no Line, leaves the
                // marker untouched.
                switch ((int)slider.Maximum)
                {
                    case 48:
                        if (slider.Maximum*0.5 == slider.Value)
                        {
                            list[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            list[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 60:
                        if (slider.Value == 60)
                        {
                            list[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            list[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 80:
                        if (slider.Value == 80)
                        {
                            list[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            list[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        //byPassEqOrResetEq 
        private void byPassEqOrResetEq(object sender)
        {
            // Only a CustomButton sender triggers the reset; any other sender is ignored.
            if(sender is CustomButton)
            {
                Console.WriteLine("==================================");

                // Defaults are written through the properties, so each one is stored and notified.
                // The HPF value 16 lies inside its 6..286 clamp, and the LPF value 366 equals
                // addBt's cap.
                micLineFq_1 = 16;
                micLineFq_2 = 96;
                micLineFq_3 = 121;
                micLineFq_4 = 171;
                micLineFq_5 = 226;
                micLineVol_1 = 24;
                micLineVol_2 = 24;
                micLineVol_3 = 24;
                micLineVol_4 = 24;
                micLineVol_5 = 24;
                micLineHpfVal = 16;
                micLineLpfVal = 366;
                micLineHpfFlag = 1;
                micLineLpfFlag = 1;

            }
        }

        //onLoaded
        private void onLoaded(object sender)
        {
            // The slider comes from the event's Source here rather than from the parameter. The
            // same marker rule as sliderChange runs, so the line is correct on first display
            // before any value changes.
            CustomSlider slider = (sender as RoutedEventArgs).Source as CustomSlider;
            List<Line> list = FindControl.findChildred<Line>(slider);
            if (list != null&&list.Count>0)
            {
                switch ((int)slider.Maximum)
                {
                    case 48:
                        if (slider.Maximum * 0.5 == slider.Value)
                        {
                            list[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            list[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 60:
                        if (slider.Value == 60)
                        {
                            list[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            list[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 80:
                        if (slider.Value == 80)
                        {
                            list[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            list[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
