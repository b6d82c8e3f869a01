// Stands in for PancakeView: a ContentView that keeps its CornerRadius and Shadow; nothing is drawn here.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));

        public static readonly BindableProperty ShadowProperty =
            BindableProperty.Create(nameof(Shadow), typeof(DropShadow), typeof(PancakeView), null);

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public DropShadow Shadow
        {
            get => (DropShadow)GetValue(ShadowProperty);
            set => SetValue(ShadowProperty, value);
        }
    }

    public class DropShadow : BindableObject
    {
        public static readonly BindableProperty BlurRadiusProperty =
            BindableProperty.Create(nameof(BlurRadius), typeof(float), typeof(DropShadow), 10f);

        public float BlurRadius
        {
            get => (float)GetValue(BlurRadiusProperty);
            set => SetValue(BlurRadiusProperty, value);
        }
    }

    /// <summary>
    /// Makes a DropShadow where XAML can only give a value, such as a style's setter.
    /// </summary>
    public class ShadowMarkupExtension : IMarkupExtension<DropShadow>
    {
        public float BlurRadius { get; set; } = 10f;

        public DropShadow ProvideValue(IServiceProvider serviceProvider) => new DropShadow { BlurRadius = BlurRadius };

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
