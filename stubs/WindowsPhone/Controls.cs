// Stands in for the phone: the Silverlight controls of System.Windows.Controls that QuickSms and its XAML use.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> Kids => Children;
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<UIElement> Kids => Content is UIElement content ? new[] { content } : Array.Empty<UIElement>();
    }

    public class UserControl : ContentControl { }

    public class ScrollViewer : ContentControl { }

    public class Page : UserControl
    {
        internal Uri Source;

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; } = new NavigationContext();

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }

        internal void NavigatedTo(NavigationMode mode) => OnNavigatedTo(new NavigationEventArgs(Source, mode));
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";

        public bool IsReadOnly { get; set; }
    }

    public class Image : FrameworkElement
    {
        public Media.ImageSource Source { get; set; }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs { }

    public class ListBox : Control
    {
        private object selectedItem;

        public IEnumerable ItemsSource { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// A new item raises SelectionChanged; the one already selected raises nothing.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value == selectedItem)
                    return;
                selectedItem = value;
                // The args carry no AddedItems or RemovedItems, unlike Silverlight's
                // SelectionChangedEventArgs, so a handler must read SelectedItem itself.
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }
    }
}
