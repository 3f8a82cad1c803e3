/*
 * Holds starting values for a colorable texture: an overlay color, a disabled flag, and a delegate
 * that produces the main image when invoked.
 */
using System;
using UnityEngine;

namespace CyveZo.TransferableGenerator.Definition
{
	public sealed class ColorableTextureInitialValues
	{
		public readonly Color overlayColor;
		public readonly Func<SourceImage> mainImageCreator;
		public readonly bool disabled;


		public ColorableTextureInitialValues(Color overlayColor, Func<SourceImage> mainImageCreator, bool disabled)
		{
			this.overlayColor = overlayColor;
			this.mainImageCreator = mainImageCreator;
			this.disabled = disabled;
		}
	}
}
