/*
 * Hides and locks the cursor when the mouse hasn't moved across a three-second interval, and shows
 * and unlocks it again on horizontal mouse movement. The wait coroutine and checkcursor restart
 * each other, so the check repeats every three seconds from Start onward.
 */
using System.Collections;
using UnityEngine;

public class hidecursorMainMenu : MonoBehaviour
{
    Vector2 cursorpos;
    Vector2 cup;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        cursorpos = Input.mousePosition;
        yield return new WaitForSeconds(3);
        checkcursor();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Cursor.visible)
        {
            // Only the horizontal axis is checked, so purely vertical movement leaves the cursor
            // hidden.
            if (Input.GetAxis("Mouse X") < 0 || Input.GetAxis("Mouse X") > 0)
            {
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
        }
    }

    void checkcursor()
    {
        if (cursorpos == new Vector2(Input.mousePosition.x, Input.mousePosition.y))
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            cursorpos = Input.mousePosition;
        }
        StartCoroutine(wait());
    }
}
