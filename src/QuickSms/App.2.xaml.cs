/*
 * Holds the single MainViewModel that the pages share, built on the first read of App.ViewModel.
 * Building it loads the stored items, so a page that adds to Items changes the same collection
 * that the other pages read.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Runtime.Serialization.Json;
using System.IO.IsolatedStorage;
using QuickSMS.ViewModels;

namespace QuickSms
{
    public partial class App : Application
    {
        private static MainViewModel viewModel = null;

        public static MainViewModel ViewModel
        {
            get
            {
                if (viewModel == null)
                {
                    viewModel = new MainViewModel();
                }
                return viewModel;
            }
        }
    }
}
