// The host's part of the studio's start (README, Starts): the build's assets, the load hooks and the scene's
// AvatarEditor with its serialized fields, whose Awake builds the studio's model and view model. The caller runs frames.
using System.Reflection;
using MilaBex.Studio;
using MilaBex.UI;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.StandIn;

static class StudioHost
{
    // Returns the main view model that the AvatarEditor built.
    public static MainViewModel Start()
    {
        var studio = Assembly.Load("Assembly-CSharp");
        Application.streamingAssetsPath = Host.StreamingAssets();
        var resources = Host.Resources();
        // The photo booth's default post-processing profile, which the build holds as a Resource.
        var profile = ScriptableObject.CreateInstance<PostProcessProfile>();
        profile.settings.Add(ScriptableObject.CreateInstance<Bloom>());
        profile.settings.Add(ScriptableObject.CreateInstance<ColorGrading>());
        Resources.Register("DefaultProfile", profile);
        // The pose editor's handles, which the build holds as Resources: a control point's sphere, the hands' roll ring and its materials.
        var handle = Engine.AsPrefab(GameObject.CreatePrimitive(PrimitiveType.Sphere));
        handle.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Color"));
        Resources.Register("ControlPointHandle", handle);
        var ring = Engine.AsPrefab(new GameObject("Ring"));
        ring.AddComponent(studio.GetType("VRoidStudio.PhotoBooth.RollControlHandle", true));
        Resources.Register("Ring", ring);
        Resources.Register("RollControllerEdgeMaterial", new Material(Shader.Find("Unlit/Color")));
        Resources.Register("RollControllerPieMaterial", new Material(Shader.Find("Unlit/Color")));
        Component editor = null;
        Engine.Start(() =>
        {
            // The window's root object, whose path the code finds its UI by (EditorWindow/MainTransform/UIRoot/2DUIRoot).
            editor = new GameObject("EditorWindow").AddComponent(studio.GetType("VRoidStudio.GUI.AvatarEditor.AvatarEditor", true));
            // The edit screens' camera position moves the avatar camera that it sits on (it finds the camera on its object).
            var avatarCamera = Host.AvatarCamera(resources);
            Host.Set(editor, "avatarCamera", avatarCamera);
            Host.Set(editor, "editAvatarCameraPosition", avatarCamera.gameObject.AddComponent<AvatarCameraPosition>());
            Host.Set(editor, "compositionRenderer", new GameObject("Main Camera").AddComponent<CompositionRenderer>());
            Host.Set(editor, "unityTabletPlugin", new GameObject("Tablet").AddComponent<UnityTablet.UnityTabletPlugin>());
            Host.Set(editor, "sdkConfiguration", ScriptableObject.CreateInstance<VRoidSDK.SDKConfiguration>());
            // The photo booth's and the export's objects, which their code finds by name, the scene's light and its event system.
            var photoBooth = new GameObject("PhotoBooth").transform;
            var photoBoothCamera = Host.Child("PhotoBoothCamera", photoBooth);
            photoBoothCamera.AddComponent<Camera>();
            // The background image's canvas, kept by its updater at the far end of the booth camera's view.
            var backgroundCanvas = Host.Child("BackgroundCanvas", photoBoothCamera.transform).AddComponent<Canvas>();
            backgroundCanvas.renderMode = RenderMode.WorldSpace;
            backgroundCanvas.worldCamera = photoBoothCamera.GetComponent<Camera>();
            backgroundCanvas.gameObject.AddComponent(studio.GetType("VRoidStudio.GUI.AvatarEditor.PhotoBooth.CameraBackgroundCanvasUpdater", true));
            var backgroundImage = Host.Child("BackgroundImage", backgroundCanvas.transform);
            backgroundImage.AddComponent<UnityEngine.UI.RawImage>();
            Host.Set(backgroundImage.AddComponent<UnityEngine.UI.AspectRatioFitter>(), "_aspectMode", UnityEngine.UI.AspectRatioFitter.AspectMode.EnvelopeParent);
            Host.Set(editor, "photoBoothAvatarCameraPosition", photoBoothCamera.AddComponent<AvatarCameraPosition>());
            photoBoothCamera.SetActive(false);
            Host.Child("PhotoBoothCoroutineExecutor", photoBooth).AddComponent(studio.GetType("VRoidStudio.PhotoBooth.PhotoBoothCoroutineExecutor", true));
            Host.Child("PUMAOptimizationPreviewAvatar", photoBooth).AddComponent(studio.GetType("VRoidStudio.Application.PUMA.VRoidStudioPUMAOptimizationPreviewAvatar", true));
            Host.Child("FaceCaptureCamera", new GameObject("ExportDialog").transform).AddComponent<Camera>().gameObject.SetActive(false);
            // The alert that the 3D print's export shows when its file is over the size limit: its message and its OK button, whose
            // click calls the controller's OnClickOkButton (which hides it). It starts hidden; the export finds it under its canvas.
            var alertCanvas = Host.Child("AlertDialogCanvas", new GameObject("AlertDialog").transform);
            alertCanvas.AddComponent<Canvas>();
            var alert = Host.Child("AlertDialog", alertCanvas.transform);
            var alertController = alert.AddComponent(studio.GetType("VRoidStudio.GUI.AvatarEditor.AlertDialog.AlertDialogController", true));
            Host.Set(alertController, "alertMessage", alert.AddComponent<UnityEngine.UI.Text>());
            var ok = Host.Child("OkButton", alert.transform);
            ok.AddComponent<UnityEngine.UI.Image>();
            ok.AddComponent<UnityEngine.UI.Button>().onClick.AddListener((UnityEngine.Events.UnityAction)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), alertController, "OnClickOkButton"));
            Host.Child("Text", ok.transform).AddComponent<UnityEngine.UI.Text>().text = "OK";
            alert.SetActive(false);
            new GameObject("Directional light").AddComponent<Light>();
            new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        }, studio);
        return Host.Get<MainViewModel>(editor, "_viewModel");
    }
}
