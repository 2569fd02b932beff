using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using QuickSMS.ViewModels;
using QuickSms;

namespace QuickSMS
{
    public partial class CreateItem : PhoneApplicationPage
    {

        public CreateItem()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            PhoneNumberChooserTask phoneNumberChooserTask = new PhoneNumberChooserTask();
            phoneNumberChooserTask.Completed += new EventHandler<PhoneNumberResult>(task_Completed);
            phoneNumberChooserTask.Show();
        }

        /// <summary>
        /// Called when the chooser closes. Only a picked contact fills the title and number; a
        /// cancelled pick leaves them as they were.
        /// </summary>
        void task_Completed(object sender, PhoneNumberResult e)
        {
            if (e.TaskResult == TaskResult.OK)
            {
                PageTitle.Text = e.DisplayName;
                textBox1.Text = e.PhoneNumber;
            }
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            // Each entry gets a new Guid, because pages find an item by Id. The name comes from
            // the editable title box, which the contact chooser may have filled.
            var newItem = new ItemViewModel()
            {
                Id = Guid.NewGuid(),
                Model = textBox2.Text,
                Name = PageTitle.Text,
                Number = textBox1.Text,
            };
            // Adds to the shared collection first, then persists the whole list, so the stored
            // list and the list shown stay the same.
            App.ViewModel.Items.Add(newItem);
            DataManager.SaveData(App.ViewModel.Items);
            PhoneApplicationFrame currentPageFrame =
                                       (Application.Current.RootVisual as PhoneApplicationFrame);

            // Goes back to the main page, whose list shows the shared collection, so this page
            // leaves the back stack.
            currentPageFrame.GoBack();
        }

        private void ApplicationBarIconButton_Click_1(object sender, EventArgs e)
        {
            PhoneApplicationFrame currentPageFrame =
                        (Application.Current.RootVisual as PhoneApplicationFrame);

            currentPageFrame.GoBack();
        }
    }
}
