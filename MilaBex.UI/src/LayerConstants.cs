/*
 * Resolves the project's named Unity layers to their indices once, at construction, and builds bit
 * masks for camera culling from those names. Each single-layer property holds a layer index from
 * LayerMask.NameToLayer, while the Mask properties hold bit masks from LayerMask.GetMask, so the
 * two kinds must not be mixed. Instances come only from the static factory, since the constructor
 * is private.
 */
using UnityEngine;

namespace MilaBex.UI
{
    public sealed class LayerConstants
    {
        public int Default { get; }
        public int TransparentFX { get; }
        public int IgnoreRaycast { get; }
        public int Player { get; }

        /// <summary>
        /// プレイヤーがレイヤーの上に置かれてるか調べるためのレイキャスト用のターゲット。カメラのカリングマスクには含まれません。
        /// </summary>
        public int PlayerRaycastTarget { get; }
        public int VrmCreation { get; }
        public int ThumbnailShooting { get; }
        public int PlacedPlayer { get; }

        /// <summary>
        /// 水面レイヤ。
        /// </summary>
        public int Water { get; }

        public int UI { get; }
        public int Outline { get; }
        public int BrushPreview { get; }
        public int PostProcessing { get; }
        public int VRoidThumbnail { get; }

        /// <summary>
        /// VRoid Studio のリソースを Vrm にエクスポートする際のノードレイヤー
        /// </summary>
        public int Export { get; }

        /// <summary>
        /// モデル表示専用のカメラ用の 3D UI レイヤー
        /// </summary>
        public int UI3D { get; }

        /// <summary>
        /// モデル表示専用のカメラ用で、ギズモを表示するための 3D UI レイヤー
        /// </summary>
        public int UI3DGizmo { get; }

        /// <summary>
        /// 描画なし
        /// </summary>
        public int MaskNothing { get; }

        /// <summary>
        /// アバター描画カメラの描画マスク。
        /// </summary>
        public int MaskAvatarCamera { get; }

        public int MaskUI { get; }

        private LayerConstants()
        {
            // NameToLayer returns -1 for a name not defined in the project's layer settings, so a
            // missing layer shows up here as -1.
            Default = LayerMask.NameToLayer(nameof(Default));
            TransparentFX = LayerMask.NameToLayer(nameof(TransparentFX));
            // Passed as a literal because the built-in layer name contains a space and cannot come
            // from nameof.
            IgnoreRaycast = LayerMask.NameToLayer("Ignore Raycast");
            Player = LayerMask.NameToLayer(nameof(Player));
            PlayerRaycastTarget = LayerMask.NameToLayer(nameof(PlayerRaycastTarget));
            VrmCreation = LayerMask.NameToLayer(nameof(VrmCreation));
            ThumbnailShooting = LayerMask.NameToLayer(nameof(ThumbnailShooting));
            PlacedPlayer = LayerMask.NameToLayer(nameof(PlacedPlayer));
            Water = LayerMask.NameToLayer(nameof(Water));
            UI = LayerMask.NameToLayer(nameof(UI));
            Outline = LayerMask.NameToLayer(nameof(Outline));
            BrushPreview = LayerMask.NameToLayer(nameof(BrushPreview));
            PostProcessing = LayerMask.NameToLayer(nameof(PostProcessing));
            VRoidThumbnail = LayerMask.NameToLayer(nameof(VRoidThumbnail));
            Export = LayerMask.NameToLayer(nameof(Export));
            UI3D = LayerMask.NameToLayer(nameof(UI3D));
            UI3DGizmo = LayerMask.NameToLayer(nameof(UI3DGizmo));

            // Zero has no bits set, so a culling mask with this value renders no layer.
            MaskNothing = 0;
            // Nine layers are included; Player, PlayerRaycastTarget, VrmCreation,
            // ThumbnailShooting, PlacedPlayer, BrushPreview, Export and UI3DGizmo are left out of
            // this mask.
            MaskAvatarCamera = LayerMask.GetMask(
                nameof(Default),
                nameof(TransparentFX),
                "Ignore Raycast",
                nameof(Water),
                nameof(UI),
                nameof(Outline),
                nameof(PostProcessing),
                nameof(VRoidThumbnail),
                nameof(UI3D)
            );
            // GetMask sets bit 1 << index; the built-in UI layer is index 5, so this evaluates to
            // 32 when UI has that index.
            MaskUI = LayerMask.GetMask(nameof(UI));
        }

        public static LayerConstants CreateInUnityLifecycle()
        {
            return new LayerConstants();
        }
    }
}
