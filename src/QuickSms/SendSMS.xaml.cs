/*
 * Shows one stored item and hands a message to the phone's SMS compose screen.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using QuickSMS.ViewModels;
using QuickSms;

namespace QuickSMS
{
    public partial class SendSMS : PhoneApplicationPage
    {
        public SendSMS()
        {
            
            InitializeComponent();
            
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Takes the segment after the first '?', such as the Guid that MainPage appends; a URI
            // without '?' makes the index out of range.
            string id  = e.Uri.ToString().Split('?')[1];
            // If no item has this Id, DataContext becomes null; duplicate Ids make SingleOrDefault
            // throw.
            this.DataContext = App.ViewModel.Items.SingleOrDefault(a => a.Id == Guid.Parse( id));
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            SmsComposeTask addselect = new SmsComposeTask(){Body = textBox1.Text, To = textBox2.Text };
            addselect.Show();
        }




    }
}
