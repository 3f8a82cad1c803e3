/*
 * Drives the photo booth's animation panel. It picks the animator controller and the list of
 * ModelAnimationListItem for the male, female or manual pose mode, and passes each choice to the
 * AnimationsModel it creates. SelectedAnimation and the items' IsSelected flags are kept in step:
 * setting one clears the rest of the current list. Scrolling the list to the chosen item is posted
 * to the main thread after mode changes and previews, and it reads the selection at the moment it
 * runs. A language change relabels the items through the model and announces the list again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.Studio.Saving;
using MilaBex.UI;
using MilaBex.UI.Util;

namespace VRoidStudio.PhotoBooth
{
  internal sealed class AnimationsViewModel : MilaBex.UI.ViewModelBase
  {
    private readonly AnimationsModel _animationsModel;
    private readonly BindableResources _bindableResources;
    private System.Collections.Generic.List<ModelAnimationListItem> _selectedAnimationSource;
    private ModelAnimationListItem selectedAnimation;

    /// <summary>
    /// Order matters here. SelectedAnimation is set before SelectedAnimationSource because the
    /// source setter reads SelectedAnimation.AnimationName. The source is still null at that first
    /// assignment, so that setter returns before its clearing loop. Any category other than Male
    /// takes the female branch, and both lists must hold at least one item.
    /// </summary>
    public AnimationsViewModel(GameObject pumaObject, SavingManager.AvatarCategory avatarCategory, BindableResources bindableResources)
      : base(bindableResources)
    {
      this._animationsModel = new AnimationsModel(pumaObject, this, bindableResources);
      this._bindableResources = bindableResources;
      if (avatarCategory == SavingManager.AvatarCategory.Male)
      {
        this._animationsModel.SetAnimatorController(this._bindableResources.MaleAnimatorController);
        this.SelectedAnimation = this._animationsModel.MaleAnimationList[0];
        this.SelectedAnimation.IsSelected = true;
        this.SelectedAnimationSource = this._animationsModel.MaleAnimationList;
      }
      else
      {
        this._animationsModel.SetAnimatorController(this._bindableResources.FemaleAnimatorController);
        this.SelectedAnimation = this._animationsModel.FemaleAnimationList[0];
        this.SelectedAnimation.IsSelected = true;
        this.SelectedAnimationSource = this._animationsModel.FemaleAnimationList;
      }
    }

    public bool IsAnimationPlaying => this._animationsModel.IsAnimationPlaying;

    /// <summary>
    /// Assigning a list also replays the current SelectedAnimation on the model, so a selection
    /// must already exist.
    /// </summary>
    public List<ModelAnimationListItem> SelectedAnimationSource
    {
      get => this._selectedAnimationSource;
      set
      {
        this._selectedAnimationSource = value;
        this._animationsModel.UpdateModelAnimation(this.SelectedAnimation.AnimationName);
        this.OnPropertyChanged(nameof (SelectedAnimationSource));
      }
    }

    public ModelAnimationListItem SelectedAnimation
    {
      get => this.selectedAnimation;
      // The value must not be null. The field is written before the loop, so items switched off
      // there see a different SelectedAnimation and accept false. With no source list yet, the
      // model and the notifications are still updated, but no item is cleared.
      set
      {
        this.selectedAnimation = value;
        this._animationsModel.UpdateModelAnimation(value.AnimationName);
        this.OnPropertyChanged(nameof (SelectedAnimation));
        this.OnPropertyChanged(nameof (TogglePlayAnimationText));
        if (this._selectedAnimationSource == null)
          return;
        foreach (ModelAnimationListItem selectedAnimationSource in this._selectedAnimationSource)
        {
          if (selectedAnimationSource.IsSelected && selectedAnimationSource != this.selectedAnimation)
            selectedAnimationSource.IsSelected = false;
        }
      }
    }

    /// <summary>
    /// One of two fixed character strings, chosen by the model's playing state. It is announced
    /// again after selection, toggling and mode changes.
    /// </summary>
    public string TogglePlayAnimationText => this._animationsModel.IsAnimationPlaying ? "\uE06C" : "\uE06B";

    public void TogglePlayAnimation()
    {
      this._animationsModel.TogglePlayAnimation();
      this.OnPropertyChanged(nameof (TogglePlayAnimationText));
    }

    /// <summary>
    /// Both animation modes pick the item still flagged IsSelected in the new list, so each list
    /// keeps its own choice across switches; with no flagged item they fall back to the first.
    /// ManualPose only swaps the controller and leaves the list and the selection as they are. Any
    /// other value is only logged.
    /// </summary>
    public void OnPoseModeIndexChanged(VRoidStudio.GUI.AvatarEditor.PhotoBooth.PoseMode mode)
    {
      switch (mode)
      {
        case VRoidStudio.GUI.AvatarEditor.PhotoBooth.PoseMode.FemaleAnimation:
          this._animationsModel.SetAnimatorController(this._bindableResources.FemaleAnimatorController);
          this.SelectedAnimationSource = this._animationsModel.FemaleAnimationList;
          this.SelectedAnimation = this.SelectedAnimationSource.Find((System.Predicate<ModelAnimationListItem>) (item => item.IsSelected)) ?? this.SelectedAnimationSource[0];
          // Posted rather than run now. The lambda reads SelectedAnimation, its
          // ListItemRectTransform and AnimationListScrollRect when it runs, not when it is posted.
          CyveZo.Common.MainThread.Post((System.Action) (() => this.ScrollAnimationList(this.AnimationListScrollRect, this.SelectedAnimation.ListItemRectTransform)));
          break;
        case VRoidStudio.GUI.AvatarEditor.PhotoBooth.PoseMode.MaleAnimation:
          this._animationsModel.SetAnimatorController(this._bindableResources.MaleAnimatorController);
          this.SelectedAnimationSource = this._animationsModel.MaleAnimationList;
          this.SelectedAnimation = this.SelectedAnimationSource.Find((System.Predicate<ModelAnimationListItem>) (item => item.IsSelected)) ?? this.SelectedAnimationSource[0];
          CyveZo.Common.MainThread.Post((System.Action) (() => this.ScrollAnimationList(this.AnimationListScrollRect, this.SelectedAnimation.ListItemRectTransform)));
          break;
        case VRoidStudio.GUI.AvatarEditor.PhotoBooth.PoseMode.ManualPose:
          this._animationsModel.SetAnimatorController(this._bindableResources.ManualAnimatorController);
          break;
        default:
          Debug.LogError((object) "Unknown PoseMode");
          break;
      }
      // Raised for every mode, so the toggle text is read again after any controller swap.
      this.OnPropertyChanged(nameof (TogglePlayAnimationText));
    }

    public void PreviewAnimation(GameObject pumaObject)
    {
      this._animationsModel.InitAnimationPreviewer(pumaObject);
      CyveZo.Common.MainThread.Post((System.Action) (() => this.ScrollAnimationList(this.AnimationListScrollRect, this.SelectedAnimation.ListItemRectTransform)));
    }
    internal void SetGO(GameObject umaGameObject)
    {
        _animationsModel.SetGO(umaGameObject);
    }
    /// <summary>
    /// This only raises the change for SelectedAnimationSource and does not go through its setter.
    /// Bound rows re-read their labels, but the model's animation is not updated.
    /// </summary>
    protected override void OnUpdateLanguage()
    {
      this._animationsModel.UpdateLabel();
      this.OnPropertyChanged("SelectedAnimationSource");
    }

    public ScrollRect AnimationListScrollRect { get; set; }

    /// <summary>
    /// ForceUpdateCanvases first brings pending layout up to date. The target's position then
    /// reflects the current rows before the scroll position is computed from it.
    /// </summary>
    public void ScrollAnimationList(ScrollRect scrollRect, RectTransform targetTransform)
    {
      Canvas.ForceUpdateCanvases();
      ScrollUtil.SetVerticalScrollPosition(scrollRect, targetTransform);
    }

    public void OnEditorWindowModeLeave()
    {
      this._animationsModel.OnEditorWindowModeLeave();
    }
  }
}
