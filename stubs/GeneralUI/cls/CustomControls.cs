// Stand-in for the GeneralUI library: the program's slider, button and check box. The slider's
// template (Themes/Generic.xaml) carries the one marker Line that the view models show and hide.
using System.Windows;
using System.Windows.Controls;

namespace GeneralUI.cls
{
    public class CustomSlider : Slider
    {
        static CustomSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomSlider), new FrameworkPropertyMetadata(typeof(CustomSlider)));
        }
    }

    public class CustomButton : Button
    {
    }

    public class CustomCheckBox : CheckBox
    {
    }
}
