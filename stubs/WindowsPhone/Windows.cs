// Stands in for the phone: the Silverlight types of System.Windows that QuickSms calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using WindowsPhone;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public enum Visibility { Visible, Collapsed }

    public class DependencyObject { }

    public class ResourceDictionary : Dictionary<object, object> { }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<Input.GestureEventArgs> Tap;

        internal virtual IEnumerable<UIElement> Kids => Array.Empty<UIElement>();

        /// <summary>
        /// Only this element's own handlers run, and the result says whether there were any. On the
        /// phone, Tap is a routed event that bubbles up to the parents.
        /// </summary>
        internal bool RaiseTap()
        {
            Tap?.Invoke(this, new Input.GestureEventArgs());
            return Tap != null;
        }
    }

    public class FrameworkElement : UIElement
    {
        private object dataContext;
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        internal readonly List<(PropertyInfo Property, string Path)> Bindings = new List<(PropertyInfo, string)>();

        public string Name { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        internal Microsoft.Phone.Controls.ContextMenu ContextMenu { get; set; }

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Setting it fills the {Binding} properties of this element and of all below it.
        /// </summary>
        public object DataContext
        {
            get { return dataContext; }
            // Bindings are filled once, at this moment: a later change to the source object is not
            // picked up, and each binding path is read as a single property name.
            set { dataContext = value; Bind(this, value); }
        }

        public object FindName(string name) => Names.TryGetValue(name, out var found) ? found : null;

        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        private static void Bind(UIElement element, object context)
        {
            if (element is FrameworkElement framework)
                foreach (var (property, path) in framework.Bindings)
                    property.SetValue(framework, context?.GetType().GetProperty(path).GetValue(context));
            foreach (var kid in element.Kids)
                Bind(kid, context);
        }
    }

    public class DataTemplate
    {
        internal XElement Xaml;
        internal object Component;

        public DependencyObject LoadContent() => (DependencyObject)XamlLoader.Build(Xaml, Component);
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Application
    {
        public static Application Current { get; private set; }

        /// <summary>
        /// Holds the phone's theme: PHONE_THEME=light hides PhoneDarkThemeVisibility.
        /// </summary>
        public ResourceDictionary Resources { get; } = new ResourceDictionary
        {
            ["PhoneDarkThemeVisibility"] = Environment.GetEnvironmentVariable("PHONE_THEME") == "light" ? Visibility.Collapsed : Visibility.Visible
        };

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.LoadComponent(component, resourceLocator);
    }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) => Show(messageBoxText, "", MessageBoxButton.OK);

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) => Device.Ask(caption, messageBoxText, button);
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Media
{
    public class ImageSource : DependencyObject { }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// Nothing is drawn, so Begin does nothing.
    /// </summary>
    public class Storyboard : DependencyObject
    {
        public void Begin() { }
    }
}

namespace System.Windows.Navigation
{
    /// <summary>
    /// Only New and Back exist here; Silverlight's NavigationMode also has Forward and Refresh.
    /// </summary>
    public enum NavigationMode { New, Back }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri, NavigationMode mode)
        {
            Uri = uri;
            NavigationMode = mode;
        }

        public Uri Uri { get; }

        public NavigationMode NavigationMode { get; }
    }

    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source) => frame.Navigate(source);

        public void GoBack() => frame.GoBack();
    }
}
