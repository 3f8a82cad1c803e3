/*
 * Node view model for one material colour parameter, keyed by material path and parameter key.
 * Engine queries and commands read and write the colour and its enabled state; nothing is cached
 * locally. It subscribes to base-content updates at construction and answers each one by raising
 * change notifications for both properties. Once its material path is no longer valid, it
 * unsubscribes itself.
 */
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;

#nullable enable
namespace MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel
{
    public sealed class MaterialColorNodeViewModel : ColorNodeViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly SharedHairMaterialPath _materialPath;
        private readonly string _parameterKey;
        /// <summary>
        /// Null when the parameter cannot be disabled; the checkbox is then hidden and the node
        /// always counts as checked.
        /// </summary>
        private readonly string? _disableValueId;
        
        public override UnityEngine.Color MaterialColor
        {
            get => _engine.Context.ExecuteSyncQuery(new GetMaterialColorQuery(_materialPath, _parameterKey));
            set
            {
                // Skips the command when the change is within 1/512 (about 0.002, under half of
                // one 8-bit step of 1/255), so assigning an effectively unchanged colour issues no
                // command.
                if (MilaBex.UI.Util.ColorUtil.Approximately(MaterialColor, value, epsilon: 1 / 512.0f))
                {
                    return;
                }
                _engine.Context.ExecuteSyncCommand(new SetMaterialColorCommand(_materialPath, _parameterKey, value));
            }
        }

        public override bool IsChecked
        {
            get
            {
                if (_disableValueId == null)
                {
                    return true;
                }
                return !_engine.Context.ExecuteSyncQuery(new GetMaterialColorDisabledQuery(_materialPath, _parameterKey));
            }
            set
            {
                if (_disableValueId == null)
                {
                    return;
                }
                // Avoids issuing a command when the state would not change; the stored flag is the
                // inverse, disabled = !checked.
                if (IsChecked == value)
                {
                    return;
                }
                _engine.Context.ExecuteSyncCommand(new SetMaterialColorDisabledCommand(_materialPath, _parameterKey, !value));
            }
        }

        public bool IsValid => _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_materialPath));
        public MaterialColorNodeViewModel(DesignEditor.ViewModel designEditor, Engine.Model engine, MaterialColor materialColor) : base(designEditor, materialColor.translationKey, materialColor.disableValueId != null, designEditor.GlobalBus.ColorPalette)
        {
            _engine = engine;
            _materialPath = materialColor.materialPath;
            _parameterKey = materialColor.parameterKey;
            _disableValueId = materialColor.disableValueId;
            engine.AddBaseContentUpdatedEventListener(this);
        }

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            // Once the material path is invalid, the node stops listening and raises no further
            // notifications.
            if (!IsValid)
            {
                _engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }
            OnPropertyChanged("MaterialColor");
            OnPropertyChanged("IsChecked");
        }
    }
}
