/*
 * Renders one quick-message entry as a tappable tile that opens the SMS composer prefilled with
 * the entry's recipient and text. Its context menu pins the entry to Start with a link back to
 * MainPage carrying the entry id, edits it through EditControlPage, or deletes it from Helper's
 * shared list, saves that list and asks Helper.MainPage to rebuild the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using Microsoft.Phone.Tasks;
using System.Linq;
using System.Windows.Media.Imaging;

namespace QuickSms
{
    public partial class QuickControl : UserControl
    {
        private QuickControlInfo info;

        public QuickControl()
        {
            InitializeComponent();

            info = null;
        }

        public QuickControl(QuickControlInfo info)
        {
            InitializeComponent();

            this.info = info;

            tile.Title = info.title;

            imgTile.Source = new BitmapImage(new Uri(info.backgroundImageURL, UriKind.Relative));

            tile.Tap += tile_Tap;
        }

        private void tile_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            var smsTask = new SmsComposeTask();

            // The recipient is optional: without a contact the composer opens with only the body
            // filled in.
            if (info.sendToContact != null)
                smsTask.To = info.sendToContact.phoneNumber;

            smsTask.Body = info.message;
            smsTask.Show();
        }

        private void PinToStart()
        {
            StandardTileData tileData = new StandardTileData
            {
                Title = info.title,
                BackgroundImage = new Uri(info.backgroundImageURL, UriKind.Relative),
                Count = 0,
                BackTitle = "",
                BackBackgroundImage = new Uri("", UriKind.Relative),
                BackContent = ""
            };

            // MainPage.OnNavigatedTo reads this TileID from the query string to open the composer
            // when the pinned tile is tapped.
            ShellTile.Create(new Uri("/MainPage.xaml?TileID=" + info.id, UriKind.Relative), tileData);
        }

        private void PinMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            MenuItem theSender = (MenuItem)sender;

            // A tile counts as pinned when its navigation URI ends with "TileID=" plus this id, so
            // an id of 1 does not match a pinned "TileID=12".
            ShellTile theTile = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().EndsWith("TileID=" + info.id));

            if (theTile != null)
                theSender.IsEnabled = false;
            else
                theSender.IsEnabled = true;
        }

        private void menuPin_Click(object sender, RoutedEventArgs e)
        {
            PinToStart();
        }

        private void menuEdit_Click(object sender, RoutedEventArgs e)
        {
            // Navigation goes through the page stored in Helper.MainPage because this user control
            // has no navigation service of its own.
            Helper.MainPage.NavigationService.Navigate(new Uri("/EditControlPage.xaml?TileID=" + info.id, UriKind.Relative));
        }

        private void menuDelete_Click(object sender, RoutedEventArgs e)
        {
            // Stops right after removing the match so the loop does not keep enumerating the list
            // it just changed, and any pinned Start tile for the id is removed too.
            foreach (var theInfo in Helper.quickControlInfoList)
            {
                if (theInfo.id == info.id)
                {
                    Helper.quickControlInfoList.Remove(theInfo);
                    Helper.DeleteTile(info.id);
                    break;
                }
            }

            // The list is saved first because UpdateGridControls reloads it from storage rather
            // than using the in-memory copy.
            Helper.SetQuickControlInfoList(Helper.quickControlInfoList);
            Helper.MainPage.UpdateGridControls();
        }



    }
}
