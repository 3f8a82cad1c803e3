/*
 * Collects pointers the same way as PointerCollector, but for the editable values inside a
 * template: color, image, bool, float and blend-shape pointers only. It has no bone-parameter or
 * template kind, so templates cannot be nested through it. Each Add overload wraps the pointer
 * with its edit key and stores it in the ordered dictionary for that kind. The properties expose
 * the wrapped values.
 */
using System.Collections.Generic;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class TemplatePointerCollector
	{
		public IEnumerable<WithEditKey<IColorPointer>> ColorParameterEditablePointers
		{
			get { return colorEditablePointers.Values; }
		}
		public IEnumerable<WithEditKey<IImagePointer>> ImageParameterEditablePointers
		{
			get { return imageEditablePointers.Values; }
		}
		public IEnumerable<WithEditKey<IBoolPointer>> BoolParameterEditablePointers
		{
			get { return boolEditablePointers.Values; }
		}
		public IEnumerable<WithEditKey<IFloatPointer>> FloatParameterEditablePointers
		{
			get { return floatEditablePointers.Values; }
		}
		public IEnumerable<WithEditKey<IBlendShapePointer>> BlendShapeParameterEditablePointers
		{
			get { return blendShapeEditablePointers.Values; }
		}

		/// <summary>
		/// There are five separate dictionaries, one per kind; an edit key used in one kind has no
		/// effect on another.
		/// </summary>
		private readonly OrderedDictionary<string, WithEditKey<IColorPointer>> colorEditablePointers = new OrderedDictionary<string, WithEditKey<IColorPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IImagePointer>> imageEditablePointers = new OrderedDictionary<string, WithEditKey<IImagePointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IBoolPointer>> boolEditablePointers = new OrderedDictionary<string, WithEditKey<IBoolPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IFloatPointer>> floatEditablePointers = new OrderedDictionary<string, WithEditKey<IFloatPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IBlendShapePointer>> blendShapeEditablePointers = new OrderedDictionary<string, WithEditKey<IBlendShapePointer>>();

		public void Add(string editKey, IColorPointer colorPointer)
		{
			colorEditablePointers.AddLast(editKey, new WithEditKey<IColorPointer>(editKey, colorPointer));
		}
		public void Add(string editKey, IImagePointer imagePointer)
		{
			imageEditablePointers.AddLast(editKey, new WithEditKey<IImagePointer>(editKey, imagePointer));
		}
		public void Add(string editKey, IBoolPointer boolPointer)
		{
			boolEditablePointers.AddLast(editKey, new WithEditKey<IBoolPointer>(editKey, boolPointer));
		}
		public void Add(string editKey, IFloatPointer floatPointer)
		{
			floatEditablePointers.AddLast(editKey, new WithEditKey<IFloatPointer>(editKey, floatPointer));
		}
		public void Add(string editKey, IBlendShapePointer blendShapePointer)
		{
			blendShapeEditablePointers.AddLast(editKey, new WithEditKey<IBlendShapePointer>(editKey, blendShapePointer));
		}

		/// <summary>
		/// This wrapper is declared apart from PointerCollector.WithEditKey, so the two are
		/// distinct types and not interchangeable, even for the same T.
		/// </summary>
		public sealed class WithEditKey<T>
		{
			public readonly string editKey;
			public readonly T value;


			public WithEditKey(string editKey, T value)
			{
				this.editKey = editKey;
				this.value = value;
			}
		}
	}
}
