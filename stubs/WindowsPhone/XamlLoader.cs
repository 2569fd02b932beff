// Stands in for the phone: the XAML loader behind Application.LoadComponent. It builds the elements, names,
// event handlers, plain properties, bindings and property elements that the app's XAML uses; layout, style
// and font attributes are skipped.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace WindowsPhone
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads the XAML embedded under its path: "/QuickSms;component/App.xaml" and "/App.xaml" are both "App.xaml".
        /// </summary>
        private static XElement Read(Assembly assembly, string path)
        {
            string name = path.Split(";component/").Last().TrimStart('/');
            using var stream = assembly.GetManifestResourceStream(name) ?? throw new InvalidOperationException("No XAML at " + path);
            return XElement.Load(stream);
        }

        public static void LoadComponent(object component, Uri uri) => Build(Read(component.GetType().Assembly, uri.OriginalString), component, component);

        /// <summary>
        /// Creates the class that the XAML at the path names in x:Class.
        /// </summary>
        public static object Create(Assembly assembly, string path) =>
            Activator.CreateInstance(assembly.GetType((string)Read(assembly, path).Attribute(X + "Class"), true));

        public static object Build(XElement xaml, object component, object target = null)
        {
            object element = target ?? Activator.CreateInstance(Find(xaml.Name, component));
            if (element is DataTemplate template)
            {
                template.Xaml = xaml.Elements().First();
                template.Component = component;
                return element;
            }
            foreach (var attribute in xaml.Attributes())
                Set(element, attribute, component);
            foreach (var child in xaml.Elements())
            {
                // A child of any element that is not a panel, content control, context menu or
                // application bar is dropped without an error.
                if (child.Name.LocalName.Contains('.'))
                    SetPropertyElement(element, child, component);
                else if (element is Panel panel)
                    panel.Children.Add((UIElement)Build(child, component));
                else if (element is ContentControl content)
                    content.Content = Build(child, component);
                else if (element is ContextMenu menu)
                    menu.Items.Add((MenuItem)Build(child, component));
                else if (element is ApplicationBar bar)
                    bar.Buttons.Add(Build(child, component));
            }
            return element;
        }

        /// <summary>
        /// A default-namespace element is a System.Windows type; a clr-namespace one is looked up in
        /// that namespace, in the stand-in or in the app.
        /// </summary>
        private static Type Find(XName name, object component)
        {
            string ns = name.NamespaceName.StartsWith("clr-namespace:") ? name.NamespaceName.Substring(14).Split(';')[0] : null;
            return new[] { typeof(XamlLoader).Assembly, component.GetType().Assembly }.SelectMany(a => a.GetTypes())
                .First(t => t.Name == name.LocalName && (ns == null ? t.Namespace?.StartsWith("System.Windows") == true : t.Namespace == ns));
        }

        private static void Set(object element, XAttribute attribute, object component)
        {
            string name = attribute.Name.LocalName, value = attribute.Value;
            if (attribute.IsNamespaceDeclaration || name.Contains('.'))
                return;
            if (attribute.Name.Namespace == X)
            {
                if (name == "Name" && component is FrameworkElement scope)
                {
                    scope.Names[value] = element;
                    if (element is FrameworkElement named)
                        named.Name = value;
                }
                return;
            }
            var handler = element.GetType().GetEvent(name);
            if (handler != null)
            {
                handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, component.GetType().GetMethod(value, Members)));
                return;
            }
            var property = element.GetType().GetProperty(name);
            if (property == null || !property.CanWrite || value.StartsWith("{StaticResource"))
                return;
            // Only a bare {Binding Name} is understood: the text after Binding becomes the
            // property name, so Path=, Mode or Converter parts are not read as XAML reads them.
            if (value.StartsWith("{Binding"))
            {
                ((FrameworkElement)element).Bindings.Add((property, value.Substring(8).TrimEnd('}').Trim()));
                return;
            }
            Type type = property.PropertyType;
            // Only bool, enum, image, Uri, string and object values are converted. Any other
            // property type, such as numbers, brushes or thicknesses, is left unset, as are
            // {StaticResource} values and attached properties.
            object converted = type == typeof(bool) ? bool.Parse(value)
                : type.IsEnum ? Enum.Parse(type, value)
                : type == typeof(ImageSource) ? new BitmapImage(new Uri(value, UriKind.Relative))
                : type == typeof(Uri) ? new Uri(value, UriKind.RelativeOrAbsolute)
                : type == typeof(string) || type == typeof(object) ? value : null;
            if (converted != null)
                property.SetValue(element, converted);
        }

        /// <summary>
        /// Owner.Property: a collection or resource dictionary gets the children added, any other
        /// property is set to the child. Properties the stand-in lacks (row definitions) are skipped.
        /// </summary>
        private static void SetPropertyElement(object element, XElement xaml, object component)
        {
            var property = element.GetType().GetProperty(xaml.Name.LocalName.Split('.')[1], Members);
            if (property == null)
                return;
            foreach (var child in xaml.Elements())
            {
                object value = Build(child, component), current = property.GetValue(element);
                if (current is ResourceDictionary resources)
                    resources[(string)child.Attribute(X + "Name") ?? (string)child.Attribute(X + "Key")] = value;
                else if (current is IList list)
                    list.Add(value);
                else
                    property.SetValue(element, value);
            }
        }
    }
}
