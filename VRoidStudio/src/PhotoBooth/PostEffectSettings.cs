/*
 * Prepares a camera for post-processing and then builds each effect's parameter object. The camera
 * gets a PostProcessLayer that listens on the PostProcessing layer. A global volume with an empty
 * profile is added to the camera. Each parameter object then adds its settings to that profile or
 * its components to the camera's GameObject. Last, a quick volume is created from the settings
 * collected in the profile.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace VRoidStudio.PhotoBooth
{
  internal class PostEffectSettings
  {
    public BloomParameters bloomParam { get; private set; }
    public ColorGradingParameters colorGradingParam { get; private set; }
    public ComicBookParameters comicBookParam { get; private set; }
    public AntiAliasingParameters antiAliasingParam { get; private set; }
    public MotionBlurParameters motionBlurParam { get; private set; }
    
    public PostEffectSettings(Camera viewCamera)
    {
      // The layer must be in place so that volumes on the PostProcessing layer are picked up for
      // this camera.
      SetUpPostProcessCamera(viewCamera);
      PostProcessVolume currentVolume = viewCamera.gameObject.AddComponent<PostProcessVolume>();
      currentVolume.isGlobal = true;
      currentVolume.profile = ScriptableObject.CreateInstance<PostProcessProfile>();
      bloomParam = new BloomParameters(currentVolume);
      colorGradingParam = new ColorGradingParameters(currentVolume);
      comicBookParam = new ComicBookParameters(currentVolume);
      // Anti-aliasing is configured on the camera itself, not on the volume.
      antiAliasingParam = new AntiAliasingParameters(viewCamera);
      motionBlurParam = new MotionBlurParameters(currentVolume);
      // This must come after the constructors above, because it copies the settings they added to
      // the profile. It creates a volume on the PostProcessing layer with priority 1.
      currentVolume = PostProcessManager.instance.QuickVolume(LayerMask.NameToLayer("PostProcessing"), 1f, currentVolume.profile.settings.ToArray());
    }

    private void SetUpPostProcessCamera(Camera camera)
    {
      PostProcessLayer postProcessLayer = camera.gameObject.AddComponent<PostProcessLayer>();
      postProcessLayer.volumeTrigger = camera.transform;
      postProcessLayer.volumeLayer = LayerMask.GetMask("PostProcessing");
      // Init receives the shader resources loaded from Resources, which the layer needs in order
      // to render.
      postProcessLayer.Init(Resources.Load<PostProcessResources>("PostProcessResources"));
      // The camera's own layer must match volumeLayer, so its trigger finds volumes on that layer.
      camera.gameObject.layer = LayerMask.NameToLayer("PostProcessing");
    }
  }
}
