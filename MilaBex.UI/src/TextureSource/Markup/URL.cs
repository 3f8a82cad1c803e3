/*
 * A XAML markup extension that turns a URL string, set as its content, into a URLTextureSource.
 * The non-generic ProvideValue forwards to the typed one.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.TextureSource.Markup
{
    [ContentProperty(nameof(URLString))]
    public sealed class URL : IMarkupExtension<URLTextureSource>
    {
        public string URLString { get; set; }

        public URLTextureSource ProvideValue(IServiceProvider serviceProvider)
        {
            // new Uri throws on a null or malformed string, and the URLTextureSource constructor
            // then rejects schemes other than http and https.
            return new URLTextureSource(new Uri(URLString));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
