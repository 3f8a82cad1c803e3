/*
 * Keeps two lists of hand pose entries, one per hand, each pairing a text key with an animator
 * trigger. It drives the animator from them. A list index fires that entry's trigger, and a weight
 * sets layer 1 for the left hand or layer 2 for the right. UpdateLabel rebuilds both lists as new
 * instances, so a reference held to an old list does not see the rebuilt entries. SetGO swaps the
 * animator without touching the lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.PhotoBooth
{
  internal sealed class HandPosesModel
  {
    /// <summary>
    /// Replaced by new list instances each time InitAnimationList runs.
    /// </summary>
    public List<HandAnimationListItem> LeftHandAnimationList = new List<HandAnimationListItem>();
    public List<HandAnimationListItem> RightHandAnimationList = new List<HandAnimationListItem>();
    private Animator _animator;

    private void InitAnimationList()
    {
      List<HandAnimationListItem> leftHandAnimationList = new List<HandAnimationListItem>();
      // Both hands use the same seven entries in the same order, so one index means the same pose
      // on either side.
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandNatural", "L_Natural"));
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandGrip", "L_Grip"));
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandOpen", "L_Open"));
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandGood", "L_Good"));
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandV", "L_V"));
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandGao", "L_Gao"));
      leftHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandIndex", "L_Index"));
      this.LeftHandAnimationList = leftHandAnimationList;
      List<HandAnimationListItem> rightHandAnimationList = new List<HandAnimationListItem>();
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandNatural", "R_Natural"));
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandGrip", "R_Grip"));
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandOpen", "R_Open"));
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandGood", "R_Good"));
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandV", "R_V"));
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandGao", "R_Gao"));
      rightHandAnimationList.Add(new HandAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.HandIndex", "R_Index"));
      this.RightHandAnimationList = rightHandAnimationList;
    }

    public HandPosesModel(GameObject vrm)
    {
      this._animator = vrm.GetComponent<Animator>();
      this.InitAnimationList();
    }
    /// <summary>
    /// Only rebinds the animator; it fires no trigger and sets no weight.
    /// </summary>
    internal void SetGO(GameObject vrm)
    {
        _animator = vrm.GetComponent<Animator>();
    }
    public void UpdateLeftHandAnimation(int index)
    {
      // An index outside 0 to 6 makes the List indexer throw ArgumentOutOfRangeException.
      string triggerName = this.LeftHandAnimationList[index].TriggerName;
      this._animator.SetTrigger(triggerName);
    }

    /// <summary>
    /// Layer 1 carries the left hand poses and layer 2 the right.
    /// </summary>
    public void UpdateLeftHandAnimationWeight(float weight) => this._animator.SetLayerWeight(1, weight);

    public void UpdateRightHandAnimation(int index)
    {
      string triggerName = this.RightHandAnimationList[index].TriggerName;
      this._animator.SetTrigger(triggerName);
    }

    public void UpdateRightHandAnimationWeight(float weight) => this._animator.SetLayerWeight(2, weight);

    public void UpdateLabel() => this.InitAnimationList();
  }
}
