/*
 * Holds the female and male motion lists for the photo booth's motion tab, drives the live
 * avatar's Animator, and renders one thumbnail per motion from a hidden clone of the avatar. The
 * constructor only builds the lists and takes the Animator. Thumbnails need a separate call to
 * InitAnimationPreviewer, which clones the avatar and moves it onto its own render layer. It then
 * attaches a previewer and a snapshot helper and starts a coroutine that fills in thumbnails one
 * per frame. Play, pause and motion changes go through the global Time.timeScale and the live
 * Animator, and OnEditorWindowModeLeave tears the preview down and clears every thumbnail so it
 * can be built again later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MilaBex.UI;

namespace VRoidStudio.PhotoBooth
{
    /// <summary>
    /// モーションタブのデータ
    /// </summary>
    internal sealed class AnimationsModel
    {
        /// <summary>
        /// 表示アニメーションのリスト
        /// </summary>
        public List<ModelAnimationListItem> FemaleAnimationList = new List<ModelAnimationListItem>();
        /// <summary>
        /// Both lists are replaced wholesale by InitAnimationList, so code that keeps a reference
        /// to an earlier list instance will not see the rebuilt one.
        /// </summary>
        public List<ModelAnimationListItem> MaleAnimationList = new List<ModelAnimationListItem>();

        /// <summary>
        /// アニメーションが再生中かどうか
        /// </summary>
        public bool IsAnimationPlaying => Time.timeScale > 0.0f;

        /// <summary>
        /// Handed to every list item, and read once in InitAnimationPreviewer to decide which list
        /// gets its thumbnails first.
        /// </summary>
        private readonly AnimationsViewModel _animationsViewModel;
        /// <summary>
        /// Source of the female and male RuntimeAnimatorControllers used when posing the thumbnail
        /// clone.
        /// </summary>
        private readonly BindableResources _bindableResources;
        /// <summary>
        /// Animator of the live avatar; SetGO replaces it, and it never points at the thumbnail
        /// clone.
        /// </summary>
        private Animator _animator;
        /// <summary>
        /// Created in InitAnimationPreviewer and disposed in OnEditorWindowModeLeave, so
        /// GenerateAnimationThumbnail may only run between those two calls.
        /// </summary>
        private ObjectToTexture _objectToTexture;
        /// <summary>
        /// Component on the clone whose SetController and Preview calls set the pose that each
        /// snapshot captures.
        /// </summary>
        private AnimationPreviewer _animationPreviewer;
        /// <summary>
        /// Hidden copy of the avatar that thumbnails are rendered from, so posing it for snapshots
        /// never changes the pose or animation state of the avatar being edited.
        /// </summary>
        private GameObject _clonePumaObject;
        /// <summary>
        /// Host of the thumbnail coroutine, kept so generation can be stopped by deactivating and
        /// destroying its GameObject.
        /// </summary>
        private CoroutineHandler _coroutineHandler;
        /// <summary>
        /// Guards InitAnimationPreviewer against running twice; only OnEditorWindowModeLeave resets
        /// it.
        /// </summary>
        private bool _isInit;

        /// <summary>
        /// The passed object itself is not stored, only its Animator, which SetGO can later swap
        /// for another object's.
        /// </summary>
        public AnimationsModel(GameObject pumaObject, AnimationsViewModel animationsViewModel, BindableResources resources)
        {
            _bindableResources = resources;
            _animationsViewModel = animationsViewModel;
            _animator = pumaObject.GetComponent<Animator>();

            // アニメーションデータ初期化
            InitAnimationList();
        }

        /// <summary>
        /// Rebuilds both lists from scratch with new ModelAnimationListItem instances. Each gets a
        /// localization key, the Animator state name to play, the view model, the resources, a
        /// float and two optional vectors. InitAnimationPreviewer relies on the female list's first
        /// entry, the default pose.
        /// </summary>
        private void InitAnimationList()
        {
            // Shared vector pair used only by the stretch entry and the two lie-down entries;
            // every entry given vOffsetUp also gets vTargetUp.
            var vOffsetUp = new Vector3(-3f, 1.5f, 0f);
            // vTargetUp is the only non-null value passed as the last constructor argument; every
            // other entry in both lists passes null there.
            var vTargetUp = new Vector3(0f, 0.4f, 0f);

            //▼女性実況
            FemaleAnimationList = new List<ModelAnimationListItem>
            {
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Default", "VRoid_F00_DefaultPose", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby0", "WAIT00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby1", "WAIT01", _animationsViewModel, _bindableResources, .75f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby2", "WAIT02", _animationsViewModel, _bindableResources, .08f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby3", "WAIT03", _animationsViewModel, _bindableResources, .35f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby4", "WAIT04", _animationsViewModel, _bindableResources, .261f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby5", "Hub_Idle01", _animationsViewModel, _bindableResources, .55f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby6", "Hub_Idle02", _animationsViewModel, _bindableResources, .15f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby7", "Hub_Idle03", _animationsViewModel, _bindableResources, .4f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby8", "Hub_Idle04", _animationsViewModel, _bindableResources, .65f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby9", "Female_Standby9", _animationsViewModel, _bindableResources, .28f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Standby10", "Female_Standby10", _animationsViewModel, _bindableResources, .09f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Walking", "WALK00_F", _animationsViewModel, _bindableResources, .47f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Running", "RUN00_F", _animationsViewModel, _bindableResources, .63f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Jumping0", "JUMP00", _animationsViewModel, _bindableResources, .38f, new Vector3(0f,.4f,0f), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Jumping1", "JUMP01", _animationsViewModel, _bindableResources, .45f, new Vector3(0,.15f,0), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Jumping2", "JUMP00B", _animationsViewModel, _bindableResources, .38f, new Vector3(0,0,0), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Jumping3", "JUMP01B", _animationsViewModel, _bindableResources, .45f, new Vector3(0,.1f,0), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Calling", "HANDUP00_R", _animationsViewModel, _bindableResources, .33f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_JumpingOver", "UMATOBI00", _animationsViewModel, _bindableResources, .4f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Sliding", "SLIDE00", _animationsViewModel, _bindableResources, .65f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Tired", "REFLESH00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Won", "WIN00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_laugh", "Hub_laugh01", _animationsViewModel, _bindableResources, .35f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Damaged0", "DAMAGED00", _animationsViewModel, _bindableResources, .16f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Damaged1", "DAMAGED01", _animationsViewModel, _bindableResources, .11f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_Lost", "LOSE00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_stroll", "stroll", _animationsViewModel, _bindableResources, .27f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_elated", "elated", _animationsViewModel, _bindableResources, .61f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_hey", "hey", _animationsViewModel, _bindableResources, .35f, new Vector3(.2f, 0f, 0f), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_lmao", "lmao", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_super_delicious", "super_delicious", _animationsViewModel, _bindableResources, .6f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_determined", "determined", _animationsViewModel, _bindableResources, .4f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_yay", "yay", _animationsViewModel, _bindableResources, .4f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_stretch", "stretch", _animationsViewModel, _bindableResources, .6f, vOffsetUp, vTargetUp),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_gazing_up_1", "spot_gazing_up_1", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_gazing_up_2", "spot_gazing_up_2", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_look_over_shoulder", "spot_look_over_shoulder", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_crouching_1", "spot_crouching_1", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_crouching_2", "spot_crouching_2", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_crouching_3", "spot_crouching_3", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_crouching_4", "spot_crouching_4", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_awkward_smile", "spot_awkward_smile", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_hold_out_hands", "spot_hold_out_hands", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Female_spot_lie_down_1", "spot_lie_down_1", _animationsViewModel, _bindableResources, .5f, vOffsetUp, vTargetUp),
            };

            //▼男性実況
            MaleAnimationList = new List<ModelAnimationListItem>()
            {
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Default", "VRoid_M00_DefaultPose", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby0", "idle_01", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby1", "Hub_Idle01", _animationsViewModel, _bindableResources, .75f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby2", "Hub_Idle02", _animationsViewModel, _bindableResources, .15f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby3", "Hub_Idle03", _animationsViewModel, _bindableResources, .6f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby4", "Hub_Idle04", _animationsViewModel, _bindableResources, .41f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby5", "Hub_Idle05", _animationsViewModel, _bindableResources, .42f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby6", "idle_20", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Standby7", "Male_Standby7", _animationsViewModel, _bindableResources, .93f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Walking", "walk_00", _animationsViewModel, _bindableResources, .08f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Running", "run_00", _animationsViewModel, _bindableResources, .2f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Jumping0", "jump_10", _animationsViewModel, _bindableResources, .55f, new Vector3(0f,.22f,0f), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Jumping1", "jump_11", _animationsViewModel, _bindableResources, .49f, new Vector3(0,.45f,0), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Greet0", "greet_02", _animationsViewModel, _bindableResources, .32f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Greet1", "greet_00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Greet2", "salute_00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Embar", "embar_01", _animationsViewModel, _bindableResources, .4f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Punch", "punch_21", _animationsViewModel, _bindableResources, .45f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Kick0", "kick_23", _animationsViewModel, _bindableResources, .45f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Kick1", "kick_21", _animationsViewModel, _bindableResources, .36f, new Vector3(0f,.1f,0f), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Kick2", "kick_25", _animationsViewModel, _bindableResources, .4f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Special", "special_20", _animationsViewModel, _bindableResources, .45f, new Vector3(0,.35f,0), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Damage", "damage_25", _animationsViewModel, _bindableResources, .38f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Pose0", "pose_00", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_Pose1", "pose_01", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_finger_gun", "finger_gun", _animationsViewModel, _bindableResources, .55f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_front_tuck_flip", "front_tuck_flip", _animationsViewModel, _bindableResources, .35f, new Vector3(0,.5f,0), null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_we_ve_got_this", "we_ve_got_this", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_conduct_music", "conduct_music", _animationsViewModel, _bindableResources, .95f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_spot_target_locked", "spot_target_locked", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_spot_acrobatic_1", "spot_acrobatic_1", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_spot_acrobatic_2", "spot_acrobatic_2", _animationsViewModel, _bindableResources, .5f, null, null),
                new ModelAnimationListItem("GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.Male_spot_lie_down_2", "spot_lie_down_2", _animationsViewModel, _bindableResources, .5f, vOffsetUp, vTargetUp),
            };
        }

        /// <summary>
        /// A second call returns at once until OnEditorWindowModeLeave clears _isInit, so at most
        /// one clone and one thumbnail coroutine come from this instance at a time.
        /// </summary>
        public void InitAnimationPreviewer(GameObject pumaObject)
        {
            // The flag is set before any work, so the preview counts as initialized from this
            // point on, whatever happens later in the method.
            if (_isInit) return;
            _isInit = true;

            _clonePumaObject = UnityEngine.Object.Instantiate(pumaObject);
            
            // レイヤーをThumbnail専用に設定する
            var layer = LayerMask.NameToLayer("VRoidThumbnail");
            // ↑オブジェクトのレイヤーはテクスチャ切り出し物体をマスクするので、プレハブ読み込みタイミングで切り替える
            
            // 再帰的にレイヤーを設定する
            foreach (var trans in _clonePumaObject.transform.GetComponentsInChildren<Transform>())
            {
                // GetComponentsInChildren<Transform>() includes the root transform itself, so the
                // clone's root is moved too; called without an argument it skips inactive
                // children, which keep their old layer.
                trans.gameObject.layer = layer;
            }
            
            // The previewer sits on the clone's root, so the transform passed to ObjectToTexture
            // below is the clone's root transform.
            _animationPreviewer = _clonePumaObject.AddComponent<AnimationPreviewer>();
            _animationPreviewer.Initialize();
            _animationPreviewer.SetController(_bindableResources.FemaleAnimatorController);
            // Starts the clone on the female controller and the first female entry, the default
            // pose, at .5 before the snapshot helper exists; the coroutine later sets the
            // controller again for each item.
            _animationPreviewer.Preview(FemaleAnimationList[0].AnimationName, 0, .5f);
            // The mask has only the thumbnail layer's bit set: a layer index of 8, for example,
            // gives 1 << 8 = 256.
            _objectToTexture =
                ObjectToTexture.Initialize(_animationPreviewer.transform, 1 << layer);

            // A separate GameObject hosts the coroutine because this class is not a MonoBehaviour
            // and cannot run coroutines itself; deactivating and destroying this object is how
            // generation is stopped.
            var obj = new GameObject("CoroutineHandler");
            _coroutineHandler = obj.AddComponent<CoroutineHandler>();

            // サムネイル撮影
            var isFemaleFirst = _animationsViewModel.SelectedAnimationSource == FemaleAnimationList;
            // The list comparison above is by reference, so female goes first only when the view
            // model's selected source is this exact FemaleAnimationList instance; any other value,
            // including the male list, starts with male. Either way the selected list gets its
            // thumbnails first.
            _coroutineHandler.StartCoroutineMethod(SetAnimationThumbnails(isFemaleFirst));
        }

        /// <summary>
        /// サムネイル生成
        /// </summary>
        private IEnumerator SetAnimationThumbnails(bool isFemaleFirst)
        {
            // The same flag picks both the list and its matching controller, so each item is posed
            // with its own list's animations: with isFemaleFirst true, the female list uses
            // FemaleAnimatorController, then the male list uses MaleAnimatorController.
            foreach (var animationListItem in (isFemaleFirst ? FemaleAnimationList : MaleAnimationList))
            {
                animationListItem.SetThumbnail(GenerateAnimationThumbnail(animationListItem,
                    isFemaleFirst ? _bindableResources.FemaleAnimatorController : _bindableResources.MaleAnimatorController));
                // Yielding null waits one frame per item, spreading the work out: 45 female
                // entries plus 33 male entries take 78 frames in all.
                yield return null;
            }
            // Second pass over the other list with the opposite controller; it runs unless the
            // host object is deactivated first.
            foreach (var animationListItem in (isFemaleFirst ? MaleAnimationList : FemaleAnimationList))
            {
                animationListItem.SetThumbnail(GenerateAnimationThumbnail(animationListItem,
                    isFemaleFirst ? _bindableResources.MaleAnimatorController : _bindableResources.FemaleAnimatorController));
                yield return null;
            }
        }

        /// <summary>
        /// サムネイル生成
        /// </summary>
        private Texture GenerateAnimationThumbnail(ModelAnimationListItem animationItem, RuntimeAnimatorController controller)
        {
            // The controller is set on every call even when it has not changed, because the
            // coroutine moves from one list's controller to the other's between passes.
            _animationPreviewer.SetController(controller);
            // Poses the clone at the item's own timing, and the snapshot on the next line is taken
            // in the same call from that pose, using the item's offset and look-at position.
            _animationPreviewer.Preview(animationItem.AnimationName,0,animationItem.ThumbnailTiming);
            return _objectToTexture.TakeObjectSnapshot(animationItem.ThumbnailOffset, animationItem.ThumbnailLookAtPosition);
        }

        /// <summary>
        /// モーションプレビューの対象GOの更新
        /// </summary>
        /// <param name="umaGameObject">新規対象</param>
        internal void SetGO(GameObject umaGameObject)
        {
            // Only the Animator is replaced; the thumbnail clone made from the earlier object
            // stays as it is.
            _animator = umaGameObject.GetComponent<Animator>();
        }

        /// <summary>
        /// アニメーションの再生状態をトグル
        /// </summary>
        public void TogglePlayAnimation()
        {
            // Time.timeScale is global, so pausing freezes every time-scaled update in the app,
            // not only this avatar. A scale of 0 turns into 1, and any positive scale, for example
            // 0.5, counts as playing and turns into 0.
            Time.timeScale = IsAnimationPlaying ? 0 : 1;
        }

        /// <summary>
        /// アニメーションコントローラーを切り替える処理（男性・女性の切り替え）
        /// </summary>
        /// <param name="controller">アニメーションコントローラー</param>
        public void SetAnimatorController(RuntimeAnimatorController controller)
        {
            // Time is forced back to 1 after the swap so a paused view does not stay frozen on the
            // newly assigned controller.
            _animator.runtimeAnimatorController = controller;
            Time.timeScale = 1f;
        }

        /// <summary>
        /// アニメーションを切り替える処理
        /// </summary>
        /// <param name="animationName">再生したアニメーション名</param>
        public void UpdateModelAnimation(string animationName)
        {
            // Blends into the named state over 0.25 seconds of fixed time; the resume on the next
            // line matters because with a time scale of 0 the blend would not advance.
            _animator.CrossFadeInFixedTime(animationName, 0.25f);
            Time.timeScale = 1f;
        }

        /// <summary>
        /// ラベル更新処理
        /// </summary>
        public void UpdateLabel()
        {
            // Relabeling is done by rebuilding every item, so new instances replace the old ones
            // and any thumbnail set on the old items stays with those old instances.
            InitAnimationList();
        }

        /// <summary>
        /// Undoes what InitAnimationPreviewer built and clears _isInit so that the next call builds
        /// everything again.
        /// </summary>
        public void OnEditorWindowModeLeave()
        {
            // The fields are not nulled here, so they keep pointing at destroyed or disposed
            // objects until the next InitAnimationPreviewer replaces them.
            _isInit = false;
            // Destroy is deferred to the end of the frame. The coroutine host is deactivated
            // first and then destroyed, which stops thumbnail generation at once, before it can
            // use the disposed ObjectToTexture.
            UnityEngine.Object.Destroy(_clonePumaObject);
            // The null check covers leaving before InitAnimationPreviewer has ever run, when no
            // coroutine host exists yet.
            if (_coroutineHandler != null)
            {
                _coroutineHandler.gameObject.SetActive(false);
                UnityEngine.Object.Destroy(_coroutineHandler.gameObject);
            }
            // The null-conditional covers the same case: before the first InitAnimationPreviewer
            // there is no snapshot helper to dispose.
            _objectToTexture?.Dispose();

            // Thumbnails are cleared on whichever item instances the lists hold now, including
            // ones rebuilt by UpdateLabel.
            foreach (var item in FemaleAnimationList)
            {
                item.SetThumbnail(null);
            }
            foreach (var item in MaleAnimationList)
            {
                item.SetThumbnail(null);
            }
        }
    }
}
