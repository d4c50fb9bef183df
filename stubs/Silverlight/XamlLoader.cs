// Stand-in: the XAML reader behind the stand-in Application.LoadComponent. An element names its
// type, x:Name registers the object in the root's name scope (and keys it in resources),
// attributes set properties, a property element (UserControl.Resources, Canvas.RenderTransform)
// sets that property, and other children go to Panel.Children or UserControl.Content.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The root element of the XAML is the component passed in.
        internal static void Load(FrameworkElement root, XElement xaml)
        {
            root.nameScope = new Dictionary<string, object>();
            Fill(root, root, xaml);
        }

        private static object Create(FrameworkElement root, XElement xaml)
        {
            // Types are matched only by the element's local name in the controls' assembly, so the
            // XAML namespace is ignored. An unknown tag makes First throw
            // InvalidOperationException here, where Silverlight's parser throws a
            // XamlParseException.
            Type type = typeof(UIElement).Assembly.GetTypes().First(t => t.IsPublic && !t.IsAbstract && t.Name == xaml.Name.LocalName);
            object element = Activator.CreateInstance(type);
            Fill(root, element, xaml);
            return element;
        }

        private static void Fill(FrameworkElement root, object element, XElement xaml)
        {
            foreach (XAttribute attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                {
                    root.nameScope.Add(attribute.Value, element);
                    FrameworkElement named = element as FrameworkElement;
                    if (named != null)
                    {
                        named.Name = attribute.Value;
                    }
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    Set(element, attribute.Name.LocalName, attribute.Value);
                }
            }
            foreach (XElement child in xaml.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    PropertyInfo property = element.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    foreach (XElement item in child.Elements())
                    {
                        ResourceDictionary resources = property.GetValue(element) as ResourceDictionary;
                        if (resources != null)
                        {
                            resources.Add((string)item.Attribute(X + "Key") ?? (string)item.Attribute(X + "Name"), Create(root, item));
                        }
                        else
                        {
                            property.SetValue(element, Create(root, item));
                        }
                    }
                }
                else
                {
                    FrameworkElement content = (FrameworkElement)Create(root, child);
                    content.Parent = (DependencyObject)element;
                    Panel panel = element as Panel;
                    if (panel != null)
                    {
                        panel.Children.Add(content);
                    }
                    else
                    {
                        ((UserControl)element).Content = content;
                    }
                }
            }
        }

        // Converts the attribute's text to an enum, bool, double or Uri, by the property's type.
        private static void Set(object element, string name, string text)
        {
            PropertyInfo property = element.GetType().GetProperty(name);
            Type type = property.PropertyType;
            object value;
            if (type.IsEnum)
            {
                value = Enum.Parse(type, text);
            }
            else if (type == typeof(Uri))
            {
                value = new Uri(text, UriKind.RelativeOrAbsolute);
            }
            else
            {
                // Only IConvertible types get converted here. Silverlight's parser also applies
                // type converters to text such as a Duration or a PropertyPath, and this stub does
                // not.
                value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            property.SetValue(element, value);
        }
    }
}
