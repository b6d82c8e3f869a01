// Stands in for Prism.Forms: only the members the app calls.
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool), typeof(ViewModelLocator), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    // Only pages get a view model in this stub; Prism's own locator also wires
                    // other views.
                    if ((bool)newValue && bindable is Page page)
                    {
                        page.BindingContext = PrismApplicationBase.Current.CreateViewModel(page);
                    }
                });

        public static bool GetAutowireViewModel(BindableObject bindable) => (bool)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool value) => bindable.SetValue(AutowireViewModelProperty, value);
    }
}
