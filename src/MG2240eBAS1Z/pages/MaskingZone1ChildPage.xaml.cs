/*
 * Builds a WPF page bound to a new MaskingZone1ChildViewMode; when a slider on it loads, the
 * handler looks up Line elements among the slider's children and shows or hides the first one
 * depending on whether the slider's value equals 30.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using GeneralUI.cls;

namespace MG2240eBAS1Z.pages
{
    /// <summary>
    /// MaskingZone1ChildPage.xaml の相互作用ロジック
    /// </summary>
    public partial class MaskingZone1ChildPage : Page
    {
        public MaskingZone1ChildPage()
        {
            InitializeComponent();

            this.DataContext = new MaskingZone1ChildViewMode();
        }

        /// <summary>
        /// スライダーの読み込み時の設定
        /// スライダーの値が30の場合は線を表示し、それ以外の場合は非表示にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sliderOnLoad(object sender, RoutedEventArgs e)
        {
            Slider thisControl = sender as Slider;
            var thisChildLines = FindControl.findChildred<Line>(thisControl);

            // Only the first Line found is toggled, and nothing changes when the slider contains
            // no Line child.
            if (thisChildLines != null && thisChildLines.Count > 0)
            {
                if (thisControl.Value == 30)
                {
                    thisChildLines[0].Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden, unlike Collapsed, keeps the line's layout space reserved while it is
                    // invisible.
                    thisChildLines[0].Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
