public partial class gamechooser : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Hides the five award badges, then assigns each one to the player with the best value for its
    /// stat by moving the badge sideways to that player's column. Each stat is read from the
    /// statscounter component on that player's stat object. As an IEnumerator, it runs its body
    /// only when driven as a Unity coroutine, for example through StartCoroutine. If it is simply
    /// called, nothing happens.
    /// </summary>
    public System.Collections.IEnumerator showawards()
    {
        // All badges start hidden, so a badge whose award finds no winner stays invisible. Only
        // the badges that are re-enabled further down reappear.
        rdoreas.gameObject.SetActive(false);
        rdoredd.gameObject.SetActive(false);
        rdorenb.gameObject.SetActive(false);
        rdorenk.gameObject.SetActive(false);
        rdorest.gameObject.SetActive(false);
        // Waits one frame after hiding the badges, before any badge is moved or shown again.
        // Everything after this line runs on the next frame.
        yield return null;

        // Reused for every badge move. Only x is replaced. The y and z values are copied from the
        // badge's current localPosition, so each badge keeps its own height and depth. The fixed x
        // values -10, 475, 961 and 1450 are the columns for players 1 to 4.
        UnityEngine.Vector3 position;

        // Inactive players 3 and 4 contribute int.MaxValue, which can never be the minimum while
        // players 1 and 2 always take part. For example, deaths of 3, 1 and 1 with player 4
        // inactive give Min{3, 1, 1, MaxValue} = 1.
        int fewestdeaths = UnityEngine.Mathf.Min(new int[] {((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).numberofdeaths, ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).numberofdeaths, statcounterplayer3.activeInHierarchy ? ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).numberofdeaths : int.MaxValue, statcounterplayer4.activeInHierarchy ? ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).numberofdeaths : int.MaxValue});
        UnityEngine.Debug.Log(fewestdeaths);
        // The four checks are independent ifs, not else-ifs, so a tie is settled by the last
        // match. In the example above, player 2 first sets x to 475, then player 3 overwrites it
        // with 961, and the badge ends over player 3.
        if (fewestdeaths == ((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).numberofdeaths)
        {
            position = rdorenb.localPosition;
            position.x = -10;
            rdorenb.localPosition = position;
        }
        if (fewestdeaths == ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).numberofdeaths)
        {
            position = rdorenb.localPosition;
            position.x = 475;
            rdorenb.localPosition = position;
        }
        // Players 3 and 4 must be active to win this award, because an absent player keeps zero
        // deaths and would otherwise always match the minimum; for the same reason an inactive
        // player's count is left out of the minimum above.
        if (statcounterplayer3.activeInHierarchy && fewestdeaths == ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).numberofdeaths)
        {
            position = rdorenb.localPosition;
            position.x = 961;
            rdorenb.localPosition = position;
        }
        if (statcounterplayer4.activeInHierarchy && fewestdeaths == ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).numberofdeaths)
        {
            position = rdorenb.localPosition;
            position.x = 1450;
            rdorenb.localPosition = position;
        }
        // The fewest-deaths badge is enabled unconditionally, unlike the other four badges. This
        // holds because the minimum always equals at least player 1's or player 2's count, so some
        // column is always chosen, even when everyone has zero deaths.
        rdorenb.gameObject.SetActive(true);

        // Same max-and-match pattern as below, with ties again going to the highest-numbered
        // player. For example, kills of 2, 5, 0 and 5 give a maximum of 5. Player 2 moves the
        // badge to 475, then player 4 moves it on to 1450. All four counters are read here,
        // whatever the active state of players 3 and 4.
        int mostkills = UnityEngine.Mathf.Max(new int[] {((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).numberofkills, ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).numberofkills, ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).numberofkills, ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).numberofkills});
        if (mostkills == ((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).numberofkills)
        {
            position = rdorenk.localPosition;
            position.x = -10;
            rdorenk.localPosition = position;
        }
        if (mostkills == ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).numberofkills)
        {
            position = rdorenk.localPosition;
            position.x = 475;
            rdorenk.localPosition = position;
        }
        if (mostkills == ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).numberofkills)
        {
            position = rdorenk.localPosition;
            position.x = 961;
            rdorenk.localPosition = position;
        }
        if (mostkills == ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).numberofkills)
        {
            position = rdorenk.localPosition;
            position.x = 1450;
            rdorenk.localPosition = position;
        }
        // As with the badges below, most kills is shown only when someone scored; with all counts
        // at zero every test would match and the badge would land over player 4.
        if (mostkills != 0) rdorenk.gameObject.SetActive(true);

        // The sword-thrown award uses the swordthrown counter with the same four column positions
        // and the same tie rule.
        int mostswords = UnityEngine.Mathf.Max(new int[] {((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).swordthrown, ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).swordthrown, ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).swordthrown, ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).swordthrown});
        if (mostswords == ((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).swordthrown)
        {
            position = rdorest.localPosition;
            position.x = -10;
            rdorest.localPosition = position;
        }
        if (mostswords == ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).swordthrown)
        {
            position = rdorest.localPosition;
            position.x = 475;
            rdorest.localPosition = position;
        }
        if (mostswords == ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).swordthrown)
        {
            position = rdorest.localPosition;
            position.x = 961;
            rdorest.localPosition = position;
        }
        if (mostswords == ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).swordthrown)
        {
            position = rdorest.localPosition;
            position.x = 1450;
            rdorest.localPosition = position;
        }
        // When every swordthrown count is zero, all four tests matched and the badge was moved to
        // 1450. It stays hidden here, so that placement never shows.
        if (mostswords != 0) rdorest.gameObject.SetActive(true);

        // The damage award compares damagedealt across all four players. Ties again go to the
        // highest-numbered tied player.
        int mostdamage = UnityEngine.Mathf.Max(new int[] {((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).damagedealt, ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).damagedealt, ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).damagedealt, ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).damagedealt});
        if (mostdamage == ((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).damagedealt)
        {
            position = rdoredd.localPosition;
            position.x = -10;
            rdoredd.localPosition = position;
        }
        if (mostdamage == ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).damagedealt)
        {
            position = rdoredd.localPosition;
            position.x = 475;
            rdoredd.localPosition = position;
        }
        if (mostdamage == ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).damagedealt)
        {
            position = rdoredd.localPosition;
            position.x = 961;
            rdoredd.localPosition = position;
        }
        if (mostdamage == ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).damagedealt)
        {
            position = rdoredd.localPosition;
            position.x = 1450;
            rdoredd.localPosition = position;
        }
        // Shown only when some player dealt damage. At zero it stays hidden from the reset at the
        // top of the method.
        if (mostdamage != 0) rdoredd.gameObject.SetActive(true);

        // The healing award compares healthrestored. It is the last badge placed, so its column is
        // chosen after all the others.
        int mosthealing = UnityEngine.Mathf.Max(new int[] {((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).healthrestored, ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).healthrestored, ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).healthrestored, ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).healthrestored});
        if (mosthealing == ((statscounter) statcounterplayer1.GetComponent(typeof(statscounter))).healthrestored)
        {
            position = rdoreas.localPosition;
            position.x = -10;
            rdoreas.localPosition = position;
        }
        if (mosthealing == ((statscounter) statcounterplayer2.GetComponent(typeof(statscounter))).healthrestored)
        {
            position = rdoreas.localPosition;
            position.x = 475;
            rdoreas.localPosition = position;
        }
        if (mosthealing == ((statscounter) statcounterplayer3.GetComponent(typeof(statscounter))).healthrestored)
        {
            position = rdoreas.localPosition;
            position.x = 961;
            rdoreas.localPosition = position;
        }
        if (mosthealing == ((statscounter) statcounterplayer4.GetComponent(typeof(statscounter))).healthrestored)
        {
            position = rdoreas.localPosition;
            position.x = 1450;
            rdoreas.localPosition = position;
        }
        // With no health restored by anyone, the healing badge stays hidden. This ends the
        // coroutine with every badge either placed and shown or hidden.
        if (mosthealing != 0) rdoreas.gameObject.SetActive(true);
    }
}
