using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Silverlight.Hosting;
using Xunit;

// The clock and the application are global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarmeZa.Tests
{
    /// <summary>
    /// Each test starts App as the plug-in does and clicks as a user would.
    /// </summary>
    public class MainPageTests
    {
        public MainPageTests()
        {
            Plugin.Start(new App());
            Plugin.RunUntilIdle();
        }

        private static Button Button(string name)
        {
            return (Button)Plugin.Find(name);
        }

        private static MediaElement Sound(string name)
        {
            return (MediaElement)Plugin.Find(name);
        }

        [Fact]
        public void StartUpShowsTheBookWithNavigationLockedAndSoundsMuted()
        {
            Assert.Equal(Visibility.Collapsed, Plugin.Find("loadingSet").Visibility);
            Assert.Equal(Visibility.Visible, Plugin.Find("balloonSet").Visibility);
            Assert.Equal(Visibility.Visible, Plugin.Find("mainFrame").Visibility);
            foreach (string name in new[] { "nextButton", "prevButton", "titleButton", "replayButton" })
            {
                Assert.False(Button(name).IsEnabled, name);
            }
            foreach (string name in new[] { "se_over", "se_press", "se_slide", "se_open", "nar001", "nar010", "nar019" })
            {
                Assert.True(Sound(name).IsMuted, name);
            }
        }
    }
}
