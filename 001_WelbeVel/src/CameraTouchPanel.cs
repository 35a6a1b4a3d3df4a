/*
 * Turns horizontal drags on a UI panel into a spin of every object in Targets around Y that coasts
 * to a stop. Drag events add to a shared force vector, and Update shrinks that force each frame
 * and turns each target by its x part, so the spin goes on after release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class CameraTouchPanel : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
    private Vector2 origin;
    private Vector2 force = new Vector2();
    private bool isDragging = false;
    public GameObject[] Targets;
    public UnityEvent OnTouch;
    public UnityEvent OnRelease;

    public float Drag = 0.98f;
    public float Multiplier = 1f;

    public void OnDrag(PointerEventData eventData) {
        force = force + eventData.delta * Time.deltaTime * Multiplier;
    }

    public void OnPointerDown(PointerEventData eventData) {
        origin = eventData.position;
        isDragging = true;

        if (OnTouch != null) {
            OnTouch.Invoke();
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        isDragging = false;

        if (OnRelease != null) {
            OnRelease.Invoke();
        }
    }

    void Update() {
        // With Drag 0.98 the force falls to about 30% of its value after 60 frames, and a Drag of
        // 1 would keep it spinning for good.
        force *= Drag;
        foreach (var target in Targets) {
            target.transform.Rotate(0, force.x, 0);
        }
    }
}
