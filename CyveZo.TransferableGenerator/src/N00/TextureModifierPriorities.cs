/*
 * Integer priorities for texture modifiers, grouped by what they act on. The same number appears
 * in several groups; for example, 1000 is used for face, clothing, socks, hair and glasses color.
 * Within a group, the values set the relative order of modifiers.
 */
namespace CyveZo.TransferableGenerator.N00
{
    public static class TextureModifierPriorities
    {
        public const int eyelidSkinOverlayPriority = 250;

        public const int skinColorPriority = 500;
        public const int faceColorPriority = 1000;
        public const int skinAlphaMaskPriority = 10000;
        public const int clothingColorPriority = 1000;

        /// <summary>
        /// Skin overlays from clothing rise in steps of 1000, from shoes at 20000 to accessories at
        /// 24000. All of them sit above the skin alpha mask at 10000.
        /// </summary>
        public const int shoesSkinOverlayPriority = 20000;
        public const int bottomsSkinOverlayPriority = 21000;
        public const int topsSkinOverlayPriority = 22000;
        public const int onepieceSkinOverlayPriority = 23000;
        public const int accessorySkinOverlayPriority = 24000;

        public const int noseLightingOverlayPriority = 1500;
        public const int cheekOverlayPriority = 2000;
        public const int lipOverlayPriority = 3000;
        public const int mouthLineOverlayPriority = 4000;
        public const int facePaintOverlayPriority = 5000;

        /// <summary>
        /// Clothing overlays rise from the inner bottom at 500 to tops at 4000.
        /// </summary>
        public const int innerBottomOverlayPriority = 500;
        public const int innerTopOverlayPriority = 750;
        public const int socksOverlayPriority = 1000;
        public const int safetyOverlayPriority = 2000;
        public const int bottomsOverlayPriority = 3000;
        public const int topsOverlayPriority = 4000;

        public const int hairColorPriority = 1000;

        public const int glassesFrameColorPriority = 1000;
        public const int glassesLensColorPriority = 1000;
    }
}
