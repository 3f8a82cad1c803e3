/*
 * Builds the fixed table of color-editing categories, keyed by transferable group type string, and
 * looks them up by that string. Create registers fourteen categories: one for the iris with
 * both-eyes, left and right choices, four skin categories built from shared highlight, main and
 * shadow key sets, and nine single-color overlay categories. Every leaf wraps an
 * EditableElementColorAccessor that names which group keys are written, which of them take the
 * picked color, and which bool flag disables the choice.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.TransferableTypes.Path;

namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class CategoryColorSelectionCollection
    {
        /// <summary>
        /// Translation keys label categories, selections and sub-selections. Edit keys name color
        /// parameters inside a group. Disable-flag keys name a bool parameter, and the accessor
        /// reports a choice as unavailable while that bool is true.
        /// </summary>
        private const string TranslationKeyColor = "V1.Studio.ColorSelection.Color";
        private const string TranslationKeyBothEyes = "V1.Studio.ColorSelection.BothEyes";
        private const string TranslationKeyLeftEye = "V1.Studio.ColorSelection.LeftEye";
        private const string TranslationKeyRightEye = "V1.Studio.ColorSelection.RightEye";
        private const string TranslationKeySkinColor = "V1.Studio.ColorSelection.SkinColor";
        private const string TranslationKeyHighlightColor = "V1.Studio.ColorSelection.HighlightColor";
        private const string TranslationKeyMainColor = "V1.Studio.ColorSelection.MainColor";
        private const string TranslationKeyShadowColor = "V1.Studio.ColorSelection.ShadowColor";
        private const string TranslationKeyBaseColor = "V1.Studio.ColorSelection.BaseColor";

        /// <summary>
        /// Left and right iris overlays are separate keys in one group, and CreateIris also
        /// combines them into a both-eyes choice.
        /// </summary>
        private const string EditKeyIrisLeftOverlay = "Level3Iris_LeftOverlayColor";
        private const string EditKeyIrisRightOverlay = "Level3Iris_RightOverlayColor";

        private const string EditKeyFaceSkinHighlight = "Level1FaceSkin_HighlightColor";
        private const string EditKeyFaceSkinMain = "Level1FaceSkin_MainColor";
        private const string EditKeyFaceSkinShadow = "Level1FaceSkin_ShadowColor";

        private const string EditKeyBodySkinHighlight = "Level1BodySkin_HighlightColor";
        private const string EditKeyBodySkinMain = "Level1BodySkin_MainColor";
        private const string EditKeyBodySkinShadow = "Level1BodySkin_ShadowColor";

        private const string EditKeyEyelidHighlight = "Level2Eyelid_HighlightColor";
        private const string EditKeyEyelidMain = "Level2Eyelid_MainColor";
        private const string EditKeyEyelidShadow = "Level2Eyelid_ShadowColor";

        private const string EditKeyNoseLightingHighlight = "Level1NoseLighting_HighlightColor";
        private const string EditKeyNoseLightingMain = "Level1NoseLighting_MainColor";
        private const string EditKeyNoseLightingShadow = "Level1NoseLighting_ShadowColor";

        private const string EditKeyEyeHighlightOverlay = "Level3EyeHighlight_OverlayColor";
        private const string EditKeyEyeWhiteOverlay = "Level3EyeWhite_OverlayColor";
        private const string EditKeyEyebrowOverlay = "Level1Eyebrow_OverlayColor";
        private const string EditKeyEyelineOverlay = "Level2Eyeline_OverlayColor";
        private const string EditKeyEyelashOverlay = "Level2Eyelash_OverlayColor";
        private const string EditKeyLipOverlay = "Level1Lip_OverlayColor";
        private const string EditKeyCheekOverlay = "Level1Cheek_OverlayColor";
        private const string EditKeyMouthLineOverlay = "Level1MouthLine_OverlayColor";
        private const string EditKeyBaseHairOverlay = "Level1BaseHair_OverlayColor";

        /// <summary>
        /// One iris flag covers both eyes. FaceSkin and BodySkin use a SkinColorDisableFlag key,
        /// while Eyelid and NoseLighting use an overlay flag even though they are built as skin
        /// categories.
        /// </summary>
        private const string EditKeyIrisOverlayDisableFlag = "Level3Iris_OverlayColorDisableFlag";
        private const string EditKeyFaceSkinDisableFlag = "Level1FaceSkin_SkinColorDisableFlag";
        private const string EditKeyBodySkinDisableFlag = "Level1BodySkin_SkinColorDisableFlag";
        private const string EditKeyEyelidDisableFlag = "Level2Eyelid_OverlayColorDisableFlag";
        private const string EditKeyNoseLightingDisableFlag = "Level1NoseLighting_OverlayColorDisableFlag";
        private const string EditKeyEyeHighlightOverlayDisableFlag = "Level3EyeHighlight_OverlayColorDisableFlag";
        private const string EditKeyEyeWhiteOverlayDisableFlag = "Level3EyeWhite_OverlayColorDisableFlag";
        private const string EditKeyEyebrowOverlayDisableFlag = "Level1Eyebrow_OverlayColorDisableFlag";
        private const string EditKeyEyelineOverlayDisableFlag = "Level2Eyeline_OverlayColorDisableFlag";
        private const string EditKeyEyelashOverlayDisableFlag = "Level2Eyelash_OverlayColorDisableFlag";
        private const string EditKeyLipOverlayDisableFlag = "Level1Lip_OverlayColorDisableFlag";
        private const string EditKeyCheekOverlayDisableFlag = "Level1Cheek_OverlayColorDisableFlag";
        private const string EditKeyMouthLineOverlayDisableFlag = "Level1MouthLine_OverlayColorDisableFlag";
        private const string EditKeyBaseHairOverlayDisableFlag = "Level1BaseHair_OverlayColorDisableFlag";

        /// <summary>
        /// Keyed by each category's TransferableGroupType and filled only through Add during
        /// Create, so the set of categories is fixed once Create returns.
        /// </summary>
        private readonly Dictionary<string, CategoryColorSelection> _categoryColorSelections;

        /// <summary>
        /// Maps each eyelid tone path to the FaceSkin key of the same tone: highlight to highlight,
        /// main to main, shadow to shadow. A new array is built on every call.
        /// </summary>
        public static KeyValuePair<IColorPath, TransferableGroupTypeAndKey>[] GetEyelidColorOverwriteHints()
        {
            return new[]
            {
                new KeyValuePair<IColorPath, TransferableGroupTypeAndKey>(
                    new ColorPath(EditKeyEyelidHighlight), new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinHighlight)),
                new KeyValuePair<IColorPath, TransferableGroupTypeAndKey>(
                    new ColorPath(EditKeyEyelidMain), new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinMain)),
                new KeyValuePair<IColorPath, TransferableGroupTypeAndKey>(
                    new ColorPath(EditKeyEyelidShadow), new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinShadow))
            };
        }

        /// <summary>
        /// Same tone-for-tone mapping as the eyelid hints, applied to the nose lighting paths
        /// against FaceSkin keys.
        /// </summary>
        public static KeyValuePair<IColorPath, TransferableGroupTypeAndKey>[] GetNoseLightingColorOverwriteHints()
        {
            return new[]
            {
                new KeyValuePair<IColorPath, TransferableGroupTypeAndKey>(
                    new ColorPath(EditKeyNoseLightingHighlight),
                    new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinHighlight)),
                new KeyValuePair<IColorPath, TransferableGroupTypeAndKey>(
                    new ColorPath(EditKeyNoseLightingMain),
                    new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinMain)),
                new KeyValuePair<IColorPath, TransferableGroupTypeAndKey>(
                    new ColorPath(EditKeyNoseLightingShadow), new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinShadow))
            };
        }

        /// <summary>
        /// Private, so instances come only from Create, which fills the dictionary.
        /// </summary>
        private CategoryColorSelectionCollection()
        {
            _categoryColorSelections = new Dictionary<string, CategoryColorSelection>();
        }

        /// <summary>
        /// Registration order does not affect lookup. However, every category must report a
        /// distinct group type, because Add uses Dictionary.Add and throws on a duplicate key.
        /// </summary>
        public static CategoryColorSelectionCollection Create()
        {
            var result = new CategoryColorSelectionCollection();
            result.Add(CreateIris());
            // All four skin categories pass the same four key sets. Each names its own set as
            // primary and uses the disable flag from its own group.
            result.Add(CreateSkin("TransferableGroupType.N00.Level1.FaceSkin", s_allSkinKeySets, s_faceSkinKeySet,
                new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.FaceSkin", EditKeyFaceSkinDisableFlag)));
            result.Add(CreateSkin("TransferableGroupType.N00.Level1.BodySkin", s_allSkinKeySets, s_bodySkinKeySet,
                new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.BodySkin", EditKeyBodySkinDisableFlag)));
            result.Add(CreateSkin("TransferableGroupType.N00.Level2.Eyelid", s_allSkinKeySets, s_eyelidSkinKeySet,
                new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level2.Eyelid", EditKeyEyelidDisableFlag)));
            result.Add(CreateSkin("TransferableGroupType.N00.Level1.NoseLighting", s_allSkinKeySets, s_noseLightingSkinKeySet,
                new TransferableGroupTypeAndKey("TransferableGroupType.N00.Level1.NoseLighting", EditKeyNoseLightingDisableFlag)));
            // Single categories use the same group type for the color key and for its disable
            // flag.
            result.Add(CreateSingle("TransferableGroupType.N00.Level3.EyeHighlight", EditKeyEyeHighlightOverlay,
                EditKeyEyeHighlightOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level3.EyeWhite", EditKeyEyeWhiteOverlay,
                EditKeyEyeWhiteOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level1.Eyebrow", EditKeyEyebrowOverlay, EditKeyEyebrowOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level2.Eyeline", EditKeyEyelineOverlay, EditKeyEyelineOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level2.Eyelash", EditKeyEyelashOverlay, EditKeyEyelashOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level1.Lip", EditKeyLipOverlay, EditKeyLipOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level1.Cheek", EditKeyCheekOverlay, EditKeyCheekOverlayDisableFlag));
            result.Add(CreateSingle("TransferableGroupType.N00.Level1.MouthLine", EditKeyMouthLineOverlay,
                EditKeyMouthLineOverlayDisableFlag));
            // BaseHair is the only single category that passes its own label, BaseColor instead of
            // the default Color. The category label itself stays Color.
            result.Add(CreateSingle("TransferableGroupType.N00.Level1.BaseHair", EditKeyBaseHairOverlay, EditKeyBaseHairOverlayDisableFlag,
                TranslationKeyBaseColor));
            return result;
        }

        /// <summary>
        /// Builds a category with one selection holding one sub-selection, both labeled by
        /// translationKey. Its accessor reads and writes only editKey in the given group and checks
        /// disableFlagKey for availability.
        /// </summary>
        private static CategoryColorSelection CreateSingle(string transferableGroupType, string editKey, string disableFlagKey, string translationKey = TranslationKeyColor)
        {
            return CategoryColorSelection.Create(transferableGroupType,
                new[]
                {
                    ColorSelection.Create(translationKey,
                        SubColorSelection.Create(translationKey,
                            EditableElementColorAccessor.Create(transferableGroupType, editKey, disableFlagKey)))
                },
                TranslationKeyColor);
        }

        /// <summary>
        /// The both-eyes sub-selection writes the left and right overlay keys together, and reads
        /// report the left value because that key is listed first. The left and right
        /// sub-selections each touch one key. All three share one disable flag, so they are
        /// available or unavailable together.
        /// </summary>
        private static CategoryColorSelection CreateIris()
        {
            return CategoryColorSelection.Create("TransferableGroupType.N00.Level3.Iris",
                new[]
                {
                    ColorSelection.Create(TranslationKeyColor, new[]
                    {
                        SubColorSelection.Create(TranslationKeyBothEyes,
                            EditableElementColorAccessor.Create("TransferableGroupType.N00.Level3.Iris",
                                new[] {EditKeyIrisLeftOverlay, EditKeyIrisRightOverlay}, EditKeyIrisOverlayDisableFlag)),
                        SubColorSelection.Create(TranslationKeyLeftEye,
                            EditableElementColorAccessor.Create("TransferableGroupType.N00.Level3.Iris", EditKeyIrisLeftOverlay,
                                EditKeyIrisOverlayDisableFlag)),
                        SubColorSelection.Create(TranslationKeyRightEye,
                            EditableElementColorAccessor.Create("TransferableGroupType.N00.Level3.Iris", EditKeyIrisRightOverlay,
                                EditKeyIrisOverlayDisableFlag))
                    })
                },
                TranslationKeyColor);
        }

        /// <summary>
        /// Builds a grouped skin category whose accessors edit one tone across every skin group
        /// present in the engine. The primary set's keys come first, so reads come from the primary
        /// group whenever it exists.
        /// </summary>
        private static CategoryColorSelection CreateSkin(string targetTransferableGroupType, IEnumerable<SkinKeySet> skinKeySets, SkinKeySet primarySkinKeySet, TransferableGroupTypeAndKey disableFlagKey)
        {
            // OrderBy is stable: the primary set sorts to the front and the rest keep their order.
            // For example, with Eyelid as primary the order is Eyelid, FaceSkin, BodySkin,
            // NoseLighting. The comparison is by reference, so primarySkinKeySet must be one of
            // the instances in skinKeySets to move first.
            var allSkinKeySets = skinKeySets.OrderBy(skinKeySet => skinKeySet == primarySkinKeySet ? 0 : 1).ToArray();
            // With four sets this yields twelve keys, three per set in highlight, main, shadow
            // order. It follows the primary-first order above.
            var allColorKeys = allSkinKeySets.SelectMany(skinKeySet => new[] { skinKeySet.Highlight, skinKeySet.Main, skinKeySet.Shadow }).ToArray();
            var highlightKeys = allSkinKeySets.Select(skinKeySet => skinKeySet.Highlight).ToArray();
            var mainKeys = allSkinKeySets.Select(skinKeySet => skinKeySet.Main).ToArray();
            var shadowKeys = allSkinKeySets.Select(skinKeySet => skinKeySet.Shadow).ToArray();

            // The plain selections set and modify the same tone keys, so writing main touches only
            // the four main keys. The grouped sub-selections set all twelve keys but modify one
            // tone. The chosen tone of each present group gets the new color, and the other two
            // tones are written back with their current values in the same command.
            return CategoryColorSelection.CreateGrouped(targetTransferableGroupType,
                new[]
                {
                    ColorSelection.Create(TranslationKeyMainColor,
                        SubColorSelection.Create(TranslationKeyMainColor,
                            EditableElementColorAccessor.Create(mainKeys, mainKeys, disableFlagKey))),
                    ColorSelection.Create(TranslationKeyShadowColor,
                        SubColorSelection.Create(TranslationKeyShadowColor,
                            EditableElementColorAccessor.Create(shadowKeys, shadowKeys, disableFlagKey))),
                    ColorSelection.Create(TranslationKeyHighlightColor,
                        SubColorSelection.Create(TranslationKeyHighlightColor,
                            EditableElementColorAccessor.Create(highlightKeys, highlightKeys, disableFlagKey)))
                },
                TranslationKeySkinColor,
                new[]
                {
                    SubColorSelection.Create(TranslationKeyMainColor,
                        EditableElementColorAccessor.Create(allColorKeys, mainKeys, disableFlagKey)),
                    SubColorSelection.Create(TranslationKeyShadowColor,
                        EditableElementColorAccessor.Create(allColorKeys, shadowKeys, disableFlagKey)),
                    SubColorSelection.Create(TranslationKeyHighlightColor,
                        EditableElementColorAccessor.Create(allColorKeys, highlightKeys, disableFlagKey)),
                });
        }

        /// <summary>
        /// Returns the default value of CategoryColorSelection, rather than throwing, when the type
        /// was never registered.
        /// </summary>
        public CategoryColorSelection Get(string transferableGroupType)
        {
            _categoryColorSelections.TryGetValue(transferableGroupType, out var result);
            return result;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if a category with the same group type is
        /// already stored.
        /// </summary>
        private void Add(CategoryColorSelection categoryColorSelection)
        {
            _categoryColorSelections.Add(categoryColorSelection.TransferableGroupType, categoryColorSelection);
        }

        private static readonly SkinKeySet s_faceSkinKeySet = SkinKeySet.Create("TransferableGroupType.N00.Level1.FaceSkin",
            EditKeyFaceSkinHighlight, EditKeyFaceSkinMain, EditKeyFaceSkinShadow);

        private static readonly SkinKeySet s_bodySkinKeySet = SkinKeySet.Create("TransferableGroupType.N00.Level1.BodySkin",
            EditKeyBodySkinHighlight, EditKeyBodySkinMain, EditKeyBodySkinShadow);

        private static readonly SkinKeySet s_eyelidSkinKeySet = SkinKeySet.Create("TransferableGroupType.N00.Level2.Eyelid",
            EditKeyEyelidHighlight, EditKeyEyelidMain, EditKeyEyelidShadow);

        private static readonly SkinKeySet s_noseLightingSkinKeySet = SkinKeySet.Create("TransferableGroupType.N00.Level1.NoseLighting",
            EditKeyNoseLightingHighlight, EditKeyNoseLightingMain, EditKeyNoseLightingShadow);

        /// <summary>
        /// Static field initializers run in textual order, so the four sets above already exist
        /// when this array reads them. Moving this declaration above them would fill the array with
        /// nulls.
        /// </summary>
        private static readonly SkinKeySet[] s_allSkinKeySets =
            {s_faceSkinKeySet, s_bodySkinKeySet, s_eyelidSkinKeySet, s_noseLightingSkinKeySet};

        /// <summary>
        /// Holds the highlight, main and shadow keys of one skin group. It is immutable after
        /// Create, and CreateSkin compares instances by reference.
        /// </summary>
        private sealed class SkinKeySet
        {
            public TransferableGroupTypeAndKey Highlight { get; }
            public TransferableGroupTypeAndKey Main { get; }
            public TransferableGroupTypeAndKey Shadow { get; }

            private SkinKeySet(TransferableGroupTypeAndKey highlight, TransferableGroupTypeAndKey main,
                TransferableGroupTypeAndKey shadow)
            {
                Highlight = highlight;
                Main = main;
                Shadow = shadow;
            }

            /// <summary>
            /// All three keys share transferableGroupType, so a set never spans more than one
            /// group.
            /// </summary>
            public static SkinKeySet Create(string transferableGroupType, string highlightKey, string mainKey, string shadowKey)
            {
                return new SkinKeySet(
                    new TransferableGroupTypeAndKey(transferableGroupType, highlightKey),
                    new TransferableGroupTypeAndKey(transferableGroupType, mainKey),
                    new TransferableGroupTypeAndKey(transferableGroupType, shadowKey)
                );
            }
        }
    }
}
