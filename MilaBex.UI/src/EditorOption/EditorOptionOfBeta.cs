/*
 * Mirrors the older beta settings XML for reading only: an Application root with
 * Graphics/PreviewQuality and Localization/Language. Both values are raw strings that
 * EditorOptionManager converts to enums.
 */
using System.Xml.Serialization;

namespace MilaBex.UI.EditorOption
{
    [XmlRootAttribute("Application")]
    public class BetaApplicationPreferences
    {
        [XmlElement("Graphics")] public BetaGraphicsPreferences Graphics { get; set; } = new BetaGraphicsPreferences();

        [XmlElement("Localization")]
        public BetaLocalizationPreferences Localization { get; set; } = new BetaLocalizationPreferences();
    }

    public class BetaGraphicsPreferences
    {
        [XmlElement("PreviewQuality")] public string PreviewQualityText = "";
    }

    public class BetaLocalizationPreferences
    {
        /// <summary>
        /// Stays empty when the element is missing, and an empty value makes the conversion throw
        /// on its first character.
        /// </summary>
        [XmlElement] public string Language = "";
    }
}
