/*
 * Runs as a camera image effect: Unity hands the camera's rendered image to OnRenderImage. That
 * method copies the image into a temporary linear render texture and blits each manager's current
 * UI render texture onto it in array order. It then writes the result to the destination through
 * the gamma-to-linear material. The temporary texture is released in a finally block, so it goes
 * back to Unity's pool even if a blit throws.
 */
using MilaBex.UI.Component;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// UIとシーンの描画結果を合成し、HDRの描画結果をSDRに変換する
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public sealed class CompositionRenderer : MonoBehaviour
    {
        /// <summary>
        /// 描画結果を合成する<see cref="RenderTextureManager"/>
        /// </summary>
        public RenderTextureManager[] RenderTextureManagers
        {
            get
            {
                // Returns an empty array instead of null, so callers can iterate without a check;
                // OnRenderImage reads the field directly instead.
                return _renderTextureManagers ??
            new RenderTextureManager[] { };
            }
            set
            {
                _renderTextureManagers = value;
            }
        }

        /// <summary>
        /// シーンの描画をHDRからSDRに変換した後に<see cref="RenderTextureManagers"/>が持っている描画結果を合成する
        /// </summary>
        private void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            // With no managers assigned, the scene is passed to dest as it is.
            if (_renderTextureManagers == null)
            {
                Graphics.Blit(src, dest);
                return;
            }

            // Matches the source size and has no depth buffer, since only color is composited.
            var temporaryRt = RenderTexture.GetTemporary(src.width, src.height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Linear);

            try
            {
                // シーンの描画結果をHDRからSDRに変換する
                Graphics.Blit(src, temporaryRt);

                foreach (RenderTextureManager renderTextureManager in _renderTextureManagers)
                {
                    // Null entries and managers without a current texture are skipped and leave
                    // the image unchanged.
                    if (renderTextureManager == null || renderTextureManager.CurrentRenderTexture == null)
                    {
                        continue;
                    }

                    // UIの描画結果は二種類ある。sRGBの色空間で描画されたRenderTextureを合成する場合はそのまま合成し、
                    // Linearの色空間で描画されたRenderTextureを合成する場合はsRGBの色空間に変換してから合成する
                    var blitMaterial = renderTextureManager.IsGamma ? _identityBlitMaterial : _linearToGammaBlitMaterial;

                    Graphics.Blit(renderTextureManager.CurrentRenderTexture, temporaryRt, blitMaterial);
                }

                // sRGBの色空間で合成されたRenderTextureをLinearに戻して返す
                Graphics.Blit(temporaryRt, dest, _gammaToLinearBlitMaterial);
            }
            finally
            {
                RenderTexture.ReleaseTemporary(temporaryRt);
            }
        }

        [SerializeField]
        private RenderTextureManager[] _renderTextureManagers;
        [SerializeField]
        private Material _linearToGammaBlitMaterial;
        [SerializeField]
        private Material _identityBlitMaterial;
        [SerializeField]
        private Material _gammaToLinearBlitMaterial;
    }
}
