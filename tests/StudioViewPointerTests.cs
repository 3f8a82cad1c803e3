using System.Linq;
using MilaBex.Studio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>The hair and accessory design and bone screens' 3D views: each shows its camera's picture and takes the pointer.</summary>
[Collection("ModelGraph")]
public class StudioViewPointerTests
{
    // The 3D view that a screen places (its camera view controller, of type T), where a pointer reaches it, which shows the texture
    // of the camera that it made of the avatar camera; that camera and the view's corners.
    internal static (MonoBehaviour view, Camera camera, Vector3[] corners) View<T>(MainViewModel main, string screen) where T : MonoBehaviour
    {
        var view = GameObject.Find(screen).GetComponentInChildren<T>();
        Engine.RunFrame(0.016f);
        var camera = main.GlobalBus.Common3D.AvatarCamera.Body.InstantiatedCameras.Keys.Single().PrimaryCamera;
        Assert.NotNull(camera.targetTexture);
        Assert.Same(camera.targetTexture, view.GetComponent<UnityEngine.UI.RawImage>().texture);
        AssertOnScreen(view.gameObject);
        return (view, camera, Corners(view.transform));
    }

    // Where the view shows the collider's mesh nearest its middle: the centre of the triangle, of those whose centre the camera
    // sees first along its ray, that the view shows nearest the mesh's mean point.
    internal static Vector2 Over((MonoBehaviour view, Camera camera, Vector3[] corners) v, MeshCollider collider)
    {
        var size = (Vector2)(v.corners[2] - v.corners[0]);
        Vector2 OnView(Vector3 p) => (Vector2)v.corners[0] + Vector2.Scale(v.camera.WorldToViewportPoint(p), size);
        bool Seen(Vector2 at) => Physics.RaycastAll(v.camera.ViewportPointToRay((at - (Vector2)v.corners[0]) / size), float.PositiveInfinity)
            .OrderByDescending(hit => hit.transform.GetComponent<MilaBex.UI.Component.EventSystem3DColliderProperty>()?.priority ?? 0).ThenBy(hit => hit.distance).FirstOrDefault().collider == collider;
        var (vertices, triangles) = (collider.sharedMesh.vertices.Select(collider.transform.TransformPoint).ToArray(), collider.sharedMesh.triangles);
        var middle = OnView(vertices.Aggregate(Vector3.zero, (sum, p) => sum + p) / vertices.Length);
        return Enumerable.Range(0, triangles.Length / 3).Select(i => OnView((vertices[triangles[i * 3]] + vertices[triangles[i * 3 + 1]] + vertices[triangles[i * 3 + 2]]) / 3))
            .Where(Seen).OrderBy(at => (at - middle).sqrMagnitude).First();
    }

    // Pointer events as the host's input module sends them to the view's handlers (which the stand-in's handler interfaces do not
    // name): the pointer enters at the path's start and presses the button there, moves along the path (the view follows the
    // mouse, a frame a point), is released and leaves.
    internal static void Drag(dynamic view, PointerEventData.InputButton button, params Vector2[] path)
    {
        var data = new PointerEventData(EventSystem.current) { button = button };
        Input.mousePosition = data.position = path[0];
        view.OnPointerEnter(data);
        view.OnPointerDown(data);
        foreach (var point in path.Skip(1))
        {
            Input.mousePosition = data.position = point;
            Engine.RunFrame(0.016f);
        }
        view.OnPointerUp(data);
        view.OnPointerExit(data);
        Engine.RunFrame(0.016f);
    }

    // A right-drag of 90 pixels over the view turns the avatar camera by 90 degrees.
    private static void RightDragTurns90((MonoBehaviour view, Camera camera, Vector3[] corners) v, Transform avatarCamera)
    {
        var yaw = avatarCamera.rotation.eulerAngles.y;
        var from = (Vector2)v.corners[0] + new Vector2(400, 450);
        Drag(v.view, PointerEventData.InputButton.Right, from, from + new Vector2(90, 0));
        Assert.Equal(90, (avatarCamera.rotation.eulerAngles.y - yaw + 360) % 360, 1);
    }

    // The settings dialog's preview quality of the given text, chosen from the edit screen window's settings button; a click on the
    // backdrop closes the dialog. The view's texture is the view's size, scaled (to the same aspect) to at most the quality's pixels.
    private static void ChoosePreviewQuality(string quality)
    {
        Click(EditWindow().GetChild(4).GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
        var dialog = GameObject.Find("SettingDialogTransform");
        Click(Labelled<UnityEngine.UI.Toggle>(dialog, quality));
        Click(GameObject.Find("DialogContainerTransform").transform.GetChild(0).gameObject);
        Assert.Null(GameObject.Find("SettingDialogTransform"));
    }

    private static void TextureFits((MonoBehaviour view, Camera camera, Vector3[] corners) v, int pixels)
    {
        var size = (Vector2)(v.corners[2] - v.corners[0]);
        size *= Mathf.Min(1, (float)System.Math.Sqrt(pixels / (size.x * size.y)));
        Assert.Equal((Mathf.RoundToInt(size.x), Mathf.RoundToInt(size.y)), (v.camera.targetTexture.width, v.camera.targetTexture.height));
    }

    private static MeshCollider Collider(string name) => GameObject.Find("UI3DTransform").GetComponentsInChildren<MeshCollider>().First(collider => collider.name == name);

    [Fact]
    public void HairAndAccessoryScreensViewsShowTheCameraAndTakeThePointer()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            // The accessory design screen opens on the cat ear copy's hair group; at the Normal preview quality its view's texture is
            // scaled down to 1024² pixels. Zoomed in with a scroll (the guide's handles keep their size on the view), a click on one
            // of its strands selects the strand.
            AddCatEarCopy(main, edit);
            var texts = MilaBex.UI.Messages.Messages.Current.V1.Studio.Dialog.ViewModel.PreviewQualitySettingViewModel;
            ChoosePreviewQuality(texts.Normal);
            var accessory = OpenScreen<MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[0]).DesignEditor;
            var group = Assert.IsAssignableFrom<MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel.HairGroupNodeViewModel>(accessory.SelectedItem);
            var v = View<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>(main, "AccessoryDesignEditorScreenTransform");
            TextureFits(v, 1024 * 1024);
            Assert.True(v.camera.targetTexture.width < v.corners[2].x - v.corners[0].x);
            ((dynamic)v.view).OnScroll(new PointerEventData(EventSystem.current) { scrollDelta = Vector2.up * 36 });
            Engine.RunFrame(0.016f);
            Drag(v.view, PointerEventData.InputButton.Left, Over(v, Collider("PickableHairTransform")));
            var strand = Assert.IsAssignableFrom<MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel.HairStrandNodeViewModel>(accessory.SelectedItem);
            Assert.Equal(group.HairGroupPath, strand.HairStrandPath.HairGroupPath);
            StudioExportJobTests.Back("AccessoryDesignEditorScreenTransform");
            // At the High quality the accessory bone screen's view's texture may have 2048² pixels. A click on the copy's strand goes
            // to the 3D event system, which picks the strand in the bone editor, and a right-drag turns the camera.
            ChoosePreviewQuality(texts.High);
            var bones = OpenScreen<MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[1]).BoneEditor;
            v = View<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>(main, "AccessoryBoneEditorScreenTransform");
            TextureFits(v, 2048 * 2048);
            Drag(v.view, PointerEventData.InputButton.Left, Over(v, Collider("PickableHairTransform")));
            Assert.Single(bones.SelectedUngroupedHairStrands);
            RightDragTurns90(v, main.GlobalBus.Common3D.AvatarCamera.Transform);
            StudioExportJobTests.Back("AccessoryBoneEditorScreenTransform");

            // On the hair bone screen a right-drag of 90 pixels turns the camera by 90 degrees.
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.HairEditor);
            OpenScreen<MilaBex.Studio.HairBoneEditorScreen.ViewModel>(main, HairPanelButton(1));
            RightDragTurns90(View<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>(main, "HairBoneEditorScreenTransform"),
                main.GlobalBus.Common3D.AvatarCamera.Transform);
            StudioExportJobTests.Back("HairBoneEditorScreenTransform");
            ClickDialogButton("SaveAsCustomItemDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.QuitWithoutSaving);
            RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen != edit);

            // On the hair design screen, with a new brush hair group chosen in the tool panel's list and the view's brush tool, a
            // drag over the head's guide adds a strand to the group, and so does each next drag 12 px beside the last (the guide wraps the head).
            var design = OpenScreen<MilaBex.Studio.HairDesignEditorScreen.ViewModel>(main, HairPanelButton(0)).DesignEditor;
            var screen = GameObject.Find("HairDesignEditorScreenTransform");
            WaitForModel(edit);
            Click(Labelled<UnityEngine.UI.Button>(screen, MilaBex.UI.Messages.Messages.Current.V1.Studio.HairDesignEditorScreen.ViewModel.AddBrushGuide));
            RunFramesWhile(() => design.HairGroups.Count == 0);
            Click(Labelled<UnityEngine.UI.Button>(GameObject.Find("HairDesignEditorToolPanel"), design.HairGroups.Single().TranslatedDisplayName));
            Click(Labelled<UnityEngine.UI.Button>(screen, design.AvatarEditorCommonToolsDictionary["Brush"]));
            v = View<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>(main, "HairDesignEditorScreenTransform");
            var at = Over(v, Collider("BodyTransform"));
            for (var strands = 1; strands <= 3; strands++, at -= new Vector2(12, 0))
            {
                Drag(v.view, PointerEventData.InputButton.Left, Enumerable.Range(-4, 9).Select(y => at + new Vector2(0, y)).ToArray());
                WaitForModel(edit);
                Assert.Equal(strands, design.HairGroups.Single().Children.Count);
            }
            // With the Select tool and the Translate gizmo, a drag from the guide's x arrow to the right moves the guide (the gizmo
            // stands at its origin) along x, to the right on the view.
            Click(Labelled<UnityEngine.UI.Button>(screen, design.AvatarEditorCommonToolsDictionary["Select"]));
            Click(Labelled<UnityEngine.UI.Button>(screen, design.AvatarEditorCommonGizmosDictionary["Translate"]));
            var arrow = GameObject.Find("UI3DTransform").GetComponentsInChildren<MilaBex.UI.Component.GizmoEventEmitter>().Single(part => part.Constraint == MilaBex.UI.View.GizmoConstraint.X);
            var (gizmo, origin) = (arrow.transform.parent, arrow.transform.parent.position);
            at = Over(v, arrow.GetComponent<MeshCollider>());
            Drag(v.view, PointerEventData.InputButton.Left, at, at + new Vector2(5, 0), at + new Vector2(50, 0));
            WaitForModel(edit);
            var moved = gizmo.position - origin;
            Assert.True(Mathf.Abs(moved.x) > 0.05f && Mathf.Abs(moved.y) + Mathf.Abs(moved.z) < 1e-4f);
            Assert.True(v.camera.WorldToViewportPoint(gizmo.position).x > v.camera.WorldToViewportPoint(origin).x);
        }));
    }
}
