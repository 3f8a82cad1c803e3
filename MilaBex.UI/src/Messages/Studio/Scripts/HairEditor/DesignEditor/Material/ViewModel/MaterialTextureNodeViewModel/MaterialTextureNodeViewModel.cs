/*
 * Stores a single TextureEdit string, assigned once in the constructor; a null argument is kept as
 * null without any check.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.HairEditor.DesignEditor.Material.ViewModel.MaterialTextureNodeViewModel
{
	using UnityEngine;

	public sealed class MaterialTextureNodeViewModel 
	{
		public string TextureEdit { get; }

		public MaterialTextureNodeViewModel
		(
			string TextureEdit
		)
		{
			this.TextureEdit = TextureEdit;
		}
	}
}
