// Stands in for the phone: the device itself. A text screen printed after each action, with every touchable
// element numbered, and commands read from standard input, one a line:
//   tap N, hold N (context menu), type N TEXT, back, ok / cancel (message box),
//   pick NAME NUMBER (contacts chooser; back cancels), quit.
// It also plays Messaging, the contacts chooser, message boxes and the Start screen's pinned tiles.
// Settings: PHONE_STORAGE is the isolated storage folder, PHONE_THEME=light the light theme.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Coding4Fun.Phone.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace WindowsPhone
{
    public static class Device
    {
        private static Func<PhoneApplicationFrame> startApp;
        private static string firstAddress;
        private static PhoneApplicationFrame frame;
        private static object task;
        private static ContextMenu menu;
        private static readonly List<(UIElement[] Path, Action Tap)> touches = new List<(UIElement[], Action)>();

        /// <summary>
        /// The isolated storage folder: PHONE_STORAGE, or phone-storage in the user's local data.
        /// </summary>
        internal static string Storage(string file)
        {
            string folder = Environment.GetEnvironmentVariable("PHONE_STORAGE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "phone-storage");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, file);
        }

        /// <summary>
        /// Starts the app at the address, as its icon or a pinned tile does, and runs the device
        /// until quit or the end of the input.
        /// </summary>
        public static void Run(Func<PhoneApplicationFrame> start, string address)
        {
            Console.InputEncoding = Console.OutputEncoding = new UTF8Encoding(false);
            startApp = start;
            firstAddress = address;
            Launch(address);
            Print();
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                Do(line.Trim());
                Print();
            }
        }

        private static void Launch(string address)
        {
            frame = startApp();
            PhoneApplicationService.Current.RaiseLaunching();
            frame.Navigate(new Uri(address, UriKind.Relative));
        }

        private static void Do(string line)
        {
            string[] words = line.Split(' ', 3);
            menu = null;
            int.TryParse(words.Length > 1 ? words[1] : "", out int n);
            if (n > touches.Count)
                n = 0;
            if (words[0] == "back")
                Back();
            else if (words[0] == "pick" && task is PhoneNumberChooserTask && line.LastIndexOf(' ') > 4)
                Return(new PhoneNumberResult { TaskResult = TaskResult.OK, DisplayName = line.Substring(5, line.LastIndexOf(' ') - 5), PhoneNumber = line.Substring(line.LastIndexOf(' ') + 1) });
            else if (n < 1)
                Console.WriteLine("? tap N, hold N, type N TEXT, back, ok, cancel, pick NAME NUMBER, quit");
            else if (words[0] == "tap")
                touches[n - 1].Tap();
            else if (words[0] == "hold")
            {
                menu = touches[n - 1].Path.Reverse().OfType<FrameworkElement>().Select(e => e.ContextMenu).FirstOrDefault(m => m != null);
                menu?.Items.ForEach(item => item.RaiseLoaded());
            }
            else if (words[0] == "type" && touches[n - 1].Path.LastOrDefault() is TextBox box && !box.IsReadOnly)
                box.Text = words.Length > 2 ? words[2] : "";
        }

        /// <summary>
        /// The back key: it closes a task, else the page may cancel it, else it goes back, and on
        /// the first page it closes the app.
        /// </summary>
        private static void Back()
        {
            if (task != null)
            {
                Return(new PhoneNumberResult { TaskResult = TaskResult.Cancel });
                return;
            }
            if (frame == null)
                return;
            var e = new CancelEventArgs();
            ((PhoneApplicationPage)frame.Content).BackKeyPress(e);
            if (e.Cancel)
                return;
            if (frame.CanGoBack)
                frame.GoBack();
            else
            {
                PhoneApplicationService.Current.RaiseClosing();
                IsolatedStorageSettings.ApplicationSettings.Save();
                frame = null;
            }
        }

        /// <summary>
        /// Shows a task's screen; the app is deactivated meanwhile.
        /// </summary>
        internal static void Open(object shown)
        {
            task = shown;
            PhoneApplicationService.Current.RaiseDeactivated();
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

        /// <summary>
        /// Back from a task: a chooser gets its answer, then the app is activated and its page is
        /// navigated to again.
        /// </summary>
        private static void Return(PhoneNumberResult result)
        {
            (task as PhoneNumberChooserTask)?.Complete(result);
            task = null;
            PhoneApplicationService.Current.RaiseActivated();
            ((PhoneApplicationPage)frame.Content).NavigatedTo(NavigationMode.Back);
        }

        internal static MessageBoxResult Ask(string caption, string text, MessageBoxButton button)
        {
            Console.WriteLine("== message box ==");
            if (caption != "")
                Console.WriteLine(caption);
            Console.WriteLine(text);
            Console.WriteLine(button == MessageBoxButton.OK ? "ok" : "ok / cancel");
            string line;
            while ((line = Console.ReadLine()?.Trim()) != null)
            {
                if (line == "ok")
                    return MessageBoxResult.OK;
                if (line == "cancel")
                    return MessageBoxResult.Cancel;
                Console.WriteLine("? ok or cancel");
            }
            return MessageBoxResult.Cancel;
        }

        private static void Print()
        {
            touches.Clear();
            if (task is SmsComposeTask sms)
                Console.WriteLine($"== Messaging ==\nTo: {sms.To}\nBody: {sms.Body}");
            else if (task != null)
                Console.WriteLine("== Contacts ==\npick NAME NUMBER, or back");
            else if (frame == null)
            {
                Console.WriteLine("== Start ==");
                Touch(new UIElement[0], "app: " + firstAddress, () => Launch(firstAddress));
                foreach (var tile in ShellTile.ActiveTiles)
                    Touch(new UIElement[0], $"tile: {tile.Title}, {Art(tile.Image)}, {tile.NavigationUri}", () => Launch(tile.NavigationUri.OriginalString));
            }
            else
            {
                var page = (PhoneApplicationPage)frame.Content;
                Console.WriteLine($"== {page.Source} ==");
                Render(page, new UIElement[0]);
                if (page.ApplicationBar?.IsVisible == true)
                {
                    foreach (ApplicationBarMenuItem button in page.ApplicationBar.Buttons)
                        Touch(new UIElement[0], "app bar: " + button.Text, button.RaiseClick);
                    if (page.ApplicationBar.IsMenuEnabled)
                        foreach (ApplicationBarMenuItem item in page.ApplicationBar.MenuItems)
                            Touch(new UIElement[0], "app bar menu: " + item.Text, item.RaiseClick);
                }
                foreach (var item in menu?.Items ?? new List<MenuItem>())
                    Touch(new UIElement[0], "menu: " + item.Header + (item.IsEnabled ? "" : " (disabled)"), () => { if (item.IsEnabled) item.RaiseClick(); });
            }
            Console.WriteLine();
        }

        private static void Render(UIElement element, UIElement[] path)
        {
            if (element.Visibility == Visibility.Collapsed)
                return;
            path = path.Append(element).ToArray();
            if (element is TextBlock block)
                Console.WriteLine(block.Text);
            else if (element is TextBox box)
                Touch(path, "box: " + box.Text, null);
            else if (element is Button button)
                Touch(path, "button: " + button.Content, button.RaiseClick);
            else if (element is Image { Source: BitmapImage image })
                Touch(path, "image: " + Art(image.UriSource.OriginalString), null);
            else if (element is Tile tile)
                Touch(path, "tile: " + tile.Title, null);
            else if (element is ListBox list)
                foreach (var item in list.ItemsSource ?? new object[0])
                {
                    var shown = (FrameworkElement)list.ItemTemplate.LoadContent();
                    shown.DataContext = item;
                    Touch(path, "item: " + string.Join(" / ", Texts(shown)), () => list.SelectedItem = item);
                }
            foreach (var kid in element.Kids)
                Render(kid, path);
        }

        private static IEnumerable<string> Texts(UIElement element) =>
            (element is TextBlock block ? new[] { block.Text } : new string[0]).Concat(element.Kids.SelectMany(Texts));

        /// <summary>
        /// A picture's path, marked when the app ships no such file.
        /// </summary>
        private static string Art(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, path.TrimStart('/'))) ? path : path + " (not shipped)";

        /// <summary>
        /// A tap goes to the element's own action, else to the innermost element on its path that
        /// handles Tap.
        /// </summary>
        private static void Touch(UIElement[] path, string text, Action tap)
        {
            touches.Add((path, tap ?? (() => path.Reverse().FirstOrDefault(e => e.RaiseTap()))));
            Console.WriteLine($"[{touches.Count}] {text}");
        }
    }
}
