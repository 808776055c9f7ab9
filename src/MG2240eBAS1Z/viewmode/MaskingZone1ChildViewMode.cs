/*
 * Holds zone 1's twenty masking EQ band levels in the AllData singleton and resets them on
 * request. maskingEq_N reads and writes maskingEqs[N-1].zone1Eq. The constructor registers
 * byPassEqOrResetEq in a static delegate on ByPassEqAndResetEqViewMode. When that delegate is
 * called with a CustomButton, every band goes back to 30 through these same properties, and the
 * zone's filter limits in hiLowPassAndByPasses[2] are rewritten. Two lazily built commands keep a
 * marker Line inside each slider in step with its value: the first Line found is shown only when
 * the value is exactly 30.
 */
using System.Collections.Generic;
using GeneralUI.cls;
using System.Windows;
using System.Windows.Controls;
using MG2240eBAS2Z.mode;
using System.Windows.Shapes;

namespace MG2240eBAS1Z.viewmode
{
    /// <summary>
    /// View model for zone 1's masking EQ band sliders. It keeps no band values of its own, so
    /// every read goes to the shared singleton.
    /// </summary>
    public class MaskingZone1ChildViewMode : ViewModeBase
    {
        /// <summary>
        /// Cached command behind OnSliderChangedCommand. It is null until that property is first
        /// read.
        /// </summary>
        private GeneralCommand m_SliderChangeCommand = null;
        /// <summary>
        /// Cached command behind OnLoaded, built on first read in the same way.
        /// </summary>
        private GeneralCommand m_OnLoaded = null;


        /// <summary>
        /// Band 1, stored in maskingEqs[0]. Every other maskingEq_N follows the same pattern with
        /// index N-1; for example, maskingEq_20 uses maskingEqs[19]. Because the value lives in the
        /// singleton, other code reading maskingEqs sees a change at once.
        /// </summary>
        public byte maskingEq_1
        {
            get
            {
                return AllData.getInstance().maskingEqs[0].zone1Eq;
            }
            set
            {
                // The singleton field is written first and then handed by ref, with the property
                // name, to setNotifyChanged. For WPF bindings to react, the name string must match
                // the property name exactly.
                AllData.getInstance().maskingEqs[0].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_1", ref AllData.getInstance().maskingEqs[0].zone1Eq, value);
            }
        }
        public byte maskingEq_2
        {
            get
            {
                return AllData.getInstance().maskingEqs[1].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[1].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_2", ref AllData.getInstance().maskingEqs[1].zone1Eq, value);
            }
        }
        public byte maskingEq_3
        {
            get
            {
                return AllData.getInstance().maskingEqs[2].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[2].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_3", ref AllData.getInstance().maskingEqs[2].zone1Eq, value);
            }
        }
        public byte maskingEq_4
        {
            get
            {
                return AllData.getInstance().maskingEqs[3].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[3].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_4", ref AllData.getInstance().maskingEqs[3].zone1Eq, value);
            }
        }
        public byte maskingEq_5
        {
            get
            {
                return AllData.getInstance().maskingEqs[4].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[4].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_5", ref AllData.getInstance().maskingEqs[4].zone1Eq, value);
            }
        }
        public byte maskingEq_6
        {
            get
            {
                return AllData.getInstance().maskingEqs[5].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[5].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_6", ref AllData.getInstance().maskingEqs[5].zone1Eq, value);
            }
        }
        public byte maskingEq_7
        {
            get
            {
                return AllData.getInstance().maskingEqs[6].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[6].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_7", ref AllData.getInstance().maskingEqs[6].zone1Eq, value);
            }
        }
        public byte maskingEq_8
        {
            get
            {
                return AllData.getInstance().maskingEqs[7].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[7].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_8", ref AllData.getInstance().maskingEqs[7].zone1Eq, value);
            }
        }
        public byte maskingEq_9
        {
            get
            {
                return AllData.getInstance().maskingEqs[8].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[8].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_9", ref AllData.getInstance().maskingEqs[8].zone1Eq, value);
            }
        }
        public byte maskingEq_10
        {
            get
            {
                return AllData.getInstance().maskingEqs[9].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[9].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_10", ref AllData.getInstance().maskingEqs[9].zone1Eq, value);
            }
        }
        public byte maskingEq_11
        {
            get
            {
                return AllData.getInstance().maskingEqs[10].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[10].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_11", ref AllData.getInstance().maskingEqs[10].zone1Eq, value);
            }
        }
        public byte maskingEq_12
        {
            get
            {
                return AllData.getInstance().maskingEqs[11].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[11].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_12", ref AllData.getInstance().maskingEqs[11].zone1Eq, value);
            }
        }
        public byte maskingEq_13
        {
            get
            {
                return AllData.getInstance().maskingEqs[12].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[12].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_13", ref AllData.getInstance().maskingEqs[12].zone1Eq, value);
            }
        }
        public byte maskingEq_14
        {
            get
            {
                return AllData.getInstance().maskingEqs[13].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[13].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_14", ref AllData.getInstance().maskingEqs[13].zone1Eq, value);
            }
        }
        public byte maskingEq_15
        {
            get
            {
                return AllData.getInstance().maskingEqs[14].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[14].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_15", ref AllData.getInstance().maskingEqs[14].zone1Eq, value);
            }
        }
        public byte maskingEq_16
        {
            get
            {
                return AllData.getInstance().maskingEqs[15].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[15].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_16", ref AllData.getInstance().maskingEqs[15].zone1Eq, value);
            }
        }
        public byte maskingEq_17
        {
            get
            {
                return AllData.getInstance().maskingEqs[16].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[16].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_17", ref AllData.getInstance().maskingEqs[16].zone1Eq, value);
            }
        }
        public byte maskingEq_18
        {
            get
            {
                return AllData.getInstance().maskingEqs[17].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[17].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_18", ref AllData.getInstance().maskingEqs[17].zone1Eq, value);
            }
        }
        public byte maskingEq_19
        {
            get
            {
                return AllData.getInstance().maskingEqs[18].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[18].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_19", ref AllData.getInstance().maskingEqs[18].zone1Eq, value);
            }
        }

        /// <summary>
        /// Last band, at index 19, so maskingEqs must hold at least 20 elements or every getter and
        /// setter here fails when indexed.
        /// </summary>
        public byte maskingEq_20
        {
            get
            {
                return AllData.getInstance().maskingEqs[19].zone1Eq;
            }
            set
            {
                AllData.getInstance().maskingEqs[19].zone1Eq = value;
                this.setNotifyChanged<byte>("maskingEq_20", ref AllData.getInstance().maskingEqs[19].zone1Eq, value);
            }
        }
        

        /// <summary>
        /// Built on first get and reused afterwards, so the view always binds to one instance. Its
        /// parameter goes straight to sliderChange, which expects the Slider itself.
        /// </summary>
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

        /// <summary>
        /// Same lazy pattern as OnSliderChangedCommand. Its parameter must be the load event's
        /// RoutedEventArgs, not the slider.
        /// </summary>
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
        /// This assigns the static delegate rather than adding to it. Only the most recently
        /// constructed instance therefore receives the reset call; earlier instances stop getting
        /// it.
        /// </summary>
        public MaskingZone1ChildViewMode()
        {
            ByPassEqAndResetEqViewMode.m_BypassEqOrResetEq = new ByPassEqAndResetEqViewMode.BypassEqOrResetEq(byPassEqOrResetEq);
        }

        
        /// <summary>
        /// Resets zone 1's bands only when the sender is a CustomButton; any other sender does
        /// nothing. Each band is set through its property, so all 20 values reach the singleton and
        /// pass through setNotifyChanged one by one.
        /// </summary>
        private void byPassEqOrResetEq(object sender)
        {
            if (sender is CustomButton)
            {
                this.maskingEq_1 = 30;
                this.maskingEq_2 = 30;
                this.maskingEq_3 = 30;
                this.maskingEq_4 = 30;
                this.maskingEq_5 = 30;
                this.maskingEq_6 = 30;
                this.maskingEq_7 = 30;
                this.maskingEq_8 = 30;
                this.maskingEq_9 = 30;
                this.maskingEq_10 = 30;
                this.maskingEq_11 = 30;
                this.maskingEq_12 = 30;
                this.maskingEq_13 = 30;
                this.maskingEq_14 = 30;
                this.maskingEq_15 = 30;
                this.maskingEq_16 = 30;
                this.maskingEq_17 = 30;
                this.maskingEq_18 = 30;
                this.maskingEq_19 = 30; 
                this.maskingEq_20 = 30;
                //zone 1 HPF , LPF   
                AllData.getInstance().hiLowPassAndByPasses[2].hiFrequency = 16;
                // These two filter limits are written straight to the singleton, not through
                // MaskingZone1ViewMode's properties. No notification for them is raised from here,
                // and the HPF clamp there is not applied. The values 16 and 366 match that class's
                // step-button bounds.
                AllData.getInstance().hiLowPassAndByPasses[2].lowFrequency = 366;
            }
        }

        //滑块的变化
        private void sliderChange(object sender)
        {
            // The command parameter is the Slider. Its visual children are searched for Line
            // elements, and only the first one found serves as the marker.
            Slider sld = sender as Slider;
            List<Line> lineList = FindControl.findChildred<Line>(sld);
            // If no Line is found, there is nothing to toggle and the call has no effect.
            if (lineList != null && lineList.Count > 0)
            {
                // This compares the double value exactly against 30, the level that
                // byPassEqOrResetEq resets to. A value of 30 shows the marker; 29 or 31 hides it.
                if (sld.Value == 30)
                {
                    lineList[0].Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    lineList[0].Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
        private void onLoaded(object sender)
        {
            // Here the parameter is event args, so the slider is taken from Source. Running the
            // same rule at load gives the marker its correct state before the first value change.
            CustomSlider sld = (sender as RoutedEventArgs).Source as CustomSlider;
            List<Line> lineList = FindControl.findChildred<Line>(sld);
            if (lineList != null && lineList.Count > 0)
            {
                if (sld.Value == 30)
                {
                    lineList[0].Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    lineList[0].Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
    }
}
