/*
 * Links zone 1's filter limits, enable flags, masking and privacy levels, and mute bits to the
 * view, reading and writing the AllData singleton directly. Step buttons call addFun or subFun,
 * which pick a filter by the button's Tag and move its limit by one within 16..366. Typed
 * frequencies go through onTextBoxEnter, which parses plain or K-suffixed numbers and routes them
 * by TextBox name, via fqToFQIndex, into the same properties. Each level shares a byte with its
 * mute flag in bit 7, so a level write keeps the mute bit and a mute write keeps the level. The
 * constructor hands resetHiLowPass to a static delegate so that ByPassEqAndResetEqViewMode can
 * restore the filter defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneralUI.cls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using MG2240eBAS2Z.mode;

namespace MG2240eBAS1Z.viewmode
{
    /// <summary>
    /// Binds zone 1's filter limits and on/off flags, its masking and privacy levels with their
    /// mute bits, the step buttons, and typed frequencies. Everything is stored in the AllData
    /// singleton: hiLowPassAndByPasses[2] and zoneDatas[0].
    /// </summary>
    public class MaskingZone1ViewMode : ViewModeBase
    {
        /// <summary>
        /// Each bound command is built on first access and cached in one of these fields.
        /// </summary>
        private GeneralCommand m_AddCmd = null;
        private GeneralCommand m_SubCmd = null;
        private GeneralCommand m_SliderChangeCommand = null;
        private GeneralCommand m_OnLoaded = null;
        private GeneralCommand m_OnTextBoxEnter = null;



        /// <summary>
        /// High-pass limit. Unlike maskingLpfVal, its setter clamps to 16..286: for example, 300
        /// stores 286 and 10 stores 16.
        /// </summary>
        public ushort maskingHpfVal
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[2].hiFrequency;
            }
            set
            {
                ushort resultVal = 16;
                if (value < 16)
                {
                    resultVal = 16;
                }
                else if (value > 286)
                {
                    resultVal = 286;
                }
                else
                {
                    resultVal = value;
                }
                // The clamped value, not the requested one, is what gets stored and passed to
                // setNotifyChanged.
                AllData.getInstance().hiLowPassAndByPasses[2].hiFrequency = resultVal;
                this.setNotifyChanged<ushort>("maskingHpfVal", ref AllData.getInstance().hiLowPassAndByPasses[2].hiFrequency, resultVal);
            }
        }

        /// <summary>
        /// Low-pass limit, stored without clamping. It stays within 16..366 through the step
        /// buttons only because addFun and subFun check those bounds before stepping.
        /// </summary>
        public ushort maskingLpfVal
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[2].lowFrequency;
            }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[2].lowFrequency = value;
                this.setNotifyChanged<ushort>("maskingLpfVal", ref AllData.getInstance().hiLowPassAndByPasses[2].lowFrequency, value);
            }
        }


        /// <summary>
        /// Filter enable flags, kept as bytes. resetHiLowPass sets both to 1.
        /// </summary>
        public byte maskingHpfFlag
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[2].hiOnOff;
            }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[2].hiOnOff = value;
                this.setNotifyChanged<byte>("maskingHpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[2].hiOnOff, value);
            }
        }

        public byte maskingLpfFlag
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[2].lowOnOff;
            }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[2].lowOnOff = value;
                this.setNotifyChanged<byte>("maskingLpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[2].lowOnOff, value);
            }
        }


        /// <summary>
        /// The getter strips bit 7, so a stored 0x85 reads as level 5.
        /// </summary>
        public byte maskingVol
        {
            get
            {
                return Convert.ToByte((AllData.getInstance().zoneDatas[0].masking_value & 0x7F));
            }
            set
            {
                // The stored mute bit is kept with the new level. Both properties get a
                // notification because both read this byte.
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].masking_value & 0x80));
                // Example: a stored 0x85 with a new level of 10 becomes 0x8A, and bit 7 stays set.
                // A level above 127 would set bit 7 by itself.
                this.setNotifyChanged<byte>("maskingVol", ref AllData.getInstance().zoneDatas[0].masking_value, value);
                this.setNotifyChanged<byte>("muteMaskingVol", ref AllData.getInstance().zoneDatas[0].masking_value, value);
            }
        }
        /// <summary>
        /// Returns the whole byte, mute bit included, so the view sees 128 or more whenever bit 7
        /// is set.
        /// </summary>
        public byte muteMaskingVol
        {
            get
            {
                return AllData.getInstance().zoneDatas[0].masking_value;
            }
            set
            {
                byte val = 0;
                // Only 1 clears bit 7; any other value, 0 included, sets it. The level bits
                // survive either way: a stored 0x05 becomes 0x85 on 0 and stays 0x05 on 1.
                if (value == 1)
                {
                    val = Convert.ToByte((AllData.getInstance().zoneDatas[0].masking_value & 0x7F));
                }
                else
                {
                    val = Convert.ToByte((AllData.getInstance().zoneDatas[0].masking_value | 0x80));
                }
                AllData.getInstance().zoneDatas[0].masking_value = val;
                this.setNotifyChanged<byte>("muteMaskingVol", ref AllData.getInstance().zoneDatas[0].masking_value, val);
            }
        }

        /// <summary>
        /// Uses the same layout as maskingVol: bit 7 is the mute flag and bits 0..6 are the level,
        /// stored in masking_privacy.
        /// </summary>
        public byte maskingPrivacy
        {
            get
            {
                // Masks bit 7 as maskingVol does, so a stored 0x8C reads as 12.
                return Convert.ToByte((AllData.getInstance().zoneDatas[0].masking_privacy & 0x7F));
            }
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].masking_privacy & 0x80));
                this.setNotifyChanged<byte>("maskingPrivacy", ref AllData.getInstance().zoneDatas[0].masking_privacy, value);
                this.setNotifyChanged<byte>("muteMaskingPrivacy", ref AllData.getInstance().zoneDatas[0].masking_privacy, value);
            }
        }

        /// <summary>
        /// Works like muteMaskingVol but on masking_privacy: 1 clears bit 7 and anything else sets
        /// it, with the level bits kept.
        /// </summary>
        public byte muteMaskingPrivacy
        {
            get
            {
                return AllData.getInstance().zoneDatas[0].masking_privacy;
            }
            set
            {
                byte val = 0;
                if (value == 1)
                {
                    val = Convert.ToByte((AllData.getInstance().zoneDatas[0].masking_privacy & 0x7F));
                }
                else
                {
                    val = Convert.ToByte((AllData.getInstance().zoneDatas[0].masking_privacy | 0x80));
                }
                AllData.getInstance().zoneDatas[0].masking_privacy = val;
                this.setNotifyChanged<byte>("muteMaskingPrivacy", ref AllData.getInstance().zoneDatas[0].masking_privacy, val);
            }
        }
        /// <summary>
        /// The parameter must be the RepeatButton that fired, because addFun reads its Tag.
        /// </summary>
        public GeneralCommand addCommand
        {
            get
            {
                if (m_AddCmd == null)
                {
                    m_AddCmd = new GeneralCommand(para =>
                    {
                        addFun(para);
                    });
                }
                return m_AddCmd;
            }
        }

        public GeneralCommand subCommand
        {
            get
            {
                if (m_SubCmd == null)
                {
                    m_SubCmd = new GeneralCommand(para =>
                    {
                        subFun(para);
                    });
                }
                return m_SubCmd;
            }
        }

        public GeneralCommand OnSliderChangedCommand
        {
            get
            {
                if (this.m_SliderChangeCommand == null)
                {
                    m_SliderChangeCommand = new GeneralCommand(para =>
                    {
                        sliderChange(para);
                    });
                }
                return m_SliderChangeCommand;
            }
        }

        public GeneralCommand OnLoaded
        {
            get
            {
                if (this.m_OnLoaded == null)
                {
                    m_OnLoaded = new GeneralCommand(para =>
                    {
                        onLoaded(para);
                    });
                }
                return m_OnLoaded;
            }
        }

        /// <summary>
        /// The parameter is the TextBox itself; onTextBoxEnter reads both its Text and its Name.
        /// </summary>
        public GeneralCommand OnTextBoxEnter
        {
            get
            {
                if (this.m_OnTextBoxEnter == null)
                {
                    m_OnTextBoxEnter = new GeneralCommand(para =>
                    {
                        onTextBoxEnter(para);
                    });
                }
                return m_OnTextBoxEnter;
            }
        }
        #region function

        /// <summary>
        /// The Tag chooses the filter, and unknown tags do nothing. The 366 bound is checked before
        /// the setter, so the HPF setter's own 286 cap still applies: at 286 the step computes 287,
        /// and 286 is stored again.
        /// </summary>
        private void addFun(object sender)
        {
            string tag = (sender as RepeatButton).Tag.ToString();

            switch (tag)
            {
                case "addHpf":
                    {
                        if (this.maskingHpfVal < 366)
                        {
                            this.maskingHpfVal += 1;
                        }
                    } break;
                case "addLpf":
                    {
                        if (this.maskingLpfVal < 366)
                        {
                            this.maskingLpfVal += 1;
                        }
                    } break;
            }
        }

        /// <summary>
        /// Both filters stop at 16, the lower bound shared with the HPF clamp and resetHiLowPass.
        /// At 16 the button has no effect.
        /// </summary>
        private void subFun(object sender)
        {
            string tag = (sender as RepeatButton).Tag.ToString();

            switch (tag)
            {
                case "subHpf":
                    {
                        if (this.maskingHpfVal > 16)
                        {
                            this.maskingHpfVal -= 1;
                        }
                    } break;
                case "subLpf":
                    {
                        if (this.maskingLpfVal > 16)
                        {
                            this.maskingLpfVal -= 1;
                        }
                    } break;
            }
        }

        //滑块的变化
        private void sliderChange(object sender)
        {
            // The parameter is the Slider. Only the first Line found inside it is toggled as the
            // marker.
            Slider sld = sender as Slider;
            List<Line> lineList = FindControl.findChildred<Line>(sld);
            Console.WriteLine("==========================" + lineList.Count);
            if (lineList != null && lineList.Count > 0)
            {
                // As on load, a slider whose Maximum is 48 shows the line only at 24, half of 48,
                // and one whose Maximum is 80 only at 80. Sliders with other maximums are left
                // unchanged.
                int len = (int)sld.Maximum;
                switch (len)
                {
                    case 80:
                        {
                            if (sld.Value == 80)
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Hidden;
                            }
                        } break;
                    case 48:
                        {
                            if ((sld.Maximum) * 0.5 == sld.Value)
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Hidden;
                            }
                        } break;
                }
            }
        }

        /// <summary>
        /// This assigns the static delegate rather than adding to it. Only the latest instance's
        /// resetHiLowPass is called from ByPassEqAndResetEqViewMode.
        /// </summary>
        public MaskingZone1ViewMode()
        {
            ByPassEqAndResetEqViewMode.m_ResetHiLowPass = new ByPassEqAndResetEqViewMode.MaskingResetHiLowPass(resetHiLowPass);
        }
        /// <summary>
        /// A null name is ignored; any other string, the empty string included, becomes AllData's
        /// fileName. Nothing here raises a change notification.
        /// </summary>
        public void changeTitle(string fileName)
        {
            if (fileName == null)
            {
                return;
            }
            AllData.getInstance().fileName = fileName;
        }
        private void onLoaded(object sender)
        {
            // The parameter is the load event's RoutedEventArgs, so the slider is taken from
            // Source. The marker is then correct before any value change.
            CustomSlider sld = (sender as RoutedEventArgs).Source as CustomSlider;
            List<Line> lineList = FindControl.findChildred<Line>(sld);
            if (lineList != null && lineList.Count > 0)
            {
                int len = (int)sld.Maximum;
                switch (len)
                {
                    // For sliders with a Maximum of 80, the line is shown only at the top of the
                    // range, where the value equals 80. A Maximum of 48 uses the midpoint rule.
                    case 80:
                        {
                            if (sld.Value == 80)
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Hidden;
                            }
                        } break;
                    case 48:
                        {
                            if ((sld.Maximum) * 0.5 == sld.Value)
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                lineList[0].Visibility = System.Windows.Visibility.Hidden;
                            }
                        } break;
                }
            }
        }

        /// <summary>
        /// Restores the defaults through the properties, so each value goes through its setter and
        /// setNotifyChanged. The values 16 and 366 are the step buttons' bounds.
        /// </summary>
        private void resetHiLowPass()
        {
            this.maskingHpfVal = 16;
            this.maskingLpfVal = 366;
            this.maskingLpfFlag = 1;
            this.maskingHpfFlag = 1;
        }

        /// <summary>
        /// Parses the typed frequency and sends it to the filter named by the TextBox. Empty text
        /// leaves everything unchanged.
        /// </summary>
        private void onTextBoxEnter(object para)
        {
            TextBox textBox = para as TextBox;
            ushort result = 50;
            if (textBox.Text.Equals(""))
            {
                return;
            }
            else
            {
                string value = "";
                try
                {
                    value = textBox.Text;
                    // A K or k after at least one character means thousands. IndexOf > 0 excludes
                    // a leading K, which then reaches ushort.Parse and fails. An uppercase K is
                    // looked for before a lowercase k.
                    if (value.IndexOf("K") > 0 || value.IndexOf("k") > 0)
                    {
                        if (value.IndexOf("K") > 0)
                        {
                            value = textBox.Text.Substring(0, textBox.Text.IndexOf("K"));
                        }
                        else
                        {
                            value = textBox.Text.Substring(0, textBox.Text.IndexOf("k"));
                        }
                        // The text before the K is read as a decimal and scaled: "1.5k" gives
                        // 1500, and "1.2345K" gives 1234.5, truncated to 1234 by the cast. The
                        // decimal-to-ushort cast throws when the result is out of range, so "70k"
                        // (70000) lands in the catch.
                        result = (ushort)(Convert.ToDecimal(value) * 1000);
                    }
                    else
                    {
                        // Plain numbers must fit a ushort: "20000" passes, while "-5" or "70000"
                        // throws.
                        result = ushort.Parse(value);
                    }
                }
                catch
                {
                    // On any parse failure the box shows 50 and selects it for retyping, and no
                    // property changes.
                    textBox.Text = "50";
                    textBox.SelectAll();
                    return;
                }
                // The TextBox name picks the filter; text in a box with any other name is parsed
                // but changes nothing. fqToFQIndex receives the parsed number and true for the HPF
                // or false for the LPF. Its HPF result still goes through the 16..286 clamp.
                string name = textBox.Name;
                switch (name)
                {
                    case "zone1HPF":
                        {
                            this.maskingHpfVal = fqToFQIndex(result, true);
                        } break;
                    case "zone1LPF":
                        {
                            this.maskingLpfVal = fqToFQIndex(result, false);
                        } break;
                }
            }


        }
        #endregion
    }
}
