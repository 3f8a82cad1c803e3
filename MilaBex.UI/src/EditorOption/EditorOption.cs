/*
 * Defines the XML shape of the saved editor options: an EditorOption root element holding one
 * Preference, whose fields map to child elements named by their XmlElement attributes.
 */
using System.Xml.Serialization;
using MilaBex.UI;

namespace MilaBex.UI.EditorOption
{
    public class Preference
    {
        [XmlElement("PreviewQuality")] public PreviewQuality previewQuality;

        [XmlElement("ThemeMode")] public ThemeMode themeMode;

        [XmlElement("AllAgreementsAreAccepted")]
        public AllAgreementsAreAccepted allAgreementsAreAccepted;

        [XmlElement("tutorialIsRead")] public bool tutorialIsRead;

        /// <summary>
        /// When the file has no LanguageMode element, XmlSerializer keeps this initializer value:
        /// Ja if the system language is Japanese, En otherwise.
        /// </summary>
        [XmlElement("LanguageMode")]
        public LanguageMode languageMode =
            (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese
                ? LanguageMode.Ja
                : LanguageMode.En);
    }

    [XmlRootAttribute("EditorOption")]
    public class EditorOption
    {
        [XmlElement("Preference")] public Preference Preference { get; set; } = new Preference();
    }
}
