/*
 * Finds the weight a base blend shape contributes to a synthesized face blend shape in the global
 * synthesis parameters. Execute looks up the synthesized key first. GetValue then checks that
 * key's direct base sources and, if none matches, searches recursively through the synthesized
 * keys it is built from. A missing key at either stage logs a Unity warning and gives 0 instead of
 * throwing.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing.Query
{
    public sealed class GetFaceBlendShapeSynthesisQuery : ISyncQuery<float>
    {
        private readonly string _synthesizedCompatKey;
        private readonly string _baseCompatKey;

        public GetFaceBlendShapeSynthesisQuery(
            string synthesizedCompatKey,
            string baseCompatKey
        )
        {
            _synthesizedCompatKey = synthesizedCompatKey;
            _baseCompatKey = baseCompatKey;
        }

        public float Execute(Model model)
        {
            var blendShapeSynthesis = model
                .BaseCollection.Global.BlendShapeSynthesisParameters.FacePartBlendShapeSynthesis;

            if (
                !blendShapeSynthesis.SynthesizedKeys.TryGetValue(
                    _synthesizedCompatKey,
                    out var synthesizedKey
                )
            )
            {
                UnityEngine.Debug.LogWarning(
                    $"Synthesized key ({_synthesizedCompatKey}) not found"
                );
                // A missing synthesized key is reported as weight 0. Without the log, callers
                // cannot tell this apart from a real zero weight.
                return 0;
            }

            if (!GetValue(blendShapeSynthesis, synthesizedKey, _baseCompatKey, out var result))
            {
                UnityEngine.Debug.LogWarning(
                    $"Base compatKey ({_baseCompatKey}) not found in synthesized key ({_synthesizedCompatKey})"
                );
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Depth-first search that returns the weight from the first key on the path that lists
        /// baseCompatKey directly. Example: if S has synthesized sources [T] and T has base source
        /// B with weight 0.5, asking S for B finds nothing among S's bases, recurses into T and
        /// returns 0.5. The value returned is the nested key's own weight, not combined with
        /// anything from the link to it.
        /// </summary>
        private static bool GetValue(
            BlendShapeSynthesis blendShapeSynthesis,
            BlendShapeSynthesizedKey synthesizedKey,
            string baseCompatKey,
            out float result
        )
        {
            // 指定されたキーが基礎ブレンドシェイプにあるかどうかを調べます
            if (synthesizedKey.BaseSources.TryGetValue(baseCompatKey, out var baseSource))
            {
                result = baseSource.Weight;
                return true;
            }

            // 指定されたキーが用いられているかどうかを調べます
            foreach (
                var synthesisSource in synthesizedKey.SynthesizedSources
            )
            {
                // Sources whose synthesized key is not in the table are skipped silently. The
                // first nested match wins, and later sources are not examined.
                if (
                    blendShapeSynthesis.SynthesizedKeys.TryGetValue(
                        synthesisSource.SynthesizedCompatKey,
                        out var sc
                    )
                )
                {
                    if (GetValue(blendShapeSynthesis, sc, baseCompatKey, out result))
                    {
                        return true;
                    }
                }
            }

            // The out parameter must be assigned before returning, so a failed search sets it to
            // 0.
            result = 0;
            return false;
        }
    }
}
