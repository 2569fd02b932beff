// Stands in for the phone: the Windows Phone, toolkit and Coding4Fun types that QuickSms calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;
using WindowsPhone;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page
    {
        public ApplicationBar ApplicationBar { get; set; }

        protected virtual void OnBackKeyPress(CancelEventArgs e) { }

        internal void BackKeyPress(CancelEventArgs e) => OnBackKeyPress(e);
    }

    /// <summary>
    /// Holds the pages of the back stack; Content is the page shown.
    /// </summary>
    public class PhoneApplicationFrame : ContentControl
    {
        internal readonly List<PhoneApplicationPage> Pages = new List<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Creates the page that the XAML at the address names in its x:Class, with the address's
        /// query in its NavigationContext.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // Unlike the phone, where navigation is asynchronous and a failure raises
            // NavigationFailed, this stub builds the page at once and returns true. The loader
            // throws when no XAML is embedded at the address, and NavigationFailed is never
            // raised.
            string[] address = source.OriginalString.Split('?', 2);
            var page = (PhoneApplicationPage)XamlLoader.Create(Application.Current.GetType().Assembly, address[0]);
            page.Source = source;
            page.NavigationService = new NavigationService(this);
            foreach (string pair in address.Length > 1 ? address[1].Split('&') : Array.Empty<string>())
                if (pair.Contains('='))
                    page.NavigationContext.QueryString[pair.Split('=')[0]] = Uri.UnescapeDataString(pair.Split('=', 2)[1]);
            Pages.Add(page);
            Show(NavigationMode.New);
            return true;
        }

        public void GoBack()
        {
            Pages.RemoveAt(Pages.Count - 1);
            Show(NavigationMode.Back);
        }

        internal bool CanGoBack => Pages.Count > 1;

        private void Show(NavigationMode mode)
        {
            var page = Pages.Last();
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs(page.Source, mode));
            page.NavigatedTo(mode);
            page.RaiseLoaded();
        }
    }

    public class WrapPanel : Panel { }

    public class ContextMenu : FrameworkElement
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();
    }

    public class MenuItem : Control
    {
        public object Header { get; set; }

        public event RoutedEventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }

        public PhoneApplicationService()
        {
            Current = this;
        }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        internal void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void RaiseActivated() => Activated?.Invoke(this, new ActivatedEventArgs());

        internal void RaiseDeactivated() => Deactivated?.Invoke(this, new DeactivatedEventArgs());

        internal void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class ApplicationBar
    {
        public bool IsVisible { get; set; } = true;

        public bool IsMenuEnabled { get; set; } = true;

        public IList Buttons { get; } = new List<object>();

        public IList MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// This derives from ApplicationBarMenuItem so that buttons and menu items share Text and
    /// Click. On the phone the two are separate classes that share the IApplicationBarMenuItem
    /// interface.
    /// </summary>
    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }

    public abstract class ShellTileData
    {
        public string Title { get; set; }
    }

    public class StandardTileData : ShellTileData
    {
        public Uri BackgroundImage { get; set; }

        public int? Count { get; set; }

        public string BackTitle { get; set; }

        public Uri BackBackgroundImage { get; set; }

        public string BackContent { get; set; }
    }

    /// <summary>
    /// A tile pinned to the Start screen; the pinned tiles are kept in tiles.txt in the storage
    /// folder, a line each: address, title, image.
    /// </summary>
    public class ShellTile
    {
        public Uri NavigationUri { get; private set; }

        internal string Title, Image;

        /// <summary>
        /// This reads tiles.txt afresh on each use, so it holds only the pinned tiles. On the
        /// phone, ActiveTiles also holds the app's own tile, first.
        /// </summary>
        public static IEnumerable<ShellTile> ActiveTiles => Load();

        public static void Create(Uri navigationUri, ShellTileData initialData)
        {
            var tiles = Load();
            if (tiles.Any(t => t.NavigationUri.OriginalString == navigationUri.OriginalString))
                throw new InvalidOperationException("A tile with this address is already pinned.");
            var tile = new ShellTile { NavigationUri = navigationUri };
            tile.Apply(initialData);
            tiles.Add(tile);
            // The app keeps running after pinning in this stub, whereas the phone leaves for the
            // Start screen.
            Save(tiles);
        }

        public void Update(ShellTileData data)
        {
            var tiles = Load();
            tiles.First(t => t.NavigationUri.OriginalString == NavigationUri.OriginalString).Apply(data);
            Save(tiles);
        }

        public void Delete()
        {
            var tiles = Load();
            tiles.RemoveAll(t => t.NavigationUri.OriginalString == NavigationUri.OriginalString);
            Save(tiles);
        }

        private void Apply(ShellTileData data)
        {
            Title = data.Title ?? Title;
            // Only Title and BackgroundImage are kept; Count and the back of the tile, which the
            // phone shows, are dropped.
            Image = (data as StandardTileData)?.BackgroundImage?.OriginalString ?? Image;
        }

        private static List<ShellTile> Load()
        {
            string file = Device.Storage("tiles.txt");
            return !File.Exists(file) ? new List<ShellTile>() : File.ReadAllLines(file).Select(line => line.Split('\t'))
                .Select(t => new ShellTile { NavigationUri = new Uri(t[0], UriKind.Relative), Title = t[1], Image = t[2] }).ToList();
        }

        private static void Save(List<ShellTile> tiles) =>
            File.WriteAllLines(Device.Storage("tiles.txt"), tiles.Select(t => $"{t.NavigationUri.OriginalString}\t{t.Title}\t{t.Image}"));
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum TaskResult { None, OK, Cancel }

    public class PhoneNumberResult : EventArgs
    {
        public TaskResult TaskResult { get; internal set; }

        public string DisplayName { get; internal set; }

        public string PhoneNumber { get; internal set; }
    }

    /// <summary>
    /// Opens the device's Messaging screen.
    /// </summary>
    public class SmsComposeTask
    {
        public string To { get; set; }

        public string Body { get; set; }

        public void Show() => Device.Open(this);
    }

    /// <summary>
    /// Opens the device's contacts chooser; its answer raises Completed.
    /// </summary>
    public class PhoneNumberChooserTask
    {
        public event EventHandler<PhoneNumberResult> Completed;

        public void Show() => Device.Open(this);

        internal void Complete(PhoneNumberResult result) => Completed?.Invoke(this, result);
    }
}

namespace Coding4Fun.Phone.Controls
{
    public class Tile : ContentControl
    {
        public string Title { get; set; }
    }
}
