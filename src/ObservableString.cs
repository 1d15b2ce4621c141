/*
 * Wraps a single string so it can be bound and observed, and Text raises PropertyChanged only when
 * the new value differs.
 */
using System;
using System.ComponentModel;

namespace SinDoomLauncher
{
    [Serializable]
    public class ObservableString : INotifyPropertyChanged
    {
        private string _text = "";

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableString() { }

        /// <summary>
        /// Used only when an argument is given. Passing an empty string leaves Text unchanged and
        /// raises nothing, because the field already starts empty.
        /// </summary>
        public ObservableString(string val = "")
        {
            Text = val;
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                if (value != _text)
                {
                    _text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
