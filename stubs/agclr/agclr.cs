/*
 * Stand-in for the browser plug-in's managed assembly (agclr.dll), which cannot be had here. It is
 * written from what the generator asks of the real one: the System.Windows types that TypeHelper
 * looks up by name, and members of every kind that the collector and
 * TypeHelper.ConvertTypeToString treat. The generator only reflects over it; nothing in it runs.
 */
using System.Collections.ObjectModel;

namespace System.Windows
{
    public class DependencyProperty
    {
    }

    public class DependencyObject
    {
        public object GetValue(DependencyProperty property) { return null; }
        public void SetValue(DependencyProperty property, object value) { }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty OpacityProperty = new DependencyProperty();
        public static readonly string Version = "1.0";
        public double Opacity { get; set; }
        public Visibility Visibility { get; set; }
        public bool IsHitTestVisible { get; set; }
        public int? ZIndex { get; set; }
        public event EventHandler MouseEnter;
        public bool CaptureMouse() { return false; }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty WidthProperty = new DependencyProperty();
        public double Width { get; set; }
        public string Name { get; private set; }
        public object FindName(string name) { return null; }
    }

    public class UIElementCollection : DependencyObject
    {
        public UIElement this[int index] { get { return null; } }
        public int Count { get { return 0; } }
        public void InsertRange(int index, Collection<UIElement> elementCollection) { }
    }

    public class Downloader : DependencyObject
    {
        public Uri Uri { get; set; }
        public TimeSpan Timeout { get; set; }
        public event EventHandler Completed;
        public void Open(string verb, Uri uri) { }
    }

    internal class HiddenElement : UIElement
    {
    }
}

namespace System.Windows.Controls
{
    public class Image : FrameworkElement
    {
        public Uri Source { get; set; }
    }
}
