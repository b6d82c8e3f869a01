/*
 * Narrows the video list to one didactic unit chosen through the apply command, and restores the
 * last chosen unit and its list whenever Data is replaced, with that last choice kept in static
 * fields shared by every instance.
 */
using SignLexicon.Models;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DidacticUnitsFilterView : FilterViewBase
    {
        public static readonly BindableProperty CurrentDidacticUnitProperty =
            BindableProperty.Create(nameof(CurrentDidacticUnit), typeof(VideoGroup), typeof(DidacticUnitsFilterView),
                defaultValue: null, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Static, so a new instance of this view starts from the unit and list last chosen in any
        /// other instance.
        /// </summary>
        static VideoGroup _oldVideoGroup = null;
        static object _oldVideosSource = null;
        public VideoGroup CurrentDidacticUnit
        {
            get => (VideoGroup)GetValue(CurrentDidacticUnitProperty);
            private set => SetValue(CurrentDidacticUnitProperty, value);
        }

        /// <summary>
        /// Each read returns a new Command that does nothing when Data.Videos or the group is null,
        /// and otherwise keeps only the videos whose Id is listed in the group's LISVideos.
        /// </summary>
        public override Command ApplyFilterCommand => new Command<VideoGroup>(videoGroup =>
        {
            if (Data.Videos is not null && videoGroup is not null)
            {
                _oldVideoGroup = CurrentDidacticUnit = videoGroup;
                _oldVideosSource = VideosSource = Data.Videos
                .FindAll(v => videoGroup.LISVideos.Contains(v.Id));
            }
        });
        public DidacticUnitsFilterView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Data))
            {
                // Before any unit has been applied, both stored values are null.
                CurrentDidacticUnit = _oldVideoGroup;
                VideosSource = _oldVideosSource;
            }
        }
    }
}
