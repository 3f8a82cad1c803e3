/*
 * Pairs each kind of group-transform widget with the view that draws it. Every concrete view model
 * overrides DataTemplate with a template built from one view type, so code holding only the model
 * can create its matching view. The shared base keeps the node view model and the parent
 * GroupTransform and takes its resources from the node view model. MaterialColorViewModel is the
 * only subclass with extra state, a color palette.
 */
using Xamarin.Forms;
using MilaBex.UI;
using MilaBex.Studio.HairEditor.Tree;
using UnityEngine;

namespace VRoidStudio.GUI.UserControls.GroupTransformWidget.ViewModel {
	public abstract class GroupTransformWidgetViewModelBase : ViewModelBase {
		/// <summary>
		/// Each subclass returns one shared static template, so all instances of a subclass produce
		/// the same view type.
		/// </summary>
		public abstract DataTemplate DataTemplate { get; }

		public INodeViewModel NodeViewModel { get; }
		public GroupTransform ParentGroupTransform { get; }

		/// <summary>
		/// Resources are read through the IViewModel interface, so nodeViewModel must implement
		/// IViewModel or the cast throws InvalidCastException. A null nodeViewModel casts to null
		/// and then throws NullReferenceException on .Resources, before either property is set.
		/// </summary>
		protected GroupTransformWidgetViewModelBase (
			INodeViewModel nodeViewModel,
			GroupTransform parentGroupTransform) : 
				base (((IViewModel)nodeViewModel).Resources)
		{
			NodeViewModel = nodeViewModel;
			ParentGroupTransform = parentGroupTransform;
		}
	}

	sealed class BriefLabelViewModel : GroupTransformWidgetViewModelBase {
		/// <summary>
		/// Created once, when the class is first used, and shared by every instance; building its
		/// content creates a new BriefLabelTransform each time.
		/// </summary>
		static readonly DataTemplate s_dataTemplate = new DataTemplate (typeof (View.BriefLabelTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		/// <summary>
		/// Internal constructors keep creation of these view models inside this assembly; this
		/// subclass passes both arguments straight to the base.
		/// </summary>
		internal BriefLabelViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}

	sealed class DetailLabelViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate (typeof (View.DetailLabelTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		internal DetailLabelViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}

	sealed class ExpanderArrowViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate (typeof (View.ExpanderArrowTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		internal ExpanderArrowViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}

	sealed class GroupCheckBoxViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate(typeof(View.GroupCheckBoxTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		internal GroupCheckBoxViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}

	sealed class GroupColorViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate(typeof(View.GroupColorTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		internal GroupColorViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}

	sealed class MaterialColorViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate(typeof(View.MaterialColorTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		/// <summary>
		/// Set once in the constructor and read-only afterwards; the base knows nothing about it.
		/// </summary>
		public ColorPaletteViewModel ColorPalette { get; }

		internal MaterialColorViewModel (
			INodeViewModel nodeViewModel,
			GroupTransform parentGroupTransform,
			ColorPaletteViewModel colorPalette) : 
				base(nodeViewModel, parentGroupTransform)
		{
			ColorPalette = colorPalette;
		}
	}

	sealed class TextureThumbnailViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate(typeof(View.TextureThumbnailTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		internal TextureThumbnailViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}

	/// <summary>
	/// Like most of its siblings, this subclass differs from the others only in the view type
	/// behind its template.
	/// </summary>
	sealed class VisibilityButtonViewModel : GroupTransformWidgetViewModelBase {
		static readonly DataTemplate s_dataTemplate = new DataTemplate (typeof (View.VisibilityButtonTransform));
		public override DataTemplate DataTemplate => s_dataTemplate;

		internal VisibilityButtonViewModel (INodeViewModel nodeViewModel, GroupTransform parentGroupTransform) : 
			base(nodeViewModel, parentGroupTransform)
		{
		}
	}
}
