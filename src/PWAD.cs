/*
 * Describes one PWAD entry: its name, its file path, whether it is enabled and its position in the
 * load order. Setters fire PropertyChanged only on real changes. Profile keeps these entries in
 * its PWADs collection, and its copy constructor duplicates each entry field by field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SinDoomLauncher
{
    [Serializable]
    public class PWAD : INotifyPropertyChanged
    {
        private bool _enabled = false;
        /// <summary>
        /// Starts at -1, and nothing in this class validates the value or keeps orders unique
        /// across entries.
        /// </summary>
        private int _order = -1;
        private string _name = "";
        private string _path = "";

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

        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                if (value != _order)
                {
                    _order = value;
                    OnPropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// The only property serialized as an XML attribute, while Enabled, Order and Path become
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
        /// The null check skips raising the event when nobody listens.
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
