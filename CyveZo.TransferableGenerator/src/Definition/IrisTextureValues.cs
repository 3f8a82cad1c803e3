/*
 * Holds concrete iris texture values: separate left and right overlay colors, one shared main
 * image and a disabled flag, all readonly and set once.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.TransferableGenerator.Definition;

namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class IrisTextureValues
	{
		public readonly Color leftOverlayColor;
		public readonly Color rightOverlayColor;
		public readonly SourceImage mainImage;
		public readonly bool disabled;


		public IrisTextureValues(Color leftOverlayColor, Color rightOverlayColor, SourceImage mainImage, bool disabled)
		{
			this.leftOverlayColor = leftOverlayColor;
			this.rightOverlayColor = rightOverlayColor;
			this.mainImage = mainImage;
			this.disabled = disabled;
		}
	}
}
