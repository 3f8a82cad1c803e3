/*
 * Wraps the texture-node view model object as a read-only reference; the constructor stores
 * whatever instance it receives, including null, and never replaces it later.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.HairEditor.DesignEditor.Material.ViewModel
{
	using UnityEngine;

	public sealed class ViewModel 
	{
		public MaterialTextureNodeViewModel.MaterialTextureNodeViewModel MaterialTextureNodeViewModel { get; }

		public ViewModel
		(
			MaterialTextureNodeViewModel.MaterialTextureNodeViewModel MaterialTextureNodeViewModel
		)
		{
			this.MaterialTextureNodeViewModel = MaterialTextureNodeViewModel;
		} 
	}
}
