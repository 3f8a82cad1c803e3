/*
 * Turns texture-editor requests into engine work. Layer and template edits become commands run
 * synchronously on the engine context, and current layer state is read back through synchronous
 * queries. Each toggle reads the present flag and sends a command holding its negation. Each
 * reorder reads the whole layer order, swaps one neighbour and writes the full order back. File
 * import and export open an async file dialog, then read and decode or encode and write the image.
 * Any failure is logged through Unity's Debug and stops the method before a command is sent. Guide
 * export asks the engine view model for PNG bytes, and the template dialog is opened through the
 * global bus.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.Studio.Util;
using MilaBex.UI.Messages;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.History.Command.AdvancedEdit;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.TextureEditor
{
    /// <summary>
    /// Keeps no state beyond three references set once in the constructor, and each call reads
    /// current state from the engine, so calls can come in any order.
    /// </summary>
    public sealed class ActionHandler : IActionHandler
    {
        /// <summary>
        /// Used only by AddTemplate, for the dialog provider and the resources handed to the
        /// dialog.
        /// </summary>
        private readonly GlobalBus _globalBus;

        private readonly MilaBex.Studio.Engine.Model _engine;

        /// <summary>
        /// Supplies UV guide textures; layer pixels come from engine queries instead.
        /// </summary>
        private readonly MilaBex.Studio.Engine.ViewModel _engineViewModel;

        public ActionHandler(GlobalBus globalBus, MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel)
        {
            _globalBus = globalBus;
            _engine = engine;
            _engineViewModel = engineViewModel;
        }

        // レイヤーの表示を反転する
        public void ToggleLayerVisibility(EditableImageRasterLayerPath path)
        {
            // The flag is read fresh from the engine on every call instead of being cached, so two
            // calls in a row restore the original value.
            bool isVisible = _engine.Context.ExecuteSyncQuery<CyveZo.Common.SpecificTypes.LayerTreeParameterSet>(new CyveZo.Editing.Query.GetEditableImageLayerTreeParameterSetQuery(path)).Visibility;
            _engine.Context.ExecuteSyncCommand(CreateModifyVisibilityCommand(path, !isVisible));
        }

        private static ModifyEditableImageLayerTreeParameterSetCommand CreateModifyVisibilityCommand(EditableImageRasterLayerPath path, bool value)
        {
            // The lambda captures value and assigns it to whatever parameter set the command
            // passes in; when it runs is up to the command.
            return new ModifyEditableImageLayerTreeParameterSetCommand("Visibility", path,
                p => p.Visibility = value);
        }

        // レイヤーの不透明ピクセルの編集を反転する
        public void ToggleLayerAlphaLock(EditableImageRasterLayerPath path)
        {
            // Same read-then-negate pattern as visibility, but on the raster parameter set rather
            // than the layer tree set.
            bool isAlphaLocked = _engine.Context.ExecuteSyncQuery<CyveZo.Common.SpecificTypes.RasterLayerParameterSet>(new CyveZo.Editing.Query.GetEditableImageRasterLayerParameterSetQuery(path)).AlphaLocked;
            _engine.Context.ExecuteSyncCommand(CreateModifyAlphaLockedCommand(path, !isAlphaLocked));
        }

        private static ModifyEditableImageRasterLayerParameterSetCommand CreateModifyAlphaLockedCommand(EditableImageRasterLayerPath path, bool value)
        {
            return new ModifyEditableImageRasterLayerParameterSetCommand("AlphaLocked", path,
                p => p.AlphaLocked = value);
        }

        // 空レイヤーを追加する
        public void AddNewEmptyLayer(EditableImagePath path)
        {
            // The naming helpers are passed as delegates rather than as a ready-made name, so the
            // command can both format a new name and read indexes back from existing names.
            _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.AddNewEmptyRasterLayerCommand(path, FormatNewLayerName, GetLayerNameIndex));
        }

        // 指定されたレイヤーを複製する
        public void DuplicateLayer(EditableImageRasterLayerPath path)
        {
            // The suffix is taken from the current UI language at call time, so a duplicate made
            // after a language switch gets the new language's suffix.
            string copyPostfix = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.CopyPostfix;
            _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.DuplicateEditableImageRasterLayerCommand(path, copyPostfix));
        }

        // 指定されたレイヤーを削除する
        public void RemoveLayer(EditableImageRasterLayerPath path)
        {
            _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.DeleteEditableImageRasterLayerCommand(path));
        }

        // 指定されたレイヤーを置き換える(画像ファイル指定)
        public async void ImportLayer(EditableImageRasterLayerPath path)
        {
            // Resumes after the dialog closes; only jpg, jpeg and png are offered, and a null path
            // ends the method with nothing changed.
            string filePath = await FileDialogUtil.OpenFilePanelSingle("Load Image to layer", null, new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter[] { new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter("Image", new string[] { "jpg", "jpeg", "png" }) });
            if (filePath != null)
            {
                byte[] file;
                try
                {
                    // A read failure is logged and ends the method, so the layer is left
                    // untouched.
                    file = File.ReadAllBytes(filePath);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                    return;
                }
                CyveZo.Draw.TiledBitmap.BitmapSize size;
                UnityEngine.Color[] colors;
                try
                {
                    // Decode fills size and colors; if it throws, no command is sent, so an
                    // undecodable file never reaches the layer.
                    ImageEncodingUtil.Decode(file, out size, out colors);
                }
                catch (Exception exception2)
                {
                    Debug.LogException(exception2);
                    return;
                }
                // Reached only when both reading and decoding succeeded.
                _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.LoadImageToEditableImageRasterLayerCommand(path, size, colors));
            }
        }

        // 指定されたレイヤーを画像ファイルに書き出す
        public async void ExportLayer(EditableImageRasterLayerPath path)
        {
            string filePath = await FileDialogUtil.SaveFilePanel("Save image to file", null, "layer.png", new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter[] { new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter("PNG Image", new string[] { "png" }) });
            if (filePath != null)
            {
                // Layer content is read only after a path has been chosen, and it is read at that
                // moment rather than when the dialog opened.
                GetRasterLayerContentQuery.Result content = _engine.Context.ExecuteSyncQuery<GetRasterLayerContentQuery.Result>(new GetRasterLayerContentQuery(path));
                byte[] png;
                try
                {
                    // An encoding failure returns before any file is created or overwritten.
                    png = ImageEncodingUtil.EncodeToPNG(content.size, content.rgbaBytes);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                    return;
                }
                try
                {
                    // A write failure is only logged; the engine was not changed by this method,
                    // so nothing needs undoing.
                    File.WriteAllBytes(filePath, png);
                }
                catch (Exception exception2)
                {
                    Debug.LogException(exception2);
                }
            }
        }

        public bool IsGuideExportable(TexturePath path)
        {
            // Lets callers offer guide export only for textures that have a UV guide.
            return _engineViewModel.HasUvGuideTexture(path);
        }

        public async void ExportGuide(TexturePath path)
        {
            string filePath = await FileDialogUtil.SaveFilePanel("Save image to file", null, "guide.png", new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter[] { new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter("PNG Image", new string[] { "png" }) });
            if (filePath != null)
            {
                // The bytes are awaited after the dialog closes; on a null result no file is
                // written.
                System.Collections.Generic.ICollection<byte> bytes = await _engineViewModel.GetUVGuideTexturePNGBytes(path);
                if (bytes != null)
                {
                    try
                    {
                        File.WriteAllBytes(filePath, bytes.ToArray());
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                }
            }
        }

        // 指定されたレイヤー名の変更を行う。
        private static ModifyEditableImageLayerTreeParameterSetCommand CreateModifyNameCommand(EditableImageRasterLayerPath path, string value)
        {
            return new ModifyEditableImageLayerTreeParameterSetCommand("Name", path,
                p => p.Name = value);
        }

        /// <summary>
        /// A null view is rejected with an exception before the name prompt. Otherwise, whatever
        /// EditName returns is sent unchecked as the new name.
        /// </summary>
        public async void RenameLayer(EditableImageRasterLayerPath path, MilaBex.Studio.TextureEditor.Layer.ViewModel.RasterLayerViewModel.IView view)
        {
            if (view == null)
            {
                throw new NullReferenceException("view is null");
            }
            string newName = await view.EditName();
            _engine.Context.ExecuteSyncCommand(CreateModifyNameCommand(path, newName));
        }

        private static string FormatNewLayerName(int index)
        {
            // The index is the only format argument, placed into the current language's new-layer
            // name format.
            return string.Format(MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.NewLayerNameFormat, index);
        }

        private static int? GetLayerNameIndex(string name)
        {
            // Builds one regex from each loaded language's pattern, so a name created under any
            // language is recognised, not only the current one. The regexes are rebuilt on every
            // call.
            System.Collections.Generic.IEnumerable<System.Text.RegularExpressions.Regex> pattern = from messages in MilaBex.UI.Messages.Messages.All.Values
                                                                        select new Regex(messages.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.NewLayerNameFormatRegex);

            foreach (Regex item in pattern)
            {
                System.Text.RegularExpressions.Match match = item.Match(name);
                int index;
                // Group 1 must parse as a non-negative int: a capture of "-2", of non-digits or of
                // a value past int.MaxValue fails, and the next pattern is tried. A match
                // capturing "3" returns 3.
                if (match.Success && int.TryParse(match.Groups[1].Value, out index) && index >= 0)
                {
                    return index;
                }
            }

            // Null when no pattern yields a usable index, which includes the case where no
            // languages are loaded.
            return null;
        }

        // 画像ファイルを新規レイヤーとして追加する
        public async void LoadImageAsNewLayer(EditableImagePath path)
        {
            // Same dialog, read and decode steps as ImportLayer; only the final command differs,
            // taking the image path and adding a layer instead of replacing one.
            string filePath = await FileDialogUtil.OpenFilePanelSingle("Load Image as new layer", null, new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter[] { new MilaBex.Studio.Util.FileDialogUtil.ExtensionFilter("Image", new string[] { "jpg", "jpeg", "png" }) });
            if (filePath != null)
            {
                byte[] file;
                try
                {
                    file = File.ReadAllBytes(filePath);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                    return;
                }
                CyveZo.Draw.TiledBitmap.BitmapSize size;
                UnityEngine.Color[] colors;
                try
                {
                    ImageEncodingUtil.Decode(file, out size, out colors);
                }
                catch (Exception exception2)
                {
                    Debug.LogException(exception2);
                    return;
                }
                _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.LoadImageAsNewRasterLayerCommand(path, size, colors));
            }
        }

        // 指定された種類のテンプレート追加ダイアログを表示する
        public void AddTemplate(string destinationTransferableGroupType)
        {
            // Resolves the group id from the active model by type; an unknown type throws before
            // any dialog opens.
            string transferableGroupId = _engine.Context.ActiveModel.GetTransferableGroupIdOfType(destinationTransferableGroupType);
            if (transferableGroupId == null)
            {
                throw new ArgumentException("TransferableGroup of type " + destinationTransferableGroupType + " not found");
            }
            // The dialog gets the resolved group id and the engine context, not the type string.
            _globalBus.DialogProvider.Show(new MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel.AddTemplateDialogViewModel(_globalBus.Resources, _engine.Context, transferableGroupId));
        }

        // テンプレートを複製する
        public void DuplicateClothingTemplate(string transferableGroupId, string transferableId)
        {
            _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.AdvancedEdit.DuplicateClothingTemplateCommand(transferableGroupId, transferableId));
        }

        // テンプレートを削除する
        public void RemoveClothingTemplate(string transferableGroupId, string transferableId)
        {
            _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.AdvancedEdit.RemoveClothingTemplateCommand(transferableGroupId, transferableId));
        }

        // 指定されたレイヤーを1つ上に入れ替える
        public void MoveUpLayer(EditableImageRasterLayerPath path)
        {
            // Reads the full current order for the image that owns the layer; the swapped array is
            // later sent back whole.
            EditableImageRasterLayerPath[] layers = _engine.Context.ExecuteSyncQuery<EditableImageRasterLayerPath[]>(
                new GetEditableImageRasterLayersQuery(path.EditableImagePath));
            bool changed = false;
            // Moving up swaps with the next higher index: the order [A, B, C] with B at index 1
            // becomes [A, C, B], while C at the last index stays put.
            for (int i = 0; i < layers.Length; i++)
            {
                if (layers[i] == path)
                {
                    if ((i + 1) < layers.Length)
                    {
                        EditableImageRasterLayerPath tmp = layers[i + 1];
                        layers[i + 1] = layers[i];
                        layers[i] = tmp;
                        changed = true;
                        break;
                    }
                }
            }
            // When the layer is already last or is not found, no command is sent at all.
            if (changed)
            {
                _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.SetEditableImageRasterLayerOrderCommand(path.EditableImagePath, layers));
            }
        }

        // 指定されたレイヤーを1つ下に入れ替える
        public void MoveDownLayer(EditableImageRasterLayerPath path)
        {
            EditableImageRasterLayerPath[] layers = _engine.Context.ExecuteSyncQuery<EditableImageRasterLayerPath[]>(
                new GetEditableImageRasterLayersQuery(path.EditableImagePath));
            bool changed = false;
            // Mirror of MoveUpLayer that swaps with index i - 1: [A, B, C] with B becomes [B, A,
            // C], and a layer at index 0 stays put.
            for (int i = 0; i < layers.Length; i++)
            {
                if (layers[i] == path)
                {
                    if ((i - 1) >= 0)
                    {
                        EditableImageRasterLayerPath tmp = layers[i - 1];
                        layers[i - 1] = layers[i];
                        layers[i] = tmp;
                        changed = true;
                        break;
                    }
                }
            }
            if (changed)
            {
                _engine.Context.ExecuteSyncCommand(new CyveZo.Editing.History.Command.SetEditableImageRasterLayerOrderCommand(path.EditableImagePath, layers));
            }
        }
    }
}
