// Stand-in: a plain replacement for the Silverlight runtime's input, media and animation types,
// with only the members that the page calls or that the XAML sets. Storyboards run on the
// host's clock (Silverlight.Hosting.Plugin).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using Silverlight.Hosting;

namespace System.Windows.Input
{
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public sealed class MouseButtonEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media
{
    public enum MediaElementState
    {
        Closed,
        Playing,
        Paused,
        Stopped
    }

    public abstract class Transform : DependencyObject
    {
    }

    public sealed class TranslateTransform : Transform
    {
        public double X { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public interface IEasingFunction
    {
        double Ease(double normalizedTime);
    }

    // Eases out, its default mode: fast at first, slowing to the end.
    public sealed class QuarticEase : IEasingFunction
    {
        public double Ease(double normalizedTime)
        {
            double rest = 1 - normalizedTime;
            return 1 - rest * rest * rest * rest;
        }
    }

    public abstract class Timeline : DependencyObject
    {
        public Duration Duration { get; set; }
    }

    /// <summary>
    /// Runs from the target's current value to To over its Duration and holds To once done.
    /// The target is found by Storyboard.TargetNameProperty, and its property by a path of
    /// "(Type.Property)" steps, such as "(UIElement.RenderTransform).(TranslateTransform.X)".
    /// </summary>
    public sealed class DoubleAnimation : Timeline
    {
        private object target;
        private PropertyInfo property;
        private double from;

        public double? To { get; set; }
        public IEasingFunction EasingFunction { get; set; }

        internal void Start(FrameworkElement scope)
        {
            string name = (string)GetValue(Storyboard.TargetNameProperty);
            target = scope == null ? null : scope.FindName(name);
            if (target == null)
            {
                throw new InvalidOperationException("Cannot resolve TargetName " + name + ".");
            }
            MatchCollection steps = Regex.Matches(((PropertyPath)GetValue(Storyboard.TargetPropertyProperty)).Path, @"\(\w+\.(\w+)\)");
            for (int i = 0; i < steps.Count; i++)
            {
                if (i > 0)
                {
                    target = property.GetValue(target);
                }
                property = target.GetType().GetProperty(steps[i].Groups[1].Value);
            }
            from = (double)property.GetValue(target);
        }

        internal void Apply(double progress)
        {
            double eased = EasingFunction == null ? progress : EasingFunction.Ease(progress);
            property.SetValue(target, from + ((To ?? from) - from) * eased);
        }

        internal void Restore()
        {
            property.SetValue(target, from);
        }
    }

    /// <summary>
    /// Begin starts the storyboard on the host's clock and never completes it inside Begin.
    /// Completed is raised once its longest child's duration has passed (an empty storyboard
    /// completes at the next tick), and the values are then held until Stop puts back the ones
    /// that the children started from.
    /// </summary>
    public sealed class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = new DependencyProperty();
        public static readonly DependencyProperty TargetPropertyProperty = new DependencyProperty();

        // The element whose Resources hold the storyboard; names are looked up from it.
        internal FrameworkElement scope;
        private bool begun;
        private TimeSpan beginTime;
        private TimeSpan length;

        public List<Timeline> Children { get; } = new List<Timeline>();

        public event EventHandler Completed;

        public void Begin()
        {
            Stop();
            length = TimeSpan.Zero;
            foreach (DoubleAnimation animation in Children)
            {
                animation.Start(scope);
                if (animation.Duration.TimeSpan > length)
                {
                    length = animation.Duration.TimeSpan;
                }
            }
            begun = true;
            beginTime = Plugin.Now;
            Plugin.storyboards.Add(this);
        }

        public void Stop()
        {
            if (begun)
            {
                foreach (DoubleAnimation animation in Children)
                {
                    animation.Restore();
                }
            }
            begun = false;
            Plugin.storyboards.Remove(this);
        }

        // One tick of the clock: moves each child on, and completes the storyboard once its
        // length has passed.
        internal void Tick(TimeSpan now)
        {
            TimeSpan elapsed = now - beginTime;
            if (!Plugin.storyboards.Contains(this) || elapsed <= TimeSpan.Zero)
            {
                return;
            }
            foreach (DoubleAnimation animation in Children)
            {
                TimeSpan duration = animation.Duration.TimeSpan;
                animation.Apply(elapsed >= duration ? 1 : elapsed.TotalSeconds / duration.TotalSeconds);
            }
            if (elapsed >= length)
            {
                Plugin.storyboards.Remove(this);
                if (Completed != null)
                {
                    Completed(this, EventArgs.Empty);
                }
            }
        }
    }
}
