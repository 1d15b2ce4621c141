/*
 * Shows the string given at construction in a window and offers a button that copies it.
 */
using System.Windows;

namespace SinDoomLauncher
{
    public partial class ArgumentsWindow : Window
    {
        public ArgumentsWindow(string _parse)
        {
            InitializeComponent();
            argumentsText.Text = _parse;
        }

        private void argumentsCopy_Click(object sender, RoutedEventArgs e)
        {
            argumentsText.Copy();
        }
    }
}
