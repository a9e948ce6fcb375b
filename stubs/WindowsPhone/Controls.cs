// Stand-in for the Windows Phone 7.1 Silverlight runtime: System.Windows.Controls, with only the members
// that src/, its XAML, the phone (stubs/Phone) and the tests call. Nothing is drawn.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush Foreground { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        // A tap: the phone and the tests call it.
        public virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class CheckBox : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        public override void OnClick()
        {
            IsChecked = !IsChecked;
            base.OnClick();
        }
    }

    public class Slider : Control
    {
        private double value;

        public double Minimum { get; set; }
        public double Maximum { get; set; } = 10;

        /// <summary>
        /// Changing Minimum or Maximum afterwards does not clamp Value again in this stub, unlike
        /// Silverlight, which coerces Value into the new range; so a Value set before its range is
        /// clamped to the range in force at that moment, 0 to 10 by default.
        /// </summary>
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                double oldValue = this.value;
                this.value = Math.Clamp(value, Minimum, Maximum);
                if (this.value != oldValue)
                    ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>(oldValue, this.value));
            }
        }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public Brush Foreground { get; set; }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        private readonly DependencyObject parent;

        internal UIElementCollection(DependencyObject parent)
        {
            this.parent = parent;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            ((FrameworkElement)item).Parent = parent;
            base.InsertItem(index, item);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }
    }

    public class StackPanel : Panel
    {
    }

    public class RowDefinition
    {
        public GridLength Height { get; set; }
    }

    public class ColumnDefinition
    {
        public GridLength Width { get; set; }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int));
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.RegisterAttached("Column", typeof(int));

        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }
}
