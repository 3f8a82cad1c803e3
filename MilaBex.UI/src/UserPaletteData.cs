/*
 * One serialized palette entry pairing a color with the id of its well. XmlSerializer needs the
 * parameterless constructor, and the other constructor copies the color and id from a well.
 */
using System.Xml.Serialization;
using Mux.Markup;
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// 各iconのデータを保持するクラスです。
    /// </summary>
    public sealed class UserPaletteData
    {
        [XmlElement("Color")]
        public UnityEngine.Color Color = UnityEngine.Color.magenta;
    
        [XmlElement("Id")] 
        public string Id = "";

        public UserPaletteData()
        {
        }

        public UserPaletteData(SelectColorWellViewModel selectColorWell)
        {
            Color = selectColorWell.SavedColor;
            Id = selectColorWell.Id;
        }
    }
}
