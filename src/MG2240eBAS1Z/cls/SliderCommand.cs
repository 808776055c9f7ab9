/*
 * Lets XAML attach commands to a Slider's Loaded and ValueChanged events. The first time either
 * attached property is set, one handler is hooked on the slider. That handler fetches the
 * property's current command on every event, so a later command takes over without a second
 * subscription, and a null command makes the event do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MG2240eBAS1Z.cls
{
    /// <summary>
    /// A slider has no Command: these attached commands run with the Loaded event's
    /// RoutedEventArgs, and with the slider itself when its value changes.
    /// </summary>
    public static class SliderCommand
    {
        public static readonly DependencyProperty LoadedProperty = DependencyProperty.RegisterAttached(
            "Loaded", typeof(ICommand), typeof(SliderCommand), new PropertyMetadata(null, onLoadedChanged));

        public static readonly DependencyProperty ValueChangedProperty = DependencyProperty.RegisterAttached(
            "ValueChanged", typeof(ICommand), typeof(SliderCommand), new PropertyMetadata(null, onValueChangedChanged));

        public static ICommand GetLoaded(DependencyObject slider)
        {
            return (ICommand)slider.GetValue(LoadedProperty);
        }

        public static void SetLoaded(DependencyObject slider, ICommand value)
        {
            slider.SetValue(LoadedProperty, value);
        }

        public static ICommand GetValueChanged(DependencyObject slider)
        {
            return (ICommand)slider.GetValue(ValueChangedProperty);
        }

        public static void SetValueChanged(DependencyObject slider, ICommand value)
        {
            slider.SetValue(ValueChangedProperty, value);
        }

        /// <summary>
        /// The cast throws if the property is attached to anything but a Slider. Hooking only when
        /// the old value was null keeps one handler per slider however often the command is
        /// swapped.
        /// </summary>
        private static void onLoadedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Slider slider = (Slider)d;
            if (e.OldValue == null)
            {
                slider.Loaded += (sender, args) => GetLoaded(slider)?.Execute(args);
            }
        }

        private static void onValueChangedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Slider slider = (Slider)d;
            if (e.OldValue == null)
            {
                // The command receives the slider rather than the new value, so it must read
                // slider.Value itself.
                slider.ValueChanged += (sender, args) => GetValueChanged(slider)?.Execute(slider);
            }
        }
    }
}
