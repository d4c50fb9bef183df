/*
 * Runs a 19-page animated picture book with a title screen, pages that slide off to the left one
 * at a time, a balloon and a narration clip for each page, looping background music and a sound
 * toggle. The field num holds the current page, and the Next, Prev, Start, Title and Replay
 * handlers all read or change it. Next and Prev first fade out the current balloon, then start a
 * slide and update num. The slide's Completed handler starts the new page's storyboard and
 * balloon. When the balloon has faded in, its Completed handler plays that page's narration, and
 * when the page storyboard ends, its Completed handler turns the buttons back on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GarmeZa
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Current page, from 1 to 19. Next and Prev change it before their slide storyboard ends,
        /// so the slide and balloon Completed handlers see the page being arrived at. Start, Title
        /// and Replay set it back to 1.
        /// </summary>
        uint num = 1;
        /// <summary>
        /// Last page number. Next clamps num to it, pageAnimation_Completed turns Next off and Prev
        /// on once num reaches it, and replaySlide hooks its completion only to the slide for this
        /// page.
        /// </summary>
        uint maxNum = 19;
        /// <summary>
        /// Stays 0 until Start is first pressed, then becomes 1. Start plays the BGM and unmutes
        /// every clip only while this is 0, so later returns to the title keep whatever mute state
        /// the sound buttons set.
        /// </summary>
        uint attNum = 0;

        public MainPage()
        {
            InitializeComponent();

            //ローディング画面の処理
            loadingFadeOut.Stop();
            // Stop before Begin makes the loading fade run from its first frame. Begin returns at
            // once, so attaching the Completed handler after it still catches the end of the fade.
            loadingFadeOut.Begin();
            logoFadeIn.Begin();
            loadingFadeOut.Completed += new EventHandler(loadingFadeOut_Completed);

            // Navigation starts off. Outside this constructor, Next and Prev are turned on by
            // pageAnimation_Completed, and Next is also turned on by replaySlide_Completed, so
            // nothing can be pressed before a page has finished animating.
            nextButton.IsEnabled = false;
            prevButton.IsEnabled = false;
            titleButton.IsEnabled = false;
            replayButton.IsEnabled = false;

            //効果音をミュート
            se_over.IsMuted = true;
            se_press.IsMuted = true;
            se_slide.IsMuted = true;
            se_open.IsMuted = true;
            // The 19 page narrations are muted together with the effects. bgm and nar000 get no
            // mute setting here; Start's first-press block is the first code that sets it for
            // them.
            nar001.IsMuted = true;
            nar002.IsMuted = true;
            nar003.IsMuted = true;
            nar004.IsMuted = true;
            nar005.IsMuted = true;
            nar006.IsMuted = true;
            nar007.IsMuted = true;
            nar008.IsMuted = true;
            nar009.IsMuted = true;
            nar010.IsMuted = true;
            nar011.IsMuted = true;
            nar012.IsMuted = true;
            nar013.IsMuted = true;
            nar014.IsMuted = true;
            nar015.IsMuted = true;
            nar016.IsMuted = true;
            nar017.IsMuted = true;
            nar018.IsMuted = true;
            nar019.IsMuted = true;
        }

        /// <summary>
        /// Runs when the loading fade ends and only then connects the input and completion
        /// handlers. loadingFadeOut is begun only in the constructor, so each += here runs once and
        /// no handler is attached twice.
        /// </summary>
        private void loadingFadeOut_Completed(object sender, EventArgs e)
        {
            //読み込みが完了したらローディングキャンパスを隠す
            loadingSet.Visibility = Visibility.Collapsed;
            //各コントロールのイベントハンドラを設定
            //ボタンにエフェクト設定
            nextButton.Click += new RoutedEventHandler(buttonover);
            // Click on any of the seven buttons plays se_over through buttonover. The navigation
            // itself is carried by the MouseLeftButtonUp handlers below.
            prevButton.Click += new RoutedEventHandler(buttonover);
            titleButton.Click += new RoutedEventHandler(buttonover);
            startButton.Click += new RoutedEventHandler(buttonover);
            sndfButton.Click += new RoutedEventHandler(buttonover);
            sndtButton.Click += new RoutedEventHandler(buttonover);
            replayButton.Click += new RoutedEventHandler(buttonover);
            //BGMが終了したとき
            this.bgm.MediaEnded += new RoutedEventHandler(bgmEnded);
            //タイトルに戻ったとき
            titleSceneFadeIn.Completed += new EventHandler(titleSceneFadeIn_Completed);
            // These handlers drive the title round trip: titleSceneFadeOut leads into page 1,
            // titleSceneFadeIn resets every page for the next start, and logoFadeOut brings the
            // logo back.
            titleSceneFadeOut.Completed += new EventHandler(titleSceneFadeOut_Completed);
            logoFadeOut.Completed += new EventHandler(logoFadeOut_Completed);
            // Both balloon fade-in slots share one handler. It picks the narration from num, not
            // from the sender, so it does not matter which slot finished.
            balloon1fadein.Completed += new EventHandler(balloonfadein_Completed);
            balloon2fadein.Completed += new EventHandler(balloonfadein_Completed);

            // The balloons and the main frame appear only once loading has finished.
            balloonSet.Visibility = Visibility.Visible;
            mainFrame.Visibility = Visibility.Visible;
            nextButton.MouseLeftButtonUp += new MouseButtonEventHandler(nextbutton_leftup);
            prevButton.MouseLeftButtonUp += new MouseButtonEventHandler(prevbutton_leftup);
            titleButton.MouseLeftButtonUp += new MouseButtonEventHandler(titlebutton_leftup);
            startButton.MouseLeftButtonUp += new MouseButtonEventHandler(startbutton_leftup);
            // The sound toggle is two buttons shown one at a time: sndf mutes everything and swaps
            // itself for sndt, and sndt unmutes everything and swaps back.
            sndfButton.MouseLeftButtonUp += new MouseButtonEventHandler(sndfbutton_leftup);
            sndtButton.MouseLeftButtonUp += new MouseButtonEventHandler(sndtbutton_leftup);
            replayButton.MouseLeftButtonUp += new MouseButtonEventHandler(replaybutton_leftup);

            //ボタンダウンのイベントにエフェクト設定
            nextButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
            prevButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
            titleButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
            startButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
            sndfButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
            sndtButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
            replayButton.MouseLeftButtonDown += new MouseButtonEventHandler(buttondown);
        }

        //ボタンダウンのイベント
        private void buttondown(object sender, MouseButtonEventArgs e)
        {
            // Stop rewinds se_press to its start, so Play sounds it from the beginning on every
            // press, even after an earlier press has played it to the end.
            se_press.Stop();
            se_press.Play();
        }

        //ボタンオーバーのイベント
        private void buttonover(object sender, RoutedEventArgs e)
        {
            // Uses the same Stop-then-Play rewind as buttondown. It is attached to Click, so it
            // sounds once for each completed click on any of the seven buttons.
            se_over.Stop();
            se_over.Play();
        }

        //タイトルフェードアウト終了
        void titleSceneFadeOut_Completed(object sender, EventArgs e)
        {
            //スライドを開始
            pageAnimationStart(page1Animation);
            // Page 1 uses balloon slot 1. When that fade-in ends, balloonfadein_Completed plays
            // nar001, because Start set num to 1 before titleSceneFadeOut began. startButton stays
            // off until titleSceneFadeIn_Completed turns it back on.
            balloonFadeIn(1);
            //スタートボタンは一旦使えなくする
            startButton.IsEnabled = false;
        }

        //BGM終了時
        void bgmEnded(object sender, RoutedEventArgs e)
        {
            // Rewinding and playing again on MediaEnded loops the BGM. The sound buttons only mute
            // it, so it keeps running silently and is heard again from wherever it has reached.
            bgm.Position = TimeSpan.Zero;
            bgm.Play();
        }

        /// <summary>
        /// Starts one of two fade-in storyboards, chosen by slot number. Each page is tied to slot
        /// 1 or 2, and the same mapping is repeated in the Next, Prev and Title switches and in
        /// both slide-completion switches, so changing one page means changing all five. Example:
        /// page 4 uses slot 2, so nextSlideSb_Completed calls balloonFadeIn(2) and leaving page 4
        /// calls balloonFadeOut(2). Any value other than 1 or 2 does nothing.
        /// </summary>
        private void balloonFadeIn(uint bnum)
        {
            if (bnum == 1)
            {
                balloon1fadein.Begin();
            }
            else if (bnum == 2)
            {
                balloon2fadein.Begin();
            }
        }

        //バルーンフェードアウト
        private void balloonFadeOut(uint bnum)
        {
            // Counterpart of balloonFadeIn, using the same two slots. It is separate from the
            // per-page balloonNFadeout storyboards, which callers begin alongside it.
            if (bnum == 1)
            {
                balloon1fadeout.Begin();
            }
            else if (bnum == 2)
            {
                balloon2fadeout.Begin();
            }
        }

        //バルーン挿入終了後
        private void balloonfadein_Completed(object sender, EventArgs e)
        {
            // Picks the narration by the value num has when the fade-in ends. num is updated
            // before the slide starts, so this is the page just arrived at. Page 19 has no case
            // because it gets no balloon fade-in; nextSlideSb_Completed plays nar019 directly. A
            // num outside 1 to 18 plays nothing.
            switch (num)
            {
                case 1: nar001.Play(); break;
                case 2: nar002.Play(); break;
                case 3: nar003.Play(); break;
                case 4: nar004.Play(); break;
                case 5: nar005.Play(); break;
                case 6: nar006.Play(); break;
                case 7: nar007.Play(); break;
                case 8: nar008.Play(); break;
                case 9: nar009.Play(); break;
                case 10: nar010.Play(); break;
                case 11: nar011.Play(); break;
                case 12: nar012.Play(); break;
                case 13: nar013.Play(); break;
                case 14: nar014.Play(); break;
                case 15: nar015.Play(); break;
                case 16: nar016.Play(); break;
                case 17: nar017.Play(); break;
                case 18: nar018.Play(); break;
            }
        }

        //次のスライドへ
        private void NextSlide(string elementName)
        {
            //SE
            se_slide.Stop();
            se_slide.Play();

            //アニメーション
            DoubleAnimation nextSlideAnimation = new DoubleAnimation();
            // Builds a new storyboard on each call. It holds one DoubleAnimation that moves the
            // named page's TranslateTransform.X to -655, carrying the page off to the left.
            nextSlideAnimation.SetValue(Storyboard.TargetNameProperty, elementName);
            //画面外に画像を出す
            nextSlideAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            // The slide out takes 0.9 s, against 0.8 s for Prev's slide in. The -655 end value is
            // the position that Prev, Title and Replay later bring pages back from.
            nextSlideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.9));
            nextSlideAnimation.EasingFunction = new QuarticEase();
            nextSlideAnimation.To = -655;
            Storyboard nextSlideSb = new Storyboard();
            nextSlideSb.Children.Add(nextSlideAnimation);
            // The key uses num before Next increments it, and nextSlideSb_Completed removes it as
            // num - 1 after the increment, so num must change by exactly one between the two.
            // Example: leaving page 5 adds SlideOut5, num becomes 6, and the completion removes
            // "SlideOut" + 5. Adding a key that is already present throws, so only one slide may
            // be in progress at a time, which the disabled buttons ensure.
            this.LayoutRoot.Resources.Add("SlideOut" + num, nextSlideSb);
            nextSlideSb.Begin();
            // Begin returns at once, so attaching Completed after it still catches the end. Each
            // call makes a new storyboard, so each one carries this handler once.
            nextSlideSb.Completed += new EventHandler(nextSlideSb_Completed);
        }

        //前のスライドへ
        private void PrevSlide(string elementName)
        {
            //SE
            se_slide.Stop();
            se_slide.Play();

            //アニメーション
            DoubleAnimation prevSlideAnimation = new DoubleAnimation();
            // Mirrors NextSlide but animates X back to 0, returning the previous page, which Next
            // left at -655, to its resting position.
            prevSlideAnimation.SetValue(Storyboard.TargetNameProperty, elementName);
            prevSlideAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            prevSlideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.8));
            prevSlideAnimation.EasingFunction = new QuarticEase();
            prevSlideAnimation.To = 0;
            Storyboard prevSlideSb = new Storyboard();
            prevSlideSb.Children.Add(prevSlideAnimation);
            // Prev decrements num before calling this, so the key names the page arriving, and
            // prevSlideSb_Completed removes it with the same num. Example: going back from page 6,
            // num becomes 5, and SlideIn5 is added here and removed there.
            this.LayoutRoot.Resources.Add("SlideIn" + num, prevSlideSb);
            prevSlideSb.Begin();
            prevSlideSb.Completed += new EventHandler(prevSlideSb_Completed);
        }

        //next終了後処理
        private void nextSlideSb_Completed(object sender, EventArgs e)
        {
            //終わったStoryboradは捨てる
            this.LayoutRoot.Resources.Remove("SlideOut" + (num - 1));

            // num already names the page just reached, k. Cases 3 to 17 all follow one pattern:
            // start the page k storyboard and its balloon slot, stop the page k-1 storyboard,
            // collapse Page and balloon k-2, and show Page and balloon k+1. Only pages k-1 (now
            // off to the left), k and k+1 then remain visible. Example: arriving at page 7
            // collapses Page5 and balloon5 and shows Page8 and balloon8. A num outside 2 to 19
            // does nothing.
            switch (num)
            {
                // Arriving at page 2 leaves no page 0 to collapse, so this case only shows Page3
                // and balloon3.
                case 2: //2ページ目で処理
                    pageAnimationStart(page2Animation); //アニメーション開始
                    balloonFadeIn(1);
                    //ページ1のアニメーションを止める
                    page1Animation.Stop();
                    //ページ3を表示する
                    Page3.Visibility = Visibility.Visible;
                    //バルーン3を表示する
                    balloon3.Visibility = Visibility.Visible;
                    break;
                case 3:
                    pageAnimationStart(page3Animation);
                    balloonFadeIn(1);
                    page2Animation.Stop();
                    Page1.Visibility = Visibility.Collapsed;
                    Page4.Visibility = Visibility.Visible;
                    balloon1.Visibility = Visibility.Collapsed;
                    balloon4.Visibility = Visibility.Visible;
                    break;
                case 4:
                    pageAnimationStart(page4Animation);
                    balloonFadeIn(2);
                    page3Animation.Stop();
                    Page2.Visibility = Visibility.Collapsed;
                    Page5.Visibility = Visibility.Visible;
                    balloon2.Visibility = Visibility.Collapsed;
                    balloon5.Visibility = Visibility.Visible;
                    break;
                case 5:
                    pageAnimationStart(page5Animation);
                    balloonFadeIn(1);
                    page4Animation.Stop();
                    Page3.Visibility = Visibility.Collapsed;
                    Page6.Visibility = Visibility.Visible;
                    balloon3.Visibility = Visibility.Collapsed;
                    balloon6.Visibility = Visibility.Visible;
                    break;
                case 6:
                    pageAnimationStart(page6Animation);
                    balloonFadeIn(2);
                    page5Animation.Stop();
                    Page4.Visibility = Visibility.Collapsed;
                    Page7.Visibility = Visibility.Visible;
                    balloon4.Visibility = Visibility.Collapsed;
                    balloon7.Visibility = Visibility.Visible; break;
                case 7:
                    pageAnimationStart(page7Animation);
                    balloonFadeIn(1);
                    page6Animation.Stop();
                    Page5.Visibility = Visibility.Collapsed;
                    Page8.Visibility = Visibility.Visible;
                    balloon5.Visibility = Visibility.Collapsed;
                    balloon8.Visibility = Visibility.Visible; break;
                case 8:
                    pageAnimationStart(page8Animation);
                    balloonFadeIn(2);
                    page7Animation.Stop();
                    Page6.Visibility = Visibility.Collapsed;
                    Page9.Visibility = Visibility.Visible;
                    balloon6.Visibility = Visibility.Collapsed;
                    balloon9.Visibility = Visibility.Visible; break;
                case 9:
                    pageAnimationStart(page9Animation);
                    balloonFadeIn(1);
                    page8Animation.Stop();
                    Page7.Visibility = Visibility.Collapsed;
                    Page10.Visibility = Visibility.Visible;
                    balloon7.Visibility = Visibility.Collapsed;
                    balloon10.Visibility = Visibility.Visible; break;
                case 10:
                    pageAnimationStart(page10Animation);
                    balloonFadeIn(2);
                    page9Animation.Stop();
                    Page8.Visibility = Visibility.Collapsed;
                    Page11.Visibility = Visibility.Visible;
                    balloon8.Visibility = Visibility.Collapsed;
                    balloon11.Visibility = Visibility.Visible; break;
                case 11:
                    pageAnimationStart(page11Animation);
                    balloonFadeIn(1);
                    page10Animation.Stop();
                    Page9.Visibility = Visibility.Collapsed;
                    Page12.Visibility = Visibility.Visible;
                    balloon9.Visibility = Visibility.Collapsed;
                    balloon12.Visibility = Visibility.Visible;
                    break;
                case 12:
                    pageAnimationStart(page12Animation);
                    balloonFadeIn(2);
                    page11Animation.Stop();
                    Page10.Visibility = Visibility.Collapsed;
                    Page13.Visibility = Visibility.Visible;
                    balloon10.Visibility = Visibility.Collapsed;
                    balloon13.Visibility = Visibility.Visible; break;
                case 13:
                    pageAnimationStart(page13Animation);
                    balloonFadeIn(2);
                    page12Animation.Stop();
                    Page11.Visibility = Visibility.Collapsed;
                    Page14.Visibility = Visibility.Visible;
                    balloon11.Visibility = Visibility.Collapsed;
                    balloon14.Visibility = Visibility.Visible; break;
                case 14:
                    pageAnimationStart(page14Animation);
                    balloonFadeIn(1);
                    page13Animation.Stop();
                    Page12.Visibility = Visibility.Collapsed;
                    Page15.Visibility = Visibility.Visible;
                    balloon12.Visibility = Visibility.Collapsed;
                    balloon15.Visibility = Visibility.Visible; break;
                case 15:
                    pageAnimationStart(page15Animation);
                    balloonFadeIn(2);
                    page14Animation.Stop();
                    Page13.Visibility = Visibility.Collapsed;
                    Page16.Visibility = Visibility.Visible;
                    balloon13.Visibility = Visibility.Collapsed;
                    balloon16.Visibility = Visibility.Visible; break;
                case 16:
                    pageAnimationStart(page16Animation);
                    balloonFadeIn(1);
                    page15Animation.Stop();
                    Page14.Visibility = Visibility.Collapsed;
                    Page17.Visibility = Visibility.Visible;
                    balloon14.Visibility = Visibility.Collapsed;
                    balloon17.Visibility = Visibility.Visible; break;
                case 17:
                    pageAnimationStart(page17Animation);
                    balloonFadeIn(1);
                    page16Animation.Stop();
                    Page15.Visibility = Visibility.Collapsed;
                    Page18.Visibility = Visibility.Visible;
                    balloon15.Visibility = Visibility.Collapsed;
                    balloon18.Visibility = Visibility.Visible; break;
                // There is no balloon numbered after 18, so this case shows Page19 and hides
                // balloon16, but shows no new balloon.
                case 18:
                    pageAnimationStart(page18Animation);
                    balloonFadeIn(2);
                    page17Animation.Stop();
                    Page16.Visibility = Visibility.Collapsed;
                    Page19.Visibility = Visibility.Visible;
                    balloon16.Visibility = Visibility.Collapsed;
                    break;
                // The last page plays nar019 directly instead of fading in a balloon, so
                // balloonfadein_Completed needs no case for page 19. Page1 and balloon1 are shown
                // again, but Page1 still sits at -655 from its slide out until Replay or the title
                // reset moves it back to 0.
                case 19:
                    pageAnimationStart(page19Animation);
                    nar019.Play();
                    page18Animation.Stop();
                    Page17.Visibility = Visibility.Collapsed;
                    Page1.Visibility = Visibility.Visible;
                    balloon17.Visibility = Visibility.Collapsed;
                    balloon1.Visibility = Visibility.Visible;
                    break;
            }
        }

        //prev終了後処理
        private void prevSlideSb_Completed(object sender, EventArgs e)
        {
            //終わったStoryboradは捨てる
            this.LayoutRoot.Resources.Remove("SlideIn" + num);

            // Stopping the fade-out storyboards of this page's balloon and the next one's shows both
            // again, as they were before this page was left.
            switch (num)
            {
                // num names the page returned to, k. Cases 2 to 16 all restart the page k
                // storyboard and its balloon slot, stop the page k+1 storyboard, collapse Page and
                // balloon k+2, and show Page and balloon k-1, restoring the three-page window that
                // Next built. Example: going back to page 9 collapses Page11 and balloon11 and
                // shows Page8 and balloon8. Page 1 has no page 0, so its case only collapses Page3
                // and balloon3.
                case 1:
                    pageAnimationStart(page1Animation);
                    balloonFadeIn(1);
                    page2Animation.Stop();
                    balloon1Fadeout.Stop();
                    balloon2Fadeout.Stop();
                    Page3.Visibility = Visibility.Collapsed;
                    balloon3.Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    pageAnimationStart(page2Animation);
                    balloonFadeIn(1);
                    page3Animation.Stop();
                    balloon2Fadeout.Stop();
                    balloon3Fadeout.Stop();
                    Page4.Visibility = Visibility.Collapsed;
                    Page1.Visibility = Visibility.Visible;
                    balloon4.Visibility = Visibility.Collapsed;
                    balloon1.Visibility = Visibility.Visible;
                    break;
                case 3:
                    pageAnimationStart(page3Animation);
                    balloonFadeIn(1);
                    page4Animation.Stop();
                    balloon3Fadeout.Stop();
                    balloon4Fadeout.Stop();
                    Page5.Visibility = Visibility.Collapsed;
                    Page2.Visibility = Visibility.Visible;
                    balloon5.Visibility = Visibility.Collapsed;
                    balloon2.Visibility = Visibility.Visible;
                    break;
                case 4:
                    pageAnimationStart(page4Animation);
                    balloonFadeIn(2);
                    page5Animation.Stop();
                    balloon4Fadeout.Stop();
                    balloon5Fadeout.Stop();
                    Page6.Visibility = Visibility.Collapsed;
                    Page3.Visibility = Visibility.Visible;
                    balloon6.Visibility = Visibility.Collapsed;
                    balloon3.Visibility = Visibility.Visible;
                    break;
                case 5:
                    pageAnimationStart(page5Animation);
                    balloonFadeIn(1);
                    page6Animation.Stop();
                    balloon5Fadeout.Stop();
                    balloon6Fadeout.Stop();
                    Page7.Visibility = Visibility.Collapsed;
                    Page4.Visibility = Visibility.Visible;
                    balloon7.Visibility = Visibility.Collapsed;
                    balloon4.Visibility = Visibility.Visible;
                    break;
                case 6:
                    pageAnimationStart(page6Animation);
                    balloonFadeIn(2);
                    page7Animation.Stop();
                    balloon6Fadeout.Stop();
                    balloon7Fadeout.Stop();
                    Page8.Visibility = Visibility.Collapsed;
                    Page5.Visibility = Visibility.Visible;
                    balloon8.Visibility = Visibility.Collapsed;
                    balloon5.Visibility = Visibility.Visible;
                    break;
                case 7:
                    pageAnimationStart(page7Animation);
                    balloonFadeIn(1);
                    page8Animation.Stop();
                    balloon7Fadeout.Stop();
                    balloon8Fadeout.Stop();
                    Page9.Visibility = Visibility.Collapsed;
                    Page6.Visibility = Visibility.Visible;
                    balloon9.Visibility = Visibility.Collapsed;
                    balloon6.Visibility = Visibility.Visible;
                    break;
                case 8:
                    pageAnimationStart(page8Animation);
                    balloonFadeIn(2);
                    page9Animation.Stop();
                    balloon8Fadeout.Stop();
                    balloon9Fadeout.Stop();
                    Page10.Visibility = Visibility.Collapsed;
                    Page7.Visibility = Visibility.Visible;
                    balloon10.Visibility = Visibility.Collapsed;
                    balloon7.Visibility = Visibility.Visible;
                    break;
                case 9:
                    pageAnimationStart(page9Animation);
                    balloonFadeIn(1);
                    page10Animation.Stop();
                    balloon9Fadeout.Stop();
                    balloon10Fadeout.Stop();
                    Page11.Visibility = Visibility.Collapsed;
                    Page8.Visibility = Visibility.Visible;
                    balloon11.Visibility = Visibility.Collapsed;
                    balloon8.Visibility = Visibility.Visible;
                    break;
                case 10:
                    pageAnimationStart(page10Animation);
                    balloonFadeIn(2);
                    page11Animation.Stop();
                    balloon10Fadeout.Stop();
                    balloon11Fadeout.Stop();
                    Page12.Visibility = Visibility.Collapsed;
                    Page9.Visibility = Visibility.Visible;
                    balloon12.Visibility = Visibility.Collapsed;
                    balloon9.Visibility = Visibility.Visible;
                    break;
                case 11:
                    pageAnimationStart(page11Animation);
                    balloonFadeIn(1);
                    page12Animation.Stop();
                    balloon11Fadeout.Stop();
                    balloon12Fadeout.Stop();
                    Page13.Visibility = Visibility.Collapsed;
                    Page10.Visibility = Visibility.Visible;
                    balloon13.Visibility = Visibility.Collapsed;
                    balloon10.Visibility = Visibility.Visible;
                    break;
                case 12:
                    pageAnimationStart(page12Animation);
                    balloonFadeIn(2);
                    page13Animation.Stop();
                    balloon12Fadeout.Stop();
                    balloon13Fadeout.Stop();
                    Page14.Visibility = Visibility.Collapsed;
                    Page11.Visibility = Visibility.Visible;
                    balloon14.Visibility = Visibility.Collapsed;
                    balloon11.Visibility = Visibility.Visible;
                    break;
                case 13:
                    pageAnimationStart(page13Animation);
                    balloonFadeIn(2);
                    page14Animation.Stop();
                    balloon13Fadeout.Stop();
                    balloon14Fadeout.Stop();
                    Page15.Visibility = Visibility.Collapsed;
                    Page12.Visibility = Visibility.Visible;
                    balloon15.Visibility = Visibility.Collapsed;
                    balloon12.Visibility = Visibility.Visible;
                    break;
                case 14:
                    pageAnimationStart(page14Animation);
                    balloonFadeIn(1);
                    page15Animation.Stop();
                    balloon14Fadeout.Stop();
                    balloon15Fadeout.Stop();
                    Page16.Visibility = Visibility.Collapsed;
                    Page13.Visibility = Visibility.Visible;
                    balloon16.Visibility = Visibility.Collapsed;
                    balloon13.Visibility = Visibility.Visible;
                    break;
                case 15:
                    pageAnimationStart(page15Animation);
                    balloonFadeIn(2);
                    page16Animation.Stop();
                    balloon15Fadeout.Stop();
                    balloon16Fadeout.Stop();
                    Page17.Visibility = Visibility.Collapsed;
                    Page14.Visibility = Visibility.Visible;
                    balloon17.Visibility = Visibility.Collapsed;
                    balloon14.Visibility = Visibility.Visible;
                    break;
                case 16:
                    pageAnimationStart(page16Animation);
                    balloonFadeIn(1);
                    page17Animation.Stop();
                    balloon16Fadeout.Stop();
                    balloon17Fadeout.Stop();
                    Page18.Visibility = Visibility.Collapsed;
                    Page15.Visibility = Visibility.Visible;
                    balloon18.Visibility = Visibility.Collapsed;
                    balloon15.Visibility = Visibility.Visible;
                    break;
                // Page 19 has no balloon, so this case collapses Page19 but hides no further
                // balloon.
                case 17:
                    pageAnimationStart(page17Animation);
                    balloonFadeIn(1);
                    page18Animation.Stop();
                    balloon17Fadeout.Stop();
                    balloon18Fadeout.Stop();
                    Page19.Visibility = Visibility.Collapsed;
                    Page16.Visibility = Visibility.Visible;
                    balloon16.Visibility = Visibility.Visible;
                    break;
                // Coming back from page 19 leaves no page 20 to collapse and no balloon 19
                // fade-out to stop. This case therefore stops only balloon18's fade-out and shows
                // page 17 and balloon 17 again.
                case 18:
                    pageAnimationStart(page18Animation);
                    balloonFadeIn(2);
                    page19Animation.Stop();
                    balloon18Fadeout.Stop();
                    Page17.Visibility = Visibility.Visible;
                    balloon17.Visibility = Visibility.Visible;
                    break;
            }
        }

        //アニメーションの開始
        private void pageAnimationStart(Storyboard pageAnimation)
        {
            // Begin comes first. The -= then += pair keeps exactly one pageAnimation_Completed
            // subscription on each page storyboard, however often the page is revisited. A new
            // delegate instance removes the old one because delegates compare equal by target and
            // method. Without the -=, every visit would add one more call.
            pageAnimation.Begin();
            pageAnimation.Completed -= new EventHandler(pageAnimation_Completed);
            pageAnimation.Completed += new EventHandler(pageAnimation_Completed);
        }

        //アニメーション終了後
        private void pageAnimation_Completed(object sender, EventArgs e)
        {
            // The buttons come back only when the page's own storyboard ends, not when the slide
            // ends, so Next and Prev stay off until the arriving page has finished animating.
            // Title is turned on in every case.
            titleButton.IsEnabled = true;
            // Example: at num 19, Next stays off and Prev comes on; at num 1, Next comes on and
            // Prev stays off; at num 7, both come on. The >= test also covers any num above
            // maxNum.
            if(num >= maxNum)
            {
                nextButton.IsEnabled = false;
                prevButton.IsEnabled = true;
            }
            else if(num == 1)
            {
                nextButton.IsEnabled = true;
                prevButton.IsEnabled = false;
            }
            else
            {
                prevButton.IsEnabled = true;
                nextButton.IsEnabled = true;
            }
            // Replay is offered only on the last page. Prev, Title and Replay itself turn it off
            // again.
            switch (num)
            {
                case 19: replayButton.IsEnabled = true; break;
            }
        }

        //NEXT
        private void nextbutton_leftup(object sender, MouseButtonEventArgs e)
        {
            se_press.Play();
            //連打防止
            prevButton.IsEnabled = false;
            nextButton.IsEnabled = false;
            titleButton.IsEnabled = false;
            // All 19 page narrations are stopped so the current clip does not run over the next
            // page's clip. nar000, which Start plays, is not stopped here.
            nar001.Stop();
            nar002.Stop();
            nar003.Stop();
            nar004.Stop();
            nar005.Stop();
            nar006.Stop();
            nar007.Stop();
            nar008.Stop();
            nar009.Stop();
            nar010.Stop();
            nar011.Stop();
            nar012.Stop();
            nar013.Stop();
            nar014.Stop();
            nar015.Stop();
            nar016.Stop();
            nar017.Stop();
            nar018.Stop();
            nar019.Stop();

            // Fades out the current page's own balloon storyboard and its slot. It also stops the
            // following page's storyboard, which returns that storyboard's animated values to
            // their base, before nextSlideSb_Completed begins it. The slot numbers must match the
            // ones used when this page's balloon faded in. num 19 has no case, so nothing fades
            // there.
            switch (num)
            {
                case 1: balloon1Fadeout.Begin(); balloonFadeOut(1); page2Animation.Stop(); break;
                case 2: balloon2Fadeout.Begin(); balloonFadeOut(1); page3Animation.Stop(); break;
                case 3: balloon3Fadeout.Begin(); balloonFadeOut(1); page4Animation.Stop(); break;
                case 4: balloon4Fadeout.Begin(); balloonFadeOut(2); page5Animation.Stop(); break;
                case 5: balloon5Fadeout.Begin(); balloonFadeOut(1); page6Animation.Stop(); break;
                case 6: balloon6Fadeout.Begin(); balloonFadeOut(2); page7Animation.Stop(); break;
                case 7: balloon7Fadeout.Begin(); balloonFadeOut(1); page8Animation.Stop(); break;
                case 8: balloon8Fadeout.Begin(); balloonFadeOut(2); page9Animation.Stop(); break;
                case 9: balloon9Fadeout.Begin(); balloonFadeOut(1); page10Animation.Stop(); break;
                case 10: balloon10Fadeout.Begin(); balloonFadeOut(2); page11Animation.Stop(); break;
                case 11: balloon11Fadeout.Begin(); balloonFadeOut(1); page12Animation.Stop(); break;
                case 12: balloon12Fadeout.Begin(); balloonFadeOut(2); page13Animation.Stop(); break;
                case 13: balloon13Fadeout.Begin(); balloonFadeOut(2); page14Animation.Stop(); break;
                case 14: balloon14Fadeout.Begin(); balloonFadeOut(1); page15Animation.Stop(); break;
                case 15: balloon15Fadeout.Begin(); balloonFadeOut(2); page16Animation.Stop(); break;
                case 16: balloon16Fadeout.Begin(); balloonFadeOut(1); page17Animation.Stop(); break;
                case 17: balloon17Fadeout.Begin(); balloonFadeOut(1); page18Animation.Stop(); break;
                case 18: balloon18Fadeout.Begin(); balloonFadeOut(2); page19Animation.Stop(); break;
            }
            // At num 18 this branch makes num 19, just as adding one would. At num 19, num stays
            // at maxNum instead of going past it. Either way, the slide moves the page being left.
            // Example: from page 18, Page18 slides out and num becomes 19, so
            // nextSlideSb_Completed runs its last case.
            if (num >= maxNum - 1) //19ページ目はめくるページがないので
            {
                //スライドinの準備
                NextSlide("Page" + num);
                num = maxNum;
            }
            else
            {
                NextSlide("Page" + num);
                num = num + 1;
            }
        }

        //PREV
        private void prevbutton_leftup(object sender, MouseButtonEventArgs e)
        {
            se_press.Play();
            //連打防止
            prevButton.IsEnabled = false;
            nextButton.IsEnabled = false;
            titleButton.IsEnabled = false;
            // Replay is also turned off, because Prev can be pressed on page 19, where Replay is
            // on.
            replayButton.IsEnabled = false;
            nar001.Stop();
            nar002.Stop();
            nar003.Stop();
            nar004.Stop();
            nar005.Stop();
            nar006.Stop();
            nar007.Stop();
            nar008.Stop();
            nar009.Stop();
            nar010.Stop();
            nar011.Stop();
            nar012.Stop();
            nar013.Stop();
            nar014.Stop();
            nar015.Stop();
            nar016.Stop();
            nar017.Stop();
            nar018.Stop();
            nar019.Stop();

            // Only the current page's balloon fades out here. prevSlideSb_Completed brings
            // balloons back by stopping their fade-outs once the slide has finished.
            switch (num)
            {
                case 1: balloon1Fadeout.Begin(); balloonFadeOut(1); break;
                case 2: balloon2Fadeout.Begin(); balloonFadeOut(1); break;
                case 3: balloon3Fadeout.Begin(); balloonFadeOut(1); break;
                case 4: balloon4Fadeout.Begin(); balloonFadeOut(2); break;
                case 5: balloon5Fadeout.Begin(); balloonFadeOut(1); break;
                case 6: balloon6Fadeout.Begin(); balloonFadeOut(2); break;
                case 7: balloon7Fadeout.Begin(); balloonFadeOut(1); break;
                case 8: balloon8Fadeout.Begin(); balloonFadeOut(2); break;
                case 9: balloon9Fadeout.Begin(); balloonFadeOut(1); break;
                case 10: balloon10Fadeout.Begin(); balloonFadeOut(2); break;
                case 11: balloon11Fadeout.Begin(); balloonFadeOut(1); break;
                case 12: balloon12Fadeout.Begin(); balloonFadeOut(2); break;
                case 13: balloon13Fadeout.Begin(); balloonFadeOut(2); break;
                case 14: balloon14Fadeout.Begin(); balloonFadeOut(1); break;
                case 15: balloon15Fadeout.Begin(); balloonFadeOut(2); break;
                case 16: balloon16Fadeout.Begin(); balloonFadeOut(1); break;
                case 17: balloon17Fadeout.Begin(); balloonFadeOut(1); break;
                case 18: balloon18Fadeout.Begin(); balloonFadeOut(2); break;
            }
            // Both branches subtract one, so num 2 becomes 1. Prev is off on page 1, so num is at
            // least 2 when this runs. num changes before PrevSlide, so the page moved back is the
            // previous one. Example: on page 4, num becomes 3 and Page3 slides from -655 back to
            // 0.
            if (num == 2)
            {
                num = 1;
                PrevSlide("Page" + num);
            }
            else
            {
                num = num - 1;
                PrevSlide("Page" + num);
            }
        }

        //スタートボタン
        private void startbutton_leftup(object sender, MouseButtonEventArgs e)
        {
            // The logo animation and nar000 start on every press, before the mute block below. On
            // the first press, nar000 therefore starts under whatever mute state it already had
            // and is unmuted a moment later.
            logoAnimation.Begin();
            nar000.Play();
            // Only the first Start plays the BGM, swaps the sound buttons so the mute button
            // shows, and unmutes every clip. bgmEnded keeps the music looping after that, and
            // later starts leave the mute state the sound buttons set.
            if (attNum == 0)
            {
                attTxtFadeOut.Begin();
                bgm.Play();
                sndtButton.Visibility = Visibility.Collapsed;
                sndfButton.Visibility = Visibility.Visible;
                bgm.IsMuted = false;
                se_over.IsMuted = false;
                se_press.IsMuted = false;
                se_slide.IsMuted = false;
                se_open.IsMuted = false;
                nar000.IsMuted = false;
                nar001.IsMuted = false;
                nar002.IsMuted = false;
                nar003.IsMuted = false;
                nar004.IsMuted = false;
                nar005.IsMuted = false;
                nar006.IsMuted = false;
                nar007.IsMuted = false;
                nar008.IsMuted = false;
                nar009.IsMuted = false;
                nar010.IsMuted = false;
                nar011.IsMuted = false;
                nar012.IsMuted = false;
                nar013.IsMuted = false;
                nar014.IsMuted = false;
                nar015.IsMuted = false;
                nar016.IsMuted = false;
                nar017.IsMuted = false;
                nar018.IsMuted = false;
                nar019.IsMuted = false;
            }
            // num is reset before titleSceneFadeOut begins. Its Completed handler starts page 1
            // and balloon slot 1, so the narration that follows is nar001.
            attNum = 1;
            startButton.IsEnabled = false;
            num = 1;
            titleSceneFadeOut.Begin();
        }

        //SNDO OFF
        private void sndfbutton_leftup(object sender, MouseButtonEventArgs e)
        {
            // Mutes instead of stopping, so the BGM and any narration keep running and are heard
            // again from their current position when sound is turned back on.
            sndfButton.Visibility = Visibility.Collapsed;
            sndtButton.Visibility = Visibility.Visible;
            bgm.IsMuted = true;
            se_over.IsMuted = true;
            se_press.IsMuted = true;
            se_slide.IsMuted = true;
            se_open.IsMuted = true;
            nar000.IsMuted = true;
            nar001.IsMuted = true;
            nar002.IsMuted = true;
            nar003.IsMuted = true;
            nar004.IsMuted = true;
            nar005.IsMuted = true;
            nar006.IsMuted = true;
            nar007.IsMuted = true;
            nar008.IsMuted = true;
            nar009.IsMuted = true;
            nar010.IsMuted = true;
            nar011.IsMuted = true;
            nar012.IsMuted = true;
            nar013.IsMuted = true;
            nar014.IsMuted = true;
            nar015.IsMuted = true;
            nar016.IsMuted = true;
            nar017.IsMuted = true;
            nar018.IsMuted = true;
            nar019.IsMuted = true;
        }

        //SNDO ON
        private void sndtbutton_leftup(object sender, MouseButtonEventArgs e)
        {
            // Reverses sndfbutton_leftup over the same list of clips. A clip added to one list
            // also needs adding to the other and to Start's first-press block.
            sndtButton.Visibility = Visibility.Collapsed;
            sndfButton.Visibility = Visibility.Visible;
            bgm.IsMuted = false;
            se_over.IsMuted = false;
            se_press.IsMuted = false;
            se_slide.IsMuted = false;
            se_open.IsMuted = false;
            nar000.IsMuted = false;
            nar001.IsMuted = false;
            nar002.IsMuted = false;
            nar003.IsMuted = false;
            nar004.IsMuted = false;
            nar005.IsMuted = false;
            nar006.IsMuted = false;
            nar007.IsMuted = false;
            nar008.IsMuted = false;
            nar009.IsMuted = false;
            nar010.IsMuted = false;
            nar011.IsMuted = false;
            nar012.IsMuted = false;
            nar013.IsMuted = false;
            nar014.IsMuted = false;
            nar015.IsMuted = false;
            nar016.IsMuted = false;
            nar017.IsMuted = false;
            nar018.IsMuted = false;
            nar019.IsMuted = false;
        }

        //ロゴを元に戻す
        private void logoFadeOut_Completed(object sender, EventArgs e)
        {
            // Stopping logoAnimation returns the logo's animated values to their base before
            // logoFadeIn begins, so the logo reappears in its resting state.
            logoAnimation.Stop();
            logoFadeIn.Begin();
        }

        //TITLEボタンの処理
        private void titlebutton_leftup(object sender, MouseButtonEventArgs e)
        {
            // Starts the return to the title. logoFadeOut and titleSceneFadeIn begin together, and
            // titleSceneFadeIn_Completed later resets all pages and balloons. Title itself is
            // turned off at once so a second press cannot start the fades again.
            titleButton.IsEnabled = false;
            logoFadeOut.Begin();
            titleSceneFadeIn.Begin();
            nextButton.IsEnabled = false;
            prevButton.IsEnabled = false;
            replayButton.IsEnabled = false;
            se_press.Stop();
            se_press.Play();
            se_open.Stop();
            se_open.Play();
            // This switch runs before num is reset, so it fades the balloon of the page being
            // left. Page 19 has no case, since it has no balloon.
            switch (num)
            {
                case 1: balloon1Fadeout.Begin(); balloonFadeOut(1); break;
                case 2: balloon2Fadeout.Begin(); balloonFadeOut(1); break;
                case 3: balloon3Fadeout.Begin(); balloonFadeOut(1); break;
                case 4: balloon4Fadeout.Begin(); balloonFadeOut(2); break;
                case 5: balloon5Fadeout.Begin(); balloonFadeOut(1); break;
                case 6: balloon6Fadeout.Begin(); balloonFadeOut(2); break;
                case 7: balloon7Fadeout.Begin(); balloonFadeOut(1); break;
                case 8: balloon8Fadeout.Begin(); balloonFadeOut(2); break;
                case 9: balloon9Fadeout.Begin(); balloonFadeOut(1); break;
                case 10: balloon10Fadeout.Begin(); balloonFadeOut(2); break;
                case 11: balloon11Fadeout.Begin(); balloonFadeOut(1); break;
                case 12: balloon12Fadeout.Begin(); balloonFadeOut(2); break;
                case 13: balloon13Fadeout.Begin(); balloonFadeOut(2); break;
                case 14: balloon14Fadeout.Begin(); balloonFadeOut(1); break;
                case 15: balloon15Fadeout.Begin(); balloonFadeOut(2); break;
                case 16: balloon16Fadeout.Begin(); balloonFadeOut(1); break;
                case 17: balloon17Fadeout.Begin(); balloonFadeOut(1); break;
                case 18: balloon18Fadeout.Begin(); balloonFadeOut(2); break;
            }
            // num returns to 1 at once, while the pages are only moved back when titleSceneFadeIn
            // ends.
            num = 1;
            nar001.Stop();
            nar002.Stop();
            nar003.Stop();
            nar004.Stop();
            nar005.Stop();
            nar006.Stop();
            nar007.Stop();
            nar008.Stop();
            nar009.Stop();
            nar010.Stop();
            nar011.Stop();
            nar012.Stop();
            nar013.Stop();
            nar014.Stop();
            nar015.Stop();
            nar016.Stop();
            nar017.Stop();
            nar018.Stop();
            nar019.Stop();
            // Unlike Next and Prev, Title also stops nar000.
            nar000.Stop();
        }

        //初期ポジションに戻す
        private void initSlide(string elementName, uint pagenum)
        {
            // Builds a 0.1 s animation that sets the named page's TranslateTransform.X back to 0,
            // undoing any slide out. The key carries pagenum, so the 19 calls add 19 distinct
            // keys. Each key must be removed by initSlide_Completed before initSlide is called
            // again for the same page, because Add rejects a key that is already present.
            DoubleAnimation initSlideAnimation = new DoubleAnimation();
            initSlideAnimation.SetValue(Storyboard.TargetNameProperty, elementName);
            initSlideAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            initSlideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.1));
            initSlideAnimation.EasingFunction = new QuarticEase();
            initSlideAnimation.To = 0;
            Storyboard initSlideSb = new Storyboard();
            initSlideSb.Children.Add(initSlideAnimation);
            this.LayoutRoot.Resources.Add("initSlide" + pagenum, initSlideSb);
            initSlideSb.Begin();
            // Each of the 19 storyboards gets this handler, so it runs once for each of them. All
            // share the 0.1 s duration, and the first run removes all 19 keys.
            initSlideSb.Completed += new EventHandler(initSlide_Completed);
        }

        private void titleSceneFadeIn_Completed(object sender, EventArgs e)
        {
            // Puts the book back in its page 1 state once the title has faded in. Start is turned
            // on again, every page is moved back to X 0, every balloon fade-out is stopped, and
            // only pages 1 and 2 and balloons 1 and 2 are left visible, which is the window Next
            // starts from.
            startButton.IsEnabled = true;
            attTxt.Visibility = Visibility.Collapsed;
            initSlide("Page1", 1);
            initSlide("Page2", 2);
            initSlide("Page3", 3);
            initSlide("Page4", 4);
            initSlide("Page5", 5);
            initSlide("Page6", 6);
            initSlide("Page7", 7);
            initSlide("Page8", 8);
            initSlide("Page9", 9);
            initSlide("Page10", 10);
            initSlide("Page11", 11);
            initSlide("Page12", 12);
            initSlide("Page13", 13);
            initSlide("Page14", 14);
            initSlide("Page15", 15);
            initSlide("Page16", 16);
            initSlide("Page17", 17);
            initSlide("Page18", 18);
            initSlide("Page19", 19);
            // Stopping each balloonNFadeout undoes its fade. The visibility lines after these then
            // decide which balloons actually show.
            balloon1Fadeout.Stop();
            balloon2Fadeout.Stop();
            balloon3Fadeout.Stop();
            balloon4Fadeout.Stop();
            balloon5Fadeout.Stop();
            balloon6Fadeout.Stop();
            balloon7Fadeout.Stop();
            balloon8Fadeout.Stop();
            balloon9Fadeout.Stop();
            balloon10Fadeout.Stop();
            balloon11Fadeout.Stop();
            balloon12Fadeout.Stop();
            balloon13Fadeout.Stop();
            balloon14Fadeout.Stop();
            balloon15Fadeout.Stop();
            balloon16Fadeout.Stop();
            balloon17Fadeout.Stop();
            balloon18Fadeout.Stop();
            balloon1.Visibility = Visibility.Visible;
            balloon2.Visibility = Visibility.Visible;
            balloon3.Visibility = Visibility.Collapsed;
            balloon4.Visibility = Visibility.Collapsed;
            balloon5.Visibility = Visibility.Collapsed;
            balloon6.Visibility = Visibility.Collapsed;
            balloon7.Visibility = Visibility.Collapsed;
            balloon8.Visibility = Visibility.Collapsed;
            balloon9.Visibility = Visibility.Collapsed;
            balloon10.Visibility = Visibility.Collapsed;
            balloon11.Visibility = Visibility.Collapsed;
            balloon12.Visibility = Visibility.Collapsed;
            balloon13.Visibility = Visibility.Collapsed;
            balloon14.Visibility = Visibility.Collapsed;
            balloon15.Visibility = Visibility.Collapsed;
            balloon16.Visibility = Visibility.Collapsed;
            balloon17.Visibility = Visibility.Collapsed;
            balloon18.Visibility = Visibility.Collapsed;
            Page1.Visibility = Visibility.Visible;
            Page2.Visibility = Visibility.Visible;
            Page3.Visibility = Visibility.Collapsed;
            Page4.Visibility = Visibility.Collapsed;
            Page5.Visibility = Visibility.Collapsed;
            Page6.Visibility = Visibility.Collapsed;
            Page7.Visibility = Visibility.Collapsed;
            Page8.Visibility = Visibility.Collapsed;
            Page9.Visibility = Visibility.Collapsed;
            Page10.Visibility = Visibility.Collapsed;
            Page11.Visibility = Visibility.Collapsed;
            Page12.Visibility = Visibility.Collapsed;
            Page13.Visibility = Visibility.Collapsed;
            Page14.Visibility = Visibility.Collapsed;
            Page15.Visibility = Visibility.Collapsed;
            Page16.Visibility = Visibility.Collapsed;
            Page17.Visibility = Visibility.Collapsed;
            Page18.Visibility = Visibility.Collapsed;
            Page19.Visibility = Visibility.Collapsed;
        }

        //初期ポジション戻し処理終わり
        private void initSlide_Completed(object sender, EventArgs e)
        {
            //終わったStoryboradは捨てる
            this.LayoutRoot.Resources.Remove("initSlide" + 1);
            this.LayoutRoot.Resources.Remove("initSlide" + 2);
            this.LayoutRoot.Resources.Remove("initSlide" + 3);
            this.LayoutRoot.Resources.Remove("initSlide" + 4);
            this.LayoutRoot.Resources.Remove("initSlide" + 5);
            this.LayoutRoot.Resources.Remove("initSlide" + 6);
            this.LayoutRoot.Resources.Remove("initSlide" + 7);
            this.LayoutRoot.Resources.Remove("initSlide" + 8);
            this.LayoutRoot.Resources.Remove("initSlide" + 9);
            this.LayoutRoot.Resources.Remove("initSlide" + 10);
            this.LayoutRoot.Resources.Remove("initSlide" + 11);
            this.LayoutRoot.Resources.Remove("initSlide" + 12);
            this.LayoutRoot.Resources.Remove("initSlide" + 13);
            this.LayoutRoot.Resources.Remove("initSlide" + 14);
            this.LayoutRoot.Resources.Remove("initSlide" + 15);
            this.LayoutRoot.Resources.Remove("initSlide" + 16);
            this.LayoutRoot.Resources.Remove("initSlide" + 17);
            this.LayoutRoot.Resources.Remove("initSlide" + 18);
            this.LayoutRoot.Resources.Remove("initSlide" + 19);
        }

        //リプレイ
        private void replaySlide(string elementName, uint pagenum)
        {
            //アニメーション
            DoubleAnimation replaySlideAnimation = new DoubleAnimation();
            // Built like initSlide, but it takes 0.9 s, so every page visibly sweeps back to X 0
            // at the same time. The keys are replaySlide plus pagenum, and replaySlide_Completed
            // removes them.
            replaySlideAnimation.SetValue(Storyboard.TargetNameProperty, elementName);
            replaySlideAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            replaySlideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.9));
            replaySlideAnimation.EasingFunction = new QuarticEase();
            replaySlideAnimation.To = 0;
            Storyboard replaySlideSb = new Storyboard();
            replaySlideSb.Children.Add(replaySlideAnimation);
            this.LayoutRoot.Resources.Add("replaySlide" + pagenum, replaySlideSb);
            replaySlideSb.Begin();
            // All slides end together, so only the last one starts page 1.
            if (pagenum == maxNum)
            {
                replaySlideSb.Completed += new EventHandler(replaySlide_Completed);
            }
        }

        //リプレイ開始
        private void replaybutton_leftup(object sender, MouseButtonEventArgs e)
        {
            se_press.Stop();
            se_press.Play();
            se_slide.Stop();
            se_slide.Play();
            // Pages 1 to 18 are made visible so that all of them are seen moving back during the
            // sweep. Page19 is already showing as the current page.
            Page1.Visibility = Visibility.Visible;
            Page2.Visibility = Visibility.Visible;
            Page3.Visibility = Visibility.Visible;
            Page4.Visibility = Visibility.Visible;
            Page5.Visibility = Visibility.Visible;
            Page6.Visibility = Visibility.Visible;
            Page7.Visibility = Visibility.Visible;
            Page8.Visibility = Visibility.Visible;
            Page9.Visibility = Visibility.Visible;
            Page10.Visibility = Visibility.Visible;
            Page11.Visibility = Visibility.Visible;
            Page12.Visibility = Visibility.Visible;
            Page13.Visibility = Visibility.Visible;
            Page14.Visibility = Visibility.Visible;
            Page15.Visibility = Visibility.Visible;
            Page16.Visibility = Visibility.Visible;
            Page17.Visibility = Visibility.Visible;
            Page18.Visibility = Visibility.Visible;
            titleButton.IsEnabled = false;
            nextButton.IsEnabled = false;
            prevButton.IsEnabled = false;
            replayButton.IsEnabled = false;
            // nar019 is the narration of page 19, the only page on which Replay is on.
            nar019.Stop();
            // num is set to 1 before the sweep, so the balloon fade-in started when the sweep ends
            // plays nar001.
            num = 1;
            replaySlide("Page1", 1);
            replaySlide("Page2", 2);
            replaySlide("Page3", 3);
            replaySlide("Page4", 4);
            replaySlide("Page5", 5);
            replaySlide("Page6", 6);
            replaySlide("Page7", 7);
            replaySlide("Page8", 8);
            replaySlide("Page9", 9);
            replaySlide("Page10", 10);
            replaySlide("Page11", 11);
            replaySlide("Page12", 12);
            replaySlide("Page13", 13);
            replaySlide("Page14", 14);
            replaySlide("Page15", 15);
            replaySlide("Page16", 16);
            replaySlide("Page17", 17);
            replaySlide("Page18", 18);
            replaySlide("Page19", 19);
        }

        //リプレイ終わり
        private void replaySlide_Completed(object sender, EventArgs e)
        {
            // After the sweep, every page sits at X 0. Collapsing pages 3 to 19 leaves only pages
            // 1 and 2 visible, the window page 1 needs.
            Page3.Visibility = Visibility.Collapsed;
            Page4.Visibility = Visibility.Collapsed;
            Page5.Visibility = Visibility.Collapsed;
            Page6.Visibility = Visibility.Collapsed;
            Page7.Visibility = Visibility.Collapsed;
            Page8.Visibility = Visibility.Collapsed;
            Page9.Visibility = Visibility.Collapsed;
            Page10.Visibility = Visibility.Collapsed;
            Page11.Visibility = Visibility.Collapsed;
            Page12.Visibility = Visibility.Collapsed;
            Page13.Visibility = Visibility.Collapsed;
            Page14.Visibility = Visibility.Collapsed;
            Page15.Visibility = Visibility.Collapsed;
            Page16.Visibility = Visibility.Collapsed;
            Page17.Visibility = Visibility.Collapsed;
            Page18.Visibility = Visibility.Collapsed;
            Page19.Visibility = Visibility.Collapsed;
            // As on the return to the title, stopping the fade-out storyboards shows each balloon
            // again, so balloon18, still visible from the last page, is hidden below.
            balloon1Fadeout.Stop();
            balloon2Fadeout.Stop();
            balloon3Fadeout.Stop();
            balloon4Fadeout.Stop();
            balloon5Fadeout.Stop();
            balloon6Fadeout.Stop();
            balloon7Fadeout.Stop();
            balloon8Fadeout.Stop();
            balloon9Fadeout.Stop();
            balloon10Fadeout.Stop();
            balloon11Fadeout.Stop();
            balloon12Fadeout.Stop();
            balloon13Fadeout.Stop();
            balloon14Fadeout.Stop();
            balloon15Fadeout.Stop();
            balloon16Fadeout.Stop();
            balloon17Fadeout.Stop();
            balloon18Fadeout.Stop();
            balloon1.Visibility = Visibility.Visible;
            balloon2.Visibility = Visibility.Visible;
            balloon18.Visibility = Visibility.Collapsed;
            // Next and Title are turned on directly. page1Animation still carries the
            // pageAnimation_Completed handler that pageAnimationStart attached when Start first
            // opened page 1, so that handler also runs when the animation ends and sets the
            // buttons for num 1.
            nextButton.IsEnabled = true;
            titleButton.IsEnabled = true;
            //スライドを開始
            page1Animation.Begin();
            // Slot 1 is page 1's balloon, and the end of its fade-in plays nar001.
            balloonFadeIn(1);

            //終わったStoryboradは捨てる
            this.LayoutRoot.Resources.Remove("replaySlide" + 1);
            // Only page 19's storyboard carries this handler, so these 19 removals run once per
            // replay.
            this.LayoutRoot.Resources.Remove("replaySlide" + 2);
            this.LayoutRoot.Resources.Remove("replaySlide" + 3);
            this.LayoutRoot.Resources.Remove("replaySlide" + 4);
            this.LayoutRoot.Resources.Remove("replaySlide" + 5);
            this.LayoutRoot.Resources.Remove("replaySlide" + 6);
            this.LayoutRoot.Resources.Remove("replaySlide" + 7);
            this.LayoutRoot.Resources.Remove("replaySlide" + 8);
            this.LayoutRoot.Resources.Remove("replaySlide" + 9);
            this.LayoutRoot.Resources.Remove("replaySlide" + 10);
            this.LayoutRoot.Resources.Remove("replaySlide" + 11);
            this.LayoutRoot.Resources.Remove("replaySlide" + 12);
            this.LayoutRoot.Resources.Remove("replaySlide" + 13);
            this.LayoutRoot.Resources.Remove("replaySlide" + 14);
            this.LayoutRoot.Resources.Remove("replaySlide" + 15);
            this.LayoutRoot.Resources.Remove("replaySlide" + 16);
            this.LayoutRoot.Resources.Remove("replaySlide" + 17);
            this.LayoutRoot.Resources.Remove("replaySlide" + 18);
            this.LayoutRoot.Resources.Remove("replaySlide" + 19);
        }
    }
}
