/*
 * Renames the Profile passed in by setting its Name directly, so bindings to that profile update.
 * The name field starts with the current name.
 */
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace SinDoomLauncher
{
    public partial class ProfileRename : Window
    {
        Profile renameProfile;

        public ProfileRename(Profile profile)
        {
            InitializeComponent();
            renameProfile = profile;
            profileName.Text = renameProfile.Name;
        }

        /// <summary>
        /// An empty name is ignored and the window stays open. Any other text, including only
        /// spaces, is accepted and closes the window.
        /// </summary>
        private void RenameProfile()
        {
            if (profileName.Text != "")
            {
                renameProfile.Name = profileName.Text;
                this.Close();
            }
        }

        private void renameConfirm_Click(object sender, RoutedEventArgs e)
        {
            RenameProfile();
        }

        private void renameCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void profileName_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return takes the same path as the confirm button.
            if (e.Key == Key.Return)
            {
                RenameProfile();
            }
        }
    }
}
