/*
 * Shows a passed-in parameter string in a text control and lets the user copy it to the clipboard
 * with a button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Interop;

using System.Windows.Shell;


namespace SinDoomLauncher
{
    /// <summary>
    /// Логика взаимодействия для ParametersWindow.xaml
    /// </summary>
    public partial class ParametersWindow : Window
    {

        public ParametersWindow(string _parse)
        {
            InitializeComponent();
            parametersText.Text = _parse;
        }

        private void parametersCopy_Click(object sender, RoutedEventArgs e)
        {
            // Copies only the current selection, so the user must select text first; with nothing
            // selected, nothing is copied.
            parametersText.Copy();

        }
    }
}
