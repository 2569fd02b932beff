/*
 * Main list page: tapping an item opens SendSMS, a menu item opens EditItem, and an app bar button
 * opens CreateItem. Item pages receive the item's Guid as the raw text after "?" in the URI, not
 * as a named parameter. SendSMS uses that Guid to find the item in the shared App.ViewModel.Items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using QuickSMS;
using QuickSMS.ViewModels;

namespace QuickSms
{
    public partial class MainPage : PhoneApplicationPage
    {
        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
        }

        

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            PhoneApplicationFrame currentPageFrame =
                                       (Application.Current.RootVisual as PhoneApplicationFrame);

            // The frame is RootVisual cast with "as"; if it is not a PhoneApplicationFrame the
            // cast gives null and nothing happens.
            if (currentPageFrame != null)
            {
                currentPageFrame.Navigate(new Uri("/CreateItem.xaml", UriKind.Relative));
            }
        }

        private void FirstListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ItemViewModel item = this.FirstListBox.SelectedItem as ItemViewModel;
            if (item != null)
            {
                PhoneApplicationFrame currentPageFrame =
                                          (Application.Current.RootVisual as PhoneApplicationFrame);

                if (currentPageFrame != null)
                {
                    // An item whose Id is Guid g yields "/SendSMS.xaml?" followed by g's default
                    // 36-character hyphenated form, which Guid.Parse on that page accepts.
                    currentPageFrame.Navigate(new Uri(string.Format("/SendSMS.xaml?{0}", item.Id), UriKind.Relative));
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only writes FirstLoad to storage; no item data is touched here.
            DataManager.SetApplicationStatus(AppStatus.FirstLoad);
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            ItemViewModel item = this.FirstListBox.SelectedItem as ItemViewModel;
            if (item != null)
            {
                PhoneApplicationFrame currentPageFrame =
                                          (Application.Current.RootVisual as PhoneApplicationFrame);

                if (currentPageFrame != null)
                {
                    currentPageFrame.Navigate(new Uri(string.Format("/EditItem.xaml?{0}", item.Id), UriKind.Relative));
                }
            }
        }
    }
}
