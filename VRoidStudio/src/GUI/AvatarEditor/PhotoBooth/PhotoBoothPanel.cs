/*
 * Builds the photo booth screen from a tool panel on the left, a view panel in the center and a
 * right panel that shows the settings for the view model's selected mode. The panel listens to
 * PropertyChanged on its PhotoBoothViewModel binding context, and each change of
 * SelectedModeListItem hides the current right-side panel and calls SetContent. It subscribes in
 * OnBindingContextChanged and unsubscribes in OnPropertyChanging, so only the current view model
 * stays wired to it. SetContent creates each mode's panel once, adds it to RightPanel, activates
 * it and turns the left panel on or off.
 */
using System;
using System.ComponentModel;
using Mux.Markup;
using Xamarin.Forms;
using Stretch = Mux.Markup.Stretch;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    internal sealed class PhotoBoothPanel:Panel
    {
        readonly PropertyChangedEventHandler onBindingContextPropertyChanged;
        /// <summary>
        /// The handler holds the panel only through a weak reference, so the view model's event
        /// does not keep the panel alive. If the panel has been collected, the next event removes
        /// the handler from the sender.
        /// </summary>
        static PropertyChangedEventHandler CreateOnBindingContextPropertyChangedHandler(WeakReference<PhotoBoothPanel> weak)
        {
            // The handler is assigned to a variable first so the lambda can refer to itself when
            // it unsubscribes.
            PropertyChangedEventHandler handler=null;
            handler=(object sender, PropertyChangedEventArgs args)=>
            {
                PhotoBoothPanel target ;
                if(weak.TryGetTarget(out target))
                {
                    if(args.PropertyName == "SelectedModeListItem")
                    {
                        if(target.content != null)
                        {
                            // The outgoing panel is hidden before the new one is chosen, so only
                            // one right-side panel is active at a time.
                            target.content.ActiveSelf=false;
                        }
                        target.SetContent();
                    }
                }
                else
                {
                    ((PhotoBoothViewModel)sender).PropertyChanged-=handler;
                }
            };
            return handler;
        }
        /// <summary>
        /// This is the right-side panel currently shown. It is null until the first SetContent
        /// call.
        /// </summary>
        RectTransform content;
        
        /// <summary>
        /// Each mode has one panel, created on first use and kept in RightPanel, so returning to a
        /// mode reuses that instance.
        /// </summary>
        BlendShapePropertyPanel blendShapePropertyPanel;
        BackgroundPropertyPanel backgroundPropertyPanel;
        PosePropertyPanel posePropertyPanel;
        LightPropertyPanel lightPropertyPanel;
        PostEffectPropertyPanel postEffectPropertyPanel;
        CaptureSizePropertyPanel captureSizePropertyPanel;
        ExportPropertyPanel exportPropertyPanel;
        UploadPropertyPanel uploadPropertyPanel;
        WindPropertyPanel windPropertyPanel;
        Print3DPropertyPanel print3DPropertyPanel;

        public PhotoBoothPanel()
        {
            // The handler is created once per panel, so the same delegate is added and later
            // removed, and the removal matches the subscription.
            onBindingContextPropertyChanged=CreateOnBindingContextPropertyChangedHandler(new WeakReference<PhotoBoothPanel>(this));
            LeftPanel.Add(new PhotoBoothToolPanel()
            {
                X=new Stretch(),
                Y=new Stretch(),
            });
            CenterPanel.Add(new PhotoBoothViewPanel()
            {
                X=new Stretch(),
                Y=new Stretch(),
            });


            var gazeOffsetGetter=new GazeOffsetGetter();
            // These bindings use string paths, so they must match the view model's property names.
            gazeOffsetGetter.SetBinding(GazeOffsetGetter.LeftProperty, "LeftEyeGazeOffset");
            gazeOffsetGetter.SetBinding(GazeOffsetGetter.RightProperty, "RightEyeGazeOffset");
            gazeOffsetGetter.SetBinding(GazeOffsetGetter.GazeControllerProperty, "GazeController");
            Add(gazeOffsetGetter);
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // When the context is cleared to null, nothing is shown or subscribed. The unsubscribe
            // has already happened in OnPropertyChanging.
            if(BindingContext != null)
            {
                if(content != null)
                {
                    content.ActiveSelf=false;
                }
                // The content is shown before subscribing, so the initial mode is displayed even
                // if no change event ever fires.
                SetContent();
                ((PhotoBoothViewModel)BindingContext).PropertyChanged+=onBindingContextPropertyChanged;
            }
        }
        protected override void OnPropertyChanging(string name)
        {
            base.OnPropertyChanging(name);
            // The panel unsubscribes while the outgoing context is still readable. Without this, a
            // replaced view model would keep calling SetContent on this panel.
            if(name=="BindingContext" && BindingContext != null)
            {
                ((PhotoBoothViewModel)BindingContext).PropertyChanged-=onBindingContextPropertyChanged;
            }
        }
        void SetContent()
        {
            var activeLeftPanel=true;
            // BindingContext must be a PhotoBoothViewModel with a non-null SelectedModeListItem,
            // or the cast or member access throws.
            switch(((PhotoBoothViewModel)BindingContext).SelectedModeListItem.EditMode)
            {
                case EditMode.Expression:
                    if(blendShapePropertyPanel==null)
                    {
                        blendShapePropertyPanel=new BlendShapePropertyPanel();
                        RightPanel.Add(blendShapePropertyPanel);
                    }
                    content=blendShapePropertyPanel;
                    break;
                case EditMode.Background:
                    if(backgroundPropertyPanel==null)
                    {
                        backgroundPropertyPanel=new BackgroundPropertyPanel();
                        RightPanel.Add(backgroundPropertyPanel);
                    }
                    content=backgroundPropertyPanel;
                    break;
                case EditMode.Pose:
                    if(posePropertyPanel==null)
                    {
                        posePropertyPanel=new PosePropertyPanel();
                        RightPanel.Add(posePropertyPanel);
                    }
                    content=posePropertyPanel;
                    break;
                case EditMode.Light:
                    if(lightPropertyPanel==null)
                    {
                        lightPropertyPanel=new LightPropertyPanel();
                        RightPanel.Add(lightPropertyPanel);
                    }
                    content=lightPropertyPanel;
                    break;
                case EditMode.PostEffect:
                    if(postEffectPropertyPanel==null)
                    {
                        postEffectPropertyPanel=new PostEffectPropertyPanel();
                        RightPanel.Add(postEffectPropertyPanel);
                    }
                    content=postEffectPropertyPanel;
                    break;
                case EditMode.CaptureSize:
                    if(captureSizePropertyPanel==null)
                    {
                        captureSizePropertyPanel=new CaptureSizePropertyPanel();
                        RightPanel.Add(captureSizePropertyPanel);
                    }
                    content=captureSizePropertyPanel;
                    break;
                case EditMode.Export:
                    if(exportPropertyPanel==null)
                    {
                        exportPropertyPanel=new ExportPropertyPanel();
                        RightPanel.Add(exportPropertyPanel);
                    }
                    // Export and Upload are the only modes that turn off the left tool panel.
                    // Every other mode keeps the default of true.
                    activeLeftPanel=false;
                    content=exportPropertyPanel;
                    break;
                case EditMode.Upload:
                    if(uploadPropertyPanel==null)
                    {
                        uploadPropertyPanel=new UploadPropertyPanel();
                        RightPanel.Add(uploadPropertyPanel);
                    }
                    activeLeftPanel=false;
                    content=uploadPropertyPanel;
                    break;
                case EditMode.Wind:
                    if(windPropertyPanel==null)
                    {
                        windPropertyPanel=new WindPropertyPanel();
                        RightPanel.Add(windPropertyPanel);
                    }
                    content=windPropertyPanel;
                    break;
                case EditMode.Print3D:
                    if(print3DPropertyPanel==null)
                    {
                        print3DPropertyPanel=new Print3DPropertyPanel();
                        RightPanel.Add(print3DPropertyPanel);
                    }
                    content=print3DPropertyPanel;
                    break;
                default:
                    // Any EditMode that is not listed throws here, before content or
                    // ActiveLeftPanel are set.
                    throw new Exception();
            }
            // Activation and stretching are applied on every call, whether the panel is new or
            // reused, so the chosen panel always fills the right area.
            content.ActiveSelf=true;
            content.X=new Stretch();
            content.Y=new Stretch();
            ActiveLeftPanel=activeLeftPanel;
        }
    }
}
