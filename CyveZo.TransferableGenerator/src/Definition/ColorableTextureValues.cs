/*
 * Holds concrete values for a colorable texture: an overlay color, an already built main image and
 * a disabled flag, all readonly.
 */
using UnityEngine;
using CyveZo.Common;
using CyveZo.TransferableGenerator.Definition;

namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class ColorableTextureValues
	{
		public readonly Color overlayColor;
		public readonly SourceImage mainImage;
		public readonly bool disabled;


		public ColorableTextureValues(Color overlayColor, SourceImage mainImage, bool disabled)
		{
			this.overlayColor = overlayColor;
			this.mainImage = mainImage;
			this.disabled = disabled;
		}
	}
}
