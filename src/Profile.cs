/*
 * Stores one launch profile: its name, a list of PWADs, a list of custom parameters, and game,
 * network and save settings, all serialized by XmlSerializer in the fixed element order the
 * attributes give. Unlike the smaller entry classes, every setter here raises PropertyChanged even
 * when the value is unchanged. The copy constructor builds an independent duplicate, creating
 * fresh PWAD and CustomParameter objects and setting the two count fields from the copied lists.
 * The parameterless constructor yields a profile holding the field defaults, which XmlSerializer
 * needs to create instances.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace SinDoomLauncher
{
    [Serializable]
    public class Profile : INotifyPropertyChanged
    {
        /// <summary>
        /// Name is serialized as an XML attribute, so it sits outside the ordered element sequence
        /// below.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get {
                return _name;
            }
            // There is no equality check, so assigning the same name still raises PropertyChanged.
            set {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Stored separately from the PWADs list; only the copy constructor here keeps the two in
        /// step.
        /// </summary>
        [XmlElement(Order = 1)]
        public int PWADCount;

        /// <summary>
        /// Because XmlElement is applied to the collection, XmlSerializer writes each PWAD as a
        /// repeated element directly inside Profile rather than inside a wrapper element.
        /// </summary>
        [XmlElement(Order = 2)]
        public ObservableCollection<PWAD> PWADs = new ObservableCollection<PWAD>();

        /// <summary>
        /// Stored separately from the CustomParameters list; only the copy constructor here keeps
        /// the two in step.
        /// </summary>
        [XmlElement(Order = 3)]
        public int CustomParameterCount;

        /// <summary>
        /// Serialized in the same flattened way as PWADs, at position 4 in the sequence.
        /// </summary>
        [XmlElement(Order = 4)]
        public ObservableCollection<CustomParameter> CustomParameters = new ObservableCollection<CustomParameter>();

        /// <summary>
        /// Selected is saved with the profile, so the selection flag survives a save and reload.
        /// </summary>
        [XmlElement(Order = 5)]
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                OnPropertyChanged("Selected");
            }
        }

        /// <summary>
        /// GameMode is saved as a plain int, and this class neither limits its range nor checks Map
        /// against it.
        /// </summary>
        [XmlElement(Order = 6)]
        public int GameMode
        {
            get
            {
                return _gamemode;
            }
            set
            {
                _gamemode = value;
                OnPropertyChanged("GameMode");
            }
        }

        [XmlElement(Order = 7)]
        public string Map
        {
            get
            {
                return _map;
            }
            set
            {
                _map = value;
                OnPropertyChanged("Map");
            }
        }
        [XmlElement(Order = 8)]
        public int Skill
        {
            get
            {
                return _skill;
            }
            set
            {
                _skill = value;
                OnPropertyChanged("Skill");
            }
        }
        [XmlElement(Order = 9)]
        public int NetMode
        {
            get
            {
                return _netmode;
            }
            set
            {
                _netmode = value;
                OnPropertyChanged("NetMode");
            }
        }
        [XmlElement(Order = 10)]
        public int Dup
        {
            get
            {
                return _dup;
            }
            set
            {
                _dup = value;
                OnPropertyChanged("Dup");
            }
        }
        [XmlElement(Order = 11)]
        public bool Extratic
        {
            get
            {
                return _extratic;
            }
            set
            {
                _extratic = value;
                OnPropertyChanged("Extratic");
            }
        }
        /// <summary>
        /// Network address, port, player count, limits and flags are held as strings, so no numeric
        /// range check happens here.
        /// </summary>
        [XmlElement(Order = 12)]
        public string NetworkAddress
        {
            get
            {
                return _networkaddress;
            }
            set
            {
                _networkaddress = value;
                OnPropertyChanged("NetworkAddress");
            }
        }
        [XmlElement(Order = 13)]
        public string NetworkPort
        {
            get
            {
                return _networkport;
            }
            set
            {
                _networkport = value;
                OnPropertyChanged("NetworkPort");
            }
        }
        [XmlElement(Order = 14)]
        public string Players
        {
            get
            {
                return _players;
            }
            set
            {
                _players = value;
                OnPropertyChanged("Players");
            }
        }
        [XmlElement(Order = 15)]
        public string FragLimit
        {
            get
            {
                return _fraglimit;
            }
            set
            {
                _fraglimit = value;
                OnPropertyChanged("FragLimit");
            }
        }
        [XmlElement(Order = 16)]
        public string TimeLimit
        {
            get
            {
                return _timelimit;
            }
            set
            {
                _timelimit = value;
                OnPropertyChanged("TimeLimit");
            }
        }
        [XmlElement(Order = 17)]
        public string DMFLAGS
        {
            get
            {
                return _dmflags;
            }
            set
            {
                _dmflags = value;
                OnPropertyChanged("DMFLAGS");
            }
        }
        [XmlElement(Order = 18)]
        public string DMFLAGS2
        {
            get
            {
                return _dmflags2;
            }
            set
            {
                _dmflags2 = value;
                OnPropertyChanged("DMFLAGS2");
            }
        }
        [XmlElement(Order = 19)]
        public string ProfileParameters
        {
            get
            {
                return _profileparameters;
            }
            set
            {
                _profileparameters = value;
                OnPropertyChanged("ProfileParameters");
            }
        }
        [XmlElement(Order = 20)]
        public string Config
        {
            get
            {
                return _config;
            }
            set
            {
                _config = value;
                OnPropertyChanged("Config");
            }
        }
        [XmlElement(Order = 21)]
        public string SaveDirectory
        {
            get
            {
                return _savedirectory;
            }
            set
            {
                _savedirectory = value;
                OnPropertyChanged("SaveDirectory");
            }
        }
        [XmlElement(Order = 22)]
        public string SaveFile
        {
            get
            {
                return _savefile;
            }
            set
            {
                _savefile = value;
                OnPropertyChanged("SaveFile");
            }
        }

        //individual parameters
        private string _name;
        /// <summary>
        /// _name has no initializer, so a profile built by the parameterless constructor has a null
        /// Name until one is set or deserialized.
        /// </summary>
        private bool _selected;
        private int _gamemode = 0;
        private string _map = "";
        /// <summary>
        /// Skill, NetMode and Dup start at -1, while GameMode starts at 0 and every string field
        /// starts empty rather than null.
        /// </summary>
        private int _skill = -1;
        private int _netmode = -1;
        private int _dup = -1;
        private bool _extratic = false;
        private string _networkaddress = "";
        private string _networkport = "";
        private string _players = "";
        private string _fraglimit = "";
        private string _timelimit = "";
        private string _dmflags = "";
        private string _dmflags2 = "";
        private string _profileparameters = "";
        private string _config = "";
        private string _savedirectory = "";
        private string _savefile = "";

        /// <summary>
        /// Raises PropertyChanged for the named property when at least one handler is attached.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        //copy profile contructor
        public Profile(Profile _profile)
        {
            // For example, a profile named Deathmatch yields Deathmatch - Copy, and a null source
            // name yields just " - Copy" because string concatenation treats null as empty.
            _name = _profile.Name + " - Copy";
            // The copy is always unselected, whatever the source's Selected value is.
            _selected = false;
            // Each PWAD is recreated with its own Enabled, Order, Name and Path, so toggling or
            // reordering entries in the copy leaves the source profile's entries untouched.
            for (int i = 0; i < _profile.PWADs.Count; i++)
            {
                PWADs.Add(new PWAD() { Enabled = _profile.PWADs[i].Enabled, Order = _profile.PWADs[i].Order, Name = _profile.PWADs[i].Name, Path = _profile.PWADs[i].Path });
            }
            // Custom parameters are duplicated the same way, with one new object per source entry.
            for (int i = 0; i < _profile.CustomParameters.Count; i++)
            {
                CustomParameters.Add(new CustomParameter() { Enabled = _profile.CustomParameters[i].Enabled, Name = _profile.CustomParameters[i].Name, Parameter = _profile.CustomParameters[i].Parameter });
            }
            // LoadData reads back as many items as the counts say.
            PWADCount = PWADs.Count;
            CustomParameterCount = CustomParameters.Count;
            // The remaining settings are assigned to backing fields directly, so no
            // PropertyChanged events fire during construction. Strings are immutable, so later
            // assignments on either profile do not affect the other.
            _gamemode = _profile.GameMode;
            _map = _profile.Map;
            _skill = _profile.Skill;
            _netmode = _profile.NetMode;
            _dup = _profile.Dup;
            _extratic = _profile.Extratic;
            _networkaddress = _profile.NetworkAddress;
            _networkport = _profile.NetworkPort;
            _players = _profile.Players;
            _fraglimit = _profile.FragLimit;
            _timelimit = _profile.TimeLimit;
            _dmflags = _profile.DMFLAGS;
            _dmflags2 = _profile.DMFLAGS2;
            _profileparameters = _profile.ProfileParameters;
            _config = _profile.Config;
            _savedirectory = _profile.SaveDirectory;
            _savefile = _profile.SaveFile;
        }

        /// <summary>
        /// XmlSerializer needs this constructor to create instances when reading. Both lists start
        /// empty and both count fields start at 0.
        /// </summary>
        public Profile() {}
    }
}
