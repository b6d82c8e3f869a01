/*
 * Filters a glossary's videos by the upper-cased first letter of each video's current name.
 * Initialize gathers the sorted distinct initials from Data.Videos, picks the last used initial if
 * it is still present or else the first one, and runs ApplyFilterCommand. That command saves the
 * initial and the matching videos in static fields, which every instance shares. When Data
 * changes, the view re-initializes and then writes those saved values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace SignLexicon.Controls
{
    public partial class GlossaryFilterView : FilterViewBase
    {
        public static readonly BindableProperty ItemsInitialsProperty =
            BindableProperty.Create(nameof(ItemsInitials), typeof(List<char>),
                typeof(FilterViewBase), null, BindingMode.OneWay);

        public static readonly BindableProperty CurrentInitialProperty =
            BindableProperty.Create(nameof(CurrentInitial), typeof(char),
                typeof(FilterViewBase), null, BindingMode.OneWay);

        public List<char> ItemsInitials
        {
            get { return (List<char>)GetValue(ItemsInitialsProperty); }
            private set { SetValue(ItemsInitialsProperty, value); }
        }

        public char CurrentInitial
        {
            get { return (char)GetValue(CurrentInitialProperty); }
            private set { SetValue(CurrentInitialProperty, value); }
        }
        private static char _oldChar = default;

        /// <summary>
        /// Each read builds a new Command wrapping OnApplyFilterCommand, which Initialize executes
        /// with a char.
        /// </summary>
        public override Command ApplyFilterCommand =>
            new Command<char>(OnApplyFilterCommand);

        private static object _oldVideosSource = default;

        public GlossaryFilterView()
        {
            InitializeComponent();
            Initialize();
        }

        protected override void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(Data))
            {
                Initialize();
                // Restores the saved values; if Initialize returned early, these can still come
                // from an earlier Data.
                CurrentInitial = _oldChar;
                VideosSource = _oldVideosSource;
            }
        }

        private void Initialize()
        {
            // A null or empty video list leaves the initials and the filter unchanged.
            if (Data == null || Data.Videos == null || Data.Videos.Count <= 0)
                return;

            var items = Data.Videos
                .Select(v => v.CurrentName.ToUpper()[0]).Distinct()
                .OrderBy(i => i);

            // For example, if the saved initial is 'C' and the initials are A and B, 'A' is used.
            char character = _oldChar;
            if (!items.Contains(character))
                character = items.First();

            ApplyFilterCommand.Execute(character);

            ItemsInitials = items.ToList();
        }

        private void OnApplyFilterCommand(char initial)
        {
            CurrentInitial = _oldChar = initial;
            // Upper-casing both sides puts "apple" and "Axe" under 'A'.
            VideosSource = _oldVideosSource = Data.Videos.FindAll(v =>
                v.CurrentName.ToUpper()[0] == CurrentInitial);
        }
    }
}
