using SignLexicon.Enums;
using SignLexicon.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SignLexicon.Views
{
    /// <summary>
    /// The FilterPage <see langword="class"/>.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPage : ContentPageBase
    {
        #region Fields
        /// <summary>
        /// Static so the highlighted tab survives page recreation: a new FilterPage puts the bar
        /// under the last tapped tab instead of column 0.
        /// </summary>
        private static int _oldColumn;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterPage"/> class.
        /// </summary>
        public FilterPage()
        {
            InitializeComponent();

            // Restores the white bar under the previously chosen tab; the bar shares the grid
            // whose four columns match the four tab headers.
            bar.SetValue(Grid.ColumnProperty, _oldColumn);
        }
        #endregion Constructors

        #region Methods
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // All four tab headers use this handler; their Grid.Column (0 to 3) decides where the
            // bar moves.
            _oldColumn = Grid.GetColumn((View)sender);
            bar.SetValue(Grid.ColumnProperty, _oldColumn);
        }
        #endregion Methods
    }
}
