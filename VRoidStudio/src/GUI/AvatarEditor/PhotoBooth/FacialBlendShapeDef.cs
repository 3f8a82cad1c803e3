/*
 * Describes one facial expression by its shape key name in the blend shape file, its display name
 * key, its type and an optional VRM blend shape key. All of these are fixed at construction and
 * exposed read-only.
 */
using System;
using VRoidStudio;
using VRoidSDK;
using VRM;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// 表情の定義
    /// </summary>
    internal class FacialBlendShapeDef
    {
        /// <summary>
        /// 表示名キー
        /// </summary>
        private string displayName;
        public string DisplayName => this.displayName;

        /// <summary>
        /// blendshapeファイルのシェープキー名
        /// </summary>
        private string blendShapeKey;
        public string BlendShapeKey => this.blendShapeKey;

        /// <summary>
        /// 表情のタイプ
        /// </summary>
        private FacialBlendShapeType type;
        public FacialBlendShapeType Type => this.type;

        /// <summary>
        /// VRMBlendShapeProxy.AccumulateValue() に渡す用のキー
        /// こっちに定義が入っているものは、専用の処理同士でしか設定が掛け算できません
        /// </summary>
        private BlendShapeKey? vrmBlendShapeKey;
        public BlendShapeKey? VrmBlendShapeKey => this.vrmBlendShapeKey;

        /// <summary>
        /// The parameters take the shape key first and the display name second, unlike the field
        /// order above. vrmBlendShapeKey defaults to null when the expression has no VRM key.
        /// </summary>
        public FacialBlendShapeDef(string blendShapeKey, string displayName, FacialBlendShapeType type, BlendShapeKey? vrmBlendShapeKey = null)
        {
            this.blendShapeKey = blendShapeKey;
            this.displayName = displayName;
            this.type = type;
            this.vrmBlendShapeKey = vrmBlendShapeKey;
        }
    }
}
