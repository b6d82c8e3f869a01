// Stands in for the Xamarin Community Toolkit's TouchEffect: only the attached properties the app sets.
// There is no native touch feedback here; the host reads Command and CommandParameter when it taps.
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects", AssemblyName = "Xamarin.CommunityToolkit")]

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        /// <summary>
        /// Setting this attaches no effect in this stub, so nothing runs the command by itself; the
        /// toolkit's TouchEffect runs it when the element is tapped.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);

        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);

        public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

        public static object GetCommandParameter(BindableObject bindable) => bindable.GetValue(CommandParameterProperty);

        public static void SetCommandParameter(BindableObject bindable, object value) => bindable.SetValue(CommandParameterProperty, value);

        public static bool GetNativeAnimation(BindableObject bindable) => (bool)bindable.GetValue(NativeAnimationProperty);

        public static void SetNativeAnimation(BindableObject bindable, bool value) => bindable.SetValue(NativeAnimationProperty, value);
    }
}
