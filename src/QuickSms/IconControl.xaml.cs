/*
 * Shows one icon in the picker. When tapped, it plays its tap animation, writes its path and
 * preview image into whichever page opened the picker, and then hides the picker.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;

namespace QuickSms
{
    public partial class IconControl : UserControl
    {
        /// <summary>
        /// Small-icon path given to the constructor; stays null when the parameterless constructor
        /// is used.
        /// </summary>
        public string imageURL;

        public IconControl()
        {
            InitializeComponent();
        }

        public IconControl(string relativeImageURL)
        {
            InitializeComponent();

            imageURL = relativeImageURL;
            imgIcon.Source = new BitmapImage(new Uri(relativeImageURL, UriKind.Relative));
        }

        private void UserControl_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            //play animation
            (Resources["StoryboardOnTap"] as Storyboard).Begin();

            // Helper.IconPickerPage is the most recently constructed picker, and its source string
            // picks the target page; any other value updates neither page.
            if (Helper.IconPickerPage.source == "ADD")
            {
                Helper.AddControlPage.tempSelectedIconURL = imageURL;
                Helper.AddControlPage.imgSelectedIcon.Source = new BitmapImage(new Uri(imageURL, UriKind.Relative));
            }
            else if (Helper.IconPickerPage.source == "EDIT")
            {
                Helper.EditControlPage.tempSelectedIconURL = imageURL;
                Helper.EditControlPage.imgSelectedIcon.Source = new BitmapImage(new Uri(imageURL, UriKind.Relative));
            }
            Helper.IconPickerPage.Hide(); 
        }
    }
}
