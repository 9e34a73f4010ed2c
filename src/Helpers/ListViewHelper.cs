using System;
using System.Reflection;
using System.Windows.Forms;

namespace RansomGuard.Helpers
{
    /// <summary>
    /// List view styles set through the managed ListView API, which works where user32 does not.
    /// </summary>
    public static class ListViewHelper
    {
        [Flags]
        public enum ListViewExtendedStyles
        {
            FullRowSelect = 0x20,
        }

        public static void SetExtendedStyle(ListView listView, ListViewExtendedStyles styles)
        {
            if ((styles & ListViewExtendedStyles.FullRowSelect) != 0)
                listView.FullRowSelect = true;
        }

        public static void EnableDoubleBuffer(ListView listView)
        {
            setDoubleBuffered(listView, true);
        }

        public static void DisableDoubleBuffer(ListView listView)
        {
            setDoubleBuffered(listView, false);
        }

        // DoubleBuffered is protected, so it is set through reflection.
        static void setDoubleBuffered(ListView listView, bool value)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listView, value, null);
        }
    }
}
