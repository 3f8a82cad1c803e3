/*
 * Wraps one ViewModel in a get-only property; the nested-namespace name keeps this Material type
 * apart from UnityEngine's Material.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.HairEditor.DesignEditor.Material
{
    using UnityEngine;

    public sealed class Material
    {
        public ViewModel.ViewModel ViewModel { get; }
        public Material
        (
            ViewModel.ViewModel ViewModel
        )
        {
            this.ViewModel = ViewModel; 
        }
    }
}
