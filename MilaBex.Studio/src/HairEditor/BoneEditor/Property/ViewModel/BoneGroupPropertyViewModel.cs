/*
 * Backs the property panel for one hair bone group, which shows five numeric parameters, a title,
 * a button label and two actions. Each getter first asks the engine whether the group path is
 * still valid and then reads one field of the group's parameter set. Each setter skips unchanged
 * values, sends a modify command through the shared Set helper and raises its notification. The
 * labels are chosen once, at construction, from the node selected in the bone editor's grouped
 * tree. Any engine content event re-announces all five parameters so that bound controls re-read
 * them.
 */
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.UI.Messages;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor.Property.ViewModel
{
    /// <summary>
    /// 髪の毛を動的に動かすボーングループのプロパティ画面のViewModel。
    /// </summary>
    public sealed class BoneGroupPropertyViewModel : PropertyViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly MilaBex.Studio.Engine.Model _engine;
        private readonly MilaBex.Studio.Engine.ViewModel _engineViewModel;
        private readonly HairEditor.BoneEditor.ViewModel _boneEditor;
        /// <summary>
        /// Fixed at construction, so every read and write targets this one group.
        /// </summary>
        private readonly HairBoneGroupPath _hairBoneGroupPath;

        /// <summary>
        /// These stay null when the selected grouped item is none of the three node types that
        /// UpdateLabel handles.
        /// </summary>
        private string _titleLabel;
        private string _buttonLabel;

        /// <summary>
        /// ボーングループに含まれるボーンの数を取得する。
        /// </summary>
        public int BoneCount
        {
            get => Get(hg => hg.BoneCount);
            set
            {
                // Unchanged counts send no command and raise no notification. Against an invalid
                // path the getter returns 0, so setting 0 then does nothing.
                if (BoneCount == value) return;
                SetBoneCount(_engine, _engineViewModel, _hairBoneGroupPath, value);
                // The notification is raised even when Set returned early because the path was
                // invalid.
                OnPropertyChanged(nameof(BoneCount));
            }
        }

        /// <summary>
        /// ボーングループの揺れの強さを調整するためにボーンに付与されるWeightを取得する。
        /// </summary>
        public float SpringRootRate
        {
            get => Get(hg => hg.SpringRootRate);
            set
            {
                // Mathf.Approximately treats values within a tiny tolerance as equal, so
                // near-identical edits are dropped before any command is built.
                if (UnityEngine.Mathf.Approximately(SpringRootRate, value)) return;
                SetSpringRootRate(_engine, _engineViewModel, _hairBoneGroupPath, value);
                OnPropertyChanged(nameof(SpringRootRate));
            }
        }

        /// <summary>
        /// ボーングループに属するボーンの硬さを取得する。
        /// </summary>
        public float Stiffness
        {
            get => Get(hg => hg.VRMSpringBoneStiffness);
            set
            {
                if (UnityEngine.Mathf.Approximately(Stiffness, value)) return;
                SetStiffness(_engine, _engineViewModel, _hairBoneGroupPath, value);
                OnPropertyChanged(nameof(Stiffness));
            }
        }

        /// <summary>
        /// ボーングループに与える重力の強さを取得する。
        /// </summary>
        public float Gravity
        {
            get => Get(hg => hg.VRMSpringBoneGravity);
            set
            {
                if (UnityEngine.Mathf.Approximately(Gravity, value)) return;
                SetGravity(_engine, _engineViewModel, _hairBoneGroupPath, value);
                OnPropertyChanged(nameof(Gravity));
            }
        }

        /// <summary>
        /// ボーングループが衝突判定する半径を取得する。
        /// </summary>
        public float ColliderRadius
        {
            get => Get(hg => hg.VRMSpringBoneColliderRadius);
            set
            {
                if (UnityEngine.Mathf.Approximately(ColliderRadius, value)) return;
                SetColliderRadius(_engine, _engineViewModel, _hairBoneGroupPath, value);
                OnPropertyChanged(nameof(ColliderRadius));
            }
        }

        /// <summary>
        /// パネルのタイトルを取得する。
        /// </summary>
        public string TitleLabel => _titleLabel;

        /// <summary>
        /// ボタンの文字を取得する。
        /// </summary>
        public string ButtonLabel => _buttonLabel;

        public BoneGroupPropertyViewModel(
            MilaBex.UI.BindableResources resources,
            MilaBex.Studio.Engine.Model engine,
            MilaBex.Studio.Engine.ViewModel engineViewModel,
            HairEditor.BoneEditor.ViewModel boneEditor,
            HairBoneGroupPath hairBoneGroupPath)
            : base(resources)
        {
            _engine = engine;
            _engineViewModel = engineViewModel;
            _boneEditor = boneEditor;
            _hairBoneGroupPath = hairBoneGroupPath;

            // The labels are computed once here, from the bone editor's selection at creation
            // time; nothing else in this class recomputes them.
            UpdateLabel();
        }

        /// <summary>
        /// Returns default(T), such as 0 or 0f, when the path is no longer valid. Otherwise it
        /// fetches the group's parameter set and applies the accessor to it.
        /// </summary>
        private T Get<T>(System.Func<HairBoneGroup, T> accessor)
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_hairBoneGroupPath))) return default;
            var item = _engine.Context.ExecuteSyncQuery(new GetHairBoneGroupParameterSetQuery(_hairBoneGroupPath));
            return accessor(item);
        }

        /// <summary>
        /// Each of these static helpers binds one field assignment to the shared Set helper and
        /// passes the property's name as the command key.
        /// </summary>
        private static void SetBoneCount(MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel, HairBoneGroupPath hairBoneGroupPath, int value)
        {
            Set(engine, engineViewModel, hairBoneGroupPath, nameof(BoneCount), hg => hg.BoneCount = value);
        }

        private static void SetSpringRootRate(MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel, HairBoneGroupPath hairBoneGroupPath, float value)
        {
            Set(engine, engineViewModel, hairBoneGroupPath, nameof(SpringRootRate), hg => hg.SpringRootRate = value);
        }

        private static void SetStiffness(MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel, HairBoneGroupPath hairBoneGroupPath, float value)
        {
            Set(engine, engineViewModel, hairBoneGroupPath, nameof(Stiffness), hg => hg.VRMSpringBoneStiffness = value);
        }

        private static void SetGravity(MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel, HairBoneGroupPath hairBoneGroupPath, float value)
        {
            Set(engine, engineViewModel, hairBoneGroupPath, nameof(Gravity), hg => hg.VRMSpringBoneGravity = value);
        }

        private static void SetColliderRadius(MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel, HairBoneGroupPath hairBoneGroupPath, float value)
        {
            Set(engine, engineViewModel, hairBoneGroupPath, nameof(ColliderRadius), hg => hg.VRMSpringBoneColliderRadius = value);
        }

        /// <summary>
        /// Does nothing when the path is invalid. Otherwise it issues a
        /// ModifyHairBoneGroupParameterSetCommand carrying the key, the path, the field modifier
        /// and the engine view model's current parameter generation info.
        /// </summary>
        private static void Set(MilaBex.Studio.Engine.Model engine, MilaBex.Studio.Engine.ViewModel engineViewModel, HairBoneGroupPath hairBoneGroupPath, string discriminationKey, System.Action<HairBoneGroup> modifier)
        {
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairBoneGroupPath))) return;
            engine.Context.ExecuteSyncCommand(new ModifyHairBoneGroupParameterSetCommand(discriminationKey, hairBoneGroupPath, modifier, engineViewModel.GetParameterGenerationInfo()));
        }

        public void SetAxisHint()
        {
            // Delegates entirely to the bone editor.
            _boneEditor.SetAxisHint();
        }

        /// <summary>
        /// 選択した毛束含有ボーングループ、その毛束を含む毛髪、ボーングループに登録されている毛房を、ボーングループから削除する処理を行う。
        /// </summary>
        public void RemoveHairFromBoneGroup()
        {
            // Acts on the grouped tree's current selection. A bone group node is deleted through
            // the action handler, while a hair group or hair strand node is removed from its bone
            // group through the action handler. In each of these three cases the bone editor's
            // DeleteBoneGroup is then called with the node's bone group path. Any other selection,
            // including none, does nothing.
            switch (_boneEditor.SelectedGroupedItem)
            {
                case BoneGrouped.ViewModel.BoneGroupNodeViewModel boneGroupNodeViewModel:
                    _boneEditor.actionHandler.DeleteBoneGroup(boneGroupNodeViewModel.boneGroupPath);
                    _boneEditor.DeleteBoneGroup(boneGroupNodeViewModel.boneGroupPath);
                    break;
                case BoneGrouped.ViewModel.HairGroupNodeViewModel hairGroupNodeViewModel:
                    _boneEditor.actionHandler.RemoveHairGroupFromBoneGroup(hairGroupNodeViewModel.boneGroupPath, hairGroupNodeViewModel.hairGroupPath);
                    _boneEditor.DeleteBoneGroup(hairGroupNodeViewModel.boneGroupPath);
                    break;
                case BoneGrouped.ViewModel.HairStrandNodeViewModel hairStrandNodeViewModel:
                    _boneEditor.actionHandler.RemoveHairStrandFromBoneGroup(hairStrandNodeViewModel.boneGroupPath, hairStrandNodeViewModel.hairStrandPath);
                    _boneEditor.DeleteBoneGroup(hairStrandNodeViewModel.boneGroupPath);
                    break;
                default:
                    return;
            }
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Neither the transferable id nor the content type is checked, so every engine content
            // event re-announces all five parameters.
            OnPropertyChanged(nameof(BoneCount));
            OnPropertyChanged(nameof(SpringRootRate));
            OnPropertyChanged(nameof(Stiffness));
            OnPropertyChanged(nameof(Gravity));
            OnPropertyChanged(nameof(ColliderRadius));
        }

        /// <summary>
        /// パネルのタイトルと、ボタンの文字を更新し、ビューに通知する。
        /// </summary>
        private void UpdateLabel()
        {
            // Bone group and hair group selections share the bone-group title and the hair-group
            // axis-hint button text, and a hair strand selection uses the strand texts. Any other
            // selection leaves both fields as they were.
            switch (_boneEditor.SelectedGroupedItem)
            {
                case BoneGrouped.ViewModel.BoneGroupNodeViewModel _:
                case BoneGrouped.ViewModel.HairGroupNodeViewModel _:
                    _titleLabel = Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.BoneGroup;
                    _buttonLabel = Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.SetAxisHintHairGroupCommand;
                    break;
                case BoneGrouped.ViewModel.HairStrandNodeViewModel _:
                    _titleLabel = Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.BoneGroupedHair;
                    _buttonLabel = Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.SetAxisHintHairCommand;
                    break;
            }

            // These are raised unconditionally, so bound views re-read the labels even when no
            // case matched.
            OnPropertyChanged(nameof(TitleLabel));
            OnPropertyChanged(nameof(ButtonLabel));
        }
    }
}
