/*
 * Unity entry component for the transferable tool. On Awake it turns on reference-count error
 * reporting, initializes MainThread, and initializes the Forms framework once using the current
 * synchronization context. It then checks that every inspector-assigned reference is set, builds
 * MainViewModel from them, and attaches a MainTransform view bound to that view model to this
 * GameObject. A missing reference throws and stops Awake before any view model or view is created.
 */
using System.Threading;
using Mux;
using UnityEngine;
using MilaBex.Tools.Transferable.View;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.GenericCamera;
using CyveZo.Common;
using MultipleRenderTextureCamera = MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;

namespace MilaBex.Tools.Transferable
{
    /// <summary>
    /// 適当にリネームしたらシーン上のオブジェクトとまちがうので名前をつけました。
    /// </summary>
    internal sealed class TransferableToolMain : MonoBehaviour
    {
        [SerializeField]
        private BindableResources _resources = null;

        [SerializeField]
        private CompositionRenderer _compositionRenderer = null;

        [SerializeField]
        private UI.Component.MultipleRenderTextureCamera _avatarCamera = null;

        [SerializeField]
        private RuntimeAnimatorController _animatorController = null;

        /// <summary>
        /// 必要に応じて別場所に格納する
        /// </summary>
        private MainViewModel _mainViewModel = null;
        
        private void Awake()
        {
            TypeErasedReferenceCounted.ErrorReporting = true;
            MainThread.Initialize();
                
            // Forms is initialized only while no main thread has been recorded. Later Awakes keep
            // the first captured SynchronizationContext and skip Init.
            if (Forms.mainThread == null)
            {
                Forms.mainThread = SynchronizationContext.Current;
                Forms.Init();
            }
            
            // The avatar camera is checked first because it is wrapped before the other checks
            // run. The remaining references are checked just below.
            if (_avatarCamera == null)
                throw new System.NullReferenceException(nameof(_avatarCamera));
            
            var multipleRenderTextureCamera = new MultipleRenderTextureCamera(_avatarCamera);

            if (_resources == null)
                throw new System.NullReferenceException(nameof(_resources));
            if (_compositionRenderer == null)
                throw new System.NullReferenceException(nameof(_compositionRenderer));
            if (_animatorController == null)
                throw new System.NullReferenceException(nameof(_animatorController));

            _mainViewModel = new MainViewModel(
                resources: _resources,
                compositionRenderer: _compositionRenderer,
                avatarCamera: multipleRenderTextureCamera,
                animatorController: _animatorController);
            
            // The view gets _mainViewModel as its BindingContext. The field also keeps a reference
            // to the view model on this component.
            new MainTransform()
            {
                BindingContext = _mainViewModel,
            }.AddTo(gameObject);
        }
    }
}
