/*
 * Runs the launcher window: it keeps shared static lists of source ports, IWADs and profiles plus
 * two global settings, saves them to an XML file, and turns the chosen port, IWAD and profile into
 * a command line that it starts, shows or writes to a batch file. The constructor binds controls
 * to the static collections, loads the file or creates it, and then restores the flagged profile
 * and port. Each selection is tracked twice: by the Selected flag on each item, which
 * SelectSourcePort and SelectProfile keep to one per list, and by the combo boxes, whose
 * SelectedItem or SelectedIndex many handlers read. LoadData rebuilds items field by field and
 * depends on the PWAD and custom parameter counts, which the add and remove handlers keep equal to
 * the list sizes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SinDoomLauncher
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A relative name, so the file is read and written in the process's current working
        /// directory; the constructor, LoadData and SaveData all use this one path.
        /// </summary>
        private static string savePath = @"launcher-data.xml";
        /// <summary>
        /// Static lists shared by every MainWindow and by the nested DataManagement class. Controls
        /// are bound to these exact instances, so the lists are cleared and refilled in place
        /// rather than replaced. SourcePorts is internal, so other classes in the assembly can
        /// reach it.
        /// </summary>
        internal static ObservableCollection<SourcePort> SourcePorts = new ObservableCollection<SourcePort>();
        private static ObservableCollection<IWAD> IWADs = new ObservableCollection<IWAD>();
        /// <summary>
        /// Text appended at the end of every argument list after the profile's own parameters.
        /// </summary>
        private static ObservableString GlobalParameters = new ObservableString();
        /// <summary>
        /// Decides whether the window closes after a successful launch; SaveData stores it as
        /// lowercase true or false.
        /// </summary>
        private static ObservableBool CloseLaunch = new ObservableBool();
        /// <summary>
        /// ParseArguments, SortPWADs and the PWAD move handlers index this list with
        /// profileSelect.SelectedIndex, so they assume the selector shows these profiles in this
        /// order.
        /// </summary>
        private static ObservableCollection<Profile> profileCollection = new ObservableCollection<Profile>();

        /// <summary>
        /// Static helper that moves the shared static state to and from savePath; it holds no state
        /// of its own.
        /// </summary>
        public class DataManagement
        {
            /// <summary>
            /// Writes the whole state as one XML document: a Data root holding SourcePorts, IWADs,
            /// GlobalParameters, CloseLaunch and Profiles, in that order. Items are written by
            /// XmlSerializer into the same writer, so each item element takes the name and layout
            /// that its type's serialization gives, and LoadData walks those elements by name.
            /// </summary>
            public static void SaveData()
            {
                // Any older file is removed first, so the new document is written from scratch.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }

                var writerSettings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t"
                };

                // Tab-indented output; the writer must be closed at the end so the buffered
                // document is flushed to disk.
                XmlWriter xmlWriter = XmlWriter.Create(savePath, writerSettings);
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement("Data");

                xmlWriter.WriteStartElement("SourcePorts");

                // An empty collection still produces an empty SourcePorts element, so the section
                // exists on the next load.
                foreach (SourcePort sourcePort in SourcePorts)
                {
                    XmlSerializer portSerializer = new XmlSerializer(typeof(SourcePort));
                    portSerializer.Serialize(xmlWriter, sourcePort);
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("IWADs");

                foreach (IWAD iwad in IWADs)
                {
                    XmlSerializer iwadSerializer = new XmlSerializer(typeof(IWAD));
                    iwadSerializer.Serialize(xmlWriter, iwad);
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GlobalParameters");
                xmlWriter.WriteString(GlobalParameters.Text);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CloseLaunch");
                // bool.ToString gives True or False, but XML boolean parsing, which
                // ReadElementContentAsBoolean uses, accepts only lowercase true/false or 1/0, so
                // the text is lowered.
                xmlWriter.WriteString(CloseLaunch.State.ToString().ToLower());
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Profiles");

                foreach (Profile profile in profileCollection)
                {
                    XmlSerializer profileSerializer = new XmlSerializer(typeof(Profile));
                    profileSerializer.Serialize(xmlWriter, profile);
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();

                // Close flushes the remaining output and releases the file so later readers and
                // writers can open it.
                xmlWriter.Close();
            }

            /// <summary>
            /// Rebuilds the lists by hand rather than with XmlSerializer. Five readers each open
            /// the file from the top and scan forward by element name with ReadToFollowing, so each
            /// section is found no matter where the previous reader stopped. New items are added to
            /// whatever the collections already hold, and nothing happens when the file is missing.
            /// </summary>
            public static void LoadData()
            {
                if (File.Exists(savePath))
                {
                    XmlReader sourcePortReader = XmlReader.Create(savePath);

                    // ReadToFollowing matches the exact name, so the SourcePorts wrapper is
                    // skipped and each SourcePort item is visited in turn; Name is taken from an
                    // attribute on that item element.
                    while (sourcePortReader.ReadToFollowing("SourcePort"))
                    {
                        SourcePort sourcePort = new SourcePort();
                        sourcePort.Name = sourcePortReader.GetAttribute("Name");
                        // Each item must hold a Selected element and then a Path element, in that
                        // order, because the forward scan otherwise reaches matching elements
                        // further down the file.
                        sourcePortReader.ReadToFollowing("Selected");
                        // Reads the element's text and moves past its end tag, leaving the reader
                        // in place for the next ReadToFollowing.
                        sourcePort.Selected = sourcePortReader.ReadElementContentAsBoolean();
                        sourcePortReader.ReadToFollowing("Path");
                        sourcePort.Path = sourcePortReader.ReadElementContentAsString();

                        SourcePorts.Add(sourcePort);
                    }
                    sourcePortReader.Close();

                    // A fresh reader starts again at the top and reads IWAD items with the same
                    // Name, Selected and Path pattern.
                    XmlReader iwadReader = XmlReader.Create(savePath);

                    while (iwadReader.ReadToFollowing("IWAD")) {
                        IWAD iwad = new IWAD();
                        iwad.Name = iwadReader.GetAttribute("Name");
                        iwadReader.ReadToFollowing("Selected");
                        iwad.Selected = iwadReader.ReadElementContentAsBoolean();
                        iwadReader.ReadToFollowing("Path");
                        iwad.Path = iwadReader.ReadElementContentAsString();

                        IWADs.Add(iwad);
                    }
                    iwadReader.Close();

                    // Only the first GlobalParameters element is read; its text replaces the
                    // current value.
                    XmlReader globalParameterReader = XmlReader.Create(savePath);
                    globalParameterReader.ReadToFollowing("GlobalParameters");
                    GlobalParameters.Text = globalParameterReader.ReadElementContentAsString();
                    globalParameterReader.Close();

                    // Reads back the lowercase text that SaveData writes.
                    XmlReader closeLaunchReader = XmlReader.Create(savePath);
                    closeLaunchReader.ReadToFollowing("CloseLaunch");
                    CloseLaunch.State = closeLaunchReader.ReadElementContentAsBoolean();
                    closeLaunchReader.Close();

                    XmlReader profileReader = XmlReader.Create(savePath);

                    // Each Profile is read field by field in the order SaveData's serializer
                    // writes them. Here the PWAD and custom parameter lists have no end marker, so
                    // their stored counts decide how many entries are read.
                    while (profileReader.ReadToFollowing("Profile"))
                    {
                        Profile profile = new Profile();
                        profile.Name = profileReader.GetAttribute("Name");
                        profileReader.ReadToFollowing("PWADCount");
                        // With PWADCount 2, the loop below reads exactly two PWADs elements, each
                        // with a Name attribute and its Enabled, Order and Path children.
                        profile.PWADCount = profileReader.ReadElementContentAsInt();

                        for (int i = 0; i < profile.PWADCount; i++)
                        {
                            PWAD newPwad = new PWAD();

                            // Each entry is found as the next element named PWADs, and its Name
                            // comes from an attribute on that element.
                            profileReader.ReadToFollowing("PWADs");
                            newPwad.Name = profileReader.GetAttribute("Name");
                            profileReader.ReadToFollowing("Enabled");
                            newPwad.Enabled = profileReader.ReadElementContentAsBoolean();
                            profileReader.ReadToFollowing("Order");
                            newPwad.Order = profileReader.ReadElementContentAsInt();
                            profileReader.ReadToFollowing("Path");
                            newPwad.Path = profileReader.ReadElementContentAsString();

                            profile.PWADs.Add(newPwad);
                        }

                        // The custom parameters follow the same counted pattern and are read from
                        // elements named CustomParameters.
                        profileReader.ReadToFollowing("CustomParameterCount");
                        profile.CustomParameterCount = profileReader.ReadElementContentAsInt();

                        for (int i = 0; i < profile.CustomParameterCount; i++)
                        {
                            CustomParameter newCustomParameter = new CustomParameter();

                            profileReader.ReadToFollowing("CustomParameters");
                            newCustomParameter.Name = profileReader.GetAttribute("Name");
                            profileReader.ReadToFollowing("Enabled");
                            newCustomParameter.Enabled = profileReader.ReadElementContentAsBoolean();
                            profileReader.ReadToFollowing("Parameter");
                            newCustomParameter.Parameter = profileReader.ReadElementContentAsString();

                            profile.CustomParameters.Add(newCustomParameter);
                        }

                        // Both lists have been read at this point, so the next Selected element is
                        // the profile's own flag.
                        profileReader.ReadToFollowing("Selected");
                        profile.Selected = profileReader.ReadElementContentAsBoolean();
                        profileReader.ReadToFollowing("GameMode");
                        // GameMode, Skill, NetMode and Dup are integers; for Skill, NetMode and
                        // Dup, ParseArguments treats -1 as not set.
                        profile.GameMode = profileReader.ReadElementContentAsInt();
                        profileReader.ReadToFollowing("Map");
                        profile.Map = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("Skill");
                        profile.Skill = profileReader.ReadElementContentAsInt();
                        profileReader.ReadToFollowing("NetMode");
                        profile.NetMode = profileReader.ReadElementContentAsInt();
                        profileReader.ReadToFollowing("Dup");
                        profile.Dup = profileReader.ReadElementContentAsInt();
                        profileReader.ReadToFollowing("Extratic");
                        profile.Extratic = profileReader.ReadElementContentAsBoolean();
                        profileReader.ReadToFollowing("NetworkAddress");
                        // Network and limit fields stay strings, and an empty string means the
                        // option is left out of the command line.
                        profile.NetworkAddress = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("NetworkPort");
                        profile.NetworkPort = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("Players");
                        profile.Players = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("FragLimit");
                        profile.FragLimit = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("TimeLimit");
                        profile.TimeLimit = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("DMFLAGS");
                        profile.DMFLAGS = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("DMFLAGS2");
                        profile.DMFLAGS2 = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("ProfileParameters");
                        profile.ProfileParameters = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("Config");
                        profile.Config = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("SaveDirectory");
                        profile.SaveDirectory = profileReader.ReadElementContentAsString();
                        profileReader.ReadToFollowing("SaveFile");
                        profile.SaveFile = profileReader.ReadElementContentAsString();

                        profileCollection.Add(profile);
                    }
                    profileReader.Close();
                }
            }
        }

        public MainWindow()
        {
            InitializeComponent();

            // Binding the controls before loading lets the items LoadData adds appear without
            // rebinding, because these are observable collections.
            profileSelect.DataContext = profileCollection;
            profileSourcePorts.DataContext = SourcePorts;
            settingsSourcePorts.DataContext = SourcePorts;
            profileIWADs.DataContext = IWADs;
            settingsIWADs.DataContext = IWADs;
            settingsParameters.DataContext = GlobalParameters;
            settingsCloseLaunch.DataContext = CloseLaunch;

            // The port selector and profile editing start disabled and are re-enabled below only
            // when a flagged port or profile exists.
            ToggleSourcePorts(false);
            ToggleEditing(false);

            if (File.Exists(savePath))
            {
                DataManagement.LoadData();
            }
            else
            {
                // With no file yet, an empty-state document is written so that later loads find
                // every section.
                DataManagement.SaveData();
            }

            // Only the first profile flagged Selected is restored; SelectProfile clears the flag
            // on all the others.
            foreach (Profile profile in profileCollection)
            {
                if (profile.Selected)
                {
                    profileSelect.SelectedItem = SelectProfile(profile);
                    break;
                }
            }

            // There is no break here, but the first flagged port's SelectSourcePort clears every
            // other flag, so later ports fail the check. With A and B both flagged, A is chosen
            // and B ends up unselected.
            foreach (SourcePort sourcePort in SourcePorts)
            {
                if (sourcePort.Selected)
                {
                    profileSourcePorts.SelectedItem = SelectSourcePort(sourcePort);
                    ToggleSourcePorts(true);
                }
            }
        }

        /// <summary>
        /// Keeps exactly one port Selected by clearing every flag and then setting the given port's
        /// flag. It returns the same port so callers can assign it to a combo box in one step.
        /// </summary>
        internal SourcePort SelectSourcePort(SourcePort _sourcePort)
        {
            foreach(SourcePort sourcePort in SourcePorts)
            {
                sourcePort.Selected = false;
            }

            _sourcePort.Selected = true;

            return _sourcePort;
        }

        /// <summary>
        /// Makes the given profile the only Selected one and points every profile editor at it. The
        /// list controls get its PWAD and custom parameter collections, the text fields get the
        /// profile itself, and the combo boxes get an index worked out from the stored value. It
        /// enables editing and returns the profile so callers can assign it to profileSelect.
        /// </summary>
        private Profile SelectProfile(Profile _profile)
        {
            foreach (Profile profile in profileCollection)
            {
                profile.Selected = false;
            }
            
            profilePWADs.DataContext = _profile.PWADs;
            profileCustomParameters.DataContext = _profile.CustomParameters;
            profileMap.DataContext = _profile;
            profileNetworkAddress.DataContext = _profile;
            profileNetworkPort.DataContext = _profile;
            profilePlayers.DataContext = _profile;
            profileFragLimit.DataContext = _profile;
            profileTimeLimit.DataContext = _profile;
            profileDMFLAGS.DataContext = _profile;
            profileDMFLAGS2.DataContext = _profile;
            profileParameters.DataContext = _profile;
            profileConfig.DataContext = _profile;
            profileSaveDirectory.DataContext = _profile;
            profileSaveFile.DataContext = _profile;
            profileDMFLAGS.DataContext = _profile;
            profileDMFLAGS2.DataContext = _profile;
            // GameMode is stored as the index itself, while Skill, NetMode and Dup are stored one
            // lower. So a stored -1 (not set) shows as index 0, a stored Skill of 3 shows as index
            // 4, and Extratic false/true maps to index 0/1.
            profileGameMode.SelectedIndex = _profile.GameMode;
            profileSkill.SelectedIndex = _profile.Skill + 1;
            profileNetMode.SelectedIndex = _profile.NetMode + 1;
            profileDup.SelectedIndex = _profile.Dup + 1;
            profileExtratic.SelectedIndex = Convert.ToInt32(_profile.Extratic);
            _profile.Selected = true;

            ToggleEditing(true);

            return _profile;
        }

        /// <summary>
        /// Renumbers each PWAD's Order to its position in the selected profile's list, and the move
        /// handlers rely on this when they use Order as the current index. It needs a selected
        /// profile. For example, after the middle item of Orders 0, 1, 2 is removed, the remaining
        /// two become 0 and 1.
        /// </summary>
        private void SortPWADs()
        {
            ObservableCollection<PWAD> PWADs = profileCollection[profileSelect.SelectedIndex].PWADs;

            if (PWADs.Count > 0)
            {
                for (var i = 0; i < PWADs.Count; i++)
                {
                    PWADs[i].Order = i;
                }
            }
        }

        /// <summary>
        /// Copies the game mode index into the selected profile with no offset; nothing happens
        /// when no profile is selected.
        /// </summary>
        private void SetGameMode()
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    profile.GameMode = profileGameMode.SelectedIndex;
                }
            }
        }
        /// <summary>
        /// Writes the skill choice back to the selected profile; index 0 becomes -1, which
        /// ParseArguments treats as no -skill flag.
        /// </summary>
        private void SetSkill()
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    // Int starts at -1 and Index starts at 0
                    profile.Skill = profileSkill.SelectedIndex - 1;
                }
            }
        }
        /// <summary>
        /// Index 0 becomes -1, so no -netmode flag is produced.
        /// </summary>
        private void SetNetMode()
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    // Int starts at -1 and Index starts at 0
                    profile.NetMode = profileNetMode.SelectedIndex - 1;
                }
            }
        }

        /// <summary>
        /// Index 0 becomes -1, so no -dup flag is produced.
        /// </summary>
        private void SetDup()
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    // Int starts at -1 and Index starts at 0
                    profile.Dup = profileDup.SelectedIndex - 1;
                }
            }
        }

        /// <summary>
        /// Index 0 stores false and any other index stores true, matching SelectProfile's 0/1
        /// mapping.
        /// </summary>
        private void SetExtratic()
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    profile.Extratic = Convert.ToBoolean(profileExtratic.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Enables or disables the profile selector and the three profile editing panels together;
        /// the constructor, ClearData and profile removal turn them off when there is no profile to
        /// edit.
        /// </summary>
        private void ToggleEditing(bool _state)
        {
            profileSelect.IsEnabled = _state;
            profilePWADsContainer.IsEnabled = _state;
            profileRulesContainer.IsEnabled = _state;
            profileCustomParametersContainer.IsEnabled = _state;
        }

        /// <summary>
        /// Affects only the profile page's port combo box; the settings port list stays usable so
        /// ports can still be added.
        /// </summary>
        internal void ToggleSourcePorts(bool _state)
        {
            profileSourcePorts.IsEnabled = _state;
        }

        /// <summary>
        /// Detaches every profile editor so none of them still shows a removed profile, and resets
        /// the combo boxes to index 0, which means not set for skill, net mode and dup. The
        /// profiles themselves are not changed.
        /// </summary>
        private void ClearProfileBindings()
        {
            profilePWADs.DataContext = null;
            profileCustomParameters.DataContext = null;
            profileMap.DataContext = null;
            profileNetworkAddress.DataContext = null;
            profileNetworkPort.DataContext = null;
            profilePlayers.DataContext = null;
            profileFragLimit.DataContext = null;
            profileTimeLimit.DataContext = null;
            profileDMFLAGS.DataContext = null;
            profileDMFLAGS2.DataContext = null;
            profileParameters.DataContext = null;
            profileConfig.DataContext = null;
            profileSaveDirectory.DataContext = null;
            profileSaveFile.DataContext = null;
            profileDMFLAGS.DataContext = null;
            profileDMFLAGS2.DataContext = null;
            profileGameMode.SelectedIndex = 0;
            profileSkill.SelectedIndex = 0;
            profileNetMode.SelectedIndex = 0;
            profileDup.SelectedIndex = 0;
            profileExtratic.SelectedIndex = 0;
        }

        /// <summary>
        /// Empties every shared list and the global parameter text, disables and unbinds the
        /// editors, and then saves, so the emptied state replaces the file. CloseLaunch keeps its
        /// value.
        /// </summary>
        public void ClearData()
        {
            SourcePorts.Clear();
            IWADs.Clear();
            GlobalParameters.Text = "";
            profileCollection.Clear();
            ToggleSourcePorts(false);
            ToggleEditing(false);
            ClearProfileBindings();
            DataManagement.SaveData();
        }

        /// <summary>
        /// Chooses which part ParseArguments returns: the quoted port path alone, everything after
        /// it, or both together.
        /// </summary>
        enum ParseMethod {Executable, Arguments, All}

        /// <summary>
        /// Builds the launch command line as a list of tokens joined by single spaces. Paths are
        /// wrapped in double quotes so spaces inside them survive, while free-text parameters are
        /// added as typed, so one entry can hold several arguments. Example for Arguments, with
        /// IWAD C:\doom2.wad, one enabled PWAD C:\a.wad, Map MAP01, Skill 3, single-player mode and
        /// all other fields blank: -iwad "C:\doom2.wad" -file "C:\a.wad" +map MAP01 -skill 3. With
        /// no port, IWAD or profile, the result is an empty string.
        /// </summary>
        private string ParseArguments(ParseMethod _returnType)
        {
            List<string> parameters = new List<string>();

            // Executable and All include the port path; Arguments and All include everything from
            // the IWAD onward.
            if(_returnType != ParseMethod.Arguments)
            {
                foreach (SourcePort sourcePort in SourcePorts)
                {
                    if (sourcePort.Selected)
                    {
                        parameters.Add("\"" + sourcePort.Path + "\"");
                        break;
                    }
                }
            }

            if(_returnType != ParseMethod.Executable)
            {
                foreach (IWAD iwad in IWADs)
                {
                    if (iwad.Selected)
                    {
                        parameters.Add("-iwad");
                        parameters.Add("\"" + iwad.Path + "\"");
                        break;
                    }
                }

                // When any profile exists, the one at profileSelect.SelectedIndex is used, so a
                // profile must be selected.
                if (profileCollection.Count > 0)
                {
                    Profile profile = profileCollection[profileSelect.SelectedIndex];
                    // -file is added whenever the list has entries; the enabled PWADs follow it in
                    // list order, which the move buttons control.
                    if (profile.PWADs.Count > 0)
                    {
                        parameters.Add("-file");
                        foreach (PWAD pwad in profile.PWADs)
                        {
                            if (pwad.Enabled)
                            {
                                parameters.Add("\"" + pwad.Path + "\"");
                            }
                        }
                    }

                    // Map and skill apply in every game mode.
                    if (profile.Map != "")
                    {
                        parameters.Add("+map");
                        parameters.Add(profile.Map);
                    }

                    if (profile.Skill != -1)
                    {
                        parameters.Add("-skill");
                        parameters.Add(profile.Skill.ToString());
                    }

                    // Everything in this block applies only to modes other than Single; a mode
                    // that matches neither case below adds no mode flag but still gets the network
                    // and limit options.
                    if (profile.GameMode != (int)ProfileEnums.GameMode.Single)
                    {
                        switch (profile.GameMode)
                        {
                            case (int)ProfileEnums.GameMode.Deathmatch:
                                parameters.Add("-deathmatch");
                                break;
                            case (int)ProfileEnums.GameMode.AltDeath:
                                parameters.Add("-altdeath");
                                break;
                        }

                        if (profile.NetMode != -1)
                        {
                            parameters.Add("-netmode");
                            parameters.Add(profile.NetMode.ToString());
                        }
                        if (profile.Dup != -1)
                        {
                            parameters.Add("-dup");
                            parameters.Add(profile.Dup.ToString());
                        }

                        if (profile.Extratic)
                        {
                            parameters.Add("-extratic");
                        }

                        // A blank address means this machine hosts; otherwise it joins. For
                        // example, joining with port 5029 gives -join followed by the address, a
                        // colon and 5029.
                        if (profile.NetworkAddress == "")
                        {
                            // -host takes the player count as its value, so it is left out while
                            // the count is blank.
                            if (profile.Players != "")
                            {
                                parameters.Add("-host");
                                parameters.Add(profile.Players);
                            }
                            if (profile.NetworkPort != "")
                            {
                                parameters.Add("-port");
                                parameters.Add(profile.NetworkPort);
                            }
                        }
                        else
                        {
                            parameters.Add("-join");
                            if (profile.NetworkPort != "")
                            {
                                parameters.Add(profile.NetworkAddress + ":" + profile.NetworkPort);
                            }
                            else
                            {
                                parameters.Add(profile.NetworkAddress);
                            }
                        }

                        // Frag and time limits are passed as console variables in the form +set
                        // name value.
                        if (profile.FragLimit != "")
                        {
                            parameters.Add("+set");
                            parameters.Add("fraglimit");
                            parameters.Add(profile.FragLimit);
                        }

                        if (profile.TimeLimit != "")
                        {
                            parameters.Add("+set");
                            parameters.Add("timelimit");
                            parameters.Add(profile.TimeLimit);
                        }
                    }

                    // The dmflags settings sit outside the multiplayer block, so they are passed
                    // in single-player as well.
                    if (profile.DMFLAGS != "")
                    {
                        parameters.Add("+set");
                        parameters.Add("dmflags");
                        parameters.Add(profile.DMFLAGS);
                    }

                    if (profile.DMFLAGS2 != "")
                    {
                        parameters.Add("+set");
                        parameters.Add("dmflags2");
                        parameters.Add(profile.DMFLAGS2);
                    }

                    if (profile.Config != "")
                    {
                        parameters.Add("-config");
                        parameters.Add("\"" + profile.Config + "\"");
                    }

                    if (profile.SaveDirectory != "")
                    {
                        parameters.Add("-savedir");
                        parameters.Add("\"" + profile.SaveDirectory + "\"");
                    }

                    if (profile.SaveFile != "")
                    {
                        parameters.Add("-loadgame");
                        parameters.Add("\"" + profile.SaveFile + "\"");
                    }

                    // The profile's parameter text, then the enabled custom parameters, then the
                    // global parameters are appended last, in that order, without quotes.
                    if (profile.ProfileParameters != "")
                    {
                        parameters.Add(profile.ProfileParameters);
                    }

                    foreach (CustomParameter customParameter in profile.CustomParameters)
                    {
                        if (customParameter.Enabled)
                        {
                            parameters.Add(customParameter.Parameter);
                        }
                    }
                }
                if (GlobalParameters.Text != "")
                {
                    parameters.Add(GlobalParameters.Text);
                }
            }

            return String.Join(" ", parameters);
        }

        /// <summary>
        /// Saves first, so the current state is on disk even if the start fails. The executable and
        /// its arguments are built separately. Any exception during the start shows an error window
        /// instead, and the window closes only after a successful start when CloseLaunch is set.
        /// </summary>
        private void buttonLaunch_Click(object sender, RoutedEventArgs e)
        {
            DataManagement.SaveData();
            try
            {
                Process.Start(ParseArguments(ParseMethod.Executable), ParseArguments(ParseMethod.Arguments));

                if(CloseLaunch.State)
                {
                    Close();
                }
            }
            catch
            {
                var warningWindow = new ErrorMessage("Proccess could not start properly!");
                warningWindow.Owner = this;
                warningWindow.Show();
            }
        }

        /// <summary>
        /// Shows the full command line, port path included, in a separate non-modal window owned by
        /// this one.
        /// </summary>
        private void buttonViewParameters_Click(object sender, RoutedEventArgs e)
        {
            var argumentsWindow = new ArgumentsWindow(ParseArguments(ParseMethod.All));
            argumentsWindow.Owner = this;
            argumentsWindow.Show();
        }

        //###################################################################
        //Settings
        //###################################################################

        private void settingsSourcePortsAdd_Click(object sender, RoutedEventArgs e)
        {
            // The first port added becomes the chosen port and unlocks the profile page's port
            // selector; later ports are added unselected, so the current choice stays.
            if (SourcePorts.Count == 0)
            {
                SourcePort newSourcePort = new SourcePort()
                {
                    Selected = true,
                    Name = "New Source Port",
                    Path = ""
                };

                SourcePorts.Add(newSourcePort);
                profileSourcePorts.SelectedItem = SelectSourcePort(newSourcePort);
                settingsSourcePorts.SelectedItem = newSourcePort;
                ToggleSourcePorts(true);
            }
            else
            {
                SourcePort newSourcePort = new SourcePort()
                {
                    Selected = false,
                    Name = "New Source Port",
                    Path = ""
                };

                SourcePorts.Add(newSourcePort);
                settingsSourcePorts.SelectedItem = newSourcePort;
            }
        }

        /// <summary>
        /// Before removing, this moves the list selection to the next port, or to the previous one
        /// when the last port is removed, so a neighbour stays selected. With A, B and C, removing
        /// A selects B and removing C selects B. Removing the only port leaves nothing selected and
        /// disables the profile port selector.
        /// </summary>
        private void settingsSourcePortsRemove_Click(object sender, RoutedEventArgs e)
        {
            if (settingsSourcePorts.SelectedItem != null)
            {
                if (settingsSourcePorts.SelectedItem.GetType() == typeof(SourcePort))
                {
                    SourcePort sourcePort = (SourcePort)settingsSourcePorts.SelectedItem;

                    if (SourcePorts.IndexOf(sourcePort) != SourcePorts.Count - 1)
                    {
                        settingsSourcePorts.SelectedItem = SourcePorts[SourcePorts.IndexOf(sourcePort) + 1];
                    }
                    else if (SourcePorts.IndexOf(sourcePort) == SourcePorts.Count - 1 && SourcePorts.Count > 1)
                    {
                        settingsSourcePorts.SelectedItem = SourcePorts[SourcePorts.IndexOf(sourcePort) - 1];
                    }

                    SourcePorts.Remove(sourcePort);

                    if(SourcePorts.Count == 0)
                    {
                        ToggleSourcePorts(false);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the selected port from the chosen executable: Name is the file name without its
        /// extension, so port.exe gives port, and Path is the full path.
        /// </summary>
        private void settingsSourcePortsBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (settingsSourcePorts.SelectedItem != null)
            {
                if (settingsSourcePorts.SelectedItem.GetType() == typeof(SourcePort))
                {
                    System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                    dialog.Title = "Open Port";
                    dialog.Filter = "Executable|*.exe";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SourcePorts[settingsSourcePorts.SelectedIndex].Name = System.IO.Path.GetFileNameWithoutExtension(dialog.SafeFileName);
                        SourcePorts[settingsSourcePorts.SelectedIndex].Path = dialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// The first IWAD added is flagged Selected, which makes it the one ParseArguments uses;
        /// later IWADs are not flagged.
        /// </summary>
        private void settingsIWADAdd_Click(object sender, RoutedEventArgs e)
        {
            if (IWADs.Count == 0)
            {
                IWADs.Add(new IWAD()
                {
                    Selected = true,
                    Name = "New IWAD",
                    Path = ""
                });
            }
            else
            {
                IWADs.Add(new IWAD()
                {
                    Selected = false,
                    Name = "New IWAD",
                    Path = ""
                });
            }

            // Selected only after the Add, since index Count is out of range before it.
            settingsIWADs.SelectedIndex = IWADs.Count - 1;
        }

        /// <summary>
        /// Uses the same neighbour-selection rule as port removal; nothing else is toggled when the
        /// list becomes empty.
        /// </summary>
        private void settingsIWADRemove_Click(object sender, RoutedEventArgs e)
        {
            if (settingsIWADs.SelectedItem != null)
            {
                if (settingsIWADs.SelectedItem.GetType() == typeof(IWAD))
                {
                    IWAD iwad = (IWAD)settingsIWADs.SelectedItem;
                    if (IWADs.IndexOf(iwad) != IWADs.Count - 1)
                    {
                        settingsIWADs.SelectedItem = IWADs[IWADs.IndexOf(iwad) + 1];
                    }
                    else if (IWADs.IndexOf(iwad) == IWADs.Count - 1 && IWADs.Count > 1)
                    {
                        settingsIWADs.SelectedItem = IWADs[IWADs.IndexOf(iwad) - 1];
                    }

                    IWADs.Remove(iwad);
                }
            }
        }

        /// <summary>
        /// Uses SelectedIndex directly as an index into IWADs, which relies on the list showing the
        /// IWADs in collection order.
        /// </summary>
        private void settingsIWADBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (settingsIWADs.SelectedIndex != -1)
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                dialog.Title = "Open IWAD";
                dialog.Filter = "WAD|*.WAD";

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    IWADs[settingsIWADs.SelectedIndex].Name = System.IO.Path.GetFileNameWithoutExtension(dialog.SafeFileName);
                    IWADs[settingsIWADs.SelectedIndex].Path = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Saves the current state on request, outside a launch.
        /// </summary>
        private void settingsSaveData_Click(object sender, RoutedEventArgs e)
        {
            DataManagement.SaveData();
        }

        /// <summary>
        /// Opens a non-modal confirmation window that is owned by and given this window.
        /// </summary>
        private void settingsClearData_Click(object sender, RoutedEventArgs e)
        {
            var questionWindow = new ClearData(this);
            questionWindow.Owner = this;
            questionWindow.Show();
        }

        //###################################################################
        //Profiles
        //###################################################################

        private void profileSelect_DropDownClosed(object sender, EventArgs e)
        {
            // Once the drop-down closes, rebinds the editors to the selected profile and flags it
            // as the selected one; a profile must be selected.
            SelectProfile((Profile)profileSelect.SelectedItem);
        }

        /// <summary>
        /// Adds a profile named New Profile with the Profile type's defaults and makes it the
        /// selected one; SelectProfile already enables editing.
        /// </summary>
        private void profileAdd_Click(object sender, RoutedEventArgs e)
        {
            Profile newProfile = new Profile();
            newProfile.Name = "New Profile";
            profileCollection.Add(newProfile);
            profileSelect.SelectedItem = SelectProfile(newProfile);
            if(profileCollection.Count != 0)
            {
                ToggleEditing(true);
            }
        }

        /// <summary>
        /// Picks a neighbour first using the same rule as the other remove handlers, removes the
        /// profile, and then runs SelectProfile on the neighbour so its Selected flag and bindings
        /// are updated. When the list becomes empty, the editors are disabled and unbound.
        /// </summary>
        private void profileRemove_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;

                    if (profileCollection.IndexOf(profile) != profileCollection.Count -1)
                    {
                        profileSelect.SelectedItem = profileCollection[profileCollection.IndexOf(profile) + 1];
                    }
                    else if(profileCollection.IndexOf(profile) == profileCollection.Count - 1 && profileCollection.Count > 1)
                    {
                        profileSelect.SelectedItem = profileCollection[profileCollection.IndexOf(profile) - 1];
                    }

                    profileCollection.Remove(profile);

                    if (profileSelect.SelectedItem != null)
                    {
                        profileSelect.SelectedItem = SelectProfile((Profile)profileSelect.SelectedItem);
                    }

                    if (profileCollection.Count == 0)
                    {
                        ToggleEditing(false);
                        ClearProfileBindings();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a non-modal rename window and passes it the selected profile object itself.
        /// </summary>
        private void profileRename_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    var renameWindow = new ProfileRename((Profile)profileSelect.SelectedItem);
                    renameWindow.Owner = this;
                    renameWindow.Show();
                }
            }
        }

        /// <summary>
        /// The copy is built by Profile's constructor from the selected profile, appended at the
        /// end and made the selected profile.
        /// </summary>
        private void profileDuplicate_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    Profile newProfile = new Profile((Profile)profileSelect.SelectedItem);
                    profileCollection.Add(newProfile);
                    profileSelect.SelectedItem = SelectProfile(newProfile);
                }
            }
        }

        /// <summary>
        /// New PWADs go last with an Order equal to their index, keeping Order in step with
        /// position. PWADCount is updated because LoadData reads exactly that many entries. A
        /// profile must be selected.
        /// </summary>
        private void profilePWADAdd_Click(object sender, RoutedEventArgs e)
        {
            Profile profile = (Profile)profileSelect.SelectedItem;
            PWAD newPWAD = new PWAD {
                Enabled = true,
                Order = profile.PWADs.Count,
                Name = "New PWAD",
                Path = ""
            };
            profile.PWADs.Add(newPWAD);
            profilePWADs.SelectedItem = newPWAD;
            profile.PWADCount = profile.PWADs.Count;
        }

        /// <summary>
        /// Uses the same neighbour rule, then updates the count and renumbers so the remaining
        /// Orders close the gap.
        /// </summary>
        private void profilePWADRemove_Click(object sender, RoutedEventArgs e)
        {
            if (profilePWADs.SelectedItem != null)
            {
                if (profilePWADs.SelectedItem.GetType() == typeof(PWAD))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    PWAD pwad = (PWAD)profilePWADs.SelectedItem;
                    
                    if (profile.PWADs.IndexOf(pwad) != profile.PWADs.Count - 1)
                    {
                        profilePWADs.SelectedItem = profile.PWADs[profile.PWADs.IndexOf(pwad) + 1];
                    }
                    else if (profile.PWADs.IndexOf(pwad) == profile.PWADs.Count - 1 && profile.PWADs.Count > 1)
                    {
                        profilePWADs.SelectedItem = profile.PWADs[profile.PWADs.IndexOf(pwad) - 1];
                    }

                    profile.PWADs.Remove(pwad);
                    profile.PWADCount = profile.PWADs.Count;
                    SortPWADs();
                }
            }
        }

        /// <summary>
        /// Sets the selected PWAD's name to the file name without its extension and its path to the
        /// full path.
        /// </summary>
        private void profilePWADBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (profilePWADs.SelectedItem != null)
            {
                if (profilePWADs.SelectedItem.GetType() == typeof(PWAD))
                {
                    System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                    dialog.Title = "Open PWAD";
                    dialog.Filter = "PWAD|*.WAD;*.pk3;*.zip";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        PWAD pwad = (PWAD)profilePWADs.SelectedItem;
                        pwad.Name = System.IO.Path.GetFileNameWithoutExtension(dialog.SafeFileName);
                        pwad.Path = dialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Uses Order as the PWAD's current index, which SortPWADs keeps true. A PWAD at Order 2
        /// moves to index 1, and renumbering then gives it Order 1 and the displaced PWAD Order 2.
        /// At Order 0 nothing happens.
        /// </summary>
        private void profilePWADMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (profilePWADs.SelectedItem != null)
            {
                if (profilePWADs.SelectedItem.GetType() == typeof(PWAD))
                {
                    ObservableCollection<PWAD> pwads;

                    pwads = profileCollection[profileSelect.SelectedIndex].PWADs;
                    PWAD pwad = (PWAD)profilePWADs.SelectedItem;
                    int newIndex = pwad.Order - 1;
                    if (newIndex >= 0)
                    {
                        pwads.Move(pwad.Order, newIndex);
                        SortPWADs();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors moving up; the last PWAD stays in place because newIndex would equal Count.
        /// </summary>
        private void profilePWADMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (profilePWADs.SelectedItem != null)
            {
                if (profilePWADs.SelectedItem.GetType() == typeof(PWAD))
                {
                    ObservableCollection<PWAD> pwads;

                    pwads = profileCollection[profileSelect.SelectedIndex].PWADs;
                    PWAD pwad = (PWAD)profilePWADs.SelectedItem;
                    int newIndex = pwad.Order + 1;
                    if (newIndex < pwads.Count)
                    {
                        pwads.Move(pwad.Order, newIndex);
                        SortPWADs();
                    }
                }
            }
        }

        /// <summary>
        /// These handlers commit a combo box choice to the selected profile when its drop-down
        /// closes.
        /// </summary>
        private void profileGameMode_DropDownClosed(object sender, EventArgs e)
        {
            SetGameMode();
        }
        private void profileSkill_DropDownClosed(object sender, EventArgs e)
        {
            SetSkill();
        }
        private void profileNetMode_DropDownClosed(object sender, EventArgs e)
        {
            SetNetMode();
        }
        private void profileDup_DropDownClosed(object sender, EventArgs e)
        {
            SetDup();
        }
        private void profileExtratic_DropDownClosed(object sender, EventArgs e)
        {
            SetExtratic();
        }
        /// <summary>
        /// Makes the port picked on the profile page the only Selected port, which is the one
        /// ParseArguments reads.
        /// </summary>
        private void profileSourcePorts_DropDownClosed(object sender, EventArgs e)
        {
            if (profileSourcePorts.SelectedItem != null)
            {
                if (profileSourcePorts.SelectedItem.GetType() == typeof(SourcePort))
                {
                    profileSourcePorts.SelectedItem = SelectSourcePort((SourcePort)profileSourcePorts.SelectedItem);
                }
            }
        }
        /// <summary>
        /// Stores the full path of the chosen .ini file, which ParseArguments passes quoted after
        /// -config.
        /// </summary>
        private void profileConfigBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                    dialog.Title = "Load Config";
                    dialog.Filter = "INI|*.ini";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Profile profile = (Profile)profileSelect.SelectedItem;
                        profile.Config = dialog.FileName;
                    }
                }
            }
        }
        /// <summary>
        /// Stores the chosen folder, which ParseArguments passes quoted after -savedir.
        /// </summary>
        private void profileSaveDirectoryBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    var dialog = new System.Windows.Forms.FolderBrowserDialog();
                    dialog.Description = "Select Save Directory";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Profile profile = (Profile)profileSelect.SelectedItem;
                        profile.SaveDirectory = dialog.SelectedPath;
                    }
                }
            }
        }
        /// <summary>
        /// Stores the chosen save file's full path, which ParseArguments passes quoted after
        /// -loadgame.
        /// </summary>
        private void profileSaveFileBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                    dialog.Title = "Load Save File";
                    dialog.Filter = "Save Files|*.zds;*.dsg;*.esg";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Profile profile = (Profile)profileSelect.SelectedItem;
                        profile.SaveFile = dialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Adds an enabled, empty parameter and keeps CustomParameterCount equal to the list size
        /// for LoadData; a profile must be selected.
        /// </summary>
        private void profileCustomParamAdd_Click(object sender, RoutedEventArgs e)
        {
            Profile profile = (Profile)profileSelect.SelectedItem;
            var newParameter = new CustomParameter
            {
                Enabled = true,
                Name = "New Parameter",
                Parameter = ""
            };
            profile.CustomParameters.Add(newParameter);
            profileCustomParameters.SelectedItem = newParameter;
            profile.CustomParameterCount = profile.CustomParameters.Count;
        }

        /// <summary>
        /// Uses the same neighbour rule as the other remove handlers, then updates
        /// CustomParameterCount so LoadData reads the right number of entries.
        /// </summary>
        private void profileCustomParamRemove_Click(object sender, RoutedEventArgs e)
        {
            if (profileCustomParameters.SelectedItem != null)
            {
                if (profileCustomParameters.SelectedItem.GetType() == typeof(CustomParameter))
                {
                    Profile profile = (Profile)profileSelect.SelectedItem;
                    CustomParameter customParameter = (CustomParameter)profileCustomParameters.SelectedItem;
                    
                    if (profile.CustomParameters.IndexOf(customParameter) != profile.CustomParameters.Count - 1)
                    {
                        profileCustomParameters.SelectedItem = profile.CustomParameters[profile.CustomParameters.IndexOf(customParameter) + 1];
                    }
                    else if (profile.CustomParameters.IndexOf(customParameter) == profile.CustomParameters.Count - 1 && profile.CustomParameters.Count > 1)
                    {
                        profileCustomParameters.SelectedItem = profile.CustomParameters[profile.CustomParameters.IndexOf(customParameter) - 1];
                    }

                    profile.CustomParameters.Remove(customParameter);
                    profile.CustomParameterCount = profile.CustomParameters.Count;
                }
            }
        }

        /// <summary>
        /// Passes the link's absolute URI to Process.Start so the system opens it, and marks the
        /// event handled so the hyperlink does no navigation of its own.
        /// </summary>
        private void HyperlinkNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Writes the full command line, port path first, as the text of a batch file, with the
        /// file name defaulting to the profile name, or blank when the profile has none. With no
        /// profile selected, it shows an error window instead.
        /// </summary>
        private void settingsProfileExport_Click(object sender, RoutedEventArgs e)
        {
            if (profileSelect.SelectedItem != null)
            {
                if (profileSelect.SelectedItem.GetType() == typeof(Profile))
                {
                    System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                    dialog.Title = "Save Batch File";
                    dialog.Filter = "Batch|*.bat";

                    Profile profile = (Profile)profileSelect.SelectedItem;
                    dialog.FileName = profile.Name ?? "";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        File.WriteAllText(dialog.FileName, ParseArguments(ParseMethod.All));
                    }
                }
            }
            else
            {
                var warningWindow = new ErrorMessage("No profile selected to export!");
                warningWindow.Owner = this;
                warningWindow.Show();
            }
        }
    }
}
