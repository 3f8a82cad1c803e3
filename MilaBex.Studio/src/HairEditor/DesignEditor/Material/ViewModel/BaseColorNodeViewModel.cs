/*
 * Binds one base color entry of the engine's base content, plus an optional disable flag, to a
 * color node in the material tree. The view model keeps only the two ids. Every read runs a
 * synchronous query and every write a synchronous command on the engine context, so the displayed
 * values always come from the engine. The constructor registers the node as a base content
 * listener. Each update then either re-raises the color and checkbox notifications or, once the
 * ids stop resolving, unregisters the node.
 */
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;
using MilaBex.UI.Util;
using UColor = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel
{
    public sealed class BaseColorNodeViewModel : ColorNodeViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;

        private readonly string _colorId;
        private readonly string _disableFlagId;

        public override UColor MaterialColor
        {
            get
            {
                return _engine.Context.ExecuteSyncQuery(new GetBaseColorQuery(_colorId));
            }
            set
            {
                // Compares against the current engine color with a tolerance of 0.001953125
                // (1/512), so a near-identical assignment issues no command.
                if (ColorUtil.Approximately(MaterialColor, value, 0.001953125f))
                    return;

                _engine.Context.ExecuteSyncCommand(new SetBaseColorCommand(_colorId, value));
            }
        }

        public override bool IsChecked
        {
            get
            {
                // Without a disable flag the node counts as always checked, and the setter below
                // ignores writes.
                if (_disableFlagId == null)
                    return true;

                return !_engine.Context.ExecuteSyncQuery(new GetBaseBoolQuery(_disableFlagId));
            }
            set
            {
                if (_disableFlagId == null)
                    return;

                if (IsChecked == value)
                    return;

                // The stored flag means disabled, so it is written inverted: checking the box
                // writes false.
                _engine.Context.ExecuteSyncCommand(new SetBaseBoolCommand(_disableFlagId, !value));
            }
        }

        public bool IsValid
        {
            get
            {
                // Valid only while the color id resolves and, when a flag id exists, that id
                // resolves too.
                return _engine.Context.ExecuteSyncQuery(new GetIsBaseColorValidQuery(_colorId)) && (_disableFlagId == null || _engine.Context.ExecuteSyncQuery(new GetIsBaseBoolValidQuery(_disableFlagId)));
            }
        }

        public BaseColorNodeViewModel(DesignEditor.ViewModel designEditor, Engine.Model engine, BaseColor baseColor) : base(designEditor, baseColor.translationKey, baseColor.disableFlagBoolId != null, designEditor.GlobalBus.ColorPalette)
        {
            _engine = engine;
            _colorId = baseColor.colorId;
            _disableFlagId = baseColor.disableFlagBoolId;
            engine.AddBaseContentUpdatedEventListener(this);
        }

        public void OnBaseContentUpdated(Context context)
        {
            // Once the color or flag id no longer resolves, the node detaches itself and raises no
            // further notifications.
            if (!IsValid)
            {
                _engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }
            OnPropertyChanged(nameof(MaterialColor));
            OnPropertyChanged(nameof(IsChecked));
        }
    }
}
