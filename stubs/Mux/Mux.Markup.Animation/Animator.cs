// Stands in for Mux's Animator markup, kept in the Mux.Markup.Animation assembly.
using UnityEngine;
using Xamarin.Forms;

namespace Mux.Markup
{
    public class Animator : Behaviour<UnityEngine.Animator>
    {
        public static readonly BindableProperty RuntimeAnimatorControllerProperty = CreateBindableBodyProperty<RuntimeAnimatorController>(
            nameof(RuntimeAnimatorController), typeof(Animator), (body, value) => body.runtimeAnimatorController = value);

        public RuntimeAnimatorController RuntimeAnimatorController
        {
            get => (RuntimeAnimatorController)GetValue(RuntimeAnimatorControllerProperty);
            set => SetValue(RuntimeAnimatorControllerProperty, value);
        }
    }
}
