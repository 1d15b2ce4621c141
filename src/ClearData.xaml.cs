/*
 * Confirmation window that calls ClearData on the MainWindow passed in and then closes when
 * confirmed; cancelling closes without touching any data.
 */
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace SinDoomLauncher
{
    public partial class ClearData : Window
    {
        private MainWindow main;

        public ClearData(MainWindow _main)
        {
            InitializeComponent();
            main = _main;
        }

        private void clearConfirm_Click(object sender, RoutedEventArgs e)
        {
            // The clear runs before the window closes, and the cancel path skips it entirely.
            main.ClearData();
            this.Close();
        }

        private void clearCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
