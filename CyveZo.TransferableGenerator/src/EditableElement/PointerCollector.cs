/*
 * Gathers editable pointers during generation, sorting them into one ordered dictionary per
 * pointer kind, keyed by edit key. The compile-time type of the pointer argument picks the Add
 * overload and so the dictionary it lands in; an object implementing more than one pointer
 * interface must be cast to choose. Each entry is stored as a WithEditKey wrapper, so code that
 * reads the exposed value sequences still has the edit key next to the pointer.
 */
using System.Collections.Generic;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.EditableElement
{
	public sealed class PointerCollector
	{
		/// <summary>
		/// Each property exposes only the wrapped values of its dictionary; each key stays
		/// reachable through the wrapper's editKey field.
		/// </summary>
		public IEnumerable<WithEditKey<IBoneParameterPointer>> BoneParameterEditablePointers
		{
			get { return boneParameterEditablePointers.Values; }
		}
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
		public IEnumerable<WithEditKey<ITemplatePointer>> TemplateEditablePointers
		{
			get { return templateEditablePointers.Values; }
		}

		/// <summary>
		/// There are seven separate dictionaries, one per pointer interface, so one edit key can be
		/// used in several kinds without the entries meeting.
		/// </summary>
		private readonly OrderedDictionary<string, WithEditKey<IBoneParameterPointer>> boneParameterEditablePointers = new OrderedDictionary<string, WithEditKey<IBoneParameterPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IColorPointer>> colorEditablePointers = new OrderedDictionary<string, WithEditKey<IColorPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IImagePointer>> imageEditablePointers = new OrderedDictionary<string, WithEditKey<IImagePointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IBoolPointer>> boolEditablePointers = new OrderedDictionary<string, WithEditKey<IBoolPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IFloatPointer>> floatEditablePointers = new OrderedDictionary<string, WithEditKey<IFloatPointer>>();
		private readonly OrderedDictionary<string, WithEditKey<IBlendShapePointer>> blendShapeEditablePointers = new OrderedDictionary<string, WithEditKey<IBlendShapePointer>>();
		private readonly OrderedDictionary<string, WithEditKey<ITemplatePointer>> templateEditablePointers = new OrderedDictionary<string, WithEditKey<ITemplatePointer>>();

		/// <summary>
		/// Stores the wrapper under the same edit key it carries, so the dictionary key and the
		/// wrapper key always match.
		/// </summary>
		public void Add(string editKey, IBoneParameterPointer boneParameterPointer)
		{
			boneParameterEditablePointers.AddLast(editKey, new WithEditKey<IBoneParameterPointer>(editKey, boneParameterPointer));
		}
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
		public void Add(string editKey, ITemplatePointer templatePointer)
		{
			templateEditablePointers.AddLast(editKey, new WithEditKey<ITemplatePointer>(editKey, templatePointer));
		}

		/// <summary>
		/// Pairs an edit key with a pointer; both fields are readonly and are set only by the
		/// constructor.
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
