/*
 * Maps a blend shape path to the string key under which its edits are stored. The key is chosen by
 * the path's concrete type, and any other implementation is rejected.
 */
using CyveZo.Common.TransferableTypes.Path;

namespace MilaBex.Studio.Util
{
    public static class BlendShapeTransformPathUtil
    {
        // NOTE: すでに pathlike: number でエディット履歴を保存している VSFX と互換性を保つ
        public static string GetBlendShapeEditKey(IBlendShapeTransformPath blendShapePath)
        {
            string key;
            switch (blendShapePath)
            {
                case TemplateBlendShapeTransformPath path:
                    // テンプレートモデルに含まれる BlendShape のパス
                    key = path.editableElementPath.Key;
                    break;

                case BlendShapeTransformPath path:
                    // モデルデータのみに含まれる BlendShape のパス
                    key = path.Key;
                    break;

                // Any other IBlendShapeTransformPath, including null, lands here and throws
                // instead of producing a key.
                default:
                    throw new System.InvalidOperationException($"IBlendShapeTransformPath of unknown type: {blendShapePath}");
            }

            return key;
        }
    }
}
