/*
 * A Selectable that clears the selection when the press lands on an object that was already
 * selected, so a second click on the same item deselects it.
 */
namespace VRoidStudio.GUI.AvatarEditor {
    using Mux.Markup;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    internal class MenuSelectable : Selectable {
        public override void OnPointerDown(PointerEventData eventData) {
            // Captured before the base call, which may select this object itself and would then
            // hide whether it was selected beforehand.
            bool isSelectedWhenGotPointerDown = EventSystem.current.currentSelectedGameObject == this.gameObject;
            base.OnPointerDown(eventData);
            if (isSelectedWhenGotPointerDown) {
                EventSystem.current.SetSelectedGameObject(null);
            }
        }
    }
    internal class EditorWindowMenuSelectable : Selectable<MenuSelectable> {
    }
}
