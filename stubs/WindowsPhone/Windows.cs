// Stand-in for the Windows Phone 7.1 Silverlight runtime: System.Windows, .Media and .Media.Animation,
// with only the members that src/, its XAML, the phone (stubs/Phone) and the tests call. Nothing is drawn.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal Type PropertyType { get; private set; }

        public static DependencyProperty RegisterAttached(string name, Type propertyType)
        {
            return new DependencyProperty { PropertyType = propertyType };
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        // The x:Names of the XAML that created this object (set by the XAML loader).
        internal Dictionary<string, object> NameScope { get; set; }

        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }

        /// <summary>
        /// A property that was never set gives null here, whereas Silverlight gives the property's
        /// default value, such as 0 for Grid.Row; RegisterAttached here keeps no default to give.
        /// </summary>
        public object GetValue(DependencyProperty dp)
        {
            values.TryGetValue(dp, out object value);
            return value;
        }
    }

    public class UIElement : DependencyObject
    {
        public double Opacity { get; set; } = 1;
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public DependencyObject Parent { get; internal set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object FindName(string name)
        {
            object found = null;
            NameScope?.TryGetValue(name, out found);
            return found;
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    // The phone theme's text styles are resources that the stand-in does not draw.
    public class Style
    {
    }

    public struct GridLength
    {
        // Nothing is laid out here, so the size is not kept.
        public GridLength(double pixels)
        {
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        /// <summary>
        /// oldValue is dropped: these arguments have no OldValue, unlike Silverlight's, which carry
        /// both values.
        /// </summary>
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue)
        {
            NewValue = newValue;
        }

        public T NewValue { get; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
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
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary
        {
            { "PhoneFontFamilyNormal", "Segoe WP" },
            { "PhoneFontSizeNormal", 20.0 },
            { "PhoneFontSizeLarge", 32.0 },
            { "PhoneFontSizeExtraExtraLarge", 72.0 },
            { "PhoneForegroundBrush", new SolidColorBrush(Colors.White) },
            { "PhoneTextNormalStyle", new Style() },
            { "PhoneTextTitle1Style", new Style() },
            { "PhoneTextLargeStyle", new Style() },
            { "PhoneTextExtraLargeStyle", new Style() },
        };

        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public UIElement RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    public enum MessageBoxResult
    {
        None,
        OK
    }

    public static class MessageBox
    {
        /// <summary>
        /// Writes the text to standard output and returns OK at once, where the phone shows a
        /// dialog and waits until it is dismissed.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
    }

    public static class Colors
    {
        public static Color Red => new Color { A = 255, R = 255 };
        public static Color Green => new Color { A = 255, G = 128 };
        public static Color White => new Color { A = 255, R = 255, G = 255, B = 255 };
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        // Nothing is drawn here, so the colour is not kept.
        public SolidColorBrush(Color color)
        {
        }
    }
}

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
    }

    public class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
    }

    public class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.RegisterAttached("TargetName", typeof(string));
        public static readonly DependencyProperty TargetPropertyProperty = DependencyProperty.RegisterAttached("TargetProperty", typeof(string));

        public List<Timeline> Children { get; } = new List<Timeline>();

        // No clock runs here: each animation shows its first frame, its From value set on its target.
        public void Begin()
        {
            foreach (DoubleAnimation animation in Children)
            {
                object target = NameScope[(string)animation.GetValue(TargetNameProperty)];
                if (animation.From.HasValue)
                    target.GetType().GetProperty((string)animation.GetValue(TargetPropertyProperty)).SetValue(target, animation.From.Value);
            }
        }
    }
}
