// Stand-in for Silverlight 4's controls (System.Windows.Controls), its navigation framework, the
// toolkit's ChildWindow and DataGrid, shapes and storyboards. Controls keep their state and raise
// their events; nothing is laid out or drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    /// <summary>
    /// Controls keep their values in plain fields and report changes through Set, while the
    /// FrameworkElement helpers Adopt and Abandon link parents and children so that DataContext,
    /// bindings and Loaded follow an element as it is added; Frame, ItemsControl, RadioButton and
    /// Storyboard hold the little behavior the app's XAML relies on.
    /// </summary>
    public class Control : FrameworkElement
    {
        private bool _isEnabled = true;
        public bool IsEnabled { get { return _isEnabled; } set { Set(ref _isEnabled, value); } }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        private object _content;
        public object Content
        {
            get { return _content; }
            set
            {
                Abandon(_content as UIElement);
                Set(ref _content, value);
                Adopt(value as UIElement);
            }
        }

        internal override IEnumerable<UIElement> LogicalChildren { get { return _content is UIElement ? new[] { (UIElement)_content } : base.LogicalChildren; } }
    }

    [ContentProperty("Content")]
    public class UserControl : Control
    {
        private UIElement _content;
        public UIElement Content
        {
            get { return _content; }
            set
            {
                Abandon(_content);
                _content = value;
                Adopt(value);
            }
        }

        internal override IEnumerable<UIElement> LogicalChildren { get { return _content != null ? new[] { _content } : base.LogicalChildren; } }
    }

    public class Page : UserControl
    {
        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }

        internal void RaiseNavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement _owner;
        internal UIElementCollection(FrameworkElement owner) { _owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            _owner.Adopt(item);
        }

        protected override void RemoveItem(int index)
        {
            _owner.Abandon(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this) _owner.Abandon(item);
            base.ClearItems();
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; private set; }
        internal override IEnumerable<UIElement> LogicalChildren { get { return Children; } }
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class Canvas : Panel { }

    [ContentProperty("Child")]
    public class Border : FrameworkElement
    {
        private UIElement _child;
        public UIElement Child
        {
            get { return _child; }
            set { Abandon(_child); _child = value; Adopt(value); }
        }
        internal override IEnumerable<UIElement> LogicalChildren { get { return _child != null ? new[] { _child } : base.LogicalChildren; } }
    }

    [ContentProperty("Text")]
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        private string _text;
        public string Text { get { return _text; } set { Set(ref _text, value); } }
    }

    public class Button : ButtonBase { }

    public class HyperlinkButton : ButtonBase
    {
        /// <summary>
        /// Clicking only raises Click and runs the command here: unlike Silverlight, this stub
        /// never navigates to NavigateUri.
        /// </summary>
        public Uri NavigateUri { get; set; }
    }

    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        internal override void OnToggle() { IsChecked = true; }

        /// <summary>Checking one unchecks the others of its group: same GroupName, else same parent.</summary>
        internal override void OnChecked()
        {
            var root = (FrameworkElement)this;
            while (root.Parent is FrameworkElement) root = (FrameworkElement)root.Parent;
            foreach (var other in root.SelfAndDescendants().OfType<RadioButton>().Where(r => r != this && r.IsChecked == true))
                if (GroupName != null ? other.GroupName == GroupName : other.GroupName == null && other.Parent == Parent)
                    other.IsChecked = false;
        }
    }

    public class Image : FrameworkElement
    {
        public object Source { get; set; }
    }

    /// <summary>Shows one element per item of ItemsSource, made from ItemTemplate with the item as DataContext.</summary>
    public class ItemsControl : Control
    {
        private IEnumerable _itemsSource;
        private readonly List<UIElement> _items = new List<UIElement>();
        public DataTemplate ItemTemplate { get; set; }

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource is INotifyCollectionChanged) ((INotifyCollectionChanged)_itemsSource).CollectionChanged -= ItemsChanged;
                _itemsSource = value;
                if (value is INotifyCollectionChanged) ((INotifyCollectionChanged)value).CollectionChanged += ItemsChanged;
                Generate();
            }
        }

        /// <summary>
        /// Any change to the collection rebuilds every element from the template, so the elements
        /// lose their own state, unlike Silverlight, which adds or removes only the items that
        /// changed.
        /// </summary>
        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e) { Generate(); }

        private void Generate()
        {
            foreach (var item in _items) Abandon(item);
            _items.Clear();
            foreach (var item in (_itemsSource ?? new object[0]).Cast<object>().ToList())
            {
                var element = ItemTemplate != null ? (FrameworkElement)ItemTemplate.LoadContent() : new TextBlock { Text = Convert.ToString(item) };
                element.DataContext = item;
                _items.Add(element);
                Adopt(element);
            }
        }

        internal override IEnumerable<UIElement> LogicalChildren { get { return _items; } }
    }

    public class DataTemplate : DependencyObject
    {
        internal XamlLoader Loader;
        internal Xml.Linq.XElement Content;

        public DependencyObject LoadContent() { return (DependencyObject)Loader.CreateTemplateContent(Content); }
    }

    /// <summary>Stand-in for the toolkit's DataGrid: its rows are its items, columns generated from their properties.</summary>
    public class DataGrid : Control
    {
        /// <summary>
        /// Only stored: unlike the toolkit's DataGrid, this stub makes no rows or columns and does
        /// not watch the collection for changes.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }
    }

    /// <summary>Stand-in for the toolkit's ChildWindow: a window over the page while it is open.</summary>
    public class ChildWindow : ContentControl
    {
        internal static readonly List<ChildWindow> Open = new List<ChildWindow>();
        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; Close(); }
        }

        public void Show()
        {
            Open.Add(this);
            RaiseLoaded();
        }

        public void Close() { Open.Remove(this); }
    }

    /// <summary>Shows the page whose XAML the (mapped) URI names; a URI that names none fails.</summary>
    public class Frame : ContentControl
    {
        public Frame() { Loaded += (s, e) => { if (Source != null) Navigate(Source); }; }
        /// <summary>
        /// Read only when the frame is loaded: unlike Silverlight, setting Source later does not
        /// navigate, so call Navigate instead.
        /// </summary>
        public Uri Source { get; set; }
        public Uri CurrentSource { get; private set; }
        public UriMapper UriMapper { get; set; }
        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;

        /// <summary>
        /// Navigates at once, within the call, where Silverlight's Frame navigates asynchronously
        /// and raises Navigated later.
        /// </summary>
        public bool Navigate(Uri source)
        {
            if (CurrentSource != null && CurrentSource.OriginalString == source.OriginalString) return true;
            var mapped = UriMapper != null ? UriMapper.MapUri(source) : source;
            object page;
            try
            {
                page = Activator.CreateInstance(XamlLoader.ClassOf(Application.Current.GetType().Assembly, mapped.OriginalString.TrimStart('/')));
            }
            catch (Exception ex)
            {
                var failed = new NavigationFailedEventArgs { Uri = source, Exception = ex.InnerException ?? ex };
                if (NavigationFailed != null) NavigationFailed(this, failed);
                if (!failed.Handled) throw failed.Exception;
                return false;
            }
            CurrentSource = source;
            Content = page;
            var args = new NavigationEventArgs { Content = page, Uri = source };
            if (Navigated != null) Navigated(this, args);
            if (page is Page) ((Page)page).RaiseNavigatedTo(args);
            return true;
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    using System.Windows.Controls;

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }

        /// <summary>A click: the Click event, then the command when it can execute.</summary>
        internal virtual void OnClick()
        {
            if (Click != null) Click(this, new RoutedEventArgs());
            // Unlike Silverlight, which sets IsEnabled from CanExecute and follows
            // CanExecuteChanged, this stub checks CanExecute only at click time and never disables
            // the button.
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class ToggleButton : ButtonBase
    {
        private bool? _isChecked = false;
        public event RoutedEventHandler Checked;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                Set(ref _isChecked, value);
                if (value != true) return;
                OnChecked();
                if (Checked != null) Checked(this, new RoutedEventArgs());
            }
        }

        internal virtual void OnChecked() { }

        internal virtual void OnToggle() { IsChecked = IsChecked != true; }

        internal override void OnClick()
        {
            OnToggle();
            base.OnClick();
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public object Content { get; internal set; }
        public Uri Uri { get; internal set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
        public Exception Exception { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    [ContentProperty("UriMappings")]
    public class UriMapper : DependencyObject
    {
        public List<UriMapping> UriMappings { get; } = new List<UriMapping>();

        public Uri MapUri(Uri uri)
        {
            return UriMappings.Select(m => m.MapUri(uri)).FirstOrDefault(u => u != null) ?? uri;
        }
    }

    /// <summary>Uri may hold {name} parts, which MappedUri repeats.</summary>
    public class UriMapping : DependencyObject
    {
        public Uri Uri { get; set; }
        public Uri MappedUri { get; set; }

        public Uri MapUri(Uri uri)
        {
            var pattern = "^" + Text.RegularExpressions.Regex.Replace(Text.RegularExpressions.Regex.Escape(Uri.OriginalString), @"\\\{(\w+)}", "(?<$1>.+)") + "$";
            var match = Text.RegularExpressions.Regex.Match(uri.OriginalString, pattern);
            if (!match.Success) return null;
            var mapped = Text.RegularExpressions.Regex.Replace(MappedUri.OriginalString, @"\{(\w+)}", m => match.Groups[m.Groups[1].Value].Value);
            return new Uri(mapped, UriKind.Relative);
        }
    }
}

namespace System.Windows.Shapes
{
    public class Path : FrameworkElement { }

    public class Ellipse : FrameworkElement { }
}

namespace System.Windows.Media.Animation
{
    using System.Windows.Controls;

    public enum ClockState { Active, Filling, Stopped }

    public abstract class Timeline : DependencyObject { }

    [ContentProperty("Children")]
    public class Storyboard : Timeline
    {
        private ClockState _state = ClockState.Stopped;
        /// <summary>The root of the XAML the storyboard came from, where its TargetNames are found.</summary>
        internal FrameworkElement Scope;
        public List<Timeline> Children { get; } = new List<Timeline>();

        public void Begin()
        {
            // Unlike Silverlight, nothing is animated over time: each animated property gets its
            // last key frame's value at once, whatever the frames' timing, and the state then
            // stays Active, never turning to Filling or Stopped.
            Apply(Scope);
            _state = ClockState.Active;
        }

        public ClockState GetCurrentState() { return _state; }

        /// <summary>Sets each animated property to its last key frame's value; gives back how to undo it.</summary>
        internal List<Action> Apply(FrameworkElement scope)
        {
            var undo = new List<Action>();
            foreach (var animation in Children.OfType<ObjectAnimationUsingKeyFrames>().Where(a => a.KeyFrames.Count > 0))
            {
                var target = scope.FindName((string)animation.Attached["Storyboard.TargetName"]);
                var property = target.GetType().GetProperty(((string)animation.Attached["Storyboard.TargetProperty"]).Trim('(', ')').Split('.').Last());
                var old = property.GetValue(target);
                property.SetValue(target, XamlLoader.Convert(animation.KeyFrames.Last().Value, property.PropertyType));
                undo.Add(() => property.SetValue(target, old));
            }
            return undo;
        }
    }

    [ContentProperty("KeyFrames")]
    public class ObjectAnimationUsingKeyFrames : Timeline
    {
        public List<DiscreteObjectKeyFrame> KeyFrames { get; } = new List<DiscreteObjectKeyFrame>();
    }

    public class DiscreteObjectKeyFrame : DependencyObject
    {
        public object Value { get; set; }
    }
}
