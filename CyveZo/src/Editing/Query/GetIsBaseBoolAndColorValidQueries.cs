/*
 * Two queries that report whether a bool id or a colour id exists in the model's base common
 * collection.
 */
namespace CyveZo.Editing.Query
{
    using CyveZo.Common.SpecificTypes;

    /// <summary>
    /// 静的な情報を照会するクエリです。
    /// </summary>
    public sealed class GetIsBaseBoolValidQuery : ISyncQuery<bool>
    {
        private readonly string _boolId;

        public GetIsBaseBoolValidQuery(string boolId)
        {
            _boolId = boolId;
        }

        public bool Execute(Model model)
        {
            // True only when the id is a key of the base Bools map; the value itself is not read.
            return model.BaseCollection.Common.Bools.ContainsKey(_boolId);
        }
    }

    /// <summary>
    /// 静的な情報を照会するクエリです。
    /// </summary>
    public sealed class GetIsBaseColorValidQuery : ISyncQuery<bool>
    {
        private readonly string _colorId;

        public GetIsBaseColorValidQuery(string colorId)
        {
            _colorId = colorId;
        }

        public bool Execute(Model model)
        {
            // Same check against the base Colors map.
            return model.BaseCollection.Common.Colors.ContainsKey(_colorId);
        }
    }
}
