/*
 * Binds twenty zone-2 masking EQ levels to the shared AllData store and shows a marker line on
 * sliders sitting at 30. Each maskingEq_N property reads and writes maskingEqs[N-1].zone2Eq on the
 * singleton, so every instance sees the same values. The constructor places this instance's reset
 * handler in a static delegate on ByPassEqAndResetEqViewMode. When that delegate is called with a
 * CustomButton sender, the handler sets all twenty bands to 30 and writes 16 and 366 into filter
 * entry 3. Two lazily built commands, one for value changes and one for load, run the same marker
 * test on the slider they receive.
 */
using GeneralUI.cls;
using MG2240eBAS1Z.viewmode;
using MG2240eBAS2Z.mode;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace MG2240eBAS2Z.viewmode
{
    public class MaskingZone2ChildViewMode : ViewModeBase
    {
        /// <summary>
        /// Band N maps to list index N-1, so maskingEq_1 is maskingEqs[0] and maskingEq_20 is
        /// maskingEqs[19]. The shared list therefore needs at least twenty entries, or the getter
        /// throws on the out-of-range index. Each setter writes the store first, then passes the
        /// same field by reference to setNotifyChanged, with the property's own name as the string.
        /// </summary>
        public byte maskingEq_1
        {
            get { return AllData.getInstance().maskingEqs[0].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[0].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_1", ref AllData.getInstance().maskingEqs[0].zone2Eq, value);
            }
        }

        /// <summary>
        /// Same pattern as maskingEq_1, one index up. When a band is copied or renumbered, the
        /// index and the notification string must both change.
        /// </summary>
        public byte maskingEq_2
        {
            get { return AllData.getInstance().maskingEqs[1].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[1].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_2", ref AllData.getInstance().maskingEqs[1].zone2Eq, value);
            }
        }

        public byte maskingEq_3
        {
            get { return AllData.getInstance().maskingEqs[2].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[2].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_3", ref AllData.getInstance().maskingEqs[2].zone2Eq, value);
            }
        }

        public byte maskingEq_4
        {
            get { return AllData.getInstance().maskingEqs[3].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[3].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_4", ref AllData.getInstance().maskingEqs[3].zone2Eq, value);
            }
        }

        public byte maskingEq_5
        {
            get { return AllData.getInstance().maskingEqs[4].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[4].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_5", ref AllData.getInstance().maskingEqs[4].zone2Eq, value);
            }
        }

        public byte maskingEq_6
        {
            get { return AllData.getInstance().maskingEqs[5].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[5].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_6", ref AllData.getInstance().maskingEqs[5].zone2Eq, value);
            }
        }

        public byte maskingEq_7
        {
            get { return AllData.getInstance().maskingEqs[6].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[6].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_7", ref AllData.getInstance().maskingEqs[6].zone2Eq, value);
            }
        }

        public byte maskingEq_8
        {
            get { return AllData.getInstance().maskingEqs[7].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[7].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_8", ref AllData.getInstance().maskingEqs[7].zone2Eq, value);
            }
        }

        public byte maskingEq_9
        {
            get { return AllData.getInstance().maskingEqs[8].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[8].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_9", ref AllData.getInstance().maskingEqs[8].zone2Eq, value);
            }
        }

        public byte maskingEq_10
        {
            get { return AllData.getInstance().maskingEqs[9].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[9].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_10", ref AllData.getInstance().maskingEqs[9].zone2Eq, value);
            }
        }

        public byte maskingEq_11
        {
            get { return AllData.getInstance().maskingEqs[10].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[10].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_11", ref AllData.getInstance().maskingEqs[10].zone2Eq, value);
            }
        }

        public byte maskingEq_12
        {
            get { return AllData.getInstance().maskingEqs[11].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[11].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_12", ref AllData.getInstance().maskingEqs[11].zone2Eq, value);
            }
        }

        public byte maskingEq_13
        {
            get { return AllData.getInstance().maskingEqs[12].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[12].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_13", ref AllData.getInstance().maskingEqs[12].zone2Eq, value);
            }
        }

        public byte maskingEq_14
        {
            get { return AllData.getInstance().maskingEqs[13].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[13].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_14", ref AllData.getInstance().maskingEqs[13].zone2Eq, value);
            }
        }

        public byte maskingEq_15
        {
            get { return AllData.getInstance().maskingEqs[14].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[14].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_15", ref AllData.getInstance().maskingEqs[14].zone2Eq, value);
            }
        }

        public byte maskingEq_16
        {
            get { return AllData.getInstance().maskingEqs[15].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[15].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_16", ref AllData.getInstance().maskingEqs[15].zone2Eq, value);
            }
        }

        public byte maskingEq_17
        {
            get { return AllData.getInstance().maskingEqs[16].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[16].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_17", ref AllData.getInstance().maskingEqs[16].zone2Eq, value);
            }
        }

        public byte maskingEq_18
        {
            get { return AllData.getInstance().maskingEqs[17].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[17].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_18", ref AllData.getInstance().maskingEqs[17].zone2Eq, value);
            }
        }

        public byte maskingEq_19
        {
            get { return AllData.getInstance().maskingEqs[18].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[18].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_19", ref AllData.getInstance().maskingEqs[18].zone2Eq, value);
            }
        }

        /// <summary>
        /// Last band, index 19. byPassEqOrResetEq assigns each of the twenty by name, so a band
        /// added here also needs a line there.
        /// </summary>
        public byte maskingEq_20
        {
            get { return AllData.getInstance().maskingEqs[19].zone2Eq; }
            set
            {
                AllData.getInstance().maskingEqs[19].zone2Eq = value;
                setNotifyChanged<byte>("maskingEq_20", ref AllData.getInstance().maskingEqs[19].zone2Eq, value);
            }
        }

        /// <summary>
        /// Backing field for OnSliderChangedCommand. The command is created on first read and then
        /// reused, so every binding gets the same command object.
        /// </summary>
        GeneralCommand m_SliderChangeCommand;
        /// <summary>
        /// Passes its parameter to sliderChange, which treats it as the CustomSlider whose value
        /// changed.
        /// </summary>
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

        /// <summary>
        /// Backing field for OnLoaded, built lazily in the same way as the slider command.
        /// </summary>
        GeneralCommand m_OnLoaded;
        /// <summary>
        /// Passes its parameter to onLoaded, which expects RoutedEventArgs whose Source is the
        /// slider, so the marker matches the stored value before any change.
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

        /// <summary>
        /// The delegate is a static field, so each new instance replaces the previous one. Only the
        /// most recently constructed child view model receives bypass or reset calls, and the
        /// static field keeps that instance alive.
        /// </summary>
        public MaskingZone2ChildViewMode()
        {
            ByPassEqAndResetEqViewMode.m_BypassEqOrResetEq = new ByPassEqAndResetEqViewMode.BypassEqOrResetEq(byPassEqOrResetEq);
        }

        private void byPassEqOrResetEq(object sender)
        {
            // Only a CustomButton sender triggers the reset; any other sender, null included, does
            // nothing.
            if (sender is CustomButton)
            {
                // Assigning through the properties rather than the store raises a change for each
                // band, so every bound slider moves to 30, the level the marker test looks for.
                maskingEq_1 = 30;
                maskingEq_2 = 30;
                maskingEq_3 = 30;
                maskingEq_4 = 30;
                maskingEq_5 = 30;
                maskingEq_6 = 30;
                maskingEq_7 = 30;
                maskingEq_8 = 30;
                maskingEq_9 = 30;
                maskingEq_10 = 30;
                maskingEq_11 = 30;
                maskingEq_12 = 30;
                maskingEq_13 = 30;
                maskingEq_14 = 30;
                maskingEq_15 = 30;
                maskingEq_16 = 30;
                maskingEq_17 = 30;
                maskingEq_18 = 30;
                maskingEq_19 = 30;
                maskingEq_20 = 30;

                // These two writes go straight to filter entry 3, the entry MaskingZone2ViewMode
                // binds, using the same 16 and 366 as its resetHiLowPass. No change notification
                // is raised from here, and the on/off flags keep their values.
                AllData.getInstance().hiLowPassAndByPasses[3].hiFrequency = 16;
                AllData.getInstance().hiLowPassAndByPasses[3].lowFrequency = 366;

            }
        }

        // Set 30 dB with 0dB markder level.
        private void sliderChange(object sender)
        {
            CustomSlider mSlider = sender as CustomSlider;

            // The first Line found under the slider is taken as the marker. A slider with no Line,
            // or a null list, is left as it is.
            List<Line> lineItem = FindControl.findChildred<Line>(mSlider);
            if (lineItem != null && lineItem.Count > 0)
            {
                // This is an exact comparison on the slider's double Value: 30 shows the marker,
                // while 29 or 30.5 hide it.
                if (mSlider.Value == 30)
                {

                    lineItem[0].Visibility = Visibility.Visible;
                }
                else
                {
                    lineItem[0].Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Applies the same marker rule as sliderChange when the slider loads, so a stored value of
        /// 30 shows the marker at once.
        /// </summary>
        private void onLoaded(object sender)
        {
            // The command parameter is the routed event's args rather than the slider, so the
            // slider is taken from Source.
            RoutedEventArgs sendEvent = sender as RoutedEventArgs;
            CustomSlider mSlider = sendEvent.Source as CustomSlider;

            List<Line> lineItem = FindControl.findChildred<Line>(mSlider);
            if (lineItem != null && lineItem.Count > 0)
            {
                if (mSlider.Value == 30)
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
}
