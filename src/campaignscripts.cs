/*
 * Two campaign-screen behaviours use the gamechooser on the object named mastergame.
 * checkmissionunlocked turns go on only when its gametype is "campaign". skipperk, on click,
 * disables every listed button, plays a Pressed animation, and half a second later sets
 * aPerkWasChosen.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class checkmissionunlocked : MonoBehaviour
{
    public GameObject go;
    public checkmissionunlocked() : base()
    {
    }

    public virtual void Awake()
    {
        if (((gamechooser)GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).gametype == "campaign")
            go.SetActive(true);
    }
}
[Serializable]
public class skipperk : MonoBehaviour
{
    public GameObject[] buttons;
    public skipperk() : base()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void click()
    {
        GameObject button;
        int buttonIndex = 0;
        GameObject[] buttonList = buttons;
        int buttonCount = buttonList.Length;
        for (; buttonIndex < buttonCount; buttonIndex++)
        {
            button = buttonList[buttonIndex];
            ((Behaviour)button.GetComponent(typeof(Button))).enabled = false;
        }
        // The listed buttons are disabled first, so they cannot be pressed again during the 0.5 s
        // wait before the choice is recorded.
        StartCoroutine(setfunc());
    }

    public virtual IEnumerator setfunc()
    {
        ((Animator)GetComponent(typeof(Animator))).SetTrigger("Pressed");
        yield return new WaitForSeconds(0.5f);
        ((gamechooser)GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).aPerkWasChosen = true;
    }
}
