/*
 * Gives color-selection code read, write and availability access to one color parameter of one
 * transferable group. The color can be tied to an optional flag parameter that disables it. Each
 * method takes the engine on every call and checks the group's validity first. For an invalid
 * group, availability is false, reads return black and writes do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class TemplateElementColorAccessor : IColorAccessor
    {
        readonly string _transferableGroupId;
        readonly TemplateColorPath _colorPath;
        readonly TemplateBoolPath _disableFlagPath;

        /// <summary>
        /// Instances are built only through Create; disableFlagPath may be null when the color has
        /// no disabling flag.
        /// </summary>
        TemplateElementColorAccessor(string transferableGroupId, TemplateColorPath colorPath, TemplateBoolPath disableFlagPath)
        {
            _transferableGroupId = transferableGroupId;
            _colorPath = colorPath;
            _disableFlagPath = disableFlagPath;
        }

        public static TemplateElementColorAccessor Create(string transferableGroupId, TemplateColorPath colorPath, TemplateBoolPath disableFlagPath)
        {
            return new TemplateElementColorAccessor(transferableGroupId, colorPath, disableFlagPath);
        }

        /// <summary>
        /// Available only when the group, the color path and, if present, the flag path are all
        /// valid, and the flag reads false. A null flag path skips both flag checks.
        /// </summary>
        public bool GetIsAvailable(Engine.Model engine)
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(_transferableGroupId)))
            {
                Debug.Log("transferable group not valid");
                return false;
            }

            // colorはFlag次第で無効になる可能性があるので、両方ともvalidに見えている必要がある。
            if (!engine.Context.ExecuteSyncQuery(new GetIsParameterValidQuery(_transferableGroupId, _colorPath)) || _disableFlagPath != null && !engine.Context.ExecuteSyncQuery(new GetIsParameterValidQuery(_transferableGroupId, _disableFlagPath)))
            {
                Debug.Log("parameter not valid");
                return false;
            }

            return _disableFlagPath == null || !engine.Context.ExecuteSyncQuery(new GetBoolParameterQuery(_transferableGroupId, _disableFlagPath));
        }

        /// <summary>
        /// Only the group's validity is checked here, not the color path's; a missing group reads
        /// as black.
        /// </summary>
        public Color Get(Engine.Model engine)
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(_transferableGroupId)))
            {
                return Color.black;
            }
            return engine.Context.GetColorParameter(_transferableGroupId, _colorPath);
        }

        public void Set(Engine.Model engine, Color color)
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsTransferableGroupValidQuery(_transferableGroupId)))
            {
                return;
            }
            // A single-entry batch that is executed synchronously below.
            var command = new SetColorParameterCommand(_transferableGroupId, new[]
            {
                new KeyValuePair<IColorPath, Color>(_colorPath, color)
            });

            engine.Context.ExecuteSyncCommand(command);
        }
    }
}
