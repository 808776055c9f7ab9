/*
 * Exposes the AUX channel settings held in the shared AllData singleton as bindable properties:
 * five EQ bands (gain and frequency index), the high- and low-pass filters, the sense and limiter,
 * and the AUX volume and mute of two zones. Each property reads the singleton directly, and its
 * setter writes back through setNotifyChanged so bindings are told of the change. Commands are
 * created lazily and route button, slider, load and text-entry events to private handlers. These
 * handlers step, clamp or parse a value, then assign it through the properties so the same
 * notification path runs. The constructor hooks this instance into a static reset delegate of
 * ByPassEqAndResetEqViewMode.
 */
using MG2240eBAS2Z.mode;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using GeneralUI.cls;
using System.Windows.Shapes;

namespace MG2240eBAS1Z.viewmode
{
    public class AuxViewMode : ViewModeBase
    {
        #region 属性

        /// <summary>
        /// 音量1_FREQUENCE_EQ[byte]
        /// </summary>
        public byte auxVol_1
        {
            // Bands map to fixed slots: auxVol_1 to auxVol_5 and auxFq_1 to auxFq_5 use
            // auxFrequencyEqs indexes 0 to 4, so band n always reads slot n-1.
            get { return AllData.getInstance().auxFrequencyEqs[0].eq; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[0].eq = value;
                // The field is written first and then handed to setNotifyChanged by ref with the
                // same value; every simple setter in this class follows this pattern.
                setNotifyChanged<byte>("auxVol_1", ref AllData.getInstance().auxFrequencyEqs[0].eq, value);
            }
        }
        /// <summary>
        /// 音量2_FREQUENCE_EQ[byte]
        /// </summary>
        public byte auxVol_2
        {
            get { return AllData.getInstance().auxFrequencyEqs[1].eq; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[1].eq = value;
                setNotifyChanged<byte>("auxVol_2", ref AllData.getInstance().auxFrequencyEqs[1].eq, value);
            }
        }
        /// <summary>
        /// 音量3_FREQUENCE_EQ[byte]
        /// </summary>
        public byte auxVol_3
        {
            get { return AllData.getInstance().auxFrequencyEqs[2].eq; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[2].eq = value;
                setNotifyChanged<byte>("auxVol_3", ref AllData.getInstance().auxFrequencyEqs[2].eq, value);
            }
        }
        /// <summary>
        /// 音量4_FREQUENCE_EQ[byte]
        /// </summary>
        public byte auxVol_4
        {
            get { return AllData.getInstance().auxFrequencyEqs[3].eq; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[3].eq = value;
                setNotifyChanged<byte>("auxVol_4", ref AllData.getInstance().auxFrequencyEqs[3].eq, value);
            }
        }
        /// <summary>
        /// 音量5_FREQUENCE_EQ[byte]
        /// </summary>
        public byte auxVol_5
        {
            get { return AllData.getInstance().auxFrequencyEqs[4].eq; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[4].eq = value;
                setNotifyChanged<byte>("auxVol_5", ref AllData.getInstance().auxFrequencyEqs[4].eq, value);
            }
        }

        /// <summary>
        /// 1段周波数
        /// </summary>
        public ushort auxFq_1
        {
            // The frequency is stored as an index, not in hertz; the step buttons keep it between
            // 16 and 286, and typed entries are converted by fqToFQIndex before they arrive here.
            get { return AllData.getInstance().auxFrequencyEqs[0].frequency; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[0].frequency = value;
                setNotifyChanged<ushort>("auxFq_1", ref AllData.getInstance().auxFrequencyEqs[0].frequency, value);
            }
        }
        /// <summary>
        /// 2段周波数
        /// </summary>
        public ushort auxFq_2
        {
            get { return AllData.getInstance().auxFrequencyEqs[1].frequency; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[1].frequency = value;
                setNotifyChanged<ushort>("auxFq_2", ref AllData.getInstance().auxFrequencyEqs[1].frequency, value);
            }
        }
        /// <summary>
        /// 3段周波数
        /// </summary>
        public ushort auxFq_3
        {
            get { return AllData.getInstance().auxFrequencyEqs[2].frequency; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[2].frequency = value;
                setNotifyChanged<ushort>("auxFq_3", ref AllData.getInstance().auxFrequencyEqs[2].frequency, value);
            }
        }
        /// <summary>
        /// 4段周波数
        /// </summary>
        public ushort auxFq_4
        {
            get { return AllData.getInstance().auxFrequencyEqs[3].frequency; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[3].frequency = value;
                setNotifyChanged<ushort>("auxFq_4", ref AllData.getInstance().auxFrequencyEqs[3].frequency, value);
            }
        }
        /// <summary>
        /// 5段周波数
        /// </summary>
        public ushort auxFq_5
        {
            get { return AllData.getInstance().auxFrequencyEqs[4].frequency; }
            set
            {
                AllData.getInstance().auxFrequencyEqs[4].frequency = value;
                setNotifyChanged<ushort>("auxFq_5", ref AllData.getInstance().auxFrequencyEqs[4].frequency, value);
            }
        }
        /// <summary>
        /// AUX_HPF
        /// </summary>
        public ushort auxHpfVal
        {
            // The AUX filters live in slot 1 of hiLowPassAndByPasses; the HPF and the LPF share
            // that slot, each with its own frequency and on/off field.
            get { return AllData.getInstance().hiLowPassAndByPasses[1].hiFrequency; }
            set
            {
                // Every write is clamped to 0x06..0x011E (6..286), so 300 stores 286 and 3 stores
                // 6; these bounds match the limits used by addFun and subFun.
                ushort temp = 0x06;
                if (value < 0x06)
                {
                    temp = 0x06;
                }
                else if (value > 0x011E)
                {
                    temp = 0x011E;
                }
                else
                {
                    temp = value;
                }
                AllData.getInstance().hiLowPassAndByPasses[1].hiFrequency = temp;
                setNotifyChanged<ushort>("auxHpfVal", ref AllData.getInstance().hiLowPassAndByPasses[1].hiFrequency, temp);
            }
        }
        /// <summary>
        /// AUX_LPF
        /// </summary>
        public ushort auxLpfVal
        {
            // Unlike auxHpfVal, this setter does not clamp; the buttons hold the value between 16
            // and 366, and text entry relies on fqToFQIndex with false.
            get { return AllData.getInstance().hiLowPassAndByPasses[1].lowFrequency; }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[1].lowFrequency = value;
                setNotifyChanged<ushort>("auxLpfVal", ref AllData.getInstance().hiLowPassAndByPasses[1].lowFrequency, value);
            }
        }
        /// <summary>
        /// AUX_HPF_ON/OFF
        /// </summary>
        public byte auxHpfFlag
        {
            get { return AllData.getInstance().hiLowPassAndByPasses[1].hiOnOff; }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[1].hiOnOff = value;
                setNotifyChanged<byte>("auxHpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[1].hiOnOff, value);
            }
        }
        /// <summary>
        /// AUX_LPF_ON/OFF
        /// </summary>
        public byte auxLpfFlag
        {
            get { return AllData.getInstance().hiLowPassAndByPasses[1].lowOnOff; }
            set
            {
                AllData.getInstance().hiLowPassAndByPasses[1].lowOnOff = value;
                setNotifyChanged<byte>("auxLpfFlag", ref AllData.getInstance().hiLowPassAndByPasses[1].lowOnOff, value);
            }
        }
        /// <summary>
        /// AUX_SENSE
        /// </summary>
        public byte auxSens
        {
            // The stored sense is one of four raw bytes, and the getter turns it into a list index
            // 0..3; for example, a stored 0x30 reads as 2. Any other stored byte reads as 0.
            get
            {
                byte temp = 0x00;
                switch (AllData.getInstance().limiterVoxSense[1].voxSense)
                {
                    case 0x00:
                        temp = 0x00;
                        break;
                    case 0x18:
                        temp = 0x01;
                        break;
                    case 0x30:
                        temp = 0x02;
                        break;
                    case 0x3C:
                        temp = 0x03;
                        break;
                }
                return temp;
            }
            set
            {
                byte bTemp = 0x00;
                // This is the inverse of the getter, so index 2 stores 0x30 and reads back as 2; a
                // value outside 0..3 stores 0x00.
                switch (value)
                {
                    case 0x00:
                        bTemp = 0x00;
                        break;
                    case 0x01:
                        bTemp = 0x18;
                        break;
                    case 0x02:
                        bTemp = 0x30;
                        break;
                    case 0x03:
                        bTemp = 0x3C;
                        break;
                }
                AllData.getInstance().limiterVoxSense[1].voxSense = bTemp;
                setNotifyChanged<byte>("auxSens", ref AllData.getInstance().limiterVoxSense[1].voxSense, bTemp);
            }
        }
        /// <summary>
        /// AUX_LIMITER
        /// </summary>
        public byte auxLimiter
        {
            // The limiter shares slot 1 of limiterVoxSense with auxSens, so both AUX settings sit
            // in one entry.
            get { return AllData.getInstance().limiterVoxSense[1].limiter; }
            set
            {
                AllData.getInstance().limiterVoxSense[1].limiter = value;
                setNotifyChanged<byte>("auxLimiter", ref AllData.getInstance().limiterVoxSense[1].limiter, value);
            }
        }
        /// <summary>
        /// zone1音量
        /// </summary>
        public byte auxZone1Vol
        {
            // Bit 7 of aux_volume holds the mute state and the low seven bits the volume, so the
            // mask returns only the volume, for example 0x95 reads as 21.
            get { return Convert.ToByte((AllData.getInstance().zoneDatas[0].aux_volume) & 0x7f); }
            set
            {
                // The mute bit is kept, so a slider write changes only the volume; both the volume
                // and the mute bindings are notified.
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[0].aux_volume & 0x80));
                setNotifyChanged<byte>("auxZone1Vol", ref AllData.getInstance().zoneDatas[0].aux_volume, value);
                setNotifyChanged<byte>("muteAuxZone1Vol", ref AllData.getInstance().zoneDatas[0].aux_volume, value);
            }
        }
        /// <summary>
        /// mute选择
        /// </summary>
        public byte muteAuxZone1Vol
        {
            // Returns the whole byte, mute bit included, rather than a 0/1 flag. For example, 0x95
            // is returned as 149, so a binding must look at bit 7 itself.
            get { return AllData.getInstance().zoneDatas[0].aux_volume; }
            set
            {
                byte temp = 0x00;
                // An input of 1 clears bit 7 and any other value sets it, while the low seven
                // volume bits are kept. For example, 0x15 with input 0 becomes 0x95, and with
                // input 1 it stays 0x15.
                if (value == 1)
                {
                    temp = Convert.ToByte(AllData.getInstance().zoneDatas[0].aux_volume & 0x7f);
                }
                else
                {
                    temp = Convert.ToByte(AllData.getInstance().zoneDatas[0].aux_volume | 0x80);
                }
                AllData.getInstance().zoneDatas[0].aux_volume = temp;
                setNotifyChanged<byte>("muteAuxZone1Vol", ref AllData.getInstance().zoneDatas[0].aux_volume, temp);
            }
        }
        /// <summary>
        /// zone2音量
        /// </summary>
        public byte auxZone2Vol
        {
            // Zone 2 mirrors zone 1 using zoneDatas[1]: bit 7 is masked off so only the seven
            // volume bits are returned.
            get { return Convert.ToByte((AllData.getInstance().zoneDatas[1].aux_volume) & 0x7f); }
            set
            {
                // The current bit 7 is ORed back in, so a volume change does not alter the mute
                // state; both bindings are then notified.
                value = Convert.ToByte(value | (AllData.getInstance().zoneDatas[1].aux_volume & 0x80));
                setNotifyChanged<byte>("auxZone2Vol", ref AllData.getInstance().zoneDatas[1].aux_volume, value);
                setNotifyChanged<byte>("muteAuxZone2Vol", ref AllData.getInstance().zoneDatas[1].aux_volume, value);
            }
        }
        /// <summary>
        /// mute选择
        /// </summary>
        public byte muteAuxZone2Vol
        {
            get
            {
                return AllData.getInstance().zoneDatas[1].aux_volume;
            }
            set
            {
                byte temp = 0x00;
                // As in zone 1, an input of 1 clears bit 7 and anything else sets it, with the
                // volume bits untouched.
                if (value == 1)
                {
                    temp = Convert.ToByte(AllData.getInstance().zoneDatas[1].aux_volume & 0x7f);
                }
                else
                {
                    temp = Convert.ToByte(AllData.getInstance().zoneDatas[1].aux_volume | 0x80);
                }
                setNotifyChanged<byte>("muteAuxZone2Vol", ref AllData.getInstance().zoneDatas[1].aux_volume, temp);
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Backing fields for the lazily built commands below; each stays null until its property
        /// is first read.
        /// </summary>
        private GeneralCommand m_AddCommand;
        private GeneralCommand m_SubCommand;
        private GeneralCommand m_OnSliderChangeCommand;
        private GeneralCommand m_OnLoaded;
        private GeneralCommand m_textBoxEnter;

        /// <summary>
        /// +
        /// </summary>
        public GeneralCommand addCommand
        {
            get
            {
                // The command is built once on first read, and the same instance is returned
                // afterwards, so every binding shares it.
                if (this.m_AddCommand == null)
                {
                    this.m_AddCommand = new GeneralCommand((object para) =>
                    {
                        addFun(para);
                    });
                }

                return this.m_AddCommand;
            }
        }
        /// <summary>
        /// -
        /// </summary>
        public GeneralCommand subCommand
        {
            get
            {
                if (this.m_SubCommand == null)
                {
                    this.m_SubCommand = new GeneralCommand((object para) =>
                    {
                        subFun(para);
                    });
                }
                return this.m_SubCommand;
            }
        }
        /// <summary>
        /// OnSliderChanged
        /// </summary>
        public GeneralCommand OnSliderChangedCommand
        {
            get
            {
                if (this.m_OnSliderChangeCommand == null)
                {
                    this.m_OnSliderChangeCommand = new GeneralCommand((object para) =>
                    {
                        sliderChangeFun(para);
                    });
                }
                return this.m_OnSliderChangeCommand;
            }
        }
        /// <summary>
        /// OnLoaded
        /// </summary>
        public GeneralCommand OnLoaded
        {
            get
            {
                if (this.m_OnLoaded == null)
                {
                    this.m_OnLoaded = new GeneralCommand((object para) =>
                    {
                        onLoaded(para);
                    });
                }
                return this.m_OnLoaded;
            }
        }
        /// <summary>
        /// TextBoxEnter
        /// </summary>
        public GeneralCommand TextBoxEnter
        {
            get
            {
                if (this.m_textBoxEnter == null)
                {
                    this.m_textBoxEnter = new GeneralCommand((object para) =>
                    {
                        onTextBoxEnter(para);
                    });
                }
                return this.m_textBoxEnter;
            }
        }

        #endregion

        #region 方法

        public AuxViewMode()
        {
            // The static delegate is replaced, not added to, so only the most recently constructed
            // AuxViewMode receives bypass or reset calls.
            ByPassEqAndResetEqViewMode.m_BypassEqOrResetEq = new ByPassEqAndResetEqViewMode.BypassEqOrResetEq(byPassEqOrResetEq);
        }
        #endregion
        private void addFun(object sender)
        {
            // The sender must be a RepeatButton with a Tag; otherwise the cast yields null and
            // reading Tag throws. A Tag with no matching case does nothing.
            String para = (sender as RepeatButton).Tag.ToString();
            switch (para)
            {
                case "addAux1":
                    // A step is allowed only below the upper bound, so 285 becomes 286 and 286
                    // stays put; EQ bands and HPF stop at 286, LPF at 366.
                    if (auxFq_1 < 286)
                        auxFq_1 = (ushort)(auxFq_1 + 1);
                    break;
                case "addAux2":
                    if (auxFq_2 < 286)
                        auxFq_2 = (ushort)(auxFq_2 + 1);
                    break;
                case "addAux3":
                    if (auxFq_3 < 286)
                        auxFq_3 = (ushort)(auxFq_3 + 1);
                    break;
                case "addAux4":
                    if (auxFq_4 < 286)
                        auxFq_4 = (ushort)(auxFq_4 + 1);
                    break;
                case "addAux5":
                    if (auxFq_5 < 286)
                        auxFq_5 = (ushort)(auxFq_5 + 1);
                    break;
                case "auxHPFAdd":
                    if (auxHpfVal < 286)
                        auxHpfVal = (ushort)(auxHpfVal + 1);
                    break;
                case "auxLPFAdd":
                    if (auxLpfVal < 366)
                        auxLpfVal = (ushort)(auxLpfVal + 1);
                    break;
            }
        }

        private void subFun(object sender)
        {
            // Like addFun, a RepeatButton with a Tag is required, and an unknown tag does nothing.
            String para = (sender as RepeatButton).Tag.ToString();
            switch (para)
            {
                case "subAux1":
                    // Lower bounds are 16 for the bands and the LPF and 6 for the HPF; the HPF
                    // bound matches the clamp in auxHpfVal.
                    if (auxFq_1 > 16)
                        auxFq_1 = (ushort)(auxFq_1 - 1);
                    break;
                case "subAux2":
                    if (auxFq_2 > 16)
                        auxFq_2 = (ushort)(auxFq_2 - 1);
                    break;
                case "subAux3":
                    if (auxFq_3 > 16)
                        auxFq_3 = (ushort)(auxFq_3 - 1);
                    break;
                case "subAux4":
                    if (auxFq_4 > 16)
                        auxFq_4 = (ushort)(auxFq_4 - 1);
                    break;
                case "subAux5":
                    if (auxFq_5 > 16)
                        auxFq_5 = (ushort)(auxFq_5 - 1);
                    break;
                case "auxHPFSub":
                    if (auxHpfVal > 6)
                        auxHpfVal = (ushort)(auxHpfVal - 1);
                    break;
                case "auxLPFSub":
                    if (auxLpfVal > 16)
                        auxLpfVal = (ushort)(auxLpfVal - 1);
                    break;
            }
        }

        private void sliderChangeFun(object sender)
        {
            // The first Line found inside the slider is shown only at one reference position and
            // hidden elsewhere. Sliders with any other Maximum, or with no Line child, are left
            // unchanged.
            Slider csl = sender as Slider;
            List<Line> lstLine = GeneralUI.cls.FindControl.findChildred<Line>(csl);
            if (lstLine != null && lstLine.Count > 0)
                switch ((int)csl.Maximum)
                {
                    case 48:
                        // On a slider with Maximum 48, the line shows only at the midpoint 24,
                        // which is also the gain byPassEqOrResetEq writes; off by one step, it
                        // hides.
                        if ((csl.Maximum * 0.5) == csl.Value)
                        {
                            lstLine[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lstLine[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 60:
                        // For sliders with Maximum 60 or 80, the line shows only when the thumb
                        // sits at the maximum.
                        if (csl.Value == 60)
                        {
                            lstLine[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lstLine[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 80:
                        if (csl.Value == 80)
                        {
                            lstLine[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lstLine[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    default:
                        break;
                }
        }

        private void byPassEqOrResetEq(object sender)
        {
            // Only a CustomButton sender triggers the reset; any other sender leaves the settings
            // unchanged.
            if (sender is CustomButton)
            {
                // Defaults are assigned through the properties so each binding is notified: gains
                // 24, band indexes 46/96/121/196/246, HPF 16 and LPF 366 with both flags set to 1.
                // 16 lies inside the 6..286 HPF clamp, so it is stored as is.
                auxVol_1 = 24;
                auxVol_2 = 24;
                auxVol_3 = 24;
                auxVol_4 = 24;
                auxVol_5 = 24;
                auxFq_1 = 46;
                auxFq_2 = 96;
                auxFq_3 = 121;
                auxFq_4 = 196;
                auxFq_5 = 246;
                auxHpfVal = 16;
                auxHpfFlag = 1;
                auxLpfVal = 366;
                auxLpfFlag = 1;
            }
        }

        public void onLoaded(object sender)
        {
            // This is the same line-visibility rule as sliderChangeFun, but here the slider comes
            // from the RoutedEventArgs Source. Running it at load makes the line match the initial
            // value before any drag.
            CustomSlider csl = (sender as RoutedEventArgs).Source as CustomSlider;
            List<Line> lstLine = GeneralUI.cls.FindControl.findChildred<Line>(csl);
            if (lstLine != null && lstLine.Count > 0)
                switch ((int)csl.Maximum)
                {
                    case 48:
                        if ((csl.Maximum * 0.5) == csl.Value)
                        {
                            lstLine[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lstLine[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 60:
                        if (csl.Value == 60)
                        {
                            lstLine[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lstLine[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    case 80:
                        if (csl.Value == 80)
                        {
                            lstLine[0].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            lstLine[0].Visibility = Visibility.Hidden;
                        }
                        break;
                    default:
                        break;
                }
        }

        private void onTextBoxEnter(object para)
        {
            TextBox sender = para as TextBox;
            ushort temp = 50;
            // Empty text leaves every setting unchanged, and the box is not reset.
            if (sender.Text.Equals(""))
            {
                return;
            }
            try
            {
                String str = sender.Text;
                // A K or k counts as a thousands suffix only after the first character: "1.2k"
                // parses 1.2 and gives 1200, and "1.2345k" truncates to 1234. "K5" has index 0, so
                // it falls to ushort.Parse and fails.
                if (str.IndexOf("K") > 0 || str.IndexOf("k") > 0)
                {
                    if (str.IndexOf("K") > 0)
                    {
                        str = sender.Text.Substring(0, sender.Text.IndexOf("K"));
                    }
                    else
                    {
                        str = sender.Text.Substring(0, sender.Text.IndexOf("k"));
                    }

                    temp = (ushort)(Convert.ToDecimal(str) * 1000);
                }
                else
                {
                    temp = ushort.Parse(str);
                }
            }
            catch
            {
                sender.Text = "50";
                sender.SelectAll();
                return;
            }
            // The TextBox Name selects the target; the bands and the HPF call fqToFQIndex with
            // true and the LPF with false. A name with no matching case drops the parsed number.
            switch (sender.Name)
            {
                case "aux1":
                    auxFq_1 = base.fqToFQIndex(temp, true);
                    break;
                case "aux2":
                    auxFq_2 = base.fqToFQIndex(temp, true);
                    break;
                case "aux3":
                    auxFq_3 = base.fqToFQIndex(temp, true);
                    break;
                case "aux4":
                    auxFq_4 = base.fqToFQIndex(temp, true);
                    break;
                case "aux5":
                    auxFq_5 = base.fqToFQIndex(temp, true);
                    break;
                case "auxHPF":
                    auxHpfVal = base.fqToFQIndex(temp, true);
                    break;
                case "auxLPF":
                    auxLpfVal = base.fqToFQIndex(temp, false);
                    break;
            }
        }
    }
}
