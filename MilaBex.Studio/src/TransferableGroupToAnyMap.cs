/*
 * Maps transferable group type keys to category names in the current UI language, falling back to
 * the key itself or to an empty string when a key is unknown. GetTranslatedCategoryName looks the
 * key up in a table that GetMap rebuilds on every call from Messages.Current. Because the table
 * reads Messages.Current at call time, a language switch takes effect on the next lookup, and no
 * translation is cached.
 */
using System.Collections.Generic;
using MilaBex.UI.Messages;

namespace MilaBex.Studio
{
    public static class TransferableGroupToAnyMap
    {
        /// <summary>
        /// Lookup is an exact, case-sensitive string match on the whole key. For example,
        /// "TransferableGroupType.N00.Level1.Tops" returns the Tops category text; an unknown key
        /// such as "Foo" returns "Foo" itself, or "" when isReturnEmpty is true. A null groupType
        /// makes the dictionary lookup throw an ArgumentNullException instead of using either
        /// fallback.
        /// </summary>
        public static string GetTranslatedCategoryName(string groupType, bool isReturnEmpty = false)
        {
            string value;
            if (!GetMap().TryGetValue(groupType, out value))
            {
                // The default fallback is the raw key, so the caller still has something to
                // display.
                if (!isReturnEmpty)
                {
                    return groupType;
                }
                // Lets callers tell a missing translation apart from a real one.
                return "";
            }
            return value;
        }

        /// <summary>
        /// Builds a new dictionary of 36 entries each time it is called, so every lookup allocates
        /// the whole table. Keys must stay distinct: the collection initializer adds each pair in
        /// turn, so a repeated key would throw an ArgumentException on every call.
        /// </summary>
        static Dictionary<string, string> GetMap()
        {
            var messages = Messages.Current;
            // FaceSkin and BodySkin share the same Skin text. Glasses and AnimalEar take their
            // text from the accessory editor messages, while every other entry comes from the
            // model editor category names.
            return new Dictionary<string, string>
            {
                { "TransferableGroupType.N00.Level3.Iris",           messages.Main.ModelEditor.Category.CategoryModel.name.Eye },
                { "TransferableGroupType.N00.Level3.EyeHighlight",   messages.Main.ModelEditor.Category.CategoryModel.name.EyeHighlight },
                { "TransferableGroupType.N00.Level3.EyeWhite",       messages.Main.ModelEditor.Category.CategoryModel.name.EyeWhite },
                { "TransferableGroupType.N00.Level1.Eyebrow",        messages.Main.ModelEditor.Category.CategoryModel.name.Eyebrow },
                { "TransferableGroupType.N00.Level2.Eyeline",        messages.Main.ModelEditor.Category.CategoryModel.name.Eyeline },
                { "TransferableGroupType.N00.Level2.Eyelid",         messages.Main.ModelEditor.Category.CategoryModel.name.Eyelid },
                { "TransferableGroupType.N00.Level2.Eyelash",        messages.Main.ModelEditor.Category.CategoryModel.name.Eyelash },
                { "TransferableGroupType.N00.Level1.Mouth",          messages.Main.ModelEditor.Category.CategoryModel.name.Mouth },
                { "TransferableGroupType.N00.Level1.Lip",            messages.Main.ModelEditor.Category.CategoryModel.name.Lip },
                { "TransferableGroupType.N00.Level1.Cheek",          messages.Main.ModelEditor.Category.CategoryModel.name.Cheek },
                { "TransferableGroupType.N00.Level1.NoseLighting",   messages.Main.ModelEditor.Category.CategoryModel.name.NoseLighting },
                { "TransferableGroupType.N00.Level1.FacePaint",      messages.Main.ModelEditor.Category.CategoryModel.name.FacePaint },
                { "TransferableGroupType.N00.Level1.MouthLine",      messages.Main.ModelEditor.Category.CategoryModel.name.MouthLine },
                { "TransferableGroupType.N00.Level1.FaceShape",      messages.Main.ModelEditor.Category.CategoryModel.name.FaceShape },
                { "TransferableGroupType.N00.Level1.WholeBody",      messages.Main.ModelEditor.Category.CategoryModel.name.WholeBody },
                { "TransferableGroupType.N00.Level1.Tops",           messages.Main.ModelEditor.Category.CategoryModel.name.Tops },
                { "TransferableGroupType.N00.Level1.Bottoms",        messages.Main.ModelEditor.Category.CategoryModel.name.Bottoms },
                { "TransferableGroupType.N00.Level1.Onepiece",       messages.Main.ModelEditor.Category.CategoryModel.name.Onepiece },
                { "TransferableGroupType.N00.Level1.Shoes",          messages.Main.ModelEditor.Category.CategoryModel.name.Shoes },
                { "TransferableGroupType.N00.Level1.InnerTop",       messages.Main.ModelEditor.Category.CategoryModel.name.InnerTop },
                { "TransferableGroupType.N00.Level1.InnerBottom",    messages.Main.ModelEditor.Category.CategoryModel.name.InnerBottom },
                { "TransferableGroupType.N00.Level1.Socks",          messages.Main.ModelEditor.Category.CategoryModel.name.Socks },
                { "TransferableGroupType.N00.Level1.NeckAccessory",  messages.Main.ModelEditor.Category.CategoryModel.name.NeckAccessory },
                { "TransferableGroupType.N00.Level1.ArmAccessory",   messages.Main.ModelEditor.Category.CategoryModel.name.ArmAccessory },
                { "TransferableGroupType.N00.Level1.FaceSkin",       messages.Main.ModelEditor.Category.CategoryModel.name.Skin },
                { "TransferableGroupType.N00.Level1.BodySkin",       messages.Main.ModelEditor.Category.CategoryModel.name.Skin},
                { "TransferableGroupType.N00.Level1.Glasses",        messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.Glasses},
                { "TransferableGroupType.N00.Level1.AnimalEar",      messages.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorViewModel.AnimalEar},
                { "TransferableGroupType.N00.Level1.BaseHair",       messages.Main.ModelEditor.Category.CategoryModel.name.BaseHair},
                { "TransferableGroupType.N00.Level1.AllHair",        messages.Main.ModelEditor.Category.CategoryModel.name.AllHair},
                { "TransferableGroupType.N00.Level1.HairFront",      messages.Main.ModelEditor.Category.CategoryModel.name.HairFront},
                { "TransferableGroupType.N00.Level1.HairBack",       messages.Main.ModelEditor.Category.CategoryModel.name.HairBack},
                { "TransferableGroupType.N00.Level1.HairTied",       messages.Main.ModelEditor.Category.CategoryModel.name.HairTied},
                { "TransferableGroupType.N00.Level1.HairAhoge",      messages.Main.ModelEditor.Category.CategoryModel.name.HairAhoge},
                { "TransferableGroupType.N00.Level1.HairHanege",     messages.Main.ModelEditor.Category.CategoryModel.name.HairHanege},
                { "TransferableGroupType.N00.Level1.HairSideburns",  messages.Main.ModelEditor.Category.CategoryModel.name.HairSideburns }
            };
        }
    }
}
