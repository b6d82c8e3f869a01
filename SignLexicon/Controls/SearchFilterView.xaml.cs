/*
 * Narrows Data's videos to those matching a search text and every tapped tag, writing the result
 * to VideosSource. Setting Data builds the tag list from the videos, restores the last text and
 * tag selection from static fields, and filters. Each later text change or tag tap filters again,
 * and each filtering saves the text and selected tags for the next view that gets Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SignLexicon.Models.Wrappers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchFilterView : FilterViewBase
    {
        public static readonly BindableProperty SearchTextProperty =
            BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchFilterView), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((SearchFilterView)b).Filter());

        public static readonly BindableProperty TagsProperty =
            BindableProperty.Create(nameof(Tags), typeof(List<TagWrapper>), typeof(SearchFilterView), null, BindingMode.OneWay);

        /// <summary>
        /// Static, so the last search outlives the view and is restored when Data is set again.
        /// </summary>
        private static string _oldText;
        private static List<string> _oldTags = new List<string>();

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        public List<TagWrapper> Tags
        {
            get => (List<TagWrapper>)GetValue(TagsProperty);
            private set => SetValue(TagsProperty, value);
        }

        /// <summary>
        /// Selects or deselects the tapped tag.
        /// </summary>
        public override Command ApplyFilterCommand => new Command<TagWrapper>(tag =>
        {
            // Filter reads IsSelected back from the wrappers, so the flip must come first.
            tag.IsSelected = !tag.IsSelected;
            Filter();
        });

        public SearchFilterView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Videos without tags add nothing here, and a tag shared by several videos appears
            // once.
            if (propertyName == nameof(Data) && Data?.Videos != null)
            {
                // Every tag of the videos once, sorted, with the last selection restored.
                Tags = Data.Videos.Where(v => v.CurrentTags != null).SelectMany(v => v.CurrentTags)
                    .Distinct().OrderBy(t => t)
                    .Select(t => new TagWrapper(t) { IsSelected = _oldTags.Contains(t) }).ToList();
                // Setting the text filters only when it differs from the current one, so the call
                // below covers an unchanged text.
                SearchText = _oldText;
                Filter();
            }
        }

        /// <summary>
        /// Lists the videos whose name holds the text, case aside, and that carry every selected tag.
        /// </summary>
        private void Filter()
        {
            // Before Data and Tags exist, a text change neither filters nor overwrites the saved
            // search.
            if (Data?.Videos == null || Tags == null)
            {
                return;
            }

            _oldText = SearchText;
            // Tag strings are saved rather than wrappers, since each new Data builds fresh
            // wrappers.
            _oldTags = Tags.Where(t => t.IsSelected).Select(t => t.Tag).ToList();
            // An empty or null text matches every name, because IndexOf of an empty string is 0;
            // with no selected tags, All is true, so every video is listed.
            VideosSource = Data.Videos.FindAll(v =>
                (v.CurrentName ?? string.Empty).IndexOf(SearchText ?? string.Empty, StringComparison.CurrentCultureIgnoreCase) >= 0
                && _oldTags.All(t => v.CurrentTags?.Contains(t) == true));
        }
    }
}
