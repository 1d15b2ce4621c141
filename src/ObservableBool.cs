/*
 * Wraps a single bool so it can be bound and observed, and State raises PropertyChanged only when
 * it actually changes.
 */
using System;
using System.ComponentModel;

namespace SinDoomLauncher
{
    [Serializable]
    public class ObservableBool : INotifyPropertyChanged
    {
        private bool _state = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableBool() { }

        /// <summary>
        /// Writing new ObservableBool() picks the parameterless constructor, so this one runs only
        /// with an argument. Passing false raises nothing because the field already holds false.
        /// </summary>
        public ObservableBool(bool val = false)
        {
            State = val;
        }

        public bool State
        {
            get
            {
                return _state;
            }
            set
            {
                if (value != _state)
                {
                    _state = value;
                    OnPropertyChanged("State");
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
