// Stand-in for Silverlight's XAML parser (Application.LoadComponent) and its binding engine
// (System.Windows.Data). Attributes that name no property of the element (layout, brushes,
// fonts) are passed over: nothing is laid out or drawn here.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows.Data
{
    public enum BindingMode { OneWay, OneTime, TwoWay }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class Binding
    {
        public Binding(string path) { Path = path ?? ""; }
        public string Path { get; set; }
        public BindingMode Mode { get; set; }
        public string ElementName { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
    }
}

namespace System.Windows
{
    using System.Windows.Data;

    /// <summary>One binding on one property: reads its source path, follows its changes and,
    /// TwoWay, writes the property back.</summary>
    internal class BindingExpression
    {
        private readonly DependencyObject _target;
        private readonly PropertyInfo _property;
        private readonly Binding _binding;
        private readonly Dictionary<string, object> _names;
        private readonly List<INotifyPropertyChanged> _watched = new List<INotifyPropertyChanged>();
        private object _leafSource;
        private string _leafName;
        private bool _updating;

        /// <summary>names: those of the XAML that holds the binding, where its ElementName is found.</summary>
        public BindingExpression(DependencyObject target, PropertyInfo property, Binding binding, Dictionary<string, object> names)
        {
            _names = names;
            _target = target;
            _property = property;
            _binding = binding;
            // TwoWay writes the source back on every change of the target property. Silverlight's
            // TextBox.Text, by default, writes back only when the box loses focus.
            if (binding.Mode == BindingMode.TwoWay)
                target.PropertyChanged += (s, e) => { if (e.PropertyName == property.Name && !_updating) UpdateSource(); };
        }

        private void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != "Item[]" && !_binding.Path.Contains(e.PropertyName)) return;
            // A change raised off the UI thread is posted to the dispatcher here. Silverlight's
            // binding engine does not marshal it, and the update fails with an invalid
            // cross-thread access error.
            if (Deployment.Current.Dispatcher.CheckAccess()) Refresh();
            else Deployment.Current.Dispatcher.BeginInvoke(Refresh);
        }

        private void Watch(object source)
        {
            if (!(source is INotifyPropertyChanged)) return;
            ((INotifyPropertyChanged)source).PropertyChanged += SourceChanged;
            _watched.Add((INotifyPropertyChanged)source);
        }

        internal void Refresh()
        {
            foreach (var w in _watched) w.PropertyChanged -= SourceChanged;
            _watched.Clear();
            var element = _target as FrameworkElement;
            object value = _binding.ElementName != null ? (_names.ContainsKey(_binding.ElementName) ? _names[_binding.ElementName] : null)
                : _property.Name == "DataContext" ? (element.Parent as FrameworkElement)?.DataContext : element.DataContext;
            bool resolved = _binding.Path.Length == 0 || value != null;
            foreach (var step in _binding.Path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (value == null) { resolved = false; break; }
                Watch(value);
                var name = step.Split('[')[0];
                _leafSource = value;
                _leafName = name;
                var property = name.Length > 0 ? value.GetType().GetProperty(name) : null;
                if (name.Length > 0 && property == null) { resolved = false; break; }
                if (property != null) value = property.GetValue(value);
                if (step.Contains("["))
                {
                    int index = int.Parse(step.Split('[', ']')[1]);
                    var list = value as IList;
                    Watch(list);
                    if (list == null || index >= list.Count) { resolved = false; break; }
                    value = list[index];
                }
            }
            if (!resolved) value = null;
            else if (_binding.Converter != null)
                value = _binding.Converter.Convert(value, _property.PropertyType, _binding.ConverterParameter, CultureInfo.CurrentCulture);
            _updating = true;
            try { _property.SetValue(_target, XamlLoader.Convert(value, _property.PropertyType)); }
            finally { _updating = false; }
        }

        private void UpdateSource()
        {
            var property = _leafSource?.GetType().GetProperty(_leafName);
            if (property == null) return;
            object value = _property.GetValue(_target);
            if (_binding.Converter != null)
                value = _binding.Converter.ConvertBack(value, property.PropertyType, _binding.ConverterParameter, CultureInfo.CurrentCulture);
            property.SetValue(_leafSource, XamlLoader.Convert(value, property.PropertyType));
        }
    }

    /// <summary>Builds objects from XAML onto a component: elements, attributes, property elements,
    /// content, x:Name, x:Key, event handlers by method name, {Binding}, {StaticResource}, {x:Null}.</summary>
    internal class XamlLoader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] PresentationNamespaces =
        {
            "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives",
            "System.Windows.Shapes", "System.Windows.Media.Animation"
        };

        private readonly object _component;
        private readonly Dictionary<string, object> _names;
        private readonly List<object> _stack = new List<object>();

        private XamlLoader(object component, Dictionary<string, object> names)
        {
            _component = component;
            _names = names;
        }

        /// <summary>The XAML resource of "/Assembly;component/path.xaml".</summary>
        internal static void Load(object component, Uri uri)
        {
            var parts = uri.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == parts[0]);
            var names = new Dictionary<string, object>();
            if (component is FrameworkElement) ((FrameworkElement)component).NameScope = names;
            new XamlLoader(component, names).Fill(component, Read(assembly, parts[1]));
            if (component is FrameworkElement) ((FrameworkElement)component).RefreshBindings();
        }

        private static XElement Read(Assembly assembly, string resource)
        {
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, resource, StringComparison.OrdinalIgnoreCase));
            if (name == null) throw new InvalidOperationException("No XAML resource " + resource + " in " + assembly.GetName().Name);
            using (var stream = assembly.GetManifestResourceStream(name)) return XElement.Load(stream);
        }

        /// <summary>The type that a XAML resource's x:Class names (resource names compared without regard to case).</summary>
        internal static Type ClassOf(Assembly assembly, string resource)
        {
            return assembly.GetType((string)Read(assembly, resource).Attribute(X + "Class"), true);
        }

        internal object CreateTemplateContent(XElement e)
        {
            return new XamlLoader(_component, new Dictionary<string, object>()).Create(e);
        }

        private object Create(XElement e)
        {
            var type = ResolveType(e.Name);
            if (type == typeof(DataTemplate)) return new DataTemplate { Loader = this, Content = e.Elements().First() };
            object o;
            try { o = Activator.CreateInstance(type); }
            catch (TargetInvocationException ex) { Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
            if (o is Storyboard) ((Storyboard)o).Scope = _component as FrameworkElement;
            Fill(o, e);
            return o;
        }

        private static Type ResolveType(XName name)
        {
            var ns = name.NamespaceName;
            var candidates = ns == Presentation
                ? PresentationNamespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name.LocalName))
                : AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(ns.Substring(ns.IndexOf(':') + 1).Split(';')[0] + "." + name.LocalName));
            var type = candidates.FirstOrDefault(t => t != null);
            // This and the other load failures here raise InvalidOperationException. Silverlight's
            // parser raises XamlParseException for an unknown element, a missing event handler or
            // a missing static resource.
            if (type == null) throw new InvalidOperationException("Unknown XAML element " + name);
            return type;
        }

        private void Fill(object o, XElement e)
        {
            _stack.Add(o);
            foreach (var a in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (a.Name == X + "Name" || a.Name == "Name")
                {
                    _names[a.Value] = o;
                    var nameProperty = o.GetType().GetProperty("Name");
                    if (nameProperty != null) nameProperty.SetValue(o, a.Value);
                }
                else if (a.Name.Namespace != X) SetMember(o, a.Name.LocalName, a.Value);
            }
            foreach (var node in e.Nodes())
            {
                var child = node as XElement;
                if (child == null)
                {
                    if (node is XText && ((XText)node).Value.Trim().Length > 0) AddContent(o, ((XText)node).Value.Trim(), null);
                }
                else if (child.Name.LocalName.Contains('.')) FillPropertyElement(o, child);
                else AddContent(o, Create(child), Key(child));
            }
            _stack.RemoveAt(_stack.Count - 1);
        }

        private static string Key(XElement e) { return (string)e.Attribute(X + "Key") ?? (string)e.Attribute(X + "Name"); }

        /// <summary>Owner.Property: a property of the element (set, or added to when it is a collection),
        /// an attached one of another type (kept on the element), or a layout one (passed over).</summary>
        private void FillPropertyElement(object o, XElement e)
        {
            var parts = e.Name.LocalName.Split('.');
            var property = o.GetType().GetProperty(parts[1]);
            if (property == null)
            {
                if (!IsOwnType(o, parts[0])) ((DependencyObject)o).Attached[e.Name.LocalName] = e.Elements().Select(Create).ToList();
                return;
            }
            var current = property.GetValue(o);
            if (IsCollection(current, property))
                foreach (var c in e.Elements()) AddTo(current, Create(c), Key(c));
            else property.SetValue(o, Create(e.Elements().First()));
        }

        private static bool IsOwnType(object o, string typeName)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType) if (t.Name == typeName) return true;
            return false;
        }

        /// <summary>A property whose children are added to it rather than set.</summary>
        private static bool IsCollection(object current, PropertyInfo property)
        {
            return current is ResourceDictionary || (current is IList && !property.CanWrite);
        }

        private static void AddTo(object collection, object value, string key)
        {
            if (collection is ResourceDictionary) ((ResourceDictionary)collection)[key] = value;
            else ((IList)collection).Add(value);
        }

        private static void AddContent(object o, object value, string key)
        {
            var attribute = (ContentPropertyAttribute)Attribute.GetCustomAttribute(o.GetType(), typeof(ContentPropertyAttribute));
            if (attribute == null) throw new InvalidOperationException(o.GetType().Name + " takes no content");
            var property = o.GetType().GetProperty(attribute.Name);
            var current = property.GetValue(o);
            if (IsCollection(current, property)) AddTo(current, value, key);
            else property.SetValue(o, Convert(value, property.PropertyType));
        }

        private void SetMember(object o, string name, string value)
        {
            if (name.Contains('.'))
            {
                ((DependencyObject)o).Attached[name] = value;
                return;
            }
            var ev = o.GetType().GetEvent(name);
            if (ev != null)
            {
                var method = _component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) throw new InvalidOperationException("No handler " + value + " on " + _component.GetType().Name);
                ev.AddEventHandler(o, Delegate.CreateDelegate(ev.EventHandlerType, _component, method));
                return;
            }
            var property = o.GetType().GetProperty(name);
            // An attribute naming no property of the element is skipped here, where Silverlight's
            // parser raises XamlParseException.
            if (property == null) return;
            var v = value.StartsWith("{}") ? value.Substring(2) : value.StartsWith("{") ? Extension(value) : value;
            if (v is Binding && property.PropertyType != typeof(Binding))
            {
                var binding = new BindingExpression((DependencyObject)o, property, (Binding)v, _names);
                ((DependencyObject)o).Bindings.Add(binding);
            }
            else property.SetValue(o, Convert(v, property.PropertyType));
        }

        /// <summary>{Binding path, Name=value, ...}, {StaticResource key} or {x:Null}.</summary>
        private object Extension(string text)
        {
            var inner = text.Substring(1, text.Length - 2).Trim();
            int space = inner.IndexOf(' ');
            var kind = space < 0 ? inner : inner.Substring(0, space);
            var args = new List<string>();
            int depth = 0, start = kind.Length;
            for (int i = start; i <= inner.Length; i++)
            {
                if (i == inner.Length || (inner[i] == ',' && depth == 0))
                {
                    if (inner.Substring(start, i - start).Trim().Length > 0) args.Add(inner.Substring(start, i - start).Trim());
                    start = i + 1;
                }
                else if (inner[i] == '{') depth++;
                else if (inner[i] == '}') depth--;
            }
            if (kind == "x:Null") return null;
            if (kind == "StaticResource") return FindResource(args[0]);
            Func<string, bool> isNamed = a => a.Contains('=') && (!a.Contains('{') || a.IndexOf('=') < a.IndexOf('{'));
            var named = args.Where(isNamed).ToDictionary(a => a.Substring(0, a.IndexOf('=')).Trim(), a => a.Substring(a.IndexOf('=') + 1).Trim());
            string path;
            var binding = new Binding(named.TryGetValue("Path", out path) ? path : args.FirstOrDefault(a => !isNamed(a)));
            string v;
            if (named.TryGetValue("Mode", out v)) binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), v);
            if (named.TryGetValue("ElementName", out v)) binding.ElementName = v;
            if (named.TryGetValue("Converter", out v)) binding.Converter = (IValueConverter)Extension(v);
            if (named.TryGetValue("ConverterParameter", out v)) binding.ConverterParameter = v;
            return binding;
        }

        private object FindResource(string key)
        {
            foreach (var e in _stack.AsEnumerable().Reverse().OfType<FrameworkElement>())
                if (e.Resources.ContainsKey(key)) return e.Resources[key];
            if (Application.Current.Resources.ContainsKey(key)) return Application.Current.Resources[key];
            throw new InvalidOperationException("No resource " + key);
        }

        /// <summary>A value for a property of the given type: XAML text is parsed, other values taken as they are.</summary>
        internal static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            var text = value as string;
            if (text == null) return underlying == typeof(string) ? value.ToString() : System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
            if (underlying.IsEnum) return Enum.Parse(underlying, text);
            if (underlying == typeof(Uri)) return new Uri(text, UriKind.RelativeOrAbsolute);
            return System.Convert.ChangeType(text, underlying, CultureInfo.InvariantCulture);
        }
    }
}
