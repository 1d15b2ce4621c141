/*
 * A WPF dialog edits a source port's name and executable path, or creates a new one. The fields
 * are written back into the passed object only when the user confirms. In add mode, confirming
 * also appends the object to the shared MainWindow.SourcePorts list and selects it in the main
 * window. Cancel closes without touching the object.
 */
using System.Windows;
using System.Windows.Controls;

namespace SinDoomLauncher
{
    /// <summary>
    /// Interaction logic for SourcePortEdit.xaml
    /// </summary>
    public partial class SourcePortEdit : Window
    {
        private bool _isEditing;
        private SourcePort _sourcePort;
        private Profile _profile;
        private MainWindow _main;

        /// <summary>
        /// The text boxes are filled from source at once, so it must not be null; only add mode
        /// changes the caption and button text.
        /// </summary>
        public SourcePortEdit(bool editing, SourcePort source, Profile profile, MainWindow main)
        {
            InitializeComponent();

            _isEditing = editing;
            _sourcePort = source;
            _profile = profile;
            _main = main;

            sourceName.Text = source.Name;
            sourcePath.Text = source.Path;

            if (!editing)
            {
                this.Title = "Add Source Port";
                sourceConfirm.Content = "Add";
            }
        }

        private void sourceConfirm_Click(object sender, RoutedEventArgs e)
        {
            _sourcePort.Name = sourceName.Text;
            _sourcePort.Path = sourcePath.Text;

            if (!_isEditing)
            {
                // Appending only when adding keeps an edited port from being listed twice.
                MainWindow.SourcePorts.Add(_sourcePort);
                _main.profileSourcePorts.SelectedItem = _main.SelectSourcePort(_sourcePort);
                _main.ToggleSourcePorts(true);
            }
            this.Close();
        }

        private void sourceCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void sourceBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Title = "Open Port";
            dialog.Filter = "Executable|*.exe";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Picking C:\Games\port.exe sets the name to "port" and the path to the full file
                // name, replacing any typed name.
                sourceName.Text = System.IO.Path.GetFileNameWithoutExtension(dialog.SafeFileName);
                sourcePath.Text = dialog.FileName;
            }
        }
    }
}
