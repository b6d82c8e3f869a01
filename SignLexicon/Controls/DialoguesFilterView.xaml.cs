/*
 * Narrows the video list to the videos of one chosen dialogue group. The last choice is kept in
 * static fields, so any instance restores the same group and filtered list whenever its Data
 * property changes.
 */
using SignLexicon.Models;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Controls
{
    public partial class DialoguesFilterView : FilterViewBase
    {
        /// <summary>
        /// Shared by all instances. It stays null until a filter has been applied.
        /// </summary>
        private static VideoGroup _oldDialogues;
        private static object _oldVideosSource;

        public static readonly BindableProperty CurrentDialoguesProperty =
            BindableProperty.Create(propertyName: "CurrentDialogues",
                                    returnType: typeof(VideoGroup),
                                    declaringType: typeof(DialoguesFilterView),
                                    defaultValue: null,
                                    defaultBindingMode: BindingMode.OneWay);

        public VideoGroup CurrentDialogues
        {
            get => (VideoGroup)GetValue(CurrentDialoguesProperty);
            private set => SetValue(CurrentDialoguesProperty, value);
        }

        public override Command ApplyFilterCommand
        {
            // A new command is built on each read. It does nothing when Data.Videos or the group
            // passed in is null.
            get => new Command<VideoGroup>(
                videoGroup =>
                    {
                        if (Data.Videos != null && videoGroup != null)
                        {
                            _oldDialogues = CurrentDialogues = videoGroup;
                            // Keeps the Data.Videos entries whose Id appears in the group's
                            // LISVideos, in their existing order.
                            _oldVideosSource = VideosSource = Data.Videos
                                .FindAll(v => videoGroup.LISVideos.Contains(v.Id));
                        }
                    }
                );
        }

        public DialoguesFilterView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The base handler runs first. A new Data then gets the last applied selection back.
            if (propertyName == nameof(Data))
            {
                CurrentDialogues = _oldDialogues;
                VideosSource = _oldVideosSource;
            }
        }
    }
}
