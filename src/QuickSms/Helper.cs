/*
 * Holds the app-wide state shared by the pages: static references to the current page instances,
 * the list of quick message entries, and the isolated-storage application settings that keep that
 * list and an id counter. Pages register themselves here in their constructors so the icon picker
 * overlay can write back into them. The other methods convert icon paths between the SmallIcons
 * and TileIcons folders, which share file names. They also return the fixed icon lists, seed
 * default entries, and update or delete the pinned live tile whose navigation URI ends with an
 * entry's TileID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Linq;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Shell;

namespace QuickSms
{
    /// <summary>
    /// Every member is static, so the class is used without creating an instance.
    /// </summary>
    public class Helper
    {
        //app pages
        public static MainPage MainPage;
        /// <summary>
        /// Set by the page constructors; each new page instance replaces the previous reference.
        /// </summary>
        public static AddControlPage AddControlPage;
        public static EditControlPage EditControlPage;

        //helper pages
        public static IconPickerPage IconPickerPage;

        //data
        public static List<QuickControlInfo> quickControlInfoList = new List<QuickControlInfo>();
        /// <summary>
        /// Application-level key/value store; values assigned here are written to isolated storage
        /// when Save is called on it.
        /// </summary>
        public static IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

        //theme
        public static bool isDarkTheme =
  (System.Windows.Visibility)Application.Current.Resources["PhoneDarkThemeVisibility"] ==
  System.Windows.Visibility.Visible;

        /// <summary>
        /// Reads the last used id from the infoID setting, adds one, writes it back and saves at
        /// once, so ids keep rising across runs. After LoadDefaultList sets the counter to 7, the
        /// next call returns 8; with no counter stored it returns -1, and the call after that
        /// returns 0.
        /// </summary>
        public static int GetNextInfoID()
        {
            int infoID;
            if (settings.Contains("infoID"))
            {
                infoID = (int)settings["infoID"];
                infoID = infoID + 1;
            }
            else
            {
                infoID = -1; //reserved
            }
            settings["infoID"] = infoID;
            settings.Save();
            return infoID;
        }

        //settings related functions
        public static List<QuickControlInfo> GetQuickControlInfoList()
        {

            List<QuickControlInfo> infoList = new List<QuickControlInfo>();
            // When nothing has been stored yet the method returns null rather than an empty list,
            // so callers must handle null.
            if (settings.Contains("quickControlInfoList"))
            {
                // The cast throws InvalidCastException if the key holds any other type.
                infoList = (List<QuickControlInfo>)settings["quickControlInfoList"];
            }
            else
            {
                infoList = null;
            }
 
            return infoList;
        }

        public static void SetQuickControlInfoList(List<QuickControlInfo> newInfoList)
        {
            // Only assigns the value in the settings dictionary; it reaches storage when
            // settings.Save next runs.
            settings["quickControlInfoList"] = newInfoList;
        }

        /// <summary>
        /// Replaces the stored list with seven entries, ids 1 through 7, all without a contact, and
        /// sets the counter to 7 so GetNextInfoID continues at 8. Icon paths use the TileIcons
        /// folder, the same form saved entries have. The shared quickControlInfoList field is not
        /// changed here.
        /// </summary>
        public static void LoadDefaultList()
        {
            //Create some default quick message shortcut
            List<QuickControlInfo> defaultInfoList = new List<QuickControlInfo>();

            defaultInfoList.Add(new QuickControlInfo(1, "在开会", "TileIcons/288.png", null, "I am in a meeting now. Call you back later."));
            defaultInfoList.Add(new QuickControlInfo(2, "会迟到", "TileIcons/317.png", null, "Sorry, I will be late."));
            defaultInfoList.Add(new QuickControlInfo(3, "出来午餐", "TileIcons/33.png", null, "I am out at lunch now. Please call me back later."));
            defaultInfoList.Add(new QuickControlInfo(4, "再打给你", "TileIcons/438.png", null, "I am currently not available. Call you back later."));
            defaultInfoList.Add(new QuickControlInfo(5, "我在开车", "TileIcons/72.png", null, "I am driving now."));
            defaultInfoList.Add(new QuickControlInfo(6, "哮喘发作", "TileIcons/32.png", null, "I have an asthma attack. Please help me to get an ambulance now!"));
            defaultInfoList.Add(new QuickControlInfo(7, "Beer Tonight?", "TileIcons/477.png", null, "Up for some beers tonight? ;-)"));
            
            SetQuickControlInfoList(defaultInfoList);
            settings["infoID"] = 7;
        }

        /// <summary>
        /// Returns a new array of the 54 icon paths the picker shows, in this order.
        /// </summary>
        public static string[] GetFilesInSmallIcons()
        {
            //I know, I know, this is a dirty way to loop through the icons
            //however, looping through the whole folder doesn't work in Windows Phone :( so I can only hardcode it instead..           
            string[] fileNames = new string[]{
                "SmallIcons/111.png",
                "SmallIcons/153.png",
                "SmallIcons/178.png",
                "SmallIcons/188.png",
                "SmallIcons/193.png",
                "SmallIcons/204.png",
                "SmallIcons/219.png",
                "SmallIcons/222.png",
                "SmallIcons/226.png",
                "SmallIcons/227.png",
                "SmallIcons/272.png",
                "SmallIcons/273.png",
                "SmallIcons/288.png",
                "SmallIcons/3.png",
                "SmallIcons/317.png",
                "SmallIcons/32.png",
                "SmallIcons/323.png",
                "SmallIcons/325.png",
                "SmallIcons/33.png",
                "SmallIcons/332.png",
                "SmallIcons/341.png",
                "SmallIcons/345.png",
                "SmallIcons/355.png",
                "SmallIcons/364.png",
                "SmallIcons/370.png",
                "SmallIcons/389.png",
                "SmallIcons/390.png",
                "SmallIcons/4.png",
                "SmallIcons/401.png",
                "SmallIcons/408.png",
                "SmallIcons/413.png",
                "SmallIcons/425.png",
                "SmallIcons/426.png",
                "SmallIcons/428.png",
                "SmallIcons/433.png",
                "SmallIcons/437.png",
                "SmallIcons/438.png",
                "SmallIcons/440.png",
                "SmallIcons/442.png",
                "SmallIcons/465.png",
                "SmallIcons/468.png",
                "SmallIcons/47.png",
                "SmallIcons/477.png",
                "SmallIcons/479.png",
                "SmallIcons/480.png",
                "SmallIcons/494.png",
                "SmallIcons/522.png",
                "SmallIcons/524.png",
                "SmallIcons/53.png",
                "SmallIcons/549.png",
                "SmallIcons/6.png",
                "SmallIcons/72.png",
                "SmallIcons/73.png",
                "SmallIcons/75.png"};

            return fileNames;
        }

        /// <summary>
        /// Has the same 54 file names in the same order as GetFilesInSmallIcons, under TileIcons,
        /// so each small icon has a tile counterpart for GetTileIconURL.
        /// </summary>
        public static string[] GetFilesInTileIcons()
        {
            //I know, I know, this is a dirty way to loop through the icons
            //however, looping through the whole folder doesn't work in Windows Phone :( so I can only hardcode it instead..           
            string[] fileNames = new string[]{
                "TileIcons/111.png",
                "TileIcons/153.png",
                "TileIcons/178.png",
                "TileIcons/188.png",
                "TileIcons/193.png",
                "TileIcons/204.png",
                "TileIcons/219.png",
                "TileIcons/222.png",
                "TileIcons/226.png",
                "TileIcons/227.png",
                "TileIcons/272.png",
                "TileIcons/273.png",
                "TileIcons/288.png",
                "TileIcons/3.png",
                "TileIcons/317.png",
                "TileIcons/32.png",
                "TileIcons/323.png",
                "TileIcons/325.png",
                "TileIcons/33.png",
                "TileIcons/332.png",
                "TileIcons/341.png",
                "TileIcons/345.png",
                "TileIcons/355.png",
                "TileIcons/364.png",
                "TileIcons/370.png",
                "TileIcons/389.png",
                "TileIcons/390.png",
                "TileIcons/4.png",
                "TileIcons/401.png",
                "TileIcons/408.png",
                "TileIcons/413.png",
                "TileIcons/425.png",
                "TileIcons/426.png",
                "TileIcons/428.png",
                "TileIcons/433.png",
                "TileIcons/437.png",
                "TileIcons/438.png",
                "TileIcons/440.png",
                "TileIcons/442.png",
                "TileIcons/465.png",
                "TileIcons/468.png",
                "TileIcons/47.png",
                "TileIcons/477.png",
                "TileIcons/479.png",
                "TileIcons/480.png",
                "TileIcons/494.png",
                "TileIcons/522.png",
                "TileIcons/524.png",
                "TileIcons/53.png",
                "TileIcons/549.png",
                "TileIcons/6.png",
                "TileIcons/72.png",
                "TileIcons/73.png",
                "TileIcons/75.png"};

            return fileNames;
        }

        /// <summary>
        /// Maps a small-icon path to its tile path by replacing the folder name, so
        /// SmallIcons/428.png becomes TileIcons/428.png, and an empty string stays empty. Replace
        /// acts on every occurrence in the string, and a null argument passes the check and throws
        /// on Replace.
        /// </summary>
        public static string GetTileIconURL(string smallIconURL)
        {
            string tileIconURL = "";
            if (smallIconURL != "")
            {
                tileIconURL = smallIconURL.Replace("SmallIcons", "TileIcons");
            }
            return tileIconURL;
        }

        /// <summary>
        /// Inverse of GetTileIconURL, used when an entry is loaded for editing.
        /// </summary>
        public static string GetSmallIconURL(string tileIconURL)
        {
            string smallIconURL ="";
            if (tileIconURL != "")
            {
                smallIconURL = tileIconURL.Replace("TileIcons", "SmallIcons");
                            }
            return smallIconURL;
        }

        //live tile related functions
        public static void DeleteTile(int tileID)
        {
            //delete the tile
            ShellTile tile = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().EndsWith("TileID=" + tileID));
            // FirstOrDefault gives null when no pinned tile's URI ends with "TileID=" plus the id,
            // as happens when the entry was never pinned.
            if (tile != null)
            {
                tile.Delete();
            }
        }

        /// <summary>
        /// Rewrites the front of the pinned tile for info.id with the entry's title and TileIcons
        /// background path and resets the count to zero. It also blanks the back title, back image
        /// and back content, and does nothing when no such tile is pinned.
        /// </summary>
        public static void UpdateTile(QuickControlInfo info)
        {
            //find the tile
            ShellTile tile = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().EndsWith("TileID=" + info.id));
            if (tile != null)
            {
                // Create the StandardTileData object
                var UpdatedTileData = new StandardTileData
                {
                    BackgroundImage = new Uri(info.backgroundImageURL, UriKind.Relative),
                    Count = 0,
                    Title = info.title,
                    BackTitle = "",
                    BackBackgroundImage = new Uri("", UriKind.Relative),
                    BackContent = ""
                };

                // Update the Tile
                tile.Update(UpdatedTileData);
            }
        
        }

    }
}
