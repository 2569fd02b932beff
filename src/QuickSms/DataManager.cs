/*
 * Wraps IsolatedStorageHelper with fixed keys: the item list under "Items" and the AppStatus under
 * "AppStatus", both kept as JSON strings in application settings. Callers load the whole list,
 * change it in memory and save it back whole.
 */
using System;
using System.Runtime.Serialization.Json;
using System.IO.IsolatedStorage;
using QuickSMS.ViewModels;
using System.Collections.ObjectModel;

namespace QuickSMS
{
    public static class DataManager
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        public static ObservableCollection<ItemViewModel> LoadData()
        {
            // Returns null when nothing has been saved under "Items" yet.
            return IsolatedStorageHelper.GetObject<ObservableCollection<ItemViewModel>>("Items");
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public static void SaveData(ObservableCollection<ItemViewModel> items)
        {
            IsolatedStorageHelper.SaveObject<ObservableCollection<ItemViewModel>>("Items", items);
        }

        internal static AppStatus CheckApplicationStatus()
        {
            // When no value is stored, this is default(AppStatus), which is FirstLoad.
            var status = IsolatedStorageHelper.GetObject<AppStatus>("AppStatus");
            return status;
        }

        internal static void SetApplicationStatus(AppStatus status)
        {
            IsolatedStorageHelper.SaveObject<AppStatus>("AppStatus", status);
        }


        internal static void InitApplicationData()
        {
            // Seeds storage with a single sample item and overwrites any saved list.
            ObservableCollection<ItemViewModel> items = new ObservableCollection<ItemViewModel>();
            items.Add(new ItemViewModel()
                {
                    Id = Guid.NewGuid(),
                    Model = "ye",
                    Name = "中国移动余额查询",
                    Number = "10086",
                });
            DataManager.SaveData(items);
        }
    }
}
