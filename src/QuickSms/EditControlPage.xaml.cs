/*
 * Edits or deletes one existing quick message, chosen by the TileID query string value. On first
 * navigation the matching entry in Helper.quickControlInfoList fills the text boxes, the stored
 * contact and the icon preview, with the stored tile path converted back to a small-icon path.
 * Contact and icon selection work through the phone number chooser and the IconPickerPage overlay,
 * as on the add page. Save writes the fields back into the shared entry, refreshes any pinned live
 * tile with that id, stores the list and redraws MainPage; delete removes both the entry and its
 * tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace QuickSms
{
    public partial class EditControlPage : PhoneApplicationPage
    {
        private PhoneNumberChooserTask phoneNumberChooserTask = new PhoneNumberChooserTask();
        private bool chooserTaskIsBusy;
        public bool isPickingIcon = false;
        public IconPickerPage iconPickerPage;
        /// <summary>
        /// Id of the entry being edited, parsed from the navigation query; save and delete match
        /// entries against it.
        /// </summary>
        private int infoID;
        private PhoneContact tempPhoneContact;
        public string tempSelectedIconURL;
        /// <summary>
        /// Keeps a later navigation back to this page, such as after the chooser closes, from
        /// reloading stored values over unsaved edits.
        /// </summary>
        private bool isLoadedTileInfo = false;

        public EditControlPage()
        {
            InitializeComponent();
            Helper.EditControlPage = this;

            if (!Helper.isDarkTheme)
            {
                imgBackground.Source = new BitmapImage(new Uri("Images/whiteTextureBackgroundPotrait.jpg", UriKind.Relative));
            }

            phoneNumberChooserTask.Completed += new EventHandler<PhoneNumberResult>(phoneNumberChooserTask_Completed);
            textBoxSendTo.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(textBoxSendTo_Tap);
            imgRemoveContact.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(imgRemoveContact_Tap);
            imgCircle.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(imgCircle_Tap);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            if (!isLoadedTileInfo)
            {
                //get the selected info
                infoID = Int32.Parse(this.NavigationContext.QueryString["TileID"]);
                LoadTileInfo(infoID);
                isLoadedTileInfo = true;
            }
            base.OnNavigatedTo(e);
        }

        private void imgCircle_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {

            isPickingIcon = true;
            iconPickerPage = new IconPickerPage("EDIT");
            iconPickerPage.Show();
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            if (isPickingIcon)
            {
                iconPickerPage.Hide();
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
                tempPhoneContact = new PhoneContact(e.DisplayName,e.PhoneNumber);
            }
        }

        private void LoadTileInfo(int infoID)
        {
            QuickControlInfo theInfo = new QuickControlInfo();
            // First throws InvalidOperationException when no entry has this id.
            theInfo = Helper.quickControlInfoList.Where(x => x.id == infoID).First();

            textBoxTitle.Text = theInfo.title;
            // With no stored contact the recipient box is left as it is, and tempPhoneContact
            // becomes null.
            if (theInfo.sendToContact != null)
                textBoxSendTo.Text = theInfo.sendToContact.name;
            tempPhoneContact = theInfo.sendToContact;
            textBoxMessage.Text = theInfo.message;

            // The stored path is in TileIcons, so for example TileIcons/72.png becomes
            // SmallIcons/72.png, used for the preview and for a later save.
            tempSelectedIconURL = Helper.GetSmallIconURL(theInfo.backgroundImageURL);
            imgSelectedIcon.Source = new BitmapImage(new Uri(tempSelectedIconURL, UriKind.Relative));
        }

        private void appBtnSave_Click(object sender, EventArgs e)
        {

            if (textBoxTitle.Text == "")
            {
                MessageBox.Show("Please enter a title for the message.", "Can't save message", MessageBoxButton.OK);
                return;
            }

            if (textBoxMessage.Text == "")
            {
                MessageBox.Show("Please enter the body message to be saved.", "Can't save message", MessageBoxButton.OK);
                return; 
            }
            
            // Changes the shared object in place, so the list in Helper reflects the edit before
            // it is stored.
            foreach (QuickControlInfo info in Helper.quickControlInfoList)
            {
                if (info.id == infoID)
                {
                    info.title = textBoxTitle.Text;
                    info.backgroundImageURL = Helper.GetTileIconURL(tempSelectedIconURL);
                    info.sendToContact = tempPhoneContact;
                    info.message = textBoxMessage.Text;

                    // Changes only a pinned tile whose navigation URI ends with this id.
                    Helper.UpdateTile(info);
                    break;
                }
            }
            Helper.SetQuickControlInfoList(Helper.quickControlInfoList);
            MessageBox.Show("Quick message saved.");
            Helper.MainPage.UpdateGridControls();
            NavigationService.GoBack();
        }

        private void appBtnDelete_Click(object sender, EventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure to delete this message?", "Confirm Delete", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                foreach (QuickControlInfo info in Helper.quickControlInfoList)
                {
                    if (info.id == infoID)
                    {
                        // The break right after Remove means the enumerator is never advanced over
                        // the changed list.
                        Helper.quickControlInfoList.Remove(info);
                        // Unpins the live tile for this id, if one exists.
                        Helper.DeleteTile(infoID);
                        break;
                    }
                }
                Helper.SetQuickControlInfoList(Helper.quickControlInfoList);
                Helper.MainPage.UpdateGridControls();
                NavigationService.GoBack();
            }
        }
    }
}
