/*
 * Hosts a bindable Content container and fills it with either a Pose or an Animation view, as
 * chosen in a dropdown. The constructor puts Content into the container and then watches the
 * dropdown. Each change of its Value destroys the current child and builds a new one.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Mux.Markup;
using VRoidStudio.PhotoBooth;
using MilaBex.UI;
using MilaBex.Studio.UICulture;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    public sealed partial class PosePropertyPanel : RectTransform
    {
        /// <summary>
        /// The default value creator gives every panel its own vertical layout container that does
        /// not force its children to expand.
        /// </summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create("Content", typeof(RectTransform), typeof(PosePropertyPanel), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, defaultValueCreator: CreateDefaultContent, propertyChanged: OnContentChanged);

        /// <summary>
        /// The child view currently inside Content, replaced on every dropdown change.
        /// </summary>
        private RectTransform content;

        public RectTransform Content
        {
            get { return (RectTransform)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Replacing Content destroys the old container and adds the new one to the panel's
        /// container.
        /// </summary>
        static void OnContentChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((RectTransform)oldValue).Destroy();
            ((PosePropertyPanel)sender).container.Add((RectTransform)newValue);
        }

        static RectTransform CreateDefaultContent(BindableObject sender)
        {
            return new RectTransform {
                new VerticalLayoutGroup {
                    ChildForceExpandWidth = false,
                    ChildForceExpandHeight = false
                }
            };
        }

        public PosePropertyPanel()
        {
            InitializeComponent();

            // The first read of Content runs the default value creator.
            container.Add(Content);

            dropdown.PropertyChanged += (sender, args) => {
                if(args.PropertyName == "Value") {
                    // The old child is destroyed before a new one is added, so Content holds only
                    // one pose or animation view.
                    content?.Destroy();
                    SetContent();
                }
            };

            SetContent();
        }

        void SetContent()
        {
            // Only dropdown value 2 selects Pose; every other value selects Animation.
            if(dropdown.Value == 2)
                content = new Pose();
            else
                content = new Animation();

            Content.Add(content);
        }
    }
}
