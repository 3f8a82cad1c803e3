using System;
using System.Linq;
using MilaBex.UI.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>An added accessory edited from the studio's start through the placed views: its gizmo, item menu and colour popup.</summary>
[Collection("ModelGraph")]
public class StudioAccessoryEditTests
{
    // The accessory list's item menu (a right-click on the first item, as the input module sends it), then its item of the given text.
    private static ContextMenuItem MenuItem(string text)
    {
        var tools = GameObject.Find("AccessoryEditorToolPanel");
        var item = tools.GetComponentsInChildren<Transform>().First(t => t.name.StartsWith("ListBoxItemTransform")).gameObject;
        ExecuteEvents.Execute(item, new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right, pointerClick = item }, ExecuteEvents.pointerClickHandler);
        Engine.RunFrame(0.016f);
        return tools.GetComponentsInChildren<ContextMenuItem>().Single(menuItem => menuItem.name.EndsWith(": " + text));
    }

    // A new character's cat ear added, then the job; nothing along them throws or binds a missing member.
    private static void WithANewCatEar(Action<MilaBex.Studio.MainViewModel, MilaBex.Studio.EditRootScreen.ViewModel> job)
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            WaitForModel(edit); // the new character shown (an accessory's gizmo reads its place once the avatar is built)
            AddCatEar(main, edit);
            job(main, edit);
        }));
    }

    [Fact]
    public void ANewAccessoryIsMovedByItsGizmoLockedAndRemovedFromItsMenu() => WithANewCatEar((main, edit) =>
    {
        var accessory = edit.AccessoryEditor.SelectedInstance;
        // E shows the rotate gizmo instead of the translate one, W the translate one again.
        var gizmos = GameObject.Find("UI3DTransform").transform;
        GameObject Gizmo(string name) => gizmos.Find(name).gameObject;
        Press(KeyCode.E);
        Assert.True(Gizmo("GizmoRotateTransform").activeSelf && !Gizmo("GizmoTranslateTransform").activeSelf);
        Press(KeyCode.W);
        Assert.True(Gizmo("GizmoTranslateTransform").activeSelf && !Gizmo("GizmoRotateTransform").activeSelf);

        // On the editor's view (the camera looks down -z), a left-drag from its x arrow to the right moves the part origin along -x;
        // the gizmo (which stands at the part origin) and the ear's vertices (world space, through its skin) move with it, and ☰ Undo
        // puts all three back.
        var view = StudioViewPointerTests.View<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>(main, "AccessoryEditorPanel");
        var arrow = Gizmo("GizmoTranslateTransform").GetComponentsInChildren<GizmoEventEmitter>().Single(part => part.Constraint == MilaBex.UI.View.GizmoConstraint.X);
        // The gizmo is drawn at its BaseSize (0.07 of its meshes' size, about the ear's): its base transform's scale.
        Assert.True((Gizmo("GizmoTranslateTransform").transform.GetChild(0).lossyScale - Vector3.one * 0.07f).magnitude < 1e-6f);
        Vector3[] Ear()
        {
            var ear = GameObject.Find("/CurrentModelOrigin/N00_Accessory_CatEar").GetComponent<SkinnedMeshRenderer>();
            var mesh = new Mesh();
            ear.BakeMesh(mesh, true);
            return mesh.vertices.Select(ear.transform.TransformPoint).ToArray();
        }
        var (before, ear) = (accessory.PartOriginGlobalPosition, Ear());
        void AllMovedBy(Vector3 offset)
        {
            Assert.True((Gizmo("GizmoTranslateTransform").transform.GetChild(0).position - before - offset).magnitude < 1e-4f);
            Assert.All(Ear().Zip(ear), v => Assert.True((v.First - v.Second - offset).magnitude < 1e-4f));
        }
        AllMovedBy(Vector3.zero);
        var at = StudioViewPointerTests.Over(view, arrow.GetComponent<MeshCollider>());
        StudioViewPointerTests.Drag(view.view, PointerEventData.InputButton.Left, at, at + new Vector2(5, 0), at + new Vector2(50, 0));
        WaitForModel(edit);
        var moved = accessory.PartOriginGlobalPosition - before;
        Assert.True(moved.x < -0.1f && Mathf.Abs(moved.y) + Mathf.Abs(moved.z) < 1e-4f);
        AllMovedBy(moved);
        Undo(edit);
        WaitForModel(edit);
        Assert.Equal(before, accessory.PartOriginGlobalPosition);
        AllMovedBy(Vector3.zero);

        // The item menu's Lock hides the gizmo and makes its Remove inert; Lock again unlocks it.
        var texts = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel;
        Click(MenuItem(texts.Lock).gameObject);
        Assert.False(Gizmo("GizmoTranslateTransform").activeSelf);
        Assert.False(MenuItem(texts.Remove).interactable);
        Click(GameObject.Find("Popup"));
        Click(MenuItem(texts.Lock).gameObject);
        Assert.True(Gizmo("GizmoTranslateTransform").activeSelf);

        // Its Remove takes the accessory off; undo brings it back, and Delete takes it off again.
        Click(MenuItem(texts.Remove).gameObject);
        Assert.Empty(edit.AccessoryEditor.Instances);
        Assert.DoesNotContain(gizmos.Cast<Transform>(), gizmo => gizmo.gameObject.activeSelf);
        Undo(edit);
        RunFramesWhile(() => edit.AccessoryEditor.Instances.Count == 0);
        Press(KeyCode.Delete);
        Assert.Empty(edit.AccessoryEditor.Instances);
    });

    [Fact]
    public void ANewAccessorysColourPopupOpensAndAColourChosenThereIsItsColour() => WithANewCatEar((main, edit) =>
    {
        // The property panel's colour selector: its preview button, which shows the colour, opens the colour popup beside it,
        // hanging from its top edge, with the picker's controls (its buttons, hue ring and saturation-value square) on screen.
        var preview = GameObject.Find("AccessoryPropertyPanel").GetComponentsInChildren<Transform>().First(t => t.name == "PresetColorSelectorItemTransform")
            .GetComponentInChildren<UnityEngine.UI.Button>();
        static Color Shown(Component preview) => preview.GetComponent<UnityEngine.UI.Image>().color;
        var before = Shown(preview);
        Click(preview.gameObject);
        var popup = GameObject.Find("PopupColorGroupEditorScreen");
        var (swatch, box) = (Corners(preview.transform), Corners(popup.transform));
        Assert.Equal((swatch[0].x, swatch[2].y), (box[2].x, box[2].y));
        foreach (var control in popup.GetComponentsInChildren<UnityEngine.UI.Button>().Select(b => b.gameObject).Concat(popup.GetComponentsInChildren<EventTrigger>().Select(t => t.gameObject)))
            AssertOnScreen(control);
        // A press on the picker's hue ring (214 wide) at 6 o'clock gives the accessory hue 0.5, its grip on the ring below its
        // centre; then a press in its saturation-value square (117 wide), 40 up and right of its centre, gives the accessory that
        // saturation and value in that hue (the preview shows its colour), and the popup stays open.
        var picker = popup.GetComponentsInChildren<Transform>().First(t => t.name == "SingleColorCircleTransform");
        var (ring, square) = (picker.GetChild(0), picker.GetChild(1));
        ring.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(EventSystem.current) { position = ring.TransformPoint(new Vector3(0, -100)) });
        Engine.RunFrame(0.016f);
        Color.RGBToHSV(Shown(preview), out var hue, out _, out _);
        Assert.True(Mathf.Abs(hue - 0.5f) < 0.01f && (ring.GetChild(0).localPosition - new Vector3(0, -95.11f)).magnitude < 0.01f);
        square.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData(EventSystem.current) { position = square.TransformPoint(new Vector3(40, 40)) });
        Engine.RunFrame(0.016f);
        static Vector3 Rgb(Color color) => new Vector3(color.r, color.g, color.b);
        var chosen = Shown(preview);
        Assert.True((Rgb(chosen) - Rgb(Color.HSVToRGB(hue, 40 / 117f + 0.5f, 40 / 117f + 0.5f))).magnitude < 0.01f);
        Assert.NotNull(GameObject.Find("PopupColorGroupEditorScreen"));

        // A click beside the popup closes it; the presses are one undo step, and opening and closing the popup again records
        // nothing: the colour stays and the ☰ menu's Redo gives the chosen colour back.
        Click(GameObject.Find("Popup"));
        Assert.Null(GameObject.Find("PopupColorGroupEditorScreen"));
        Undo(edit);
        Assert.Equal(before, Shown(preview));
        Click(preview.gameObject);
        Click(GameObject.Find("Popup"));
        Assert.Equal(before, Shown(preview));
        ClickMenuItem(Hamburger, MenuTexts.Redo);
        Assert.Equal(chosen, Shown(preview));
    });

    [Fact]
    public void AClosedColourPopupsItemNoLongerFollowsTheAccessorysColour() => WithANewCatEar((main, edit) =>
    {
        // The editor that the property panel's colour preview opens: its item follows a colour given to the accessory while it is
        // open, and no more once the popup is dismissed (a click beside it closes it).
        var selection = edit.AccessoryEditor.SelectedInstance.CategoryColorSelection.ColorSelections.First().SubColorSelections.First();
        var editor = selection.GetColorGroupEditorToEdit();
        var updates = 0;
        editor.ColorGroup.ActiveItem.PropertyChanged += (sender, args) => updates++;
        selection.Color = Color.red;
        Engine.RunFrame(0.016f);
        Assert.NotEqual(0, updates);
        editor.Dismiss();
        updates = 0;
        selection.Color = Color.blue;
        Engine.RunFrame(0.016f);
        Assert.Equal(0, updates);
    });
}
