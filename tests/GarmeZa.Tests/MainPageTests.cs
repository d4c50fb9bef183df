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
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own App, clock reset
        /// and startup storyboards already finished.
        /// </summary>
        public MainPageTests()
        {
            Plugin.Start(new App());
            Plugin.RunUntilIdle();
        }

        /// <summary>
        /// These helpers cast without checks, so a name that belongs to another element type throws
        /// InvalidCastException. A missing name makes X throw NullReferenceException.
        /// </summary>
        private static Button Button(string name)
        {
            return (Button)Plugin.Find(name);
        }

        private static MediaElement Sound(string name)
        {
            return (MediaElement)Plugin.Find(name);
        }

        private static double X(string name)
        {
            return ((TranslateTransform)Plugin.Find(name).RenderTransform).X;
        }

        // Clicks each element in turn, then runs until the animations are done.
        private static void Press(params string[] names)
        {
            foreach (string name in names)
            {
                Plugin.Click(name);
            }
            Plugin.RunUntilIdle();
        }

        // From the title to the given page.
        private static void GoTo(int page)
        {
            // Page one is reached by the start button alone, so each further page takes one click
            // on next. For example, GoTo(19) is one start and 18 nexts.
            Press("startButton");
            for (int i = 1; i < page; i++)
            {
                Press("nextButton");
            }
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

        [Fact]
        public void StartTurnsTheSoundOnAndOpensPageOne()
        {
            // Click runs no clock time, so the asserts that follow see the state right after the
            // press, before any animation moves.
            Plugin.Click("startButton");
            Assert.Equal(MediaElementState.Playing, Sound("nar000").CurrentState);
            Assert.Equal(MediaElementState.Playing, Sound("bgm").CurrentState);
            foreach (string name in new[] { "bgm", "se_over", "se_press", "se_slide", "se_open", "nar000", "nar001", "nar019" })
            {
                Assert.False(Sound(name).IsMuted, name);
            }
            Assert.Equal(Visibility.Visible, Plugin.Find("sndfButton").Visibility);
            Assert.Equal(Visibility.Collapsed, Plugin.Find("sndtButton").Visibility);

            // Only after the opening animation finishes does the first page's narration play and
            // the navigation unlock.
            Plugin.RunUntilIdle();
            Assert.Equal(MediaElementState.Playing, Sound("nar001").CurrentState);
            Assert.True(Button("nextButton").IsEnabled);
            Assert.True(Button("titleButton").IsEnabled);
            Assert.False(Button("prevButton").IsEnabled);
        }

        [Fact]
        public void NextSlidesOnePageEvenWhenClickedTwice()
        {
            GoTo(1);
            // Both clicks arrive before any clock time passes, so the second one lands while the
            // first slide is still running. The result must still be page two, not page three.
            Press("nextButton", "nextButton");
            // The outgoing page ends at -655 while the incoming one rests at 0.
            Assert.Equal(-655, X("Page1"));
            Assert.Equal(0, X("Page2"));
            Assert.Equal(MediaElementState.Stopped, Sound("nar001").CurrentState);
            Assert.Equal(MediaElementState.Playing, Sound("nar002").CurrentState);
            Assert.Equal(MediaElementState.Stopped, Sound("nar003").CurrentState);
            // After the move, the page beyond the current one and its balloon are already visible,
            // ready for the next slide.
            Assert.Equal(Visibility.Visible, Plugin.Find("Page3").Visibility);
            Assert.Equal(Visibility.Visible, Plugin.Find("balloon3").Visibility);
            Assert.True(Button("prevButton").IsEnabled);
            Assert.True(Button("nextButton").IsEnabled);
        }

        [Fact]
        public void NextGoesOnToTheLastPage()
        {
            GoTo(19);
            Assert.Equal(MediaElementState.Playing, Sound("nar019").CurrentState);
            Assert.Equal(-655, X("Page18"));
            Assert.False(Button("nextButton").IsEnabled);
            Assert.True(Button("replayButton").IsEnabled);
        }

        [Fact]
        public void PrevSlidesThePageBack()
        {
            // GoTo(3) then one prev leaves page two current, so page four, two ahead, is hidden
            // again.
            GoTo(3);
            Press("prevButton");
            Assert.Equal(0, X("Page2"));
            Assert.Equal(MediaElementState.Playing, Sound("nar002").CurrentState);
            Assert.Equal(MediaElementState.Stopped, Sound("nar003").CurrentState);
            Assert.Equal(Visibility.Collapsed, Plugin.Find("Page4").Visibility);
            Assert.Equal(Visibility.Collapsed, Plugin.Find("balloon4").Visibility);
        }

        [Fact]
        public void TitleResetsTheBookAndStartBeginsAgainAtPageOne()
        {
            GoTo(5);
            Press("titleButton");
            Assert.Equal(MediaElementState.Stopped, Sound("nar005").CurrentState);
            Assert.True(Button("startButton").IsEnabled);
            Assert.False(Button("nextButton").IsEnabled);
            Assert.False(Button("prevButton").IsEnabled);
            for (int page = 1; page <= 19; page++)
            {
                Assert.Equal(0, X("Page" + page));
                // After a reset only the first two pages are visible, matching the state after a
                // fresh start.
                Assert.Equal(page <= 2 ? Visibility.Visible : Visibility.Collapsed, Plugin.Find("Page" + page).Visibility);
            }

            Press("startButton");
            Assert.Equal(MediaElementState.Playing, Sound("nar001").CurrentState);
        }

        [Fact]
        public void TitleCanBeReachedAgainAfterASecondStart()
        {
            // Repeats start and title, so a second pass through the title still resets every page
            // offset to 0.
            Press("startButton");
            Press("titleButton");
            Press("startButton");
            Press("nextButton");
            Press("titleButton");
            Assert.True(Button("startButton").IsEnabled);
            for (int page = 1; page <= 19; page++)
            {
                Assert.Equal(0, X("Page" + page));
            }
        }

        [Fact]
        public void ReplayGoesBackToPageOne()
        {
            GoTo(19);
            Press("replayButton");
            for (int page = 1; page <= 19; page++)
            {
                Assert.Equal(0, X("Page" + page));
                Assert.Equal(page <= 2 ? Visibility.Visible : Visibility.Collapsed, Plugin.Find("Page" + page).Visibility);
            }
            for (int balloon = 1; balloon <= 18; balloon++)
            {
                Assert.Equal(balloon <= 2 ? Visibility.Visible : Visibility.Collapsed, Plugin.Find("balloon" + balloon).Visibility);
            }
            Assert.Equal(MediaElementState.Playing, Sound("nar001").CurrentState);
            Assert.True(Button("nextButton").IsEnabled);
        }

        [Fact]
        public void SoundOffAndOnMuteEverySoundAndOffHoldsThroughALaterStart()
        {
            // The sound-off click comes before any clock time, that is, during page one's opening
            // animation.
            Press("startButton", "sndfButton");
            foreach (string name in new[] { "bgm", "se_over", "se_slide", "nar001", "nar019" })
            {
                Assert.True(Sound(name).IsMuted, name);
            }
            Assert.Equal(Visibility.Visible, Plugin.Find("sndtButton").Visibility);

            Press("sndtButton");
            Assert.False(Sound("bgm").IsMuted);
            Assert.False(Sound("nar001").IsMuted);
            Assert.Equal(Visibility.Visible, Plugin.Find("sndfButton").Visibility);

            // Sound is turned off before title and start. Start normally unmutes every sound, but
            // here the off setting must hold.
            Press("sndfButton");
            Press("titleButton");
            Press("startButton");
            Assert.Equal(MediaElementState.Playing, Sound("nar001").CurrentState);
            Assert.True(Sound("bgm").IsMuted);
            Assert.True(Sound("nar001").IsMuted);
        }

        [Fact]
        public void MusicLoops()
        {
            GoTo(1);
            // The music has played since the start click through the opening animation plus these
            // 3 seconds. Without a restart its Position would already be at least 3 s, so a
            // smaller Position means it began again after ending.
            Plugin.Run(TimeSpan.FromSeconds(3));
            Assert.Equal(MediaElementState.Playing, Sound("bgm").CurrentState);
            Assert.True(Sound("bgm").Position < TimeSpan.FromSeconds(3));
        }

        [Fact]
        public void ButtonsSoundOnlyWhenEnabled()
        {
            GoTo(1);
            Plugin.Run(TimeSpan.FromSeconds(3));
            // Prev is disabled on page one, so the plug-in delivers none of the click to it. The
            // button sounds stay Paused, which in this host means their last play ran to the end.
            Press("prevButton");
            Assert.Equal(MediaElementState.Paused, Sound("se_over").CurrentState);
            Assert.Equal(MediaElementState.Paused, Sound("se_press").CurrentState);

            // The sound-off button is enabled, so hovering and pressing it start both button
            // sounds playing again.
            Press("sndfButton");
            Assert.Equal(MediaElementState.Playing, Sound("se_over").CurrentState);
            Assert.Equal(MediaElementState.Playing, Sound("se_press").CurrentState);
        }
    }
}
