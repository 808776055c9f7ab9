/*
 * Binds zone-2 masking controls to the shared AllData store. It covers the maskingHpf and
 * maskingLpf values and flags in filter entry hiLowPassAndByPasses[3], and the volume and privacy
 * bytes of zoneDatas[1]. Each of those two bytes packs a 7-bit level with a flag in bit 7: the
 * level properties read and write only the low bits, while the mute properties see the raw byte
 * and toggle only bit 7. Repeat-button commands step the filter values by one. A text-box command
 * parses a typed frequency, converts it with fqToFQIndex and writes it through the same setters.
 * The constructor hands resetHiLowPass to a static delegate on ByPassEqAndResetEqViewMode.
 */
using GeneralUI.cls;
using MG2240eBAS1Z.viewmode;
using MG2240eBAS2Z.mode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace MG2240eBAS2Z.viewmode
{
    public class MaskingZone2ViewMode : ViewModeBase
    {
        /// <summary>
        /// The setter clamps to 16..286: 10 is stored as 16, 300 as 286, and 150 as is. Filter
        /// entry 3 is also written directly by MaskingZone2ChildViewMode's reset.
        /// </summary>
        public ushort maskingHpfVal
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[3].hiFrequency;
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
                AllData.getInstance().hiLowPassAndByPasses[3].hiFrequency = resultVal;
                setNotifyChanged<ushort>("maskingHpfVal", ref AllData.getInstance().hiLowPassAndByPasses[3].hiFrequency, resultVal);
            }
        }

        /// <summary>
        /// Unlike maskingHpfVal, this setter has no clamp. The 16..366 range holds only on the
        /// addFun and subFun paths; a typed value takes whatever fqToFQIndex returns.
        /// </summary>
        public ushort maskingLpfVal
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[3].lowFrequency;
            }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[3].lowFrequency = value;
                setNotifyChanged<ushort>("maskingLpfVal", ref AllData.getInstance().hiLowPassAndByPasses[3].lowFrequency, value);
            }
        }

        /// <summary>
        /// On/off byte for the hi side of entry 3; resetHiLowPass sets it to 1.
        /// </summary>
        public byte maskingHpfFlag
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[3].hiOnOff;
            }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[3].hiOnOff = value;
                setNotifyChanged<byte>("maskingHpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[3].hiOnOff, value);
            }
        }

        public byte maskingLpfFlag
        {
            get
            {
                return AllData.getInstance().hiLowPassAndByPasses[3].lowOnOff;
            }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[3].lowOnOff = value;
                setNotifyChanged<byte>("maskingLpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[3].lowOnOff, value);
            }
        }



        /// <summary>
        /// The getter masks off bit 7, so the slider sees only the level: a stored 0x85 reads as 5.
        /// </summary>
        public byte maskingVol
        {
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_value & 0x7F);
            }
            set
            {
                // The new level keeps the stored mute bit. Both bindings are notified.
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].masking_value & 0x80));
                // Example: a stored 0x85 and a new level of 10 give 0x8A. The input should stay at
                // or below 0x7F, since the OR keeps any bit 7 it carries. The field is not
                // assigned beforehand; it reaches setNotifyChanged only by reference.
                setNotifyChanged<byte>("maskingVol", ref AllData.getInstance().zoneDatas[1].masking_value, value);
                setNotifyChanged<byte>("muteMaskingVol", ref AllData.getInstance().zoneDatas[1].masking_value, value);
            }
        }

        /// <summary>
        /// The getter returns the raw byte with the flag bit included, so a binding on it sees
        /// values like 0x85 rather than a plain 0 or 1.
        /// </summary>
        public byte muteMaskingVol
        {
            get
            {
                return AllData.getInstance().zoneDatas[1].masking_value;
            }
            set
            {
                byte val = 0;

                // An input of 1 clears bit 7, so 0x85 becomes 0x05. Any other value, 0 included,
                // sets it, so 0x05 becomes 0x85. The level bits are untouched, so only this
                // property is notified.
                if (value == 1)
                {
                    val = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_value & 0x7F);
                }
                else
                {
                    val = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_value | 0x80);
                }


                AllData.getInstance().zoneDatas[1].masking_value = val;
                setNotifyChanged<byte>("muteMaskingVol", ref AllData.getInstance().zoneDatas[1].masking_value, val);
            }
        }

        /// <summary>
        /// Uses the same packing as maskingVol, applied to the privacy byte: the getter hides bit 7
        /// and the setter ORs the stored bit back in.
        /// </summary>
        public byte maskingPrivacy
        {
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_privacy & 0x7F);
            }
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].masking_privacy & 0x80));
                setNotifyChanged<byte>("maskingPrivacy", ref AllData.getInstance().zoneDatas[1].masking_privacy, value);
                setNotifyChanged<byte>("muteMaskingPrivacy", ref AllData.getInstance().zoneDatas[1].masking_privacy, value);
            }
        }

        public byte muteMaskingPrivacy
        {
            get
            {
                return AllData.getInstance().zoneDatas[1].masking_privacy;
            }
            set
            {
                byte val = 0;

                // Same rule as muteMaskingVol: 1 clears bit 7, and anything else sets it.
                if (value == 1)
                {
                    val = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_privacy & 0x7F);
                }
                else
                {
                    val = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_privacy | 0x80);
                }


                AllData.getInstance().zoneDatas[1].masking_privacy = val;
                setNotifyChanged<byte>("muteMaskingPrivacy", ref AllData.getInstance().zoneDatas[1].masking_privacy, val);
            }
        }

        /// <summary>
        /// Each command below is built on first read and cached in its field, so all bindings share
        /// one instance.
        /// </summary>
        GeneralCommand m_AddCmd;
        /// <summary>
        /// The parameter must be the RepeatButton itself, because addFun picks the action from its
        /// Tag.
        /// </summary>
        public GeneralCommand addCommand
        {
            get
            {
                if (m_AddCmd == null)
                {
                    m_AddCmd = new GeneralCommand((object para) =>
                    {
                        addFun(para);
                    });
                }
                return m_AddCmd;
            }
        }

        GeneralCommand m_SubCmd;
        public GeneralCommand subCommand
        {
            get
            {
                if (m_SubCmd == null)
                {
                    m_SubCmd = new GeneralCommand((object para) =>
                    {
                        subFun(para);
                    });
                }
                return m_SubCmd;
            }
        }

        GeneralCommand m_SliderChangeCommand;
        public GeneralCommand OnSliderChangedCommand
        {
            get
            {
                if (m_SliderChangeCommand == null)
                {
                    m_SliderChangeCommand = new GeneralCommand((object para) =>
                    {
                        sliderChange(para);
                    });
                }
                return m_SliderChangeCommand;
            }
        }

        GeneralCommand m_OnLoaded;
        /// <summary>
        /// Passes the load event args to onLoaded, which finds the slider through Source.
        /// </summary>
        public GeneralCommand OnLoaded
        {
            get
            {
                if (m_OnLoaded == null)
                {
                    m_OnLoaded = new GeneralCommand((object para) =>
                    {
                        onLoaded(para);
                    });
                }
                return m_OnLoaded;
            }
        }


        GeneralCommand m_OnTextBoxEnter;
        /// <summary>
        /// Passes the TextBox to onTextBoxEnter, which parses its text and stores the result
        /// according to the box's Name.
        /// </summary>
        public GeneralCommand OnTextBoxEnter
        {
            get
            {
                if (m_OnTextBoxEnter == null)
                {
                    m_OnTextBoxEnter = new GeneralCommand((object para) =>
                    {
                        onTextBoxEnter(para);
                    });
                }
                return m_OnTextBoxEnter;
            }
        }

        /// <summary>
        /// Each new instance overwrites the static delegate, so only the latest view model's
        /// resetHiLowPass runs when the reset is invoked.
        /// </summary>
        public MaskingZone2ViewMode()
        {
            ByPassEqAndResetEqViewMode.m_ResetHiLowPass = new ByPassEqAndResetEqViewMode.MaskingResetHiLowPass(resetHiLowPass);
        }

        /// <summary>
        /// A null name is ignored. Otherwise the shared fileName changes, and the Head view models
        /// read the new name on their next get; no change notification is raised here.
        /// </summary>
        public void changeTitle(String fileName)
        {
            if (fileName == null)
            {
                return;
            }
            AllData.getInstance().fileName = fileName;
        }

        private void addFun(object sender)
        {
            // The Tag selects the filter side; tags other than addHpf and addLpf do nothing.
            RepeatButton repeat = sender as RepeatButton;
            String tag = repeat.Tag.ToString();
            switch (tag)
            {
                case "addHpf":
                    {
                        // The 366 limit is above the setter's 286 clamp: at 286 the test passes,
                        // 287 is written, and the setter clamps it back to 286.
                        if (maskingHpfVal < 366)
                        {
                            maskingHpfVal++;
                        }
                        break;
                    }
                case "addLpf":
                    {
                        // The lo value stops at 366, the same value resetHiLowPass sets.
                        if (maskingLpfVal < 366)
                        {
                            maskingLpfVal++;
                        }
                        break;
                    }
            }
        }

        private void subFun(object sender)
        {
            RepeatButton repeat = sender as RepeatButton;
            String tag = repeat.Tag.ToString();
            switch (tag)
            {
                case "subHpf":
                    {
                        // Both values stop at 16 on the way down, which matches the floor of the
                        // HPF clamp.
                        if (maskingHpfVal > 16)
                        {
                            maskingHpfVal--;
                        }
                        break;
                    }
                case "subLpf":
                    {
                        if (maskingLpfVal > 16)
                        {
                            maskingLpfVal--;
                        }
                        break;
                    }
            }
        }

        private void sliderChange(object sender)
        {
            CustomSlider mSlider = sender as CustomSlider;

            List<Line> lineItem = FindControl.findChildred<Line>(mSlider);
            Console.WriteLine("==========================" + lineItem.Count);
            if (lineItem != null && lineItem.Count > 0)
            {
                // A slider whose truncated Maximum is neither 48 nor 80 keeps its marker
                // visibility unchanged.
                int maximum = (Int32)(mSlider.Maximum);


                // As on load, a slider with Maximum 48 marks its midpoint, and one with Maximum
                // 80 marks only its top value.
                if (maximum == 48)
                {
                    // For Maximum 48 the midpoint is 48 * 0.5 = 24, so only an exact Value of 24
                    // shows the marker.
                    if (mSlider.Maximum * 0.5 == mSlider.Value)
                    {

                        lineItem[0].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lineItem[0].Visibility = Visibility.Hidden;
                    }
                }
                else if (maximum == 80)
                {
                    if (mSlider.Value == 80)
                    {
                        lineItem[0].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lineItem[0].Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same marker rule as sliderChange when the slider loads, so the marker
        /// reflects the stored value before any user change.
        /// </summary>
        private void onLoaded(object sender)
        {
            RoutedEventArgs sendEvent = sender as RoutedEventArgs;
            CustomSlider mSlider = sendEvent.Source as CustomSlider;
            List<Line> lineItem = FindControl.findChildred<Line>(mSlider);
            if (lineItem != null && lineItem.Count > 0)
            {
                int maximum = (Int32)(mSlider.Maximum);


                if (maximum == 48)
                {
                    if (mSlider.Maximum * 0.5 == mSlider.Value)
                    {

                        lineItem[0].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lineItem[0].Visibility = Visibility.Hidden;
                    }
                }
                else if (maximum == 80)
                {
                    if (mSlider.Value == 80)
                    {
                        lineItem[0].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lineItem[0].Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        private void resetHiLowPass()
        {
            // Set through the properties so that each binding is notified. 16 passes the HPF clamp
            // unchanged, and both flags are set to 1.
            maskingHpfVal = 16;
            maskingLpfVal = 366;
            maskingHpfFlag = 1;
            maskingLpfFlag = 1;
        }

        private void onTextBoxEnter(object para)
        {
            TextBox sendText = para as TextBox;
            ushort frequency = 50;

            // An empty box is ignored and keeps its text.
            if (sendText.Text.Equals("")) return;

            try
            {
                String inputTxt = sendText.Text;

                // A K or k after the first character marks thousands; K is preferred when present.
                // The text up to that letter is parsed as a decimal in the current culture and
                // multiplied by 1000, so 1.5k gives 1500 and 2.0004k truncates to 2000. A leading
                // K or k is not treated as a suffix, so it falls through and fails ushort.Parse.
                if (inputTxt.IndexOf("K") > 0 || inputTxt.IndexOf("k") > 0)
                {
                    if (inputTxt.IndexOf("K") > 0)
                    {
                        inputTxt = sendText.Text.Substring(0, sendText.Text.IndexOf("K"));
                    }
                    else if (inputTxt.IndexOf("k") > 0)
                    {
                        inputTxt = sendText.Text.Substring(0, sendText.Text.IndexOf("k"));
                    }

                    // The decimal-to-ushort cast throws on results over 65535, so 70k lands in the
                    // catch just like bad text.
                    frequency = (ushort)(Convert.ToDecimal(inputTxt) * 1000);
                }
                else
                {
                    // Plain digits go to ushort.Parse, so 800 gives 800. Input such as -5, 12.5 or
                    // 70000 throws.
                    frequency = ushort.Parse(inputTxt);
                }
            }
            catch
            {
                // Any parse failure resets the box to 50 and selects the text for retyping;
                // nothing is stored.
                sendText.Text = "50";
                sendText.SelectAll();
                return;
            }


            change(sendText, frequency);
        }

        private void change(TextBox sendText, ushort changeVal)
        {
            // The box's Name picks the target, and any other name stores nothing. After
            // fqToFQIndex, the HPF result still passes through the 16..286 clamp, but the LPF
            // result does not.
            switch (sendText.Name)
            {
                case "zone2HPF":
                    {
                        maskingHpfVal = fqToFQIndex(changeVal, true);
                        break;
                    }
                case "zone2LPF":
                    {
                        maskingLpfVal = fqToFQIndex(changeVal, false);
                        break;
                    }
            }
        }
    }
}
