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

namespace QuickSMS
{
    public partial class App : Application
    {
        /// <summary>
        /// Created lazily on first access to ViewModel, so its constructor, which reads the stored
        /// items, runs on the first read of App.ViewModel.
        /// </summary>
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

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            UnhandledException += Application_UnhandledException;

            InitializeComponent();

            InitializePhoneApplication();

            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            // An absent "AppStatus" key reads back as default(AppStatus), which is FirstLoad, so a
            // fresh install seeds the sample entry here. The status is set to Loaded only after
            // the seed is saved.
            if (DataManager.CheckApplicationStatus() == AppStatus.FirstLoad)
            {
                DataManager.InitApplicationData();
                DataManager.SetApplicationStatus(AppStatus.Loaded);
            }
        }

         void Application_Launching(object sender, LaunchingEventArgs e)
        {

        }

        // 激活应用程序(将其置于前台)时执行的代码
        // 此代码不会在首次启动应用程序时执行
        void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Reloads the items from storage into the existing collection, so bindings that hold
            // the Items instance stay attached.
            ViewModel.LoadData();
        }

        // 停用应用程序(发送到后台)时执行的代码
        // 此代码不会在应用程序关闭时执行
        void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码不会在停用应用程序时执行
        void Application_Closing(object sender, ClosingEventArgs e)
        {
           
        }

        void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常; 强行进入调试器
                Debugger.Break();
            }
        }

        private bool phoneApplicationInitialized = false;

        /// <summary>
        /// The flag makes a second call a no-op, so the frame and its handlers are never created
        /// twice.
        /// </summary>
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // RootVisual is set only after the first navigation has completed, and the handler
            // then removes itself so it runs once.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
