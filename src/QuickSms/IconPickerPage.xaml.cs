/*
 * Overlay that fills a wrap panel with one IconControl per small icon and attaches to the add or
 * edit page named by its source string. Show makes it visible, hides that page's application bar,
 * marks the page as picking and adds the overlay to the page's LayoutRoot. Hide restores the bar,
 * clears the flag and collapses the overlay, but leaves it in the layout tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;

namespace QuickSms
{
    public partial class IconPickerPage : UserControl
    {
        /// <summary>
        /// Either "ADD" or "EDIT" as passed by the pages; for any other value Show and Hide only
        /// change this control's visibility.
        /// </summary>
        public string source;

        public IconPickerPage()
        {
            InitializeComponent();
        }

        public IconPickerPage(string source)
        {
            InitializeComponent();

            if (!Helper.isDarkTheme)
            {
                imgBackground.Source = new BitmapImage(new Uri("Images/whiteTextureBackgroundPotrait.jpg", UriKind.Relative));
            }
            
            // Registers this instance so IconControl's tap handler can read source and call Hide.
            Helper.IconPickerPage = this;

            //set source
            this.source = source;

            //get file names in icons folder
            string[] fileNames = Helper.GetFilesInSmallIcons();

            //add to listbox
            wrapPanelIconControls.Children.Clear();
            foreach (string name in fileNames)
            {

                wrapPanelIconControls.Children.Add(new IconControl(name));
            }


        } 

        public void Show()
        {
            Visibility = System.Windows.Visibility.Visible;
            if (source == "ADD")
            {
                Helper.AddControlPage.isPickingIcon = true;
                Helper.AddControlPage.ApplicationBar.IsVisible = false;
                Helper.AddControlPage.LayoutRoot.Children.Add(this);
            }
            else if (source == "EDIT")
            {
                Helper.EditControlPage.isPickingIcon = true;
                Helper.EditControlPage.ApplicationBar.IsVisible = false;
                Helper.EditControlPage.LayoutRoot.Children.Add(this);
            }
        }

        public void Hide()
        {
            if (source == "ADD")
            {
                Helper.AddControlPage.ApplicationBar.IsVisible = true;
                Helper.AddControlPage.isPickingIcon = false;
            }
            else if (source == "EDIT")
            {
                Helper.EditControlPage.ApplicationBar.IsVisible = true;
                Helper.EditControlPage.isPickingIcon = false;
            }
            Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
