namespace SignLexicon.ViewModels
{
    using Prism.Mvvm;

    /// <summary>
    /// Represents the view model associated with the TheProjectPage.
    /// </summary>
    /// <seealso cref="Prism.Mvvm.BindableBase" />
    public class TheProjectPageViewModel : BindableBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TheProjectPageViewModel"/> class.
        /// </summary>
        public TheProjectPageViewModel()
        {
        }
    }
}
