using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using QuickSMS;

namespace QuickSms
{
    public partial class App : Application
    {
        /// <summary>
        /// Set once the root frame exists; read by InitializePhoneApplication to skip repeated
        /// setup.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// The unhandled-exception handler is attached before InitializeComponent, so failures
        /// while loading App.xaml also reach it.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Graphics profiling settings while debugging.
            if (Debugger.IsAttached)
            {
                // Hide the frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = false;

                // Disable the application idle detection by setting the UserIdleDetectionMode property of the
                // application's PhoneApplicationService object to Disabled.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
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

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // Reloads the items from storage into the existing collection, so bindings that hold
            // the Items instance stay attached.
            ViewModel.LoadData();
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Only a debug break happens here; without a debugger a failed navigation is left to
            // the default behavior.
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // The exception is not marked as handled, so outside a debugger it still ends the app.
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // The guard makes a second call a no-op, so the frame and its handlers are never
            // created or attached twice.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // This handler is attached before any navigation starts so that it sees the first
            // Navigated event; it detaches itself once that event has run.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // RootVisual is set only on the first completed navigation, so the splash screen stays
            // up until the first page has loaded; the check makes a repeat call harmless.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

    }
}
