/*
 * Holds one user-defined launch parameter: a name, the parameter text and whether it is enabled.
 * Each setter stores the value and raises PropertyChanged only when the value differs, so bound
 * views refresh without redundant events.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SinDoomLauncher
{
    [Serializable]
    public class CustomParameter : INotifyPropertyChanged
    {
        private bool _enabled = false;
        private string _name = "";
        private string _parameter = "";

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (value != _enabled)
                {
                    _enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
        }

        /// <summary>
        /// Name is written as an XML attribute of the element, while Enabled and Parameter become
        /// child elements.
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

        public string Parameter
        {
            get
            {
                return _parameter;
            }
            set
            {
                if (value != _parameter)
                {
                    _parameter = value;
                    OnPropertyChanged("Parameter");
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when there are no
        /// subscribers.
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
