/*
 * Page for one item, reached from the main page with the item's Id after "?". Its only working
 * action returns to the main page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Json;
using QuickSMS.ViewModels;
using Microsoft.Phone.Tasks;

namespace QuickSMS
{
    public partial class EditItem : PhoneApplicationPage
    {
        public EditItem()
        {
            InitializeComponent();
        }
        private void button2_Click(object sender, RoutedEventArgs e)
        {

        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            PhoneApplicationFrame currentPageFrame =
                                  (Application.Current.RootVisual as PhoneApplicationFrame);

            // Navigates forward to a new MainPage entry instead of going back, so each round trip
            // adds entries to the back stack.
            currentPageFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }




    }
}
