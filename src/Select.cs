/*
 * Keeps some UI object selected in the current EventSystem: each frame it records the latest
 * selection, and when the selection becomes null it restores that record or ObjectSelect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Select : MonoBehaviour {
    private bool check;

    public GameObject ObjectSelect;

    private GameObject lastSelectedGo;

    void Update () {
        if (EventSystem.current.currentSelectedGameObject != null) {
            this.lastSelectedGo = EventSystem.current.currentSelectedGameObject;
        }

        // Runs on the first Update after each enable, since OnDisable clears the flag.
        if (!this.check) {
            EventSystem.current.SetSelectedGameObject(this.ObjectSelect);
            this.check = true;
        }

        if (EventSystem.current.currentSelectedGameObject == null) {
            EventSystem.current.SetSelectedGameObject(this.lastSelectedGo);
            // Falls back to ObjectSelect when restoring left nothing selected or selected an
            // object inactive in the hierarchy.
            if (EventSystem.current.currentSelectedGameObject == null || !EventSystem.current.currentSelectedGameObject.activeInHierarchy) {
                EventSystem.current.SetSelectedGameObject(this.ObjectSelect);
            }
        }
    }

    void OnDisable() {
        this.check = false;
    }
}
