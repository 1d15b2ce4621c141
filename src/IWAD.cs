/*
 * Describes one IWAD entry with a display name, a file path and a selection flag. Setters raise
 * PropertyChanged only on an actual change, so assigning the same value twice yields a single
 * notification.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SinDoomLauncher
{
    [Serializable]
    public class IWAD : INotifyPropertyChanged
    {
        private bool _selected = false;
        private string _name = "";
        private string _path = "";

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                if (value != _selected)
                {
                    _selected = value;
                    OnPropertyChanged("Selected");
                }
            }
        }

        /// <summary>
        /// Serialized as an attribute on the IWAD element, while Selected and Path are serialized
        /// as child elements.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                if (value != _path)
                {
                    _path = value;
                    OnPropertyChanged("Path");
                }
            }
        }

        /// <summary>
        /// Notifies subscribers with the property name. When nothing is subscribed, the event field
        /// is null and the call is skipped.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
