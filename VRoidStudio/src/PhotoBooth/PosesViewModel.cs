/*
 * Exposes PosesModel to the photo booth UI: the preset list, the selected preset and whether
 * control points are shown. Choosing a preset plays it and rebuilds the pose controller. Switching
 * to manual posing enables the controller, and either animation mode disables it.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;

namespace VRoidStudio.PhotoBooth
{
  internal sealed class PosesViewModel : ViewModelBase
  {
    private readonly PosesModel _posesModel;

    private int _selectedIndex;
    private bool _isVisibleController;

    public PosesViewModel(GameObject vrm, BindableResources resources) : base(resources)
    {
      _posesModel = new PosesModel(vrm, resources);
      // No controller exists yet, so this only records the hidden state, and the model returns
      // early.
      Disable();
    }

    public List<ModelAnimationListItem> PoseAnimationList => _posesModel.poseAnimationList;

    public int SelectedIndex
    {
      get => _selectedIndex;
      set
      {
        // Re-selecting the current index neither replays the animation nor resets the pose.
        if (_selectedIndex == value)
        {
          return;
        }

        _selectedIndex = value;
        _posesModel.PlayPoseAnimation(value);
        // Play comes first; Reset then evaluates the animator, so the new controller is built
        // while the bones hold the newly played pose.
        Reset();
        OnPropertyChanged();
      }
    }

    public bool IsVisibleController
    {
      get => _isVisibleController;
      set
      {
        _isVisibleController = value;
        _posesModel.SetActiveControlPoints(value);
        OnPropertyChanged();
      }
    }

    public void Enable()
    {
      _posesModel.PlayPoseAnimation(SelectedIndex);
      // Set before the model call. On a first Enable no controller exists yet, so only the flag
      // changes; on later calls the model shows the points itself.
      IsVisibleController = true;
      _posesModel.Enable();
    }

    public void Disable()
    {
      IsVisibleController = false;
      _posesModel.Disable();
    }

    public void Reset()
    {
      _posesModel.ResetPoseController();
      IsVisibleController = true;
    }

    public void OnEditorWindowModeLeave()
    {
      _posesModel.OnEditorWindowModeLeave();
    }

    /// <summary> PoseMode のインデックスが変更されたときに使用する処理 </summary>
    /// <param name="newMode">新しく選択された PoseMode</param>
    public void OnPoseModeIndexChanged(PoseMode newMode)
    {
      switch (newMode)
      {
        case PoseMode.FemaleAnimation:
        case PoseMode.MaleAnimation:
          Disable();
          break;
        case PoseMode.ManualPose:
          Enable();
          break;
      }
    }

    internal void SetGO(GameObject umaGameObject)
    {
      _posesModel.SetGO(umaGameObject);
    }

    protected override void OnUpdateLanguage()
    {
      base.OnUpdateLanguage();
      _posesModel.UpdateLabel();
      OnPropertyChanged(nameof(PoseAnimationList));
    }
  }
}
