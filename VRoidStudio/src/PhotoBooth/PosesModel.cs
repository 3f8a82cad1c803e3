/*
 * Drives the avatar's pose in the photo booth by playing preset animator states and managing a
 * PoseController component for hand posing. Enable adds the controller the first time and Disable
 * only switches it off. OnEditorWindowModeLeave exports the controller's pose and destroys it, and
 * the next Enable rebuilds it from that export. ResetPoseController throws away any saved pose and
 * starts a new controller. UpdateLabel builds the preset list, and its order sets the indexes
 * PlayPoseAnimation accepts.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;

namespace VRoidStudio.PhotoBooth
{
  internal sealed class PosesModel
  {
    private GameObject _vrm;
    private Animator _animator;
    private PoseController _poseController;
    /// <summary>
    /// Pose exported on leaving editor window mode. It is null until then and is handed to the next
    /// controller that Enable creates.
    /// </summary>
    private Dictionary<string, ISerializedPoseGizmoDefinition> _serializedPoseDefinition;
    private readonly BindableResources _bindableResources;
     /// <summary>
     /// UpdateLabel replaces this list rather than editing it, so a reference kept from before a
     /// language change still points at the old items.
     /// </summary>
     public List<ModelAnimationListItem> poseAnimationList = new List<ModelAnimationListItem>();

    #region PoseAnimationList

    /// <summary>
    /// Animator state names passed to Animator.Play; each must match a state in the avatar's
    /// animator controller.
    /// </summary>
    private const string StateNameAstance = "A-Stance";
    private const string StateNameSalute = "shot_salute";
    private const string StateNameAori = "shot_aori";
    private const string StateNameLeftHand = "shot_left_hand";
    private const string StateNameHairUp = "shot_hair_up";
    private const string StateNameFaceHand = "shot_face_hand";
    private const string StateNameNicelyStand = "shot_nicely_stand";
    private const string StateNameNose = "shot_nose";
    private const string StateNameFight = "shot_fight";
    private const string StateNameHizidon = "shot_hizidon";
    private const string StateNameQuestion = "shot_question";
    private const string StateNameNewyearNezumi = "shot_newyear_nezumi";
    private const string StateNameNewyearKirarajumpA = "shot_newyear_kirarajump_a";
    private const string StateNameSitting = "shot_sitting";
    private const string StateNameStandingKnee = "shot_standingKnee";

    #endregion

    public PosesModel(GameObject vrm, BindableResources bindableResources)
    {
      _bindableResources = bindableResources;
      _vrm = vrm;
      _animator = vrm.GetComponent<Animator>();

      UpdateLabel();
    }

    /// <summary>
    /// Only swaps the object and animator; an existing controller and any exported pose are kept as
    /// they are.
    /// </summary>
    internal void SetGO(GameObject vrm)
    {
      _vrm = vrm;
      _animator = vrm.GetComponent<Animator>();
    }

    public void Enable()
    {
      // After OnEditorWindowModeLeave, the destroyed component compares equal to null under
      // Unity's equality rules, so that case also takes this creation branch.
      if (_poseController == null)
      {
        // Evaluating the animator with zero elapsed time puts the bones in the current state's
        // pose before the controller is attached.
        _animator.Update(0);
        _poseController = _vrm.AddComponent<PoseController>();
        // Null on the first run; otherwise this is the pose saved by OnEditorWindowModeLeave.
        _poseController.Initialize(_serializedPoseDefinition);
      }
      else
      {
        _poseController.enabled = true;
        SetActiveControlPoints(true);
      }
    }

    public void Disable()
    {
      if (_poseController == null)
      {
        return;
      }

      _poseController.enabled = false;
      SetActiveControlPoints(false);
    }

    public void OnEditorWindowModeLeave()
    {
      if (_poseController == null)
      {
        return;
      }

      // The export must come before the destroy, because the component can't be read afterwards.
      _serializedPoseDefinition = _poseController.ExportPose();
      Object.DestroyImmediate(_poseController);
    }

    public void ResetPoseController()
    {
      Object.DestroyImmediate(_poseController);
      _animator.Update(0);
      _poseController = _vrm.AddComponent<PoseController>();
      // Called without the exported definition, so any saved pose is not reapplied.
      _poseController.Initialize();
    }

    public void SetActiveControlPoints(bool value)
    {
      // Before the first Enable, or after the controller is destroyed, the request is dropped.
      if (_poseController == null)
      {
        return;
      }

      _poseController.SetActiveControlPoints(value);
    }

    public void PlayPoseAnimation(int index)
    {
      // Valid indexes run from 0 (A-Stance) to 14 (standingKnee); any other index makes the list
      // indexer throw ArgumentOutOfRangeException.
      _animator.Play(poseAnimationList[index].AnimationName);
    }

    public void UpdateLabel()
    {
      // Each entry pairs a message key with an animator state name. The list order is the index
      // order used by PlayPoseAnimation and the view model's SelectedIndex.
      poseAnimationList = new List<ModelAnimationListItem>
      {
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.A-Stance",
          StateNameAstance,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_salute",
          StateNameSalute,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_aori",
          StateNameAori,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_left_hand",
          StateNameLeftHand,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_hair_up",
          StateNameHairUp,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_face_hand",
          StateNameFaceHand,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_nicely_stand",
          StateNameNicelyStand,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_nose",
          StateNameNose,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_fight",
          StateNameFight,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_hizidon",
          StateNameHizidon,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_question",
          StateNameQuestion,
          null,
          _bindableResources
        ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_newyear_nezumi",
          StateNameNewyearNezumi,
          null,
          _bindableResources
         ),
         new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_newyear_kirarajump_a",
          StateNameNewyearKirarajumpA,
          null,
          _bindableResources
         ),
         new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_sitting",
          StateNameSitting,
          null,
          _bindableResources
         ),
        new ModelAnimationListItem
        (
          "GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PoseModel.shot_standingKnee",
          StateNameStandingKnee,
          null,
          _bindableResources
         ),
      };
    }
  }
}
