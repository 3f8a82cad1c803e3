/*
 * Groups five nested string holders, EyeExcursion, OutlineParameter, RimLight, ShadingParameter
 * and SpringBone, each paired with a sibling string whose name adds Mode. The constructor takes
 * each group and its Mode string alternately, matching property order, and stores every reference
 * unchanged. Nothing checks that a group and its Mode value are both supplied.
 */
using MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.EyeExcursion;
using MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.OutlineParameter;
using MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.RimLight;
using MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.ShadingParameter;
using MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor.SpringBone;

namespace MilaBex.UI.Messages.GUI.AvatarEditor.GeneralEditor
{
    public sealed class GeneralEditor
    {
        /// <summary>
        /// Each group type is written as Namespace.Class because the bare name resolves to the
        /// child namespace of the same name.
        /// </summary>
        public EyeExcursion.EyeExcursion EyeExcursion { get; }
        public string EyeExcursionMode { get; }
        public OutlineParameter.OutlineParameter OutlineParameter { get; }
        public string OutlineParameterMode { get; }
        public RimLight.RimLight RimLight { get; }
        public string RimLightMode { get; }
        public ShadingParameter.ShadingParameter ShadingParameter { get; }
        public string ShadingParameterMode { get; }
        public SpringBone.SpringBone SpringBone { get; }
        public string SpringBoneMode { get; }
        /// <summary>
        /// The ten positional parameters alternate between object and string, so passing a Mode
        /// string where a group object belongs fails to compile, while swapping two Mode strings
        /// does not.
        /// </summary>
        public GeneralEditor(
            EyeExcursion.EyeExcursion EyeExcursion,
            string EyeExcursionMode,
            OutlineParameter.OutlineParameter OutlineParameter,
            string OutlineParameterMode,
            RimLight.RimLight RimLight,
            string RimLightMode,
            ShadingParameter.ShadingParameter ShadingParameter,
            string ShadingParameterMode,
            SpringBone.SpringBone SpringBone,
            string SpringBoneMode)
        {
            this.EyeExcursion = EyeExcursion;
            this.EyeExcursionMode = EyeExcursionMode;
            this.OutlineParameter = OutlineParameter;
            this.OutlineParameterMode = OutlineParameterMode;
            this.RimLight = RimLight;
            this.RimLightMode = RimLightMode;
            this.ShadingParameter = ShadingParameter;
            this.ShadingParameterMode = ShadingParameterMode;
            this.SpringBone = SpringBone;
            this.SpringBoneMode = SpringBoneMode;
        }
    }
}
