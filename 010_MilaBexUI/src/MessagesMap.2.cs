using System.Xml.Serialization;
using Mux.Markup;
using MilaBex.UI.Messages;
using UnityEngine;
using Mux.Markup.Extra;

namespace MilaBex.UI
{
    /// <summary>
    /// メッセージの対応表
    /// </summary>
    public partial class MessagesMap
    {
        public partial class Mapping
        {
        }
    }
}
