// Stand-in: a plain replacement for the Silverlight runtime's controls, with only the members
// that the page and App call or that the XAML sets. Nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using NLayer;
using Silverlight.Hosting;

namespace System.Windows.Controls
{
    public abstract class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public abstract class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class Canvas : Panel
    {
    }

    public sealed class Image : FrameworkElement
    {
    }

    public sealed class TextBlock : FrameworkElement
    {
    }

    public enum ClickMode
    {
        Release,
        Press,
        Hover
    }

    /// <summary>
    /// In ClickMode Hover the pointer moving over the button raises Click, and the left button's
    /// press and release reach the MouseLeftButtonDown and MouseLeftButtonUp handlers. In the
    /// other modes the button handles the left button itself and raises Click on the press
    /// (Press) or the release (Release).
    /// </summary>
    public class Button : Control
    {
        public ClickMode ClickMode { get; set; }

        public event RoutedEventHandler Click;

        private void OnClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }

        internal override void OnMouseEnter()
        {
            if (ClickMode == ClickMode.Hover)
            {
                OnClick();
            }
        }

        internal override void OnMouseLeftButtonDown()
        {
            if (ClickMode == ClickMode.Hover)
            {
                base.OnMouseLeftButtonDown();
            }
            else if (ClickMode == ClickMode.Press)
            {
                OnClick();
            }
        }

        internal override void OnMouseLeftButtonUp()
        {
            if (ClickMode == ClickMode.Hover)
            {
                base.OnMouseLeftButtonUp();
            }
            else if (ClickMode == ClickMode.Release)
            {
                OnClick();
            }
        }
    }

    /// <summary>
    /// Plays on the host's clock: Position moves while Playing, and at the end it stays at the
    /// length, the state becomes Paused and MediaEnded is raised. A Source that is not found
    /// leaves the element Closed, and Play then does nothing.
    /// </summary>
    public sealed class MediaElement : FrameworkElement
    {
        private Uri source;
        private TimeSpan length;

        public MediaElement()
        {
            Plugin.media.Add(this);
        }

        public bool AutoPlay { get; set; } = true;
        public bool IsMuted { get; set; }
        public TimeSpan Position { get; set; }
        public MediaElementState CurrentState { get; private set; }

        public event RoutedEventHandler MediaEnded;

        // A relative Source is found beside the app's assembly. Opening it reads its length.
        public Uri Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                string path = Path.Combine(Path.GetDirectoryName(Application.Current.GetType().Assembly.Location), value.OriginalString);
                if (!File.Exists(path))
                {
                    CurrentState = MediaElementState.Closed;
                    return;
                }
                using (MpegFile file = new MpegFile(path))
                {
                    length = file.Duration;
                }
                Position = TimeSpan.Zero;
                CurrentState = MediaElementState.Stopped;
                if (AutoPlay)
                {
                    Play();
                }
            }
        }

        public void Play()
        {
            if (CurrentState != MediaElementState.Closed)
            {
                CurrentState = MediaElementState.Playing;
            }
        }

        public void Stop()
        {
            if (CurrentState != MediaElementState.Closed)
            {
                CurrentState = MediaElementState.Stopped;
                Position = TimeSpan.Zero;
            }
        }

        // Moves Position on by one step of the clock. Returns true when the media ended in it.
        internal bool Advance(TimeSpan step)
        {
            if (CurrentState != MediaElementState.Playing)
            {
                return false;
            }
            Position += step;
            if (Position < length)
            {
                return false;
            }
            Position = length;
            CurrentState = MediaElementState.Paused;
            if (MediaEnded != null)
            {
                MediaEnded(this, new RoutedEventArgs());
            }
            return true;
        }
    }
}

namespace System.Windows.Shapes
{
    public sealed class Rectangle : FrameworkElement
    {
    }
}

namespace System.Windows.Ink
{
    // The page names this namespace in a using directive and uses nothing from it.
    internal static class InkNamespace
    {
    }
}
