/*
 * Read-only record of ten strings, one per hair-bone group operation key, filled in one
 * constructor call. Parameters and properties share the same alphabetical order. Because every one
 * is a string, the compiler cannot catch a misplaced argument.
 */
namespace MilaBex.UI.Messages.GUI.AvatarEditor.HairEditor.HairBoneCommand
{
    public sealed class HairBoneCommand
    {
        public string AddHairToBoneGroup { get; }
        public string ChangeBoneCount { get; }
        public string ChangeColliderRadius { get; }
        public string ChangeGravity { get; }
        public string ChangeSpringRootRate { get; }
        public string ChangeStiffness { get; }
        public string CreateGroup { get; }
        public string DeleteGroup { get; }
        public string GenerateGroup { get; }
        public string RemoveHairFromBoneGroup { get; }
        
        public HairBoneCommand(string AddHairToBoneGroup, string ChangeBoneCount, string ChangeColliderRadius, string ChangeGravity, string ChangeSpringRootRate, string ChangeStiffness, string CreateGroup, string DeleteGroup, string GenerateGroup, string RemoveHairFromBoneGroup)
        {
            // The this. prefix is required because the parameters share the property names. A bare
            // assignment would copy each parameter onto itself and leave the property null.
            this.AddHairToBoneGroup = AddHairToBoneGroup;
            this.ChangeBoneCount = ChangeBoneCount;
            this.ChangeColliderRadius = ChangeColliderRadius;
            this.ChangeGravity = ChangeGravity;
            this.ChangeSpringRootRate = ChangeSpringRootRate;
            this.ChangeStiffness = ChangeStiffness;
            this.CreateGroup = CreateGroup;
            this.DeleteGroup = DeleteGroup;
            this.GenerateGroup = GenerateGroup;
            this.RemoveHairFromBoneGroup = RemoveHairFromBoneGroup;
        }
    }
}
