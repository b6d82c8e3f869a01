using System.Windows.Input;
using SignLexicon.Models;
using Xamarin.Forms;

namespace SignLexicon.Controls
{
    /// <summary>
    /// The base of FilterPage's tabs: each narrows Data's videos to VideosSource, and a tap on one
    /// of them runs ChosenVideoCommand.
    /// </summary>
    public abstract class FilterViewBase : Grid
    {
        public static readonly BindableProperty DataProperty =
            BindableProperty.Create(nameof(Data), typeof(Data), typeof(FilterViewBase), null, BindingMode.OneWay);

        public static readonly BindableProperty VideosSourceProperty =
            BindableProperty.Create(nameof(VideosSource), typeof(object), typeof(FilterViewBase), null, BindingMode.OneWay);

        public static readonly BindableProperty ChosenVideoCommandProperty =
            BindableProperty.Create(nameof(ChosenVideoCommand), typeof(ICommand), typeof(FilterViewBase), null, BindingMode.OneWay);

        public Data Data
        {
            get => (Data)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public object VideosSource
        {
            get => GetValue(VideosSourceProperty);
            protected set => SetValue(VideosSourceProperty, value);
        }

        public ICommand ChosenVideoCommand
        {
            get => (ICommand)GetValue(ChosenVideoCommandProperty);
            set => SetValue(ChosenVideoCommandProperty, value);
        }

        /// <summary>
        /// Gets the command that narrows the videos to the tapped item.
        /// </summary>
        public abstract Command ApplyFilterCommand { get; }
    }
}
