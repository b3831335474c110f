// Stand-in for the game engine's UI system (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// Text, Image, Button, Toggle, CanvasGroup, events and the submit/pointer handlers. State only.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine {
	public class CanvasGroup : Behaviour {
		public float alpha = 1f;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
	}
}

namespace UnityEngine.EventSystems {
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public class EventSystem : Behaviour {
		static EventSystem fallback;
		public static EventSystem current {
			// Unity's EventSystem.current is null when none exists; this stub finds any
			// EventSystem, or creates one on a new object and keeps it.
			get { return Object.FindObjectOfType<EventSystem>() ?? fallback ?? (fallback = new GameObject("EventSystem").AddComponent<EventSystem>()); }
		}
	}
	public class BaseEventData {
		public BaseEventData(EventSystem eventSystem) { }
	}
	public class PointerEventData : BaseEventData {
		public Vector2 position;
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}
	public static class ExecuteEvents {
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		public static readonly EventFunction<ISubmitHandler> submitHandler = (h, d) => h.OnSubmit(d);
		public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler {
			bool any = false;
			foreach (T h in target.GetComponents<T>())
				if (!(h is Behaviour b) || b.isActiveAndEnabled) { functor(h, eventData); any = true; }
			return any;
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}
	public class Text : Graphic {
		public string text = "";
		public int fontSize = 14;
	}
	public class Image : Graphic {
		public Sprite sprite;
	}
	public class Button : Behaviour, ISubmitHandler {
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public void OnSubmit(BaseEventData eventData) { if (isActiveAndEnabled) onClick.Invoke(); }
	}
	public class Toggle : Behaviour {
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool value;
		public bool isOn {
			get { return value; }
			set { if (this.value == value) return; this.value = value; onValueChanged.Invoke(value); }
		}
	}
}
