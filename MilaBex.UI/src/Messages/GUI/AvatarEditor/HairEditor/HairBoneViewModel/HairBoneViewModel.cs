/*
 * Carries eighteen strings for the hair-bone view: command entries, bone settings such as Gravity
 * and Stiffness, and the grouped and ungrouped hair lists. Every value arrives through the single
 * constructor and is exposed through a getter-only property, so an instance cannot change after it
 * is built. Nothing is validated, so null stays null.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneViewModel
{
    public sealed class HairBoneViewModel
    {
        public string AddHairToBoneGroupCommand { get; }
        public string BoneCount { get; }
        public string ColliderRadius { get; }
        public string CreateHairBoneGroupCommand { get; }
        public string GenHairBoneGroup { get; }
        public string GenHairBoneGroupCommand { get; }
        public string GenHairBoneGroupCount { get; }
        public string GenHairBoneGroupEdge { get; }
        public string Gravity { get; }
        public string GroupedHairs { get; }
        public string HairBone { get; }
        public string HairBoneGroup { get; }
        public string RemoveHairFromBoneGroupCommand { get; }
        public string SetAxisHintHairCommand { get; }
        public string SetAxisHintHairGroupCommand { get; }
        public string SpringRootRate { get; }
        public string Stiffness { get; }
        public string UngroupedHairs { get; }
        
        /// <summary>
        /// The eighteen string parameters follow the same alphabetical order as the properties. A
        /// positional caller must match that order exactly. A swap between, say, Gravity and
        /// Stiffness compiles, and each getter then returns the other string.
        /// </summary>
        public HairBoneViewModel(string AddHairToBoneGroupCommand, string BoneCount, string ColliderRadius, string CreateHairBoneGroupCommand, string GenHairBoneGroup, string GenHairBoneGroupCommand, string GenHairBoneGroupCount, string GenHairBoneGroupEdge, string Gravity, string GroupedHairs, string HairBone, string HairBoneGroup, string RemoveHairFromBoneGroupCommand, string SetAxisHintHairCommand, string SetAxisHintHairGroupCommand, string SpringRootRate, string Stiffness, string UngroupedHairs)
        {
            // Each assignment needs this. because, inside the constructor, the parameter hides the
            // property of the same name.
            this.AddHairToBoneGroupCommand = AddHairToBoneGroupCommand;
            this.BoneCount = BoneCount;
            this.ColliderRadius = ColliderRadius;
            this.CreateHairBoneGroupCommand = CreateHairBoneGroupCommand;
            // GenHairBoneGroup and GenHairBoneGroupCommand are distinct slots that sit next to
            // each other, which makes them an easy pair to swap.
            this.GenHairBoneGroup = GenHairBoneGroup;
            this.GenHairBoneGroupCommand = GenHairBoneGroupCommand;
            this.GenHairBoneGroupCount = GenHairBoneGroupCount;
            this.GenHairBoneGroupEdge = GenHairBoneGroupEdge;
            this.Gravity = Gravity;
            this.GroupedHairs = GroupedHairs;
            this.HairBone = HairBone;
            this.HairBoneGroup = HairBoneGroup;
            this.RemoveHairFromBoneGroupCommand = RemoveHairFromBoneGroupCommand;
            this.SetAxisHintHairCommand = SetAxisHintHairCommand;
            this.SetAxisHintHairGroupCommand = SetAxisHintHairGroupCommand;
            this.SpringRootRate = SpringRootRate;
            this.Stiffness = Stiffness;
            this.UngroupedHairs = UngroupedHairs;
        }
    }
}
