/*
 * Code-behind for the preview model view. It reports update state from _modelTransform and passes
 * animator triggers to it, and it tolerates _modelTransform being null.
 */
using UnityEngine;
using MilaBex.Tools.Transferable.Component;
using Xamarin.Forms.Xaml;
using CyveZo.Common.ScriptableObjects;

namespace MilaBex.Tools.Transferable.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class PreviewModelTransform
    {
        /// <summary>
        /// Always returns the identity rotation, because Euler(0, 0, 0) applies no turn on any
        /// axis.
        /// </summary>
        public Quaternion ModelRotation => Quaternion.Euler(0, 0, 0);

        /// <summary>
        /// Reports false whenever _modelTransform is null.
        /// </summary>
        public bool IsUpdatingModel => _modelTransform?.IsUpdatingModel ?? false;

        public PreviewModelTransform()
        {
            InitializeComponent();
        }

        public void AnimatorTrigger(string triggerName)
        {
            // When _modelTransform is null the trigger is silently dropped instead of throwing
            // NullReferenceException.
            if (_modelTransform is null)
            {
                return;
            }
            _modelTransform.AnimatorTrigger(triggerName);
        }
    }
}
