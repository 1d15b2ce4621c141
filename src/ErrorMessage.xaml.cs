/*
 * Window that displays the message given at construction and closes when its confirm button is
 * clicked.
 */
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace SinDoomLauncher
{
    public partial class ErrorMessage : Window
    {
        public ErrorMessage(string message)
        {
            InitializeComponent();
            errorMessage.Text = message;
        }

        private void errorConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
