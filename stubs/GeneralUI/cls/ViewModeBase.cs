// Stand-in for the GeneralUI library: the view-model base class that the program's view models use.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace GeneralUI.cls
{
    public class ViewModeBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores value in field and always raises PropertyChanged(name), even when the field
        /// already held value.
        /// </summary>
        protected void setNotifyChanged<T>(string name, ref T field, T value)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The frequency scale: index 16 is 20 Hz, index 366 is 20 kHz, with an equal ratio per step.
        /// </summary>
        public static double fqIndexToFq(int index)
        {
            return 20 * Math.Pow(1000, (index - 16) / 350.0);
        }

        /// <summary>
        /// The nearest index of hz on the scale, kept in 6..286 when flag is true (EQ bands,
        /// high-pass) and in 16..366 when it is false (low-pass).
        /// </summary>
        public ushort fqToFQIndex(ushort hz, bool flag)
        {
            double index = Math.Round(16 + 350 * Math.Log(Math.Max(hz, (ushort)1) / 20.0, 1000));
            int min = flag ? 6 : 16;
            int max = flag ? 286 : 366;
            return (ushort)Math.Min(max, Math.Max(min, index));
        }

        public string version
        {
            get { return "Version " + Assembly.GetEntryAssembly().GetName().Version; }
        }

        public string releaseDate
        {
            get { return "Release " + File.GetLastWriteTime(Assembly.GetEntryAssembly().Location).ToString("yyyy-MM-dd"); }
        }
    }
}
