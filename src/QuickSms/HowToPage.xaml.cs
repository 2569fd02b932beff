/*
 * Shows the how-to page, and swaps in a light background image when the phone is not using the
 * dark theme.
 */
using System;
using Microsoft.Phone.Controls;
using System.Windows.Media.Imaging;

namespace QuickSms
{
    public partial class HowToPage : PhoneApplicationPage
    {
        public HowToPage()
        {
            InitializeComponent();
            if (!Helper.isDarkTheme)
                imgBackground.Source = new BitmapImage(new Uri("Images/whiteTextureBackgroundPotrait.jpg", UriKind.Relative));
        }
    }
}
