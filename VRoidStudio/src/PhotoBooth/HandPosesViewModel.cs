/*
 * Binds hand pose settings to the UI through HandPosesModel. Each setter stores the value, applies
 * it to the animator and then raises a change notification. Enable pushes the stored values to the
 * animator again, and it runs when the pose mode switches to ManualPose. Reset goes through the
 * setters, so both the animator and the bindings update. A language change rebuilds the lists and
 * notifies the source properties.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;

namespace VRoidStudio.PhotoBooth
{
  internal sealed class HandPosesViewModel : MilaBex.UI.ViewModelBase
  {
    private readonly HandPosesModel _handPosesModel;
    /// <summary>
    /// These defaults match what Reset restores: first pose and full weight.
    /// </summary>
    private int _leftHandAnimationIndex = 0;
    private int _rightHandAnimationIndex = 0;
    private float _leftHandAnimationWeight = 1f;
    private float _rightHandAnimationWeight = 1f;

    public HandPosesViewModel(GameObject vrm, BindableResources resources)
      : base(resources)
    {
      this._handPosesModel = new HandPosesModel(vrm);
    }

    /// <summary>
    /// Returns the model's current list instance, which UpdateLabel replaces.
    /// </summary>
    public List<HandAnimationListItem> LeftHandAnimationSource => this._handPosesModel.LeftHandAnimationList;

    public List<HandAnimationListItem> RightHandAnimationSource => this._handPosesModel.RightHandAnimationList;

    public int LeftHandAnimationIndex
    {
      get => this._leftHandAnimationIndex;
      set
      {
        this._leftHandAnimationIndex = value;
        this._handPosesModel.UpdateLeftHandAnimation(value);
        this.OnPropertyChanged("LeftHandAnimationIndex");
      }
    }

    public float LeftHandAnimationWeight
    {
      get => this._leftHandAnimationWeight;
      set
      {
        this._leftHandAnimationWeight = value;
        this._handPosesModel.UpdateLeftHandAnimationWeight(value);
        this.OnPropertyChanged("LeftHandAnimationWeight");
      }
    }

    public int RightHandAnimationIndex
    {
      get => this._rightHandAnimationIndex;
      set
      {
        this._rightHandAnimationIndex = value;
        this._handPosesModel.UpdateRightHandAnimation(value);
        this.OnPropertyChanged("RightHandAnimationIndex");
      }
    }

    public float RightHandAnimationWeight
    {
      get => this._rightHandAnimationWeight;
      set
      {
        this._rightHandAnimationWeight = value;
        this._handPosesModel.UpdateRightHandAnimationWeight(value);
        this.OnPropertyChanged("RightHandAnimationWeight");
      }
    }

    /// <summary>
    /// Reapplies the stored values without raising notifications; the right hand goes first, then
    /// the left.
    /// </summary>
    public void Enable()
    {
      this._handPosesModel.UpdateRightHandAnimation(this.RightHandAnimationIndex);
      this._handPosesModel.UpdateRightHandAnimationWeight(this.RightHandAnimationWeight);
      this._handPosesModel.UpdateLeftHandAnimation(this.LeftHandAnimationIndex);
      this._handPosesModel.UpdateLeftHandAnimationWeight(this.LeftHandAnimationWeight);
    }

    /// <summary>
    /// Going through the setters fires the triggers, sets the layer weights and notifies the
    /// bindings.
    /// </summary>
    public void Reset()
    {
      this.LeftHandAnimationIndex = 0;
      this.RightHandAnimationIndex = 0;
      this.LeftHandAnimationWeight = 1f;
      this.RightHandAnimationWeight = 1f;
    }

    public void OnPoseModeIndexChanged(VRoidStudio.GUI.AvatarEditor.PhotoBooth.PoseMode newMode)
    {
      // Any mode other than ManualPose leaves the animator as it is.
      if (newMode != VRoidStudio.GUI.AvatarEditor.PhotoBooth.PoseMode.ManualPose)
        return;
      this.Enable();
    }
    /// <summary>
    /// The stored indices and weights are not applied to the new animator until Enable runs.
    /// </summary>
    internal void SetGO(GameObject umaGameObject)
    {
        _handPosesModel.SetGO(umaGameObject);
    }
    protected override void OnUpdateLanguage()
    {
      base.OnUpdateLanguage();
      // The lists are rebuilt as new instances, so raising the source notifications lets the
      // bindings fetch them.
      this._handPosesModel.UpdateLabel();
      this.OnPropertyChanged("LeftHandAnimationSource");
      this.OnPropertyChanged("RightHandAnimationSource");
    }
  }
}
