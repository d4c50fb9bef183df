// Stand-in: a plain replacement for the Silverlight runtime's System.Windows types, with only
// the members that the page, App and the generated code call or that the XAML sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Silverlight.Hosting;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public sealed class StartupEventArgs : EventArgs
    {
    }

    public sealed class DependencyProperty
    {
        internal DependencyProperty()
        {
        }
    }

    public abstract class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }

        public object GetValue(DependencyProperty dp)
        {
            object value;
            // A property that was never set reads as null in this stub, while Silverlight gives
            // the property's registered default value.
            return values.TryGetValue(dp, out value) ? value : null;
        }
    }

    public sealed class PropertyPath
    {
        public PropertyPath(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public struct Duration
    {
        public Duration(TimeSpan timeSpan)
        {
            TimeSpan = timeSpan;
        }

        public TimeSpan TimeSpan { get; }
    }

    public abstract class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public Media.Transform RenderTransform { get; set; }

        public event Input.MouseButtonEventHandler MouseLeftButtonDown;
        public event Input.MouseButtonEventHandler MouseLeftButtonUp;

        // The pointer moved over the element. Button acts on it by its ClickMode.
        internal virtual void OnMouseEnter()
        {
        }

        internal virtual void OnMouseLeftButtonDown()
        {
            if (MouseLeftButtonDown != null)
            {
                MouseLeftButtonDown(this, new Input.MouseButtonEventArgs());
            }
        }

        internal virtual void OnMouseLeftButtonUp()
        {
            if (MouseLeftButtonUp != null)
            {
                MouseLeftButtonUp(this, new Input.MouseButtonEventArgs());
            }
        }
    }

    public abstract class FrameworkElement : UIElement
    {
        private ResourceDictionary resources;
        // x:Name to element; only the root that LoadComponent filled holds one.
        internal Dictionary<string, object> nameScope;

        public string Name { get; internal set; }
        public DependencyObject Parent { get; internal set; }

        public ResourceDictionary Resources
        {
            get
            {
                if (resources == null)
                {
                    resources = new ResourceDictionary(this);
                }
                return resources;
            }
        }

        // Looks the name up in the name scope of the nearest element up the tree that holds one.
        public object FindName(string name)
        {
            for (FrameworkElement element = this; element != null; element = element.Parent as FrameworkElement)
            {
                if (element.nameScope != null)
                {
                    object found;
                    return element.nameScope.TryGetValue(name, out found) ? found : null;
                }
            }
            return null;
        }
    }

    public sealed class ResourceDictionary
    {
        private readonly Dictionary<object, object> items = new Dictionary<object, object>();
        private readonly FrameworkElement owner;

        internal ResourceDictionary(FrameworkElement owner)
        {
            this.owner = owner;
        }

        // Throws ArgumentException for a key that is already present.
        public void Add(object key, object value)
        {
            items.Add(key, value);
            Storyboard storyboard = value as Storyboard;
            if (storyboard != null)
            {
                storyboard.scope = owner;
            }
        }

        public void Remove(object key)
        {
            items.Remove(key);
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;

        internal void OnStartup()
        {
            if (Startup != null)
            {
                Startup(this, new StartupEventArgs());
            }
        }

        // Reads "/ASSEMBLY;component/PATH", the XAML that the build step embedded under PATH,
        // into the component, which becomes the root of that XAML.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = Assembly.Load(new AssemblyName(parts[0]));
            using (Stream stream = assembly.GetManifestResourceStream(parts[1]))
            {
                XamlLoader.Load((FrameworkElement)component, XElement.Load(stream));
            }
            Plugin.Loaded((FrameworkElement)component);
        }
    }
}
