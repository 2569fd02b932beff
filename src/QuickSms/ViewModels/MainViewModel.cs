/*
 * Holds the item collection that the pages bind to and edit; it is read from storage once, at
 * construction.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace QuickSMS.ViewModels
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public MainViewModel()
        {
            // Gets null if no list has been saved yet, so Items can be null until one exists.
            this.Items = DataManager.LoadData();
        }

        public ObservableCollection<ItemViewModel> Items { get; private set; }



        public void LoadData()
        {
            // Refills the same collection instead of replacing it, so bindings attached to Items
            // see the change through its collection events.
            Items.Clear();
            ObservableCollection<ItemViewModel>loads =  DataManager.LoadData();
            foreach (var load in loads)
            {
                Items.Add(load);
            }
            
        }
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        // Used to notify the view that a data property in the view model has changed
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
