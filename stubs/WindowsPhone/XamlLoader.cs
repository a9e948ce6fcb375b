// Stand-in for the Silverlight XAML loader behind Application.LoadComponent: reads a XAML file embedded in
// the app's assembly, fills its x:Class root, creates the other elements by reflection, sets their
// attributes, hooks events to the root's methods and registers each x:Name in the root's name scope.
// An attribute or property element that names a member the stand-in lacks is layout that it does not
// draw: it is skipped. An element whose type it lacks is an error.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] DefaultNamespaces =
            { "System.Windows", "System.Windows.Controls", "System.Windows.Media", "System.Windows.Media.Animation" };

        // "/MathematicalQuiz;component/MainPage.xaml" and "/MainPage.xaml" both name MainPage.xaml.
        private static XElement Read(Assembly assembly, Uri uri)
        {
            string path = uri.OriginalString;
            path = path.Substring(path.IndexOf(";component/") is int i && i >= 0 ? i + 11 : 1);
            using (Stream stream = assembly.GetManifestResourceStream(path))
                return stream == null ? null : XElement.Load(stream);
        }

        internal static Type ClassOf(Uri uri)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            XElement root = Read(assembly, uri);
            return root == null ? null : assembly.GetType((string)root.Attribute(XName.Get("Class", X)));
        }

        internal static void Load(object component, Uri uri)
        {
            XElement root = Read(component.GetType().Assembly, uri) ?? throw new IOException("No XAML resource " + uri);
            Fill(component, root, new List<object>(), new Dictionary<string, object>());
        }

        private static Type TypeOf(string xmlNamespace, string name)
        {
            // The assembly part after ';' in a clr-namespace is ignored, and the type is looked up
            // only in this stub's assembly, where Silverlight loads it from the named assembly.
            string[] namespaces = xmlNamespace.StartsWith("clr-namespace:")
                ? new[] { xmlNamespace.Substring(14).Split(';')[0] }
                : DefaultNamespaces;
            return namespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name)).FirstOrDefault(t => t != null);
        }

        private static object Convert(object value, Type type)
        {
            if (type.IsInstanceOfType(value))
                return value;
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            // With no converter from text, as for Brush here, the result is null and the attribute
            // is skipped, so Foreground="Red" sets nothing, where Silverlight would make a brush.
            return value is string text && converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromInvariantString(text) : null;
        }

        // {StaticResource Key}: the enclosing elements' Resources, then the application's.
        private static object Resource(string key, List<object> ancestors)
        {
            foreach (FrameworkElement element in ancestors.OfType<FrameworkElement>().Reverse())
                if (element.Resources.TryGetValue(key, out object value))
                    return value;
            return Application.Current.Resources[key];
        }

        private static void Fill(object target, XElement element, List<object> ancestors, Dictionary<string, object> scope)
        {
            if (target is DependencyObject d)
                d.NameScope = scope;
            ancestors.Add(target);
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                object value = attribute.Value.StartsWith("{StaticResource ")
                    ? Resource(attribute.Value.Substring(16).TrimEnd('}').Trim(), ancestors)
                    : attribute.Value;
                int dot = name.IndexOf('.');
                if (attribute.Name.NamespaceName == X)
                {
                    if (name == "Name")
                    {
                        scope[attribute.Value] = target;
                        type.GetProperty("Name")?.SetValue(target, attribute.Value);
                    }
                }
                else if (dot > 0)
                {
                    // Attached property, such as Grid.Row or Storyboard.TargetName.
                    FieldInfo field = TypeOf(attribute.Name.NamespaceName, name.Substring(0, dot))?.GetField(name.Substring(dot + 1) + "Property");
                    if (field?.GetValue(null) is DependencyProperty dp)
                        ((DependencyObject)target).SetValue(dp, Convert(value, dp.PropertyType));
                }
                else if (type.GetEvent(name) is EventInfo e)
                {
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, ancestors[0], (string)value));
                }
                else if (type.GetProperty(name) is PropertyInfo property && property.CanWrite
                         && Convert(value, property.PropertyType) is object converted)
                {
                    property.SetValue(target, converted);
                }
            }
            // Only child elements are read: text written directly inside an element is ignored,
            // where Silverlight takes it as that element's content.
            foreach (XElement child in element.Elements())
            {
                // A property element (Grid.RowDefinitions), else child content: Children, else Content.
                string name = child.Name.LocalName;
                int dot = name.IndexOf('.');
                PropertyInfo property = dot > 0 ? type.GetProperty(name.Substring(dot + 1)) : type.GetProperty("Children") ?? type.GetProperty("Content");
                if (property == null)
                    continue;
                foreach (XElement item in dot > 0 ? child.Elements() : new[] { child })
                {
                    object created = Activator.CreateInstance(TypeOf(item.Name.NamespaceName, item.Name.LocalName)
                        ?? throw new TypeLoadException("No type for the XAML element " + item.Name));
                    Fill(created, item, ancestors, scope);
                    switch (property.GetValue(target))
                    {
                        case IDictionary dictionary:
                            dictionary.Add((string)item.Attribute(XName.Get("Key", X)) ?? (string)item.Attribute(XName.Get("Name", X)), created);
                            break;
                        case IList list:
                            list.Add(created);
                            break;
                        default:
                            property.SetValue(target, created);
                            break;
                    }
                }
            }
            ancestors.RemoveAt(ancestors.Count - 1);
        }
    }
}
