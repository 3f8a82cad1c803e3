/*
 * View whose constructor loads its layout from XAML. It has static helpers that read three
 * collections (HairGuides, PickableHairs and EditableHairStrands) from the hair design screen's
 * DesignEditor. Each getter returns the collection with a flag that is true when viewModel and
 * DesignEditor are both non-null. Each path also has Root and DesignEditor step helpers. No
 * setters are defined, since every target is a read-only collection.
 */
using System;
using Transform = Mux.Markup.Transform;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.HairDesignEditorScreen.View
{
    public partial class UI3DTransform : Transform
    {
        public UI3DTransform()
        {
            InitializeComponent();
        }

        private void __InitComponentRuntime()
        {
			// Loads the XAML markup associated with the UI3DTransform type at runtime, through
			// Xamarin.Forms' LoadFromXaml.
			Extensions.LoadFromXaml(this, typeof(UI3DTransform));
		}

		/// <summary>
		/// A null viewModel or DesignEditor gives (null, false). A DesignEditor whose HairGuides is
		/// null gives (null, true), so only the flag shows whether the path resolved.
		/// </summary>
		private static System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel.HairGuideViewModel>, bool> GetHairGuides(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.DesignEditor;
				if (current != null)
				{
					return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel.HairGuideViewModel>, bool>(((global::MilaBex.Studio.HairEditor.DesignEditor.ViewModel)current).HairGuides, true);
				}
			}
			return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel.HairGuideViewModel>, bool>(null, false);
		}

		/// <summary>
		/// Step helpers for the HairGuides path. HairGuidesDesignEditor dereferences viewModel
		/// without a null check.
		/// </summary>
		private static object HairGuidesRoot(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		private static object HairGuidesDesignEditor(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			return viewModel.DesignEditor;
		}

		/// <summary>
		/// Same two-hop walk and same fallback of (null, false) as the hair guide getter, ending at
		/// DesignEditor.PickableHairs.
		/// </summary>
		private static System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.PickableHair.ViewModel.PickableHairViewModelBase>, bool> GetPickableHairs(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.DesignEditor;
				if (current != null)
				{
					return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.PickableHair.ViewModel.PickableHairViewModelBase>, bool>(((global::MilaBex.Studio.HairEditor.DesignEditor.ViewModel)current).PickableHairs, true);
				}
			}
			return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.PickableHair.ViewModel.PickableHairViewModelBase>, bool>(null, false);
		}

		/// <summary>
		/// Step helpers for the PickableHairs path. PickableHairsDesignEditor throws
		/// NullReferenceException when viewModel is null.
		/// </summary>
		private static object PickableHairsRoot(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		private static object PickableHairsDesignEditor(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			return viewModel.DesignEditor;
		}

		/// <summary>
		/// Same two-hop walk, ending at DesignEditor.EditableHairStrands, with (null, false) when
		/// viewModel or DesignEditor is null.
		/// </summary>
		private static System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>, bool> GetEditableHairStrands(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.DesignEditor;
				if (current != null)
				{
					return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>, bool>(((global::MilaBex.Studio.HairEditor.DesignEditor.ViewModel)current).EditableHairStrands, true);
				}
			}
			return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>, bool>(null, false);
		}

		private static object EditableHairStrandsRoot(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		/// <summary>
		/// Returns DesignEditor without checking viewModel, so callers must pass a non-null view
		/// model.
		/// </summary>
		private static object EditableHairStrandsDesignEditor(global::MilaBex.Studio.HairDesignEditorScreen.ViewModel viewModel)
		{
			return viewModel.DesignEditor;
		}
    }
}
