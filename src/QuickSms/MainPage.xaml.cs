/*
 * Hosts the grid of quick-message tiles bound to App.ViewModel, and opens the SMS composer when a
 * pinned Start tile launches the app. It registers itself in Helper.MainPage so each QuickControl
 * can navigate and ask for a redraw. It seeds the default list once, guarded by an isolated
 * storage flag, and rebuilds the grid from Helper's stored list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;

namespace QuickSms
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
            this.DataContext = App.ViewModel;
            Loaded += new RoutedEventHandler(MainPage_Loaded);

            // Set before any tile is built, since the QuickControl menu handlers navigate and
            // refresh through this reference.
            Helper.MainPage = this;

            if (!Helper.isDarkTheme)
                imgBackground.Source = new BitmapImage(new Uri("Images/whiteTextureBackgroundPotrait.jpg", UriKind.Relative));

            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

            // The flag persists across launches, so defaults are seeded only on the first run, and
            // Save writes it to storage immediately.
            if (!settings.Contains("hasLoadedDefaultControls"))
            {
                Helper.LoadDefaultList();
                settings["hasLoadedDefaultControls"] = true;
                settings.Save();
            }

            UpdateGridControls();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            try
            {
                // A missing TileID key, or an id with no matching entry in the list, throws and is
                // swallowed by the catch, so the page simply opens normally.
                int infoID = int.Parse(NavigationContext.QueryString["TileID"]);
                
                // Returning from the SMS composer or another page comes back to this page with the
                // same TileID, so only a new arrival opens the composer; otherwise it would reopen
                // every time it was closed.
                if (e.NavigationMode == NavigationMode.New)
                {
                    var info = new QuickControlInfo();

                    info = Helper.quickControlInfoList.Where(theInfo => theInfo.id == infoID).First();    

                    var smsTask = new SmsComposeTask();

                    if (info.sendToContact != null)
                        smsTask.To = info.sendToContact.phoneNumber;

                    smsTask.Body = info.message;

                    smsTask.Show();
                }
            }
            catch (Exception)
            { }

            base.OnNavigatedTo(e);
        }

        #region helper methods

        /// <summary>
        /// For the app bar and app bar menu item handlers
        /// </summary>
        private void appBtnAdd_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/AddControlPage.xaml", UriKind.Relative));
        }

        public void UpdateGridControls()
        {
            // Rebuilds from scratch: it clears the panel, reloads the list from storage into
            // Helper.quickControlInfoList and adds one QuickControl per entry, and a null list
            // leaves the panel empty.
            wrapPanelQuickControls.Children.Clear();

            Helper.quickControlInfoList = Helper.GetQuickControlInfoList();

            if (Helper.quickControlInfoList == null)
                return;

            foreach (var info in Helper.quickControlInfoList)
                wrapPanelQuickControls.Children.Add(new QuickControl(info));
        }

        public void AddDefaultControls()
        {
            var temp = new List<QuickControlInfo>();
        }

        #endregion

        private void appMenuItemAbout_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/HowToPage.xaml", UriKind.Relative));
        }
    }

}
