using UnityEngine;
using Xamarin.Forms;
using UnityEngine.Events;

namespace MilaBex.UI.View
{
    using Component;
    using Mux.Markup;
    using TextureSource;

    /// <summary>
    /// テクスチャを管理するコンポーネントを制御する Node です。
    /// Node which controls a component that manages textures.
    /// </summary>
    public sealed class ManagedTexture : Component<Component.ManagedTexture>
    {
        private readonly Component.ManagedTexture.TextureUpdateEvent _textureUpdateEvent = new Component.ManagedTexture.TextureUpdateEvent();

        /// <summary>
        /// テクスチャのソースを取得または設定します。
        /// Gets or sets the source of the texture.
        /// </summary>
        public ITextureSource TextureSource
        {
            get { return (ITextureSource)GetValue(TextureSourceProperty); }
            set { SetValue(TextureSourceProperty, value); }
        }

        /// <summary>
        /// 管理されたテクスチャを取得します。
        /// Get managed texture.
        /// </summary>
        public Texture Texture => (Texture)GetValue(TextureProperty);

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // The listener is attached before the event is handed to Body, so no update raised by
            // MarkNeedsUpdate is missed.
            _textureUpdateEvent.AddListener(OnTextureUpdate);
            Body.TextureSource = TextureSource;
            Body.OnTextureUpdate = _textureUpdateEvent;
            // This forces the component to produce a texture for the current source, instead of
            // waiting for the source to change.
            Body.MarkNeedsUpdate();

            // The object cast compares references. It skips the Unity Object equality override, so
            // a destroyed texture is not treated as equal to null. Setting the value only when it
            // differs avoids a redundant property-changed notification.
            if ((object)Texture != Body.Texture)
            {
                SetValue(s_texturePropertyKey, Body.Texture);
            }
        }

        protected override void DestroyMuxInMainThread()
        {
            // Listeners are removed first, so nothing calls OnTextureUpdate while teardown is
            // under way.
            _textureUpdateEvent.RemoveAllListeners();

            // Body can already be gone at this point, so its fields are cleared only if it still
            // exists.
            if (Body != null)
            {
                Body.TextureSource = null;
                Body.OnTextureUpdate = null;
            }
            base.DestroyMuxInMainThread();
        }

        /// <summary>
        /// Every texture the component reports is mirrored into the read-only Texture property, so
        /// bindings see it.
        /// </summary>
        private void OnTextureUpdate(Texture texture)
        {
            SetValue(s_texturePropertyKey, texture);
        }

        /// <summary>
        /// <see cref="TextureSource"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="TextureSource"/>.
        /// </summary>
        public static readonly BindableProperty TextureSourceProperty
            = CreateBindableBodyProperty(
                nameof(TextureSource),
                typeof(ManagedTexture),
                (Component.ManagedTexture sender, ITextureSource value) => sender.TextureSource = value
            );

        private static readonly BindablePropertyKey s_texturePropertyKey
            = BindableProperty.CreateReadOnly(
                nameof(Texture),
                typeof(Texture),
                typeof(ManagedTexture),
                null,
                BindingMode.OneWayToSource
            );

        /// <summary>
        /// <see cref="Texture"/> のバインディング可能なプロパティです。
        /// This is the bindable property of <see cref="Texture"/>.
        /// </summary>          
        public static readonly BindableProperty TextureProperty = s_texturePropertyKey.BindableProperty;
    }
}
