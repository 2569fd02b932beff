/*
 * One saved entry with Id, Name, Number and Model, persisted inside the JSON item list and shown
 * through data binding. Each setter raises PropertyChanged only when the value actually changes,
 * so setting the same value twice notifies once.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace QuickSMS.ViewModels
{
    public class ItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// This is the Guid that pages pass in navigation URIs to find the item in
        /// App.ViewModel.Items.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set
            {
                if (value != _id)
                {
                    _id = value;
                    NotifyPropertyChanged("Id");
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Strings compare by content here, so assigning an equal string from a new
                // instance raises nothing.
                if (value != _name)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        private string _number;
        public string Number
        {
            get { return _number; }
            set
            {
                if (value != _number)
                {
                    _number = value;  
                    NotifyPropertyChanged("Number");
                }
            }
        }

        private string _model;
        public string Model
        {
            get { return _model; }
            set
            {
                if (value != _model)
                {
                    _model = value;
                    NotifyPropertyChanged("Model");
                }
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        private void NotifyPropertyChanged(String propertyName)
        {
            // Copies the delegate first, so a handler removed between the null test and the call
            // cannot turn the call into a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
