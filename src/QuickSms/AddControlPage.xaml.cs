/*
 * Collects a title, body, optional contact and icon for a new quick message, then appends it to
 * the shared list in Helper and returns to the previous page. Tapping the recipient box opens the
 * phone number chooser, whose Completed handler builds a PhoneContact that is kept until save.
 * Tapping the circle opens an IconPickerPage overlay, which writes the chosen small-icon path back
 * into tempSelectedIconURL. While that overlay is shown, the back key closes it instead of leaving
 * the page. Save stores the TileIcons form of the icon path, writes the list to settings and asks
 * MainPage to redraw its grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace QuickSms
{
    public partial class AddControlPage : PhoneApplicationPage
    {
        private PhoneNumberChooserTask phoneNumberChooserTask = new PhoneNumberChooserTask();
        /// <summary>
        /// Contact picked through the chooser; stays null when none is chosen or after the remove
        /// icon is tapped, and is saved as it stands.
        /// </summary>
        private PhoneContact tempPhoneContact;
        /// <summary>
        /// Set when the chooser is shown and cleared in its Completed handler, so repeated taps
        /// cannot open it twice.
        /// </summary>
        private bool chooserTaskIsBusy;
        public bool isPickingIcon = false;
        public IconPickerPage iconPickerPage;
        /// <summary>
        /// Starts as a path in the SmallIcons folder; IconControl overwrites it, and save converts
        /// it to the matching TileIcons path.
        /// </summary>
        public string tempSelectedIconURL = "SmallIcons/428.png";

        public AddControlPage()
        {
            InitializeComponent();
            // Registers this instance so IconPickerPage and IconControl can reach its fields
            // through Helper.
            Helper.AddControlPage = this;

            if (!Helper.isDarkTheme)
            {
                imgBackground.Source = new BitmapImage(new Uri("Images/whiteTextureBackgroundPotrait.jpg", UriKind.Relative));
            }

            phoneNumberChooserTask.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask_Completed);
            textBoxSendTo.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(textBoxSendTo_Tap);
            imgRemoveContact.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(imgRemoveContact_Tap);
            imgCircle.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(imgCircle_Tap);
        }

        private void imgCircle_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            (Resources["StoryboardImgCircleTapped"] as Storyboard).Begin();

            isPickingIcon = true;
            // Each tap builds a new picker with its own set of icon controls, and Show adds it to
            // this page's LayoutRoot.
            iconPickerPage = new IconPickerPage("ADD");
            iconPickerPage.Show();
            
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            if (isPickingIcon)
            {
                iconPickerPage.Hide();
                // Cancelling keeps the page open while only the icon overlay is dismissed.
                e.Cancel = true;
            }
            base.OnBackKeyPress(e);
        }

        private void textBoxSendTo_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (chooserTaskIsBusy)
                return;
            phoneNumberChooserTask.Show();
            chooserTaskIsBusy = true;
        }

        private void imgRemoveContact_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            textBoxSendTo.Text = "";
            tempPhoneContact = null;
        }

        private void phoneNumberChooserTask_Completed(object sender, PhoneNumberResult e)
        {
            chooserTaskIsBusy = false;
            if (e.TaskResult == TaskResult.OK)
            {
                textBoxSendTo.Text = e.DisplayName;
                tempPhoneContact = new PhoneContact(e.DisplayName, e.PhoneNumber);
            }
        }

        private void appBtnSave_Click(object sender, EventArgs e)
        {
            // Only an exactly empty title is rejected; a title of spaces passes.
            if(textBoxTitle.Text == "")
            {
                MessageBox.Show("Please enter a title for the message.", "Can't save message", MessageBoxButton.OK);
                return;
            }

            if(textBoxMessage.Text == "")
            {
                MessageBox.Show("Please enter the body message to be saved.", "Can't save message", MessageBoxButton.OK);
                return; 
            }

            //create info
            QuickControlInfo info = new QuickControlInfo();
            // GetNextInfoID increments and saves the stored counter before returning the new id.
            info.id = Helper.GetNextInfoID();
            info.title = textBoxTitle.Text;
            info.backgroundImageURL = Helper.GetTileIconURL(tempSelectedIconURL);
            info.sendToContact = tempPhoneContact;
            info.message = textBoxMessage.Text;
            if (Helper.quickControlInfoList == null)
            {
                Helper.quickControlInfoList = new List<QuickControlInfo>();
            }
            Helper.quickControlInfoList.Add(info);
            // Puts the shared list object itself into settings under the list key.
            Helper.SetQuickControlInfoList(Helper.quickControlInfoList);
            MessageBox.Show("Quick message added.");
            Helper.MainPage.UpdateGridControls();
            NavigationService.GoBack();
        }

        private void appBtnClose_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack(); 
        }
    }
}
