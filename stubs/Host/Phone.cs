// Stands in for the Android head and its screen: it starts the app as MainActivity would, lays
// out and prints the page on top, and passes on taps, typing, slides and what the camera reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Octane.Xamarin.Forms.VideoPlayer;
using SignLexicon.Controls;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace SignLexicon.Host
{
    public sealed class Phone
    {
        public static readonly Size ScreenSize = new Size(800, 400);

        private readonly ConditionalWeakTable<ItemsView, IEnumerable> _shownItems = new ConditionalWeakTable<ItemsView, IEnumerable>();
        private readonly List<string> _alerts = new List<string>();
        private int _alertsShown;
        private Page _shownPage;

        private static Phone _current;

        static Phone()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, alert) =>
            {
                _current._alerts.Add($"! {alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            });
        }

        public App App { get; private set; }

        /// <summary>
        /// Gets the page on top.
        /// </summary>
        public Page CurrentPage => App.MainPage is NavigationPage navigationPage ? navigationPage.CurrentPage : App.MainPage;

        /// <summary>
        /// Gets the alerts shown so far, each answered with its cancel button.
        /// </summary>
        public IReadOnlyList<string> Alerts => _alerts;

        /// <summary>
        /// Installs the app afresh, starts it on the calling thread and waits until it is idle.
        /// </summary>
        public static Phone Start()
        {
            foreach (string file in Directory.GetFiles(Xamarin.Essentials.FileSystem.AppDataDirectory))
            {
                File.Delete(file);
            }

            DevicePlatform.Start();
            var phone = _current = new Phone();
            phone.App = new App();
            phone.WaitUntilIdle();
            return phone;
        }

        /// <summary>
        /// Taps the first visible element showing the text (or the image with that source); the
        /// innermost element there that takes taps gets it.
        /// </summary>
        public void Tap(string text)
        {
            Element element = Find<Element>(e => Shown(e) == text);
            while (!(element is Page) && !TakeTap(element))
            {
                element = element.Parent;
            }

            WaitUntilIdle();
        }

        public void Type(string text)
        {
            Find<Entry>(_ => true).Text = text;
            WaitUntilIdle();
        }

        /// <summary>
        /// Moves the first visible slider there, as a finger drags it.
        /// </summary>
        public void Slide(double value)
        {
            Find<Slider>(_ => true).Value = value;
            WaitUntilIdle();
        }

        /// <summary>
        /// The camera reads a code: the scanner view on the page gets it.
        /// </summary>
        public void Scan(string code)
        {
            Find<ZXingScannerView>(_ => true).RaiseScanResult(new Result(code, null, null, BarcodeFormat.QR_CODE));
            WaitUntilIdle();
        }

        /// <summary>
        /// Lets the app run for a while, as the user waits.
        /// </summary>
        public void Wait(TimeSpan time)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < time)
            {
                Refresh();
            }

            WaitUntilIdle();
        }

        /// <summary>
        /// Gets the page on top: its class name, then each visible element that shows something,
        /// then the alerts shown since the last look.
        /// </summary>
        public string Screen
        {
            get
            {
                string screen = Render(true);
                _alertsShown = _alerts.Count;
                return screen;
            }
        }

        public IEnumerable<T> Visible<T>() where T : Element => Walk(CurrentPage, true).OfType<T>();

        /// <summary>
        /// Runs what the app queued until nothing changes on the screen for a moment and nothing
        /// is loading, at most ten seconds.
        /// </summary>
        public void WaitUntilIdle()
        {
            var clock = Stopwatch.StartNew();
            var still = Stopwatch.StartNew();
            string last = null;

            while (clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                Refresh();
                string screen = Render(false);
                if (screen != last || Visible<LoadingView>().Any())
                {
                    last = screen;
                    still.Restart();
                }
                else if (still.ElapsedMilliseconds > 150)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Does a renderer's part: runs the queue, makes the items of the collection views, and
        /// lays out the page on top at the screen's size.
        /// </summary>
        private void Refresh()
        {
            DevicePlatform.MainThread.RunPending(10);

            // As the renderers do: the page that leaves the screen disappears, the new one appears.
            if (CurrentPage != _shownPage)
            {
                _shownPage?.SendDisappearing();
                (_shownPage = CurrentPage).SendAppearing();
            }

            foreach (Element element in Walk(CurrentPage, false).ToList())
            {
                if (element is ItemsView itemsView)
                {
                    ShowItems(itemsView);
                }

                if (element is VisualElement visual)
                {
                    visual.IsPlatformEnabled = true;
                }
            }

            CurrentPage.Layout(new Rectangle(Point.Zero, ScreenSize));
        }

        private void ShowItems(ItemsView itemsView)
        {
            if (_shownItems.TryGetValue(itemsView, out IEnumerable shown) && shown == itemsView.ItemsSource)
            {
                return;
            }

            foreach (Element item in ((IElementController)itemsView).LogicalChildren.ToList())
            {
                itemsView.RemoveLogicalChild(item);
            }

            foreach (object item in itemsView.ItemsSource ?? Array.Empty<object>())
            {
                var view = (View)itemsView.ItemTemplate.CreateContent();
                view.BindingContext = item;
                itemsView.AddLogicalChild(view);
            }

            _shownItems.AddOrUpdate(itemsView, itemsView.ItemsSource);
        }

        private string Render(bool withPositions)
        {
            var screen = new StringBuilder(CurrentPage.GetType().Name).AppendLine();
            foreach (Element element in Walk(CurrentPage, true))
            {
                switch (element)
                {
                    case Button button:
                        screen.AppendLine($"  [{button.Text}]");
                        break;
                    case Entry entry:
                        screen.AppendLine($"  <{(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text)}>");
                        break;
                    case VideoPlayer player:
                        string position = withPositions ? $" {player.CurrentTime.TotalSeconds:0.0}/{player.Duration.TotalSeconds:0.0}s" : string.Empty;
                        screen.AppendLine($"  video {Path.GetFileName((player.Source as FileVideoSource)?.File)} {player.State}{position} {player.Width:0}x{player.Height:0}");
                        break;
                    case ZXingScannerView _:
                        screen.AppendLine("  camera");
                        break;
                    default:
                        string shown = Shown(element);
                        if (!string.IsNullOrEmpty(shown))
                        {
                            screen.AppendLine(element is Image ? $"  ({shown})" : $"  {shown}");
                        }

                        break;
                }
            }

            foreach (string alert in _alerts.Skip(_alertsShown))
            {
                screen.AppendLine(alert);
            }

            return screen.ToString();
        }

        /// <summary>
        /// What an element shows: a label's text (spans joined), a button's text, an image's source.
        /// </summary>
        private static string Shown(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.FormattedText is null ? label.Text : string.Concat(label.FormattedText.Spans.Select(s => s.Text));
                case Button button:
                    return button.Text;
                case Image image:
                    return (image.Source as FileImageSource)?.File;
                default:
                    return null;
            }
        }

        private static bool TakeTap(Element element)
        {
            bool taken = false;
            if (element is Button button)
            {
                ((IButtonController)button).SendClicked();
                taken = true;
            }

            if (TouchEffect.GetCommand(element) is System.Windows.Input.ICommand command)
            {
                command.Execute(TouchEffect.GetCommandParameter(element));
                taken = true;
            }

            foreach (TapGestureRecognizer gesture in (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>() ?? Enumerable.Empty<TapGestureRecognizer>())
            {
                gesture.SendTapped((View)element);
                taken = true;
            }

            return taken || (element as VisualElement)?.InputTransparent == true;
        }

        private T Find<T>(Func<T, bool> match) where T : Element =>
            Visible<T>().FirstOrDefault(match) ?? throw new InvalidOperationException($"Nothing on {CurrentPage.GetType().Name} matches.");

        /// <summary>
        /// The element and its descendants in order, or only the visible ones.
        /// </summary>
        private static IEnumerable<Element> Walk(Element element, bool visibleOnly)
        {
            if (visibleOnly && element is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }

            yield return element;

            if (element is Label)
            {
                yield break;
            }

            foreach (Element child in ((IElementController)element).LogicalChildren.ToList())
            {
                foreach (Element descendant in Walk(child, visibleOnly))
                {
                    yield return descendant;
                }
            }
        }
    }
}
