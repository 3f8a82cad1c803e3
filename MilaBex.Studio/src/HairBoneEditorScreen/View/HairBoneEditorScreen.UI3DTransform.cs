/*
 * View whose constructor loads its layout from XAML. It has static helpers that walk paths from
 * the hair bone screen's view model: BoneEditor.Skeleton.Matrix, .Radius and .Skeleton, plus
 * BoneEditor.PickableHairs. Each getter returns the value paired with a flag that is true when
 * every link of the path was non-null. Each setter writes only when the whole path resolves and
 * otherwise drops the value silently. The step helpers return the object at each hop of a path.
 */
using System;
using Transform = Mux.Markup.Transform;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.HairBoneEditorScreen.View
{
    public partial class UI3DTransform : Transform
    {
        public UI3DTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the XAML markup associated with the UI3DTransform type at runtime, through
        /// Xamarin.Forms' LoadFromXaml.
        /// </summary>
        private void __InitComponentRuntime()
        {
			Extensions.LoadFromXaml(this, typeof(UI3DTransform));
		}

		/// <summary>
		/// If any link from viewModel to Skeleton is null, this returns default(Matrix4x4), which
		/// is all zeros and not the identity, with false. Callers must check the flag before using
		/// the matrix.
		/// </summary>
		private static System.ValueTuple<global::UnityEngine.Matrix4x4, bool> GetSkeletonMatrix(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			// One object variable holds each hop in turn and is cast to the expected type at the
			// next step.
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					current = ((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).Skeleton;
					if (current != null)
					{
						return new global::System.ValueTuple<global::UnityEngine.Matrix4x4, bool>(((global::MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel)current).Matrix, true);
					}
				}
			}
			return new global::System.ValueTuple<global::UnityEngine.Matrix4x4, bool>(default(global::UnityEngine.Matrix4x4), false);
		}

		/// <summary>
		/// Has no return flag. When BoneEditor or Skeleton is null, the value is discarded without
		/// an error.
		/// </summary>
		private static void SetSkeletonMatrix(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel, global::UnityEngine.Matrix4x4 value)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					current = ((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).Skeleton;
					if (current != null)
					{
						((global::MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel)current).Matrix = value;
						return;
					}
				}
			}
		}

		/// <summary>
		/// The step helpers do no null checks. For example, SkeletonMatrixSkeleton with a null
		/// BoneEditor throws NullReferenceException, so callers must already know the path
		/// resolves.
		/// </summary>
		private static object SkeletonMatrixRoot(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		private static object SkeletonMatrixBoneEditor(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor;
		}

		private static object SkeletonMatrixSkeleton(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor.Skeleton;
		}

		/// <summary>
		/// Follows the same path as the matrix getter and falls back to (0f, false); a real radius
		/// of 0 is told apart from a failed path only by the flag.
		/// </summary>
		private static System.ValueTuple<float, bool> GetSkeletonRadius(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					current = ((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).Skeleton;
					if (current != null)
					{
						return new global::System.ValueTuple<float, bool>(((global::MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel)current).Radius, true);
					}
				}
			}
			return new global::System.ValueTuple<float, bool>(default(float), false);
		}

		/// <summary>
		/// Writes Radius only when the whole path resolves; otherwise the value is dropped.
		/// </summary>
		private static void SetSkeletonRadius(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel, float value)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					current = ((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).Skeleton;
					if (current != null)
					{
						((global::MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel)current).Radius = value;
						return;
					}
				}
			}
		}

		private static object SkeletonRadiusRoot(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		private static object SkeletonRadiusBoneEditor(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor;
		}

		private static object SkeletonRadiusSkeleton(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor.Skeleton;
		}

		/// <summary>
		/// A SkeletonViewModel whose Skeleton is null yields (null, true), while a broken path
		/// yields (null, false), so the flag separates a resolved null from an unresolved path.
		/// </summary>
		private static System.ValueTuple<global::CyveZo.Common.Types.UnresolvedSkeleton, bool> GetSkeleton(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					current = ((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).Skeleton;
					if (current != null)
					{
						return new global::System.ValueTuple<global::CyveZo.Common.Types.UnresolvedSkeleton, bool>(((global::MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel)current).Skeleton, true);
					}
				}
			}
			return new global::System.ValueTuple<global::CyveZo.Common.Types.UnresolvedSkeleton, bool>(null, false);
		}

		/// <summary>
		/// Writes the skeleton only when BoneEditor and Skeleton are both non-null.
		/// </summary>
		private static void SetSkeleton(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel, global::CyveZo.Common.Types.UnresolvedSkeleton value)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					current = ((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).Skeleton;
					if (current != null)
					{
						((global::MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel)current).Skeleton = value;
						return;
					}
				}
			}
		}

		private static object SkeletonRoot(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		private static object SkeletonBoneEditor(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor;
		}

		private static object SkeletonSkeleton(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor.Skeleton;
		}

		/// <summary>
		/// This path is one hop shorter, ending at BoneEditor.PickableHairs. The flag is true
		/// whenever BoneEditor exists, even if the collection itself is null.
		/// </summary>
		private static System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.PickableHair.ViewModel.PickableHairViewModelBase>, bool> GetPickableHairs(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			object current;
			if (viewModel != null)
			{
				current = viewModel.BoneEditor;
				if (current != null)
				{
					return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.PickableHair.ViewModel.PickableHairViewModelBase>, bool>(((global::MilaBex.Studio.HairEditor.BoneEditor.ViewModel)current).PickableHairs, true);
				}
			}
			return new global::System.ValueTuple<global::System.Collections.ObjectModel.ReadOnlyObservableCollection<global::MilaBex.Studio.HairEditor.PickableHair.ViewModel.PickableHairViewModelBase>, bool>(null, false);
		}

		/// <summary>
		/// Both helpers dereference viewModel directly; PickableHairsBoneEditor throws if viewModel
		/// is null.
		/// </summary>
		private static object PickableHairsRoot(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return (object)viewModel;
		}

		private static object PickableHairsBoneEditor(global::MilaBex.Studio.HairBoneEditorScreen.ViewModel viewModel)
		{
			return viewModel.BoneEditor;
		}
    }
}
