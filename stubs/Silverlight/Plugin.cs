// Stand-in: the host side of the Silverlight browser plug-in. It starts an Application, runs a
// virtual clock that moves storyboards and media on, and gives the pointer's input to the
// page's elements. Nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Silverlight.Hosting
{
    /// <summary>
    /// The clock and the application are global: one application runs at a time, and Start
    /// begins the clock anew. An exception that escapes a handler of the application stops it
    /// and comes out of the call that raised it, for the host to report.
    /// </summary>
    public static class Plugin
    {
        private static readonly TimeSpan Step = TimeSpan.FromMilliseconds(20);
        // RunUntilIdle gives up after this much time on the clock.
        private static readonly TimeSpan IdleLimit = TimeSpan.FromMinutes(10);

        internal static TimeSpan Now;
        internal static readonly List<Storyboard> storyboards = new List<Storyboard>();
        internal static readonly List<MediaElement> media = new List<MediaElement>();
        private static readonly List<string> ended = new List<string>();
        private static Dictionary<string, string> shown = new Dictionary<string, string>();

        // Raises the application's Startup, whose handler sets RootVisual.
        public static void Start(Application application)
        {
            Now = TimeSpan.Zero;
            storyboards.Clear();
            media.Clear();
            ended.Clear();
            application.OnStartup();
        }

        public static void Run(TimeSpan time)
        {
            TimeSpan end = Now + time;
            while (Now < end)
            {
                Tick(end - Now < Step ? end - Now : Step);
            }
        }

        // Runs the clock until no storyboard is active.
        public static void RunUntilIdle()
        {
            TimeSpan end = Now + IdleLimit;
            while (storyboards.Count > 0 && Now < end)
            {
                Tick(Step);
            }
        }

        private static void Tick(TimeSpan step)
        {
            Now += step;
            foreach (MediaElement element in media.ToArray())
            {
                if (element.Advance(step))
                {
                    ended.Add(element.Name + " MediaEnded");
                }
            }
            foreach (Storyboard storyboard in storyboards.ToArray())
            {
                storyboard.Tick(Now);
            }
        }

        public static UIElement Find(string name)
        {
            return ((FrameworkElement)Application.Current.RootVisual).FindName(name) as UIElement;
        }

        // The pointer moves over the element, then the left button is pressed and released.
        public static void Click(string name)
        {
            UIElement element = Find(name);
            if (element == null)
            {
                throw new ArgumentException("No element is named " + name + ".");
            }
            if (TakesInput(element))
            {
                element.OnMouseEnter();
            }
            if (TakesInput(element))
            {
                element.OnMouseLeftButtonDown();
            }
            if (TakesInput(element))
            {
                element.OnMouseLeftButtonUp();
            }
        }

        // A disabled control, or an element that is collapsed or inside a collapsed one, gets no
        // pointer input.
        private static bool TakesInput(UIElement element)
        {
            Control control = element as Control;
            if (control != null && !control.IsEnabled)
            {
                return false;
            }
            for (FrameworkElement up = (FrameworkElement)element; up != null; up = up.Parent as FrameworkElement)
            {
                if (up.Visibility == Visibility.Collapsed)
                {
                    return false;
                }
            }
            return true;
        }

        internal static void Loaded(FrameworkElement root)
        {
            shown = State(root);
        }

        /// <summary>
        /// What changed since the XAML was loaded, or since the last call: "NAME MediaEnded" for
        /// each sound that ended, then "NAME.PROPERTY = VALUE" for each value that differs.
        /// </summary>
        public static List<string> Changes()
        {
            List<string> lines = new List<string>(ended);
            ended.Clear();
            Dictionary<string, string> state = State((FrameworkElement)Application.Current.RootVisual);
            foreach (KeyValuePair<string, string> pair in state)
            {
                string before;
                if (!shown.TryGetValue(pair.Key, out before) || before != pair.Value)
                {
                    lines.Add(pair.Key + " = " + pair.Value);
                }
            }
            shown = state;
            return lines;
        }

        // Each named element's Visibility, each control's IsEnabled, each TranslateTransform's X
        // under its element's name, and each MediaElement's CurrentState and IsMuted.
        private static Dictionary<string, string> State(FrameworkElement root)
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in root.nameScope)
            {
                UIElement element = pair.Value as UIElement;
                if (element == null)
                {
                    continue;
                }
                state[pair.Key + ".Visibility"] = element.Visibility.ToString();
                Control control = element as Control;
                if (control != null)
                {
                    state[pair.Key + ".IsEnabled"] = control.IsEnabled.ToString();
                }
                TranslateTransform transform = element.RenderTransform as TranslateTransform;
                if (transform != null)
                {
                    state[pair.Key + ".X"] = transform.X.ToString(CultureInfo.InvariantCulture);
                }
                MediaElement sound = element as MediaElement;
                if (sound != null)
                {
                    state[pair.Key + ".CurrentState"] = sound.CurrentState.ToString();
                    state[pair.Key + ".IsMuted"] = sound.IsMuted.ToString();
                }
            }
            return state;
        }
    }
}
