/*
 * View model for a shape parameter category. It wraps the model, builds one
 * ShapeParameterViewModel per parameter against the same engine, and flags whether this is the
 * facial expression category. On a language change it refreshes the model's translated name and
 * announces the change; each parameter view model refreshes its own name.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using MilaBex.UI;

namespace MilaBex.Studio.ShapeParameter
{
    /// <summary>大塊として分類されるシェイプパラメータ群</summary>
    public sealed class ShapeParameterCategoryViewModel : ViewModelBase
    {

        private readonly ShapeParameterCategory _model;
        public readonly bool IsExpression;

        private readonly ShapeParameterViewModel[] _parameters;

        /// <summary>表示名、翻訳後</summary>
        public string TranslatedDisplayName => _model.TranslatedDisplayName;

        /// <summary>アイコン名</summary>
        public string IconDisplayName => _model.IconDisplayName;


        /// <summary>シェイプパラメータ</summary>
        public IEnumerable<ShapeParameterViewModel> Parameters => _parameters;

        /// <summary>備忘録</summary>
        public string TransferableGroupType => _model.TransferableGroupType;

        /// <summary>備忘録</summary>
        public string TransferableType => _model.TransferableType;

        internal ShapeParameterCategoryViewModel(
            BindableResources resources,
            ShapeParameterCategory model,
            Engine.Model engine) : base(resources)
        {
            _model = model;
            // Each parameter view model registers itself with the engine in its constructor, so
            // building this array subscribes every parameter to content updates.
            _parameters = model.Parameters
                .Select(m => new ShapeParameterViewModel(resources, m, engine)).ToArray();
            // Matches by translation key, so only a category created with
            // FacePartCategoryInfo.Expression as its key is treated as the expression category.
            IsExpression = _model.TranslationKey == BaseAvatars.FacePartCategoryInfo.Expression;
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // The model is refreshed first because TranslatedDisplayName reads through to it.
            _model.UpdateTranslatedDisplayName();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }
    }
}
