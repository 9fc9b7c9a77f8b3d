/*
 * When the pointer hovers, this selects the Selectable target in the current EventSystem, or this
 * object itself when no target is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnMouseOverSetSelected : MonoBehaviour, IPointerEnterHandler{

    public GameObject Selectable;
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Selectable != null)
        {
            EventSystem.current.SetSelectedGameObject(Selectable);
        }
        else
        {
            EventSystem.current.SetSelectedGameObject(this.gameObject);
        }
    }
}
