/*
 * Shows six match counters when the panel is enabled and zeroes them when it is disabled, so each
 * showing covers what was added since the panel was last hidden.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class statscounter : MonoBehaviour
{
    public int numberofdeaths;

    public int numberofkills;

    public int swordthrown;

    public int damagedealt;

    public int healthrestored;

    public int roundwon;

    public Text txtnd;

    public Text txtnk;

    public Text txtst;

    public Text txtdd;

    public Text txthr;

    public Text txtrw;

    public statscounter()
    {
    }

    /// <summary>
    /// Each Text field's GameObject is searched for a Text, which can be that field's own
    /// component; a count of 3 is written as "3".
    /// </summary>
    public virtual void OnEnable()
    {
        ((Text)txtnd.gameObject.GetComponentInChildren(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, numberofdeaths);
        ((Text)txtnk.gameObject.GetComponentInChildren(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, numberofkills);
        ((Text)txtst.gameObject.GetComponentInChildren(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, swordthrown);
        ((Text)txtdd.gameObject.GetComponentInChildren(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, damagedealt);
        ((Text)txthr.gameObject.GetComponentInChildren(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, healthrestored);
        ((Text)txtrw.gameObject.GetComponentInChildren(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, roundwon);
    }

    public virtual void OnDisable()
    {
        // The reset runs on disable, so values set while disabled are kept until the next OnEnable
        // shows them.
        numberofdeaths = 0;
        numberofkills = 0;
        swordthrown = 0;
        damagedealt = 0;
        healthrestored = 0;
        roundwon = 0;
    }

    public virtual void Main()
    {
    }
}
