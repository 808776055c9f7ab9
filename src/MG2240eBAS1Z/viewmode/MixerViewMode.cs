/*
 * Binds the mixer sliders of two zones to level bytes in the shared AllData zoneDatas entries:
 * mic/line, aux, masking, master and masking privacy, with index 0 for zone 1 and index 1 for zone
 * 2. Each byte packs a 7-bit level in its low bits and a flag in bit 0x80. A level property reads
 * and writes only the low seven bits and keeps the flag, while its paired mute property reads the
 * whole byte and changes only the flag. Each level setter passes the new byte to setNotifyChanged
 * under its own name and under the mute property's name, since both read the same byte. Two
 * commands show or hide a marker Line inside a CustomSlider, on load and on each slider change.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;
using static GeneralUI.windows.ControlHelper;

namespace MG2240eBAS1Z.viewmode
{
    public class MixerViewMode : ViewModeBase
    {
        /// <summary>
        /// 绑定文本属性
        /// </summary>
        public byte micLineZone1Vol
        {
            // Keeps the current 0x80 bit and ORs in the new level. With the byte at 0x85 (flag
            // set, level 5), setting 30 stores 0x9E, and the getter returns 0x9E & 0x7F = 30. A
            // level above 127 brings its own top bit along: with the flag clear, 200 stores 0xC8,
            // which reads back as 72 with the flag set.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].mic_volume & 0x80));
                // The AllData field goes in by reference along with the new byte. The second call
                // passes the same field and byte under the mute property's name, because that
                // property reads this byte too.
                this.setNotifyChanged("micLineZone1Vol", ref AllData.getInstance().zoneDatas[0].mic_volume, value);
                this.setNotifyChanged("muteMicLineZone1Vol", ref AllData.getInstance().zoneDatas[0].mic_volume, value);

            }
            get
            {
                // Masks off the flag so the slider sees only 0 to 127, whatever the mute state.
                return Convert.ToByte(AllData.getInstance().zoneDatas[0].mic_volume & 0x7f);

            }

        }

        /// <summary>
        /// Reads the raw byte, flag included. Writing 1 clears the 0x80 bit and any other value
        /// sets it, keeping the level bits: 0x9E written with 1 becomes 0x1E, and 0x1E written with
        /// 0 becomes 0x9E.
        /// </summary>
        public byte muteMicLineZone1Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].mic_volume & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].mic_volume | 0x80);
                }
                AllData.getInstance().zoneDatas[0].mic_volume = v;
                this.setNotifyChanged("muteMicLineZone1Vol", ref AllData.getInstance().zoneDatas[0].mic_volume, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[0].mic_volume;
            }
        }

        /// <summary>
        /// 绑定文本属性
        /// </summary>
        public byte micLineZone2Vol
        {
            // Zone 2 counterpart of micLineZone1Vol, on zoneDatas[1].mic_volume, with the same
            // flag-preserving OR and the same pair of names passed to setNotifyChanged.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].mic_volume & 0x80));
                this.setNotifyChanged("micLineZone2Vol", ref AllData.getInstance().zoneDatas[1].mic_volume, value);
                this.setNotifyChanged("muteMicLineZone2Vol", ref AllData.getInstance().zoneDatas[1].mic_volume, value);
            }
            get
            {

                return Convert.ToByte(AllData.getInstance().zoneDatas[1].mic_volume & 0x7f);
            }
        }

        /// <summary>
        /// Same flag handling on zoneDatas[1]. Here the new byte goes only to setNotifyChanged,
        /// with no direct assignment to the field first.
        /// </summary>
        public byte muteMicLineZone2Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].mic_volume & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].mic_volume | 0x80);
                }
                this.setNotifyChanged("muteMicLineZone2Vol", ref AllData.getInstance().zoneDatas[1].mic_volume, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[1].mic_volume;
            }
        }
        /// <summary>
        /// 绑定文本属性
        /// </summary>
        public byte auxZone1Vol
        {
            // Aux level for zone 1. Same 0x80 handling as the mic/line level: the flag survives a
            // level change, and the getter strips it.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].aux_volume & 0x80));

                this.setNotifyChanged("auxZone1Vol", ref AllData.getInstance().zoneDatas[0].aux_volume, value);
                this.setNotifyChanged("muteAuxZone1Vol", ref AllData.getInstance().zoneDatas[0].aux_volume, value);

            }
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[0].aux_volume & 0x7f);
            }
        }

        /// <summary>
        /// Aux mute for zone 1: 1 clears the 0x80 bit and any other value sets it. The field is
        /// assigned directly and then passed to setNotifyChanged.
        /// </summary>
        public byte muteAuxZone1Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].aux_volume & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].aux_volume | 0x80);
                }
                AllData.getInstance().zoneDatas[0].aux_volume = v;
                this.setNotifyChanged("muteAuxZone1Vol", ref AllData.getInstance().zoneDatas[0].aux_volume, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[0].aux_volume;
            }
        }



        /// <summary>
        /// 绑定文本属性
        /// </summary>
        public byte auxZone2Vol
        {
            // Aux level for zone 2 on zoneDatas[1].aux_volume, following the same pattern as the
            // zone 1 aux level.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].aux_volume & 0x80));
                this.setNotifyChanged("auxZone2Vol", ref AllData.getInstance().zoneDatas[1].aux_volume, value);

                this.setNotifyChanged("muteAuxZone2Vol", ref AllData.getInstance().zoneDatas[1].aux_volume, value);
            }
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[1].aux_volume & 0x7f);
            }
        }

        /// <summary>
        /// Aux mute for zone 2. The new byte reaches the field only through setNotifyChanged.
        /// </summary>
        public byte muteAuxZone2Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].aux_volume & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].aux_volume | 0x80);
                }
                this.setNotifyChanged("muteAuxZone2Vol", ref AllData.getInstance().zoneDatas[1].aux_volume, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[1].aux_volume;
            }
        }



        /// <summary>
        /// 绑定文本属性
        /// </summary>
        public byte maskingZone1Vol
        {
            // Masking level for zone 1 on masking_value, packed the same way: a 7-bit level plus
            // the 0x80 flag.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].masking_value & 0x80));
                this.setNotifyChanged("maskingZone1Vol", ref AllData.getInstance().zoneDatas[0].masking_value, value);
                this.setNotifyChanged("muteMaskingZone1Vol", ref AllData.getInstance().zoneDatas[0].masking_value, value);
            }
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[0].masking_value & 0x7f);

            }
        }

        /// <summary>
        /// Masking mute for zone 1; the getter returns the whole byte, flag and level together.
        /// </summary>
        public byte muteMaskingZone1Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].masking_value & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].masking_value | 0x80);
                }
                AllData.getInstance().zoneDatas[0].masking_value = v;
                this.setNotifyChanged("muteMaskingZone1Vol", ref AllData.getInstance().zoneDatas[0].masking_value, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[0].masking_value;
            }
        }




        /// <summary>
        /// 绑定文本属性
        /// </summary>
        public byte maskingZone2Vol
        {
            // Masking level for zone 2 on zoneDatas[1].masking_value.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].masking_value & 0x80));
                this.setNotifyChanged("maskingZone2Vol", ref AllData.getInstance().zoneDatas[1].masking_value, value);

                this.setNotifyChanged("muteMaskingZone2Vol", ref AllData.getInstance().zoneDatas[1].masking_value, value);
            }
            get
            {

                return Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_value & 0x7f);
            }
        }

        /// <summary>
        /// Masking mute for zone 2. As with the other zone 2 mutes, the write goes only through
        /// setNotifyChanged.
        /// </summary>
        public byte muteMaskingZone2Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_value & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_value | 0x80);
                }
                this.setNotifyChanged("muteMaskingZone2Vol", ref AllData.getInstance().zoneDatas[1].masking_value, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[1].masking_value;
            }
        }

        /// <summary>
        /// 绑定主音量文本属性
        /// </summary>
        public byte masterZone1Vol
        {
            // Master level for zone 1. The new level is ORed with the existing 0x80 bit of
            // master_volume, so adjusting the level never changes the mute state.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].master_volume & 0x80));
                this.setNotifyChanged("masterZone1Vol", ref AllData.getInstance().zoneDatas[0].master_volume, value);
                this.setNotifyChanged("muteMasterZone1Vol", ref AllData.getInstance().zoneDatas[0].master_volume, value);

            }
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[0].master_volume & 0x7f);

            }

        }

        /// <summary>
        /// Master mute for zone 1: 1 clears bit 0x80 and any other value sets it, leaving the low
        /// seven level bits as they were.
        /// </summary>
        public byte muteMasterZone1Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].master_volume & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].master_volume | 0x80);
                }
                AllData.getInstance().zoneDatas[0].master_volume = v;
                this.setNotifyChanged("muteMasterZone1Vol", ref AllData.getInstance().zoneDatas[0].master_volume, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[0].master_volume;
            }
        }


        /// <summary>
        /// 绑定主音量文本属性
        /// </summary>
        public byte masterZone2Vol
        {
            // Master level for zone 2 on zoneDatas[1].master_volume, with the same flag-preserving
            // write.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].master_volume & 0x80));
                this.setNotifyChanged("masterZone2Vol", ref AllData.getInstance().zoneDatas[1].master_volume, value);

                this.setNotifyChanged("muteMasterZone2Vol", ref AllData.getInstance().zoneDatas[1].master_volume, value);
            }
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[1].master_volume & 0x7f);
            }
        }

        /// <summary>
        /// Master mute for zone 2, on the same byte as masterZone2Vol.
        /// </summary>
        public byte muteMasterZone2Vol
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].master_volume & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].master_volume | 0x80);
                }
                this.setNotifyChanged("muteMasterZone2Vol", ref AllData.getInstance().zoneDatas[1].master_volume, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[1].master_volume;
            }
        }


        /// <summary>
        /// 绑定隐私的文本属性
        /// </summary>
        public byte maskingZone1Privacy
        {
            // Privacy level for zone 1 on masking_privacy. It uses the same packing, so the 0x80
            // flag carries over when the level changes.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].masking_privacy & 0x80));
                this.setNotifyChanged("maskingZone1Privacy", ref AllData.getInstance().zoneDatas[0].masking_privacy, value);
                this.setNotifyChanged("muteMaskingZone1Privacy", ref AllData.getInstance().zoneDatas[0].masking_privacy, value);
            }
            get
            {
                // Privacy level without the mute bit, as for the other levels.
                return Convert.ToByte(AllData.getInstance().zoneDatas[0].masking_privacy & 0x7f);

            }
        }

        /// <summary>
        /// Privacy mute for zone 1. The new byte is passed only to setNotifyChanged.
        /// </summary>
        public byte muteMaskingZone1Privacy
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].masking_privacy & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[0].masking_privacy | 0x80);
                }
                this.setNotifyChanged("muteMaskingZone1Privacy", ref AllData.getInstance().zoneDatas[0].masking_privacy, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[0].masking_privacy;
            }
        }


        /// <summary>
        /// 绑定隐私的文本属性
        /// </summary>
        public byte maskingZone2Privacy
        {
            // Privacy level for zone 2 on zoneDatas[1].masking_privacy.
            set
            {
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].masking_privacy & 0x80));
                this.setNotifyChanged("maskingZone2Privacy", ref AllData.getInstance().zoneDatas[1].masking_privacy, value);

                this.setNotifyChanged("muteMaskingZone2Privacy", ref AllData.getInstance().zoneDatas[1].masking_privacy, value);
            }
            get
            {
                return Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_privacy & 0x7f);
            }
        }

        /// <summary>
        /// Privacy mute for zone 2: 1 clears bit 0x80 and any other value sets it.
        /// </summary>
        public byte muteMaskingZone2Privacy
        {
            set
            {
                byte v = 0;
                if (value == 1)
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_privacy & 0x7f);
                }
                else
                {
                    v = Convert.ToByte(AllData.getInstance().zoneDatas[1].masking_privacy | 0x80);
                }
                this.setNotifyChanged("muteMaskingZone2Privacy", ref AllData.getInstance().zoneDatas[1].masking_privacy, v);

            }
            get
            {
                return AllData.getInstance().zoneDatas[1].masking_privacy;
            }
        }


        /// <summary>
        /// 绑定按手指抬起的事件
        /// </summary>
        private GeneralCommand m_sliderChangedCommand = null;

        /// <summary>
        /// Built on first read and then reused, like the other lazily created commands in this
        /// class.
        /// </summary>
        public GeneralCommand OnSliderChangedCommand
        {
            get
            {
                if (this.m_sliderChangedCommand == null)
                {
                    this.m_sliderChangedCommand = new GeneralCommand((param) =>
                    {
                        SliderChangeValue(param);
                    });
                }
                return this.m_sliderChangedCommand;
            }
        }

        /// <summary>
        /// 滑动滑块绑定的事件
        /// </summary>
        /// <param name="sender">滑动块</param>
        private void SliderChangeValue(object sender)
        {
            // The parameter is the CustomSlider itself, unlike onLoaded, which receives routed
            // event args.
            CustomSlider customSlider = (CustomSlider)sender;
            // Only the first Line in the returned list is toggled. A null or empty list leaves the
            // slider untouched.
            List<Line> lineList = FindControl.findChildred<Line>(customSlider);
            if (lineList != null && lineList.Count > 0)
            {
                // The slider's maximum picks the rule. With maximum 48 the marker shows only at
                // 24, the midpoint; with maximum 80 it shows only at 80, the top end. Any other
                // maximum leaves the marker as it was.
                byte maxValue = System.Convert.ToByte(customSlider.Maximum);

                switch (maxValue)
                {
                    case 48:
                        // An exact comparison on the double value, so the marker appears only when
                        // the slider sits exactly on 24.
                        if (customSlider.Value == 24)
                        {
                            lineList[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lineList[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 80:
                        if (customSlider.Value == 80)
                        {
                            lineList[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lineList[0].Visibility = Visibility.Hidden;
                        }
                        break;
                }
            }
        }



        private GeneralCommand m_loaded = null;

        /// <summary>
        /// 绑定加载的命令
        /// </summary>
        public GeneralCommand OnLoaded
        {
            get
            {
                if (this.m_loaded == null)
                {
                    this.m_loaded = new GeneralCommand((para) =>
                    {
                        onLoaded(para);
                    });
                }
                return this.m_loaded;
            }
        }

        /// <summary>
        /// 自定义滑块加载的事件
        /// </summary>
        /// <param name="sender">自定义滑块</param>
        private void onLoaded(object sender)
        {
            // Here the parameter is the RoutedEventArgs of the load event, and the slider is taken
            // from its Source.
            CustomSlider customSlider = ((sender as RoutedEventArgs).Source as CustomSlider);
            List<Line> listLines = FindControl.findChildred<Line>(customSlider);

            // Applies the same 48 and 80 rules as SliderChangeValue, so the marker is correct
            // before the slider is first moved.
            if (listLines.Count > 0)
            {
                // The maximum is converted to Int16 here rather than to byte; both cases, 48 and
                // 80, fit either type.
                Int16 maxValue = Convert.ToInt16(customSlider.Maximum);
                switch (maxValue)
                {
                    case 48:
                        if (customSlider.Value == 24)
                        {
                            listLines[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            listLines[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 80:
                        if (customSlider.Value == 80)
                        {
                            listLines[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            listLines[0].Visibility = Visibility.Hidden;
                        }
                        break;
                }
            }
        }

    }
}
