// Stand-in for the Unity engine's EventSystem, input modules and raycasters (shared/PLAN.md, stubs/UnityEngine)
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();
        public static EventSystem current
        {
            get => s_EventSystems.Count > 0 ? s_EventSystems[0] : null;
            set { int i = s_EventSystems.IndexOf(value); if (i > 0) { s_EventSystems.RemoveAt(i); s_EventSystems.Insert(0, value); } }
        }

        [SerializeField] private GameObject m_FirstSelected;
        private GameObject m_CurrentSelected;
        private BaseInputModule m_CurrentInputModule;
        public GameObject firstSelectedGameObject { get => m_FirstSelected; set => m_FirstSelected = value; }
        public GameObject currentSelectedGameObject => m_CurrentSelected;
        public bool alreadySelecting { get; private set; }

        protected override void OnEnable() { base.OnEnable(); s_EventSystems.Add(this); }
        protected override void OnDisable() { s_EventSystems.Remove(this); base.OnDisable(); }
        protected override void Start() { base.Start(); if (m_CurrentSelected == null && m_FirstSelected != null) SetSelectedGameObject(m_FirstSelected); }

        public void UpdateModules()
        {
            m_CurrentInputModule = null;
            foreach (var m in GetComponents<BaseInputModule>())
                if (m.IsActive()) { m_CurrentInputModule = m; break; }
        }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
            alreadySelecting = true;
            if (selected != m_CurrentSelected)
            {
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
                m_CurrentSelected = selected;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            }
            alreadySelecting = false;
        }

        protected virtual void Update()
        {
            if (current != this) return;
            UpdateModules();
            m_CurrentInputModule?.Process();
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
