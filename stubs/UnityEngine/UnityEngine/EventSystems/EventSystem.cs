// Stand-in for the Unity engine's EventSystem, input modules and raycasters
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();
        public static EventSystem current
        {
            get => s_EventSystems.Count > 0 ? s_EventSystems[0] : null;
            // An EventSystem not in the list is ignored silently; Unity logs an error for it.
            set { int i = s_EventSystems.IndexOf(value); if (i > 0) { s_EventSystems.RemoveAt(i); s_EventSystems.Insert(0, value); } }
        }

        [SerializeField] private GameObject _firstSelected;
        private GameObject _currentSelected;
        private BaseInputModule _currentInputModule;
        public GameObject firstSelectedGameObject { get => _firstSelected; set => _firstSelected = value; }
        public GameObject currentSelectedGameObject => _currentSelected;
        public bool alreadySelecting { get; private set; }

        protected override void OnEnable() { base.OnEnable(); s_EventSystems.Add(this); }
        protected override void OnDisable() { s_EventSystems.Remove(this); base.OnDisable(); }
        protected override void Start() { base.Start(); if (_currentSelected == null && _firstSelected != null) SetSelectedGameObject(_firstSelected); }

        public void UpdateModules()
        {
            _currentInputModule = null;
            foreach (var m in GetComponents<BaseInputModule>())
                if (m.IsActive()) { _currentInputModule = m; break; }
        }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
            alreadySelecting = true;
            if (selected != _currentSelected)
            {
                ExecuteEvents.Execute(_currentSelected, pointer, ExecuteEvents.deselectHandler);
                _currentSelected = selected;
                ExecuteEvents.Execute(_currentSelected, pointer, ExecuteEvents.selectHandler);
            }
            alreadySelecting = false;
        }

        protected virtual void Update()
        {
            if (current != this) return;
            // Only the first active module runs Process; Unity also calls each module's
            // UpdateModule and switches modules through ShouldActivateModule.
            UpdateModules();
            _currentInputModule?.Process();
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();
        public abstract Camera eventCamera { get; }
        protected override void OnEnable() { base.OnEnable(); s_Raycasters.Add(this); }
        protected override void OnDisable() { s_Raycasters.Remove(this); base.OnDisable(); }
    }
}
