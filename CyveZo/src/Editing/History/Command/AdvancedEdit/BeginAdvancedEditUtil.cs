/*
 * Helpers that turn editable-element paths into the stored values they point at, and that convert
 * images into layered editable images. Each path method first resolves a plain or template path to
 * an owning transferable and an element id, then reads or writes that id's entry in the
 * transferable's collection. Image conversion decodes or flattens the current pixels, passes them
 * through a caller-supplied converter and stores the result as a single raster layer, reporting
 * the outcome through MakeImageEditableResult. The Apply* methods are such converters: per-pixel
 * recolouring over tightly packed RGBA byte arrays that keeps each pixel's source alpha.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Plugin;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{

	public static class BeginAdvancedEditUtil
	{
		/// <summary>
		/// Two flags returned by edits. MeaningfulEditHappened is set separately from
		/// SomethingChanged, so data can be altered without counting as a meaningful edit, as
		/// MakeImageEditable does when forceConversion is false.
		/// </summary>
		public sealed class MakeImageEditableResult
		{
			public bool SomethingChanged { get; }
			public bool MeaningfulEditHappened { get; }

			public MakeImageEditableResult(bool somethingChanged, bool meaningfulEditHappened)
			{
				this.SomethingChanged = somethingChanged;
				this.MeaningfulEditHappened = meaningfulEditHappened;
			}

			/// <summary>
			/// Neutral starting value for accumulating with |=, since OR with (false, false) leaves
			/// the other operand's flags as they are.
			/// </summary>
			public static MakeImageEditableResult Default()
			{
				return new MakeImageEditableResult(false, false);
			}

			/// <summary>
			/// Combines by OR on each flag so callers can accumulate results with |=, e.g. (true,
			/// false) | (false, true) gives (true, true); both operands are dereferenced, so
			/// neither may be null.
			/// </summary>
			public static MakeImageEditableResult operator | (MakeImageEditableResult lht, MakeImageEditableResult rht)
			{
				return new MakeImageEditableResult(lht.SomethingChanged | rht.SomethingChanged, lht.MeaningfulEditHappened | rht.MeaningfulEditHappened);
			}
		}

		/// <summary>
		/// Resolves the image path, then delegates to the collection overload. A TemplateImagePath
		/// is looked up in two steps, first the outer template element by its template path and
		/// then the image inside its Contents, and the transferable always comes from the outer
		/// element. Any other path type, or a null key, raises ArgumentException.
		/// </summary>
		public static MakeImageEditableResult MakeImageEditable(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, IImagePath key, string defaultLayerName, Func<BitmapSize, byte[], byte[]> bitmapConverter, bool forceConversion)
		{
			Transferable transferable;
			string imageId;
			switch (key)
			{
				case ImagePath ip: {
					var element = transferableGroup.EditableElements[ip.Key];
					var imageElement = element.ImageElement;
					transferable = transferables[element.TransferableId];
					imageId = imageElement.ImageId;
				} break;
				case TemplateImagePath tip: {
					var element = transferableGroup.EditableElements[tip.templatePath.Value];
					var templateElement = element.TemplateElement;
					var imageElement = templateElement.Contents[tip.editableElementPath.Key].ImageElement;
					transferable = transferables[element.TransferableId];
					imageId = imageElement.ImageId;
				} break;
				default: throw new ArgumentException($"Unknown {nameof(IImagePath)} {key?.GetType()}");
			}

			return MakeImageEditable(transferable, imageId, defaultLayerName, bitmapConverter, forceConversion);
		}
		
		public static MakeImageEditableResult MakeImageEditable(Transferable transferable, string imageId, string defaultLayerName, Func<BitmapSize, byte[], byte[]> bitmapConverter, bool forceConversion)
		{
			return MakeImageEditable(transferable.Collection, imageId, defaultLayerName, bitmapConverter, forceConversion);
		}

		/// <summary>
		/// Stores a new single-layer editable image built from the image's current pixels. Embedded
		/// images are decoded from their PNG blob and always converted; editable images are left
		/// untouched unless forceConversion is set, in which case their layers are composited and
		/// flattened into one. Returns (true, forceConversion) after a conversion, (false, false)
		/// when nothing was done, and throws for any other image type.
		/// </summary>
		public static MakeImageEditableResult MakeImageEditable(SpecificCollection collection, string imageId, string defaultLayerName, Func<BitmapSize, byte[], byte[]> bitmapConverter, bool forceConversion)
		{
			var image = collection.Common.Images[imageId];
			if (image.Type == ImageType.EmbeddedImage)
			{
				var embeddedImageBlobHash = image.EmbeddedImage.GetBlobId(100);
				// The decoded bytes are RGBA, four per pixel, with width and height taken from the
				// decoder; these are what the converter receives.
				var rawBytes = PNGUtil.LoadPNGToRGBABytes(collection.Blob.Blobs[embeddedImageBlobHash], true, out var width, out var height);
				var size = new BitmapSize(width, height);
				var converted = bitmapConverter(size, rawBytes);
				var baseImage = new InactiveRasterLayer(size, converted, Common.Revision.Revision.FirstModified);
				// The converted bytes become the only layer of a fresh group, named
				// defaultLayerName, with normal composition, full opacity and visibility on; the
				// layer id is a new GUID in its 32-hex-digit form without hyphens.
				var layerGroup = new InactiveLayerGroup();
				var layerParameterSet = new LayerTreeParameterSet { Name = defaultLayerName, CompositionMode = Protobuf.Specifics.CompositionMode.CompositionNormal, Opacity = 1, Visibility = true };
				layerGroup.Children.Add(InactiveLayerTree.CreateRasterLayer(Guid.NewGuid().ToString("N"), layerParameterSet, baseImage));
				var editableImage = new EditableImage(size, layerGroup, false);
				image.SetEditableImage(editableImage);
				// Reports a change, but counts it as meaningful only when the caller forced
				// conversion.
				return new MakeImageEditableResult(true, forceConversion);
			}
			else if (image.Type == ImageType.EditableImage)
			{
				// 元から編集可能なので何もしない
				if (!forceConversion)
					return new MakeImageEditableResult(false, false);
				
				var editableImage = image.EditableImage;
				var size = editableImage.TiledBitmapProperty.bitmapSize;
				byte[] rawBytes;

				// Both textures are declared outside the try so the finally can destroy whichever
				// was created, even if composition or readback throws.
				RenderTexture composited = null;
				Texture2D tex = null;
				try
				{
					// The resource pool is disposed right after composition; the returned render
					// texture outlives it and is destroyed in the finally.
					using (var resourcePool = new LayerCompositionUtil.ResourcePool(size))
						composited = LayerCompositionUtil.Compose(resourcePool, editableImage.RootLayerGroup, new Unity.Jobs.JobHandle());
					// ReadPixels copies from the active render texture, so the composite has to be
					// made active before reading.
					RenderTexture.active = composited;

					// RGBA32 without mipmaps gives four bytes per pixel in GetRawTextureData, the
					// same layout as the embedded branch, so the converter sees one format in both
					// branches.
					tex = new Texture2D(size.x, size.y, TextureFormat.RGBA32, false, false);
					tex.ReadPixels(new Rect(0, 0, size.x, size.y), 0, 0);
					rawBytes = tex.GetRawTextureData();
				}
				finally
				{
					if (composited != null)
						UnityEngine.Object.DestroyImmediate(composited);

					if (tex != null)
						UnityEngine.Object.DestroyImmediate(tex);
				}
				
				// From here the flattened pixels are rebuilt exactly as in the embedded branch, so
				// all earlier layers are replaced by one raster layer.
				var converted = bitmapConverter(size, rawBytes);
				var baseImage = new InactiveRasterLayer(size, converted, Common.Revision.Revision.FirstModified);
				var layerGroup = new InactiveLayerGroup();
				var layerParameterSet = new LayerTreeParameterSet { Name = defaultLayerName, CompositionMode = Protobuf.Specifics.CompositionMode.CompositionNormal, Opacity = 1, Visibility = true };
				layerGroup.Children.Add(InactiveLayerTree.CreateRasterLayer(Guid.NewGuid().ToString("N"), layerParameterSet, baseImage));
				var newEditableImage = new EditableImage(size, layerGroup, false);
				image.SetEditableImage(newEditableImage);
				return new MakeImageEditableResult(true, forceConversion);
			}
			else
			{
				throw new InvalidOperationException($"Unsupported {nameof(ImageType)}: {image.Type}");
			}
		}

		/// <summary>
		/// Reads the color an IColorPath points at, resolving plain and template paths the same way
		/// as the image overload of MakeImageEditable.
		/// </summary>
		public static Color GetColorElement(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, IColorPath key)
		{
			Transferable transferable;
			string colorId;
			switch (key)
			{
				case ColorPath cp: {
					var element = transferableGroup.EditableElements[cp.Key];
					var colorElement = element.ColorElement;
					transferable = transferables[element.TransferableId];
					colorId = colorElement.ColorId;
				} break;
				case TemplateColorPath tcp: {
					var element = transferableGroup.EditableElements[tcp.templatePath.Value];
					var templateElement = element.TemplateElement;
					var colorElement = templateElement.Contents[tcp.editableElementPath.Key].ColorElement;
					transferable = transferables[element.TransferableId];
					colorId = colorElement.ColorId;
				} break;
				default: throw new ArgumentException($"Unknown {nameof(IColorPath)} {key?.GetType()}");
			}

			return transferable.Collection.Common.Colors[colorId].Value;
		}
		
		/// <summary>
		/// Always writes newValue, then returns true only if it differs from the previous value
		/// under ColorUtil.ColorEquals; an equal value is still written but reports false.
		/// </summary>
		public static bool SetColorElement(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, IColorPath key, Color newValue)
		{
			Transferable transferable;
			string colorId;
			
			switch (key)
			{
				case ColorPath cp: {
					var element = transferableGroup.EditableElements[cp.Key];
					var colorElement = element.ColorElement;
					transferable = transferables[element.TransferableId];
					colorId = colorElement.ColorId;
				} break;
				case TemplateColorPath tcp: {
					var element = transferableGroup.EditableElements[tcp.templatePath.Value];
					var templateElement = element.TemplateElement;
					var colorElement = templateElement.Contents[tcp.editableElementPath.Key].ColorElement;
					transferable = transferables[element.TransferableId];
					colorId = colorElement.ColorId;
				} break;
				default: throw new ArgumentException($"Unknown {nameof(IColorPath)} {key?.GetType()}");
			}

			var colorRef = transferable.Collection.Common.Colors[colorId];
			var old = colorRef.Value;
			colorRef.Value = newValue;
			
			return !ColorUtil.ColorEquals(old, newValue);
		}
		
		/// <summary>
		/// Writes the bool and returns both flags set to whether the value changed, e.g. true over
		/// false gives (true, true) and true over true gives (false, false). The
		/// MakeImageEditableResult return type lets it be OR-ed with image edit results.
		/// </summary>
		public static MakeImageEditableResult SetBoolElement(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, IBoolPath key, bool newValue)
		{
			Transferable transferable;
			string boolId;
			
			switch (key)
			{
				case BoolPath bp: {
					var element = transferableGroup.EditableElements[bp.Key];
					var boolElement = element.BoolElement;
					transferable = transferables[element.TransferableId];
					boolId = boolElement.BoolId;
				} break;
				case TemplateBoolPath tbp: {
					var element = transferableGroup.EditableElements[tbp.templatePath.Value];
					var templateElement = element.TemplateElement;
					var boolElement = templateElement.Contents[tbp.editableElementPath.Key].BoolElement;
					transferable = transferables[element.TransferableId];
					boolId = boolElement.BoolId;
				} break;
				default: throw new ArgumentException($"Unknown {nameof(IBoolPath)} {key?.GetType()}");
			}

			var boolRef = transferable.Collection.Common.Bools[boolId];
			var old = boolRef.Value;
			boolRef.Value = newValue;

			var meaningfulEditHappened = old != newValue;
			return new MakeImageEditableResult(meaningfulEditHappened, meaningfulEditHappened);
		}
		
		/// <summary>
		/// Reads the bool at a plain or template path, resolved like the other path methods.
		/// </summary>
		public static bool GetBoolElement(TransferableGroup transferableGroup, IReadOnlyDictionary<string, Transferable> transferables, IBoolPath key)
		{
			Transferable transferable;
			string boolId;
			switch (key)
			{
				case BoolPath bp: {
					var element = transferableGroup.EditableElements[bp.Key];
					var boolElement = element.BoolElement;
					transferable = transferables[element.TransferableId];
					boolId = boolElement.BoolId;
				} break;
				case TemplateBoolPath tbp: {
					var element = transferableGroup.EditableElements[tbp.templatePath.Value];
					var templateElement = element.TemplateElement;
					var boolElement = templateElement.Contents[tbp.editableElementPath.Key].BoolElement;
					transferable = transferables[element.TransferableId];
					boolId = boolElement.BoolId;
				} break;
				default: throw new ArgumentException($"Unknown {nameof(IBoolPath)} {key?.GetType()}");
			}

			return transferable.Collection.Common.Bools[boolId].Value;
		}


		/// <summary>
		/// Per-channel overlay blend where a is the source value and b the blend color: sources
		/// below 0.5 are multiplied, the rest screened. With b = 0.5 the source is unchanged, e.g.
		/// a = 0.25 gives 2*0.25*0.5 = 0.25 and a = 0.75 gives 1 - 2*0.25*0.5 = 0.75.
		/// </summary>
		private static float OverlayOne(float a, float b)
		{
			return a < 0.5f ? 2 * a * b : 1 - 2 * (1 - a) * (1 - b);
		}
		
		/// <summary>
		/// Returns a new array the size of the source; when bounds are given, pixels outside them
		/// stay zero in the result.
		/// </summary>
		public static byte[] ApplyOverlayWithClipping(BitmapSize bitmapSize, byte[] sourceRgbaBytes, Color color, RectInt? bounds = null)
		{
			var destination = new byte[sourceRgbaBytes.Length];
			ApplyOverlayWithClippingInplace(bitmapSize, sourceRgbaBytes, destination, color, bounds);
			return destination;
		}

		/// <summary>
		/// Writes overlay-blended pixels into the destination only inside rect and leaves other
		/// bytes as they were, which lets ApplyOverlayIris fill two halves of one array with
		/// different colors. Each pixel's bytes are read before they are written, so the same array
		/// can also serve as both source and destination.
		/// </summary>
		public static void ApplyOverlayWithClippingInplace(BitmapSize bitmapSize, byte[] sourceRgbaBytes, byte[] destinationRgbaBytes, Color color, RectInt? bounds = null)
		{
			// Without bounds the whole bitmap is processed; bounds reaching past the bitmap would
			// index into neighbouring rows or past the array.
			var rect = bounds ?? new RectInt(0, 0, bitmapSize.x, bitmapSize.y);

			var ar = color.r;
			var ag = color.g;
			var ab = color.b;
			var aa = color.a;

			for (var ty = rect.yMin; ty < rect.yMax; ty++)
			{
				for (var tx = rect.xMin; tx < rect.xMax; tx++)
				{
					// Rows are tightly packed at four bytes per pixel, e.g. pixel (2, 1) in a
					// 10-wide bitmap starts at (1*10+2)*4 = 48.
					var index = (ty * bitmapSize.x + tx) * 4;

					var dr = sourceRgbaBytes[index + 0] / 255f;
					var dg = sourceRgbaBytes[index + 1] / 255f;
					var db = sourceRgbaBytes[index + 2] / 255f;
					var da = sourceRgbaBytes[index + 3] / 255f;

					var br = OverlayOne(dr, ar);
					var bg = OverlayOne(dg, ag);
					var bb = OverlayOne(db, ab);
					// Alpha is copied from the source, so transparent areas stay transparent; RGB
					// below is mixed by the color's alpha aa, e.g. br = 0.8, dr = 0.4, aa = 0.5
					// gives 0.6, and aa = 0 returns the source.
					var ba = da;
					
					// normal composition
					var pr = br * aa + dr * (1 - aa);
					var pg = bg * aa + dg * (1 - aa);
					var pb = bb * aa + db * (1 - aa);

					// The cast truncates rather than rounds, e.g. 0.6 * 255 = 153 but 0.5 * 255 =
					// 127.5 becomes 127.
					destinationRgbaBytes[index + 0] = (byte)(pr * 255);
					destinationRgbaBytes[index + 1] = (byte)(pg * 255);
					destinationRgbaBytes[index + 2] = (byte)(pb * 255);
					destinationRgbaBytes[index + 3] = (byte)(ba * 255);
				}
			}
		}

		/// <summary>
		/// Multiplies each pixel by the color and composites that with the source using both
		/// alphas, always over the whole bitmap, keeping the source alpha.
		/// </summary>
		public static byte[] ApplyMultiplyWithClipping(BitmapSize bitmapSize, byte[] sourceRgbaBytes, Color color)
		{
			var ar = color.r;
			var ag = color.g;
			var ab = color.b;
			var aa = color.a;

			var destination = new byte[sourceRgbaBytes.Length];
			
			for (var ty = 0; ty < bitmapSize.y; ty++)
			{
				for (var tx = 0; tx < bitmapSize.x; tx++)
				{
					var index = (ty * bitmapSize.x + tx) * 4;

					var rr = sourceRgbaBytes[index + 0] / 255f;
					var gg = sourceRgbaBytes[index + 1] / 255f;
					var bb = sourceRgbaBytes[index + 2] / 255f;
					var aaa = sourceRgbaBytes[index + 3] / 255f;

					var pr = rr * ar;
					var pg = gg * ag;
					var pb = bb * ab;
					var pa = aaa * aa;

					// Coverage is split into three parts, pa where both overlap, ul where only the
					// source is and lu where only the color is, and RGB is their weighted average.
					// Opaque source and color give pa = 1 and ul = lu = 0, a plain multiply rr *
					// ar; a fully transparent source under an opaque color gives only lu = 1, so
					// RGB becomes the color while alpha stays 0.
					var ul = aaa * (1 - aa);
					var lu =  (1 - aaa) * aa;

					// Floored at a small positive value so that a fully transparent source and
					// color, where all weights are 0, do not divide by zero.
					var invAlpha = Mathf.Max(pa + ul + lu, 0.003921569f);

					var dr = (pr * pa + rr * ul + ar * lu) / invAlpha;
					var dg = (pg * pa + gg * ul + ag * lu) / invAlpha;
					var db = (pb * pa + bb * ul + ab * lu) / invAlpha;

					destination[index + 0] = (byte)(dr * 255);
					destination[index + 1] = (byte)(dg * 255);
					destination[index + 2] = (byte)(db * 255);
					// As in the overlay, output alpha is the source alpha, not the composited
					// total.
					destination[index + 3] = (byte)(aaa * 255);
				}
			}

			return destination;
		}
		
		/// <summary>
		/// Tints the left half with one color and the right half with another, writing both into
		/// the same new array through the in-place overlay; each half is width / 2 wide, e.g. width
		/// 8 gives columns 0–3 and 4–7.
		/// </summary>
		public static byte[] ApplyOverlayIris(BitmapSize bitmapSize, byte[] sourceRgbaBytes, Color overlayLeftColor, Color overlayRightColor)
		{
			var destination = new byte[sourceRgbaBytes.Length];
			ApplyOverlayWithClippingInplace(bitmapSize, sourceRgbaBytes, destination, overlayLeftColor, new RectInt(0, 0, bitmapSize.x / 2, bitmapSize.y));
			ApplyOverlayWithClippingInplace(bitmapSize, sourceRgbaBytes, destination, overlayRightColor, new RectInt(bitmapSize.x / 2, 0, bitmapSize.x / 2, bitmapSize.y));
			return destination;
		}

		/// <summary>
		/// Recolours by brightness: each pixel's luma picks one of 512 entries in a table that
		/// SkinGradientMapPluginImplementation.FillTable builds from the three colors, with RGB
		/// taken from the table and alpha from the source.
		/// </summary>
		public static byte[] ApplySkinColorModifier(BitmapSize bitmapSize, byte[] sourceRgbaBytes, Color highlightColor, Color mainColor, Color shadowColor)
		{
			var table = new Color32[512];
			SkinGradientMapPluginImplementation.FillTable(table, highlightColor, mainColor, shadowColor);
			
			var destination = new byte[sourceRgbaBytes.Length];
			
			for (var ty = 0; ty < bitmapSize.y; ty++)
			{
				for (var tx = 0; tx < bitmapSize.x; tx++)
				{
					var index = (ty * bitmapSize.x + tx) * 4;

					var r = sourceRgbaBytes[index + 0] / 255f;
					var g = sourceRgbaBytes[index + 1] / 255f;
					var b = sourceRgbaBytes[index + 2] / 255f;
					var a = sourceRgbaBytes[index + 3] / 255f;

					// Rec. 601 luma weights sum to 1 and are scaled to 0..512 and floored, e.g.
					// mid gray 0.5 maps to 256; the clamp keeps white, 1.0 * 512 = 512, at the
					// last index 511.
					var luminosity = Mathf.Clamp(Mathf.FloorToInt((0.299f * r + 0.587f * g + 0.114f * b) * 512), 0, 511);

					var color = table[luminosity];

					destination[index + 0] = color.r;
					destination[index + 1] = color.g;
					destination[index + 2] = color.b;
					destination[index + 3] = (byte)(a * 255);
				}
			}

			return destination;
		}
	}
}
