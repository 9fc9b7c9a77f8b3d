/*
 * Closes a round, and sometimes the whole match, as one coroutine on the gamechooser component. A
 * pure domination match goes straight to a result screen. Other modes pick the round winner from
 * kill counts, the intd flags, captured flags or domination points, credit that player through the
 * counter and movingplayer components, and then wait for a proceed press. In deathmatch, when no
 * player object is left, a sudden-death phase runs first and the coroutine ends there. After
 * proceed, the code either shows the final board and waits for rematch or cancel, or resets the
 * shared per-round fields, swaps levels and respawns players for the next round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using System.Collections.Generic;
using Rewired;
using System;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public partial class gamechooser : MonoBehaviour
{
    /// <summary>
    /// The yields split this coroutine into phases, so the component keeps updating between them.
    /// Results go out only through the class fields it writes, such as the roundwon totals,
    /// sousgametype, choicedlevels and the round flags.
    /// </summary>
    public virtual System.Collections.IEnumerator endround()
    {
        // Stays false: a tie-break ends this coroutine and leaves the judging to the endround
        // Update starts for the last fighter, so normal winner selection always runs.
        var deucy = default(bool);
        // The round timer stops and stopversus is set here. The continuing-round path at the
        // bottom sets countTime true and stopversus false again, and the tie path clears
        // stopversus before sudden death.
        countTime = false;
        first = false;
        stopversus = true;
        equality = false;
        // Stays null when no rule below names a winner. Every award block compares against a
        // player name, so a null winner credits nobody and only the shared cleanup runs.
        string roundwinner = null;
        // A pure domination match treats this call as the end of the match. It shows the tally,
        // then offers only rematch or quit, and never reaches the round-award code below.
        if (gametype == "domination")
        {
            // Players are removed before the result screen. A destroyed or unassigned reference
            // tests false through Unity's object check, so missing players are skipped.
            if (player1)
                Object.Destroy(player1);
            if (player2)
                Object.Destroy(player2);
            if (player3)
                Object.Destroy(player3);
            if (player4)
                Object.Destroy(player4);
            // Each player at or above DominationTarget gets a banner, so equal scores at the
            // target can light more than one. Indexes 0 to 3 of playerwinner stand for players 1
            // to 4.
            if ((DominationPointplayer1 >= DominationTarget))
                playerwinner[0].SetActive(true);
            if ((DominationPointplayer2 >= DominationTarget))
                playerwinner[1].SetActive(true);
            if ((DominationPointplayer3 >= DominationTarget))
                playerwinner[2].SetActive(true);
            if ((DominationPointplayer4 >= DominationTarget))
                playerwinner[3].SetActive(true);

            // The score text reads, for example, "Player 2 /  37" for 37 points. The text is set
            // for all four slots before absent ones are hidden.
            playerpoints[0].GetComponent<UnityEngine.UI.Text>().text = "Player 1 /  " + DominationPointplayer1;
            playerpoints[1].GetComponent<UnityEngine.UI.Text>().text = "Player 2 /  " + DominationPointplayer2;
            playerpoints[2].GetComponent<UnityEngine.UI.Text>().text = "Player 3 /  " + DominationPointplayer3;
            playerpoints[3].GetComponent<UnityEngine.UI.Text>().text = "Player 4 /  " + DominationPointplayer4;
            // A slot counts as absent only when both its Human and AI preference keys read 0.
            // PlayerPrefs.GetInt also returns 0 for a missing key, so a slot that was never set is
            // hidden too.
            if ((UnityEngine.PlayerPrefs.GetInt("player3Human") == 0)
                        && (UnityEngine.PlayerPrefs.GetInt("player3AI") == 0))
                playerpoints[2].SetActive(false);
            if ((UnityEngine.PlayerPrefs.GetInt("player4Human") == 0)
                        && (UnityEngine.PlayerPrefs.GetInt("player4AI") == 0))
                playerpoints[3].SetActive(false);
            dominend.SetTrigger("end");

            // The mixer's exposed Mvolume parameter is set to -80 dB, which is effectively silent,
            // while the result sounds play. It goes back to 0 dB once a choice is made.
            musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("Mvolume", -80f);
            appearsfx.Play();
            winnersfx.Play();
            // The banners get 1.5 seconds before the arena is switched off, and a further 2.5
            // seconds pass before input is read. GetButtonDown only reports the frame of a press,
            // so presses during these 4 seconds are never seen.
            yield return new UnityEngine.WaitForSeconds(1.5f);
            choicedlevels[i].SetActive(false);


            yield return new UnityEngine.WaitForSeconds(2.5f);
            // This polls once per frame until any of the five Rewired players reports rematch or
            // cancel. The checks below run in the same frame the loop exits, with no yield in
            // between, so GetButtonDown still reports the press.
            while (!(ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch"))
                        && (!(ReInput.players.GetPlayer(0).GetButtonDown("rematch"))
                        && (!(ReInput.players.GetPlayer(1).GetButtonDown("rematch"))
                        && (!(ReInput.players.GetPlayer(2).GetButtonDown("rematch"))
                        && (!(ReInput.players.GetPlayer(3).GetButtonDown("rematch"))
                        && (!(ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel"))
                        && (!(ReInput.players.GetPlayer(0).GetButtonDown("cancel"))
                        && (!(ReInput.players.GetPlayer(1).GetButtonDown("cancel"))
                        && (!(ReInput.players.GetPlayer(2).GetButtonDown("cancel"))
                        && !(ReInput.players.GetPlayer(3).GetButtonDown("cancel")))))))))))
                yield return null;

            // Music volume comes back before the branch, so either choice leaves it at 0 dB.
            musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("Mvolume", 0);
            // Cancel is tested first. When both buttons are pressed in the same frame, the quit
            // path runs.
            if ((ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel"))
                        || (ReInput.players.GetPlayer(0).GetButtonDown("cancel"))
                        || (ReInput.players.GetPlayer(1).GetButtonDown("cancel"))
                        || (ReInput.players.GetPlayer(2).GetButtonDown("cancel"))
                        || (ReInput.players.GetPlayer(3).GetButtonDown("cancel")))
            {
                // These objects are found by name and destroyed, and the loading effect is shown.
                // One end-of-frame wait follows before scene 0 is requested.
                Object.Destroy(GameObject.Find("Rewired Input Manager"));
                Object.Destroy(GameObject.Find("QualitySettingsMenu"));

                loadingeffect.SetActive(true);
                yield return new UnityEngine.WaitForEndOfFrame();
                UnityEngine.Application.LoadLevel(0);
                Object.Destroy(GameObject.Find("mastergame"));
            }

            // Rematch reloads scene 2, switches musics back on and calls reset().
            if ((ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch"))
                        || (ReInput.players.GetPlayer(0).GetButtonDown("rematch"))
                        || (ReInput.players.GetPlayer(1).GetButtonDown("rematch"))
                        || (ReInput.players.GetPlayer(2).GetButtonDown("rematch"))
                        || (ReInput.players.GetPlayer(3).GetButtonDown("rematch")))
            {
                // The score board is hidden and dominend gets its loadnew trigger before scene 2
                // is requested.
                tableaudesscores.SetActive(false);
                loadingeffect.SetActive(true);
                dominend.SetTrigger("loadnew");
                yield return new UnityEngine.WaitForEndOfFrame();
                UnityEngine.Application.LoadLevel(2);
                musics.SetActive(true);
                reset();
            }
        }
        else
        {
            // Endings without the kill flag wait half a second before anything is judged. A
            // kill-target ending is judged with no delay.
            if (!(kill))
                yield return new UnityEngine.WaitForSeconds(0.5f);
            //fighting----------------------------------
            if (((gametype == "deathmatch")
                        || (sousgametype == "deathmatch")))
            {
                // No player object left counts as a tie. Under Unity's overloaded comparison a
                // destroyed player equals null, so this also holds once their objects are gone.
                if ((((player1 == null) && (player2 == null)) && (player3 == null))
                            && (player4 == null))
                {
                    equality = true;
                    // The deuce animation is polled every frame until it stops, and only then is
                    // sudden death set up.
                    deuceobject.GetComponent<UnityEngine.Animation>().Play("deuce");
                    deuceobject.SetActive(true);
                    while ((deuceobject.GetComponent<UnityEngine.Animation>().isPlaying == true))
                        yield return null;

                    deuceobject.SetActive(false);
                    //ici  si eaylité il faut faire appel aux dernier touché et compte auto sur eux

                    if ((deuceplayer1 == "player1"))
                    {
                        // deuceplayer1 names one of players 1 to 3 and deuceplayer2 one of players
                        // 2 to 4. Each named player comes back one kill short of killcount and two
                        // short of deathcount. Example: with killcount 5 and deathcount 3, the
                        // named player is set to 4 kills and 1 death.
                        killcountplayer1 = (killcount - 1);
                        player1deathcount = (deathcount - 2);
                        d1 = true;
                        intd1 = 1;
                    }
                    if ((deuceplayer1 == "player2"))
                    {
                        killcountplayer2 = (killcount - 1);
                        player2deathcount = (deathcount - 2);
                        d2 = true;
                        intd2 = 1;
                    }
                    if ((deuceplayer1 == "player3"))
                    {
                        killcountplayer3 = (killcount - 1);
                        player3deathcount = (deathcount - 2);
                        d3 = true;
                        intd3 = 1;
                    }
                    // The two names are checked independently. If both name the same player, that
                    // player's values are simply written twice. A name that matches no case leaves
                    // every count as it was.
                    if ((deuceplayer2 == "player2"))
                    {
                        killcountplayer2 = (killcount - 1);
                        player2deathcount = (deathcount - 2);
                        d2 = true;
                        intd2 = 1;
                    }
                    if ((deuceplayer2 == "player3"))
                    {
                        killcountplayer3 = (killcount - 1);
                        player3deathcount = (deathcount - 2);
                        d3 = true;
                        intd3 = 1;
                    }
                    if ((deuceplayer2 == "player4"))
                    {
                        killcountplayer4 = (killcount - 1);
                        player4deathcount = (deathcount - 2);
                        d4 = true;
                        intd4 = 1;
                    }
                    // One frame passes before stopversus is cleared, and another before the bars
                    // come back.
                    yield return null;
                    stopversus = false;
                    yield return null;
                    // All four health bars are switched on, including those of players who were
                    // not named for sudden death.
                    healthbarplayer1.SetActive(true);
                    healthbarplayer2.SetActive(true);
                    healthbarplayer3.SetActive(true);
                    healthbarplayer4.SetActive(true);
                    // Sudden death lasts until at most one intdN flag is still 1. Each flag is 1
                    // for a living player, so the sum reaches 1 when one is left, or 0 when both
                    // fall in the same frame again.
                    while ((((intd1 + intd2) + intd3) + intd4) > 1)
                        yield return null;

                    // The last fighter standing, or a new double knock-out, makes Update start
                    // another endround, which judges the round; this one ends here so the round is
                    // not closed twice.
                    yield break;
                }
                // Only reached without a tie.
                if (!(deucy))
                {
                    // The occultwin image turns on here and turns off only after every win banner
                    // has stopped animating.
                    occultwin.GetComponent<UnityEngine.UI.Image>().enabled = true;
                    // On a kill-target ending the winner is whoever has reached killcount kills.
                    // Otherwise it is the one survivor whose intd flag is still above 0.
                    if ((kill))
                    {
                        // The checks run from player 1 to player 4 and each match overwrites the
                        // last. If several players reach killcount, the highest-numbered one is
                        // named. If none do, roundwinner stays null.
                        if ((killcountplayer1 >= killcount))
                            roundwinner = "player1";

                        if ((killcountplayer2 >= killcount))
                            roundwinner = "player2";

                        if ((killcountplayer3 >= killcount))
                            roundwinner = "player3";

                        if ((killcountplayer4 >= killcount))
                            roundwinner = "player4";

                    }
                    else
                    {
                        // The order works the same way here: with intd1 and intd3 both above 0,
                        // player3 is named.
                        if ((intd1 > 0))
                            roundwinner = "player1";

                        if ((intd2 > 0))
                            roundwinner = "player2";

                        if ((intd3 > 0))
                            roundwinner = "player3";

                        if ((intd4 > 0))
                            roundwinner = "player4";

                    }
                    // WaitForSeconds counts scaled time, so this 0.6 second pause runs under
                    // whatever timeScale is in force. Normal speed is restored only after it.
                    yield return new UnityEngine.WaitForSeconds(0.6f);
                    UnityEngine.Time.timeScale = 1;
                    if ((roundwinner == "player1"))
                    {
                        // Crediting a round sets the counter's wonround flag and adds one to the
                        // round total. It marks haswon on the player object if that still exists,
                        // then shows the banner and starts its winanimr clip. The same four steps
                        // repeat for each player and each mode.
                        counter1.GetComponent<counter>().wonround = true;
                        roundwonplayer1++;
                        if (player1)
                            player1.GetComponent<movingplayer>().haswon = true;
                        player1won.SetActive(true);
                        player1won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    }
                    if ((roundwinner == "player2"))
                    {
                        counter2.GetComponent<counter>().wonround = true;
                        roundwonplayer2++;
                        if (player2)
                            player2.GetComponent<movingplayer>().haswon = true;
                        player2won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                        player2won.SetActive(true);
                    }
                    if ((roundwinner == "player3"))
                    {
                        counter3.GetComponent<counter>().wonround = true;
                        roundwonplayer3++;
                        if (player3)
                            player3.GetComponent<movingplayer>().haswon = true;
                        player3won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                        player3won.SetActive(true);
                    }
                    if ((roundwinner == "player4"))
                    {
                        counter4.GetComponent<counter>().wonround = true;
                        roundwonplayer4++;
                        if (player4)
                            player4.GetComponent<movingplayer>().haswon = true;
                        player4won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                        player4won.SetActive(true);
                    }
                }
            }
            //ctl--------------------------------------

            if (((gametype == "capturetheflag")
                        || (sousgametype == "capturetheflag")))
            {
                // Only flagwonplayer1 and flagwonplayer2 are read, so this mode names player 1 or
                // player 2. If both flags are set, player 2 is named because its check comes last.
                occultwin.GetComponent<UnityEngine.UI.Image>().enabled = true;
                if ((flagwonplayer1 == true))
                    roundwinner = "player1";

                if ((flagwonplayer2 == true))
                    roundwinner = "player2";

                // Both flags are cleared as soon as they are read, so a capture from this round
                // cannot count in a later one.
                flagwonplayer1 = false;
                flagwonplayer2 = false;
                yield return new UnityEngine.WaitForSeconds(0.6f);
                UnityEngine.Time.timeScale = 1;
                if ((roundwinner == "player1"))
                {
                    counter1.GetComponent<counter>().wonround = true;
                    roundwonplayer1++;
                    if (player1)
                        player1.GetComponent<movingplayer>().haswon = true;
                    player1won.SetActive(true);
                    player1won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                }
                if ((roundwinner == "player2"))
                {
                    counter2.GetComponent<counter>().wonround = true;
                    roundwonplayer2++;
                    if (player2)
                        player2.GetComponent<movingplayer>().haswon = true;
                    player2won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    player2won.SetActive(true);
                }
                if ((roundwinner == "player3"))
                {
                    counter3.GetComponent<counter>().wonround = true;
                    roundwonplayer3++;
                    if (player3)
                        player3.GetComponent<movingplayer>().haswon = true;
                    player3won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    player3won.SetActive(true);
                }
                if ((roundwinner == "player4"))
                {
                    counter4.GetComponent<counter>().wonround = true;
                    roundwonplayer4++;
                    if (player4)
                        player4.GetComponent<movingplayer>().haswon = true;
                    player4won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    player4won.SetActive(true);
                }
            }
            // dominaation-------------
            if ((sousgametype == "domination"))
            {
                // This block serves only the sub-mode of a mixed match, because gametype
                // domination took the first branch. The same overwrite order applies: the
                // highest-numbered player at the target is named.
                if ((DominationPointplayer1 >= DominationTarget))
                    roundwinner = "player1";

                if ((DominationPointplayer2 >= DominationTarget))
                    roundwinner = "player2";

                if ((DominationPointplayer3 >= DominationTarget))
                    roundwinner = "player3";

                if ((DominationPointplayer4 >= DominationTarget))
                    roundwinner = "player4";

                // Points are zeroed as soon as the winner is known, so every domination round
                // starts from 0.
                DominationPointplayer1 = 0;
                DominationPointplayer2 = 0;
                DominationPointplayer3 = 0;
                DominationPointplayer4 = 0;
                yield return new UnityEngine.WaitForSeconds(0.6f);
                UnityEngine.Time.timeScale = 1;
                if ((roundwinner == "player1"))
                {
                    counter1.GetComponent<counter>().wonround = true;
                    roundwonplayer1++;
                    if (player1)
                        player1.GetComponent<movingplayer>().haswon = true;
                    player1won.SetActive(true);
                    player1won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                }
                if ((roundwinner == "player2"))
                {
                    counter2.GetComponent<counter>().wonround = true;
                    roundwonplayer2++;
                    if (player2)
                        player2.GetComponent<movingplayer>().haswon = true;
                    player2won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    player2won.SetActive(true);
                }
                if ((roundwinner == "player3"))
                {
                    counter3.GetComponent<counter>().wonround = true;
                    roundwonplayer3++;
                    if (player3)
                        player3.GetComponent<movingplayer>().haswon = true;
                    player3won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    player3won.SetActive(true);
                }
                if ((roundwinner == "player4"))
                {
                    counter4.GetComponent<counter>().wonround = true;
                    roundwonplayer4++;
                    if (player4)
                        player4.GetComponent<movingplayer>().haswon = true;
                    player4won.GetComponent<UnityEngine.Animation>().Play("winanimr");
                    player4won.SetActive(true);
                }
            }
            // Stats and the reserve coroutine run for every non-domination ending, whether or not
            // a winner was found. restorereserve runs alongside this coroutine.
            givestat();
            StartCoroutine(restorereserve());
            // The flow holds here until any of the five Rewired players presses proceed.
            while (!(ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed"))
                        && (!(ReInput.players.GetPlayer(0).GetButtonDown("proceed"))
                        && (!(ReInput.players.GetPlayer(1).GetButtonDown("proceed"))
                        && (!(ReInput.players.GetPlayer(2).GetButtonDown("proceed"))
                        && !(ReInput.players.GetPlayer(3).GetButtonDown("proceed"))))))
                yield return null;

            // Only the named winner's banner gets the exit clip. With no winner, no clip is
            // played.
            if ((roundwinner == "player1"))
                player1won.GetComponent<UnityEngine.Animation>().Play("winanimrdispear");

            if ((roundwinner == "player2"))
                player2won.GetComponent<UnityEngine.Animation>().Play("winanimrdispear");

            if ((roundwinner == "player3"))
                player3won.GetComponent<UnityEngine.Animation>().Play("winanimrdispear");

            if ((roundwinner == "player4"))
                player4won.GetComponent<UnityEngine.Animation>().Play("winanimrdispear");

            // This waits until all four banners are idle, not just the winner's, so a clip still
            // playing on any banner holds the flow.
            while (((((player1won.GetComponent<UnityEngine.Animation>().isPlaying == true)
                    || (player2won.GetComponent<UnityEngine.Animation>().isPlaying == true))
                    || (player3won.GetComponent<UnityEngine.Animation>().isPlaying == true))
                    || (player4won.GetComponent<UnityEngine.Animation>().isPlaying == true)))
                yield return null;

            // occultwin is hidden only once every banner is idle.
            occultwin.GetComponent<UnityEngine.UI.Image>().enabled = false;
            // The match ends when any round total equals initialroundcount exactly. Example: with
            // initialroundcount 3, a player going from 2 to 3 rounds ends it here.
            if (((((roundwonplayer1 == initialroundcount)
                        || (roundwonplayer2 == initialroundcount))
                        || (roundwonplayer3 == initialroundcount))
                        || (roundwonplayer4 == initialroundcount)))
            {
                // The board's x position follows the player count. Two players put it at 500 and a
                // third moves it to 250. A fourth sets 35, which overrides the earlier value. With
                // player 3 absent but player 4 present, the board sits at 35 and the player 3
                // column is hidden.
                if ((UnityEngine.PlayerPrefs.GetInt("player3Human") == 0)
                            && (UnityEngine.PlayerPrefs.GetInt("player3AI") == 0))
                {
                    var boardPosition = tableaudesscores.transform.localPosition;
                    boardPosition.x = 500;
                    tableaudesscores.transform.localPosition = boardPosition;
                    scoringplayer3.gameObject.SetActive(false);
                }
                else
                {
                    var boardPosition = tableaudesscores.transform.localPosition;
                    boardPosition.x = 250;
                    tableaudesscores.transform.localPosition = boardPosition;
                    scoringplayer3.gameObject.SetActive(true);
                }

                if ((UnityEngine.PlayerPrefs.GetInt("player4Human") == 0)
                            && (UnityEngine.PlayerPrefs.GetInt("player4AI") == 0))
                    scoringplayer4.gameObject.SetActive(false);
                else
                {
                    var boardPosition = tableaudesscores.transform.localPosition;
                    boardPosition.x = 35;
                    tableaudesscores.transform.localPosition = boardPosition;
                    scoringplayer4.gameObject.SetActive(true);
                }

                // The arena is switched off, stopversus is set again and the music is muted for
                // the final sounds, as in the domination ending.
                choicedlevels[i].SetActive(false);
                stopversus = true;
                musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("Mvolume", -80f);
                appearsfx.Play();
                winnersfx.Play();

                // All crowns are cleared, and at most one is shown again below.
                couronne1.SetActive(false);
                couronne2.SetActive(false);
                couronne3.SetActive(false);
                couronne4.SetActive(false);
                // Round totals are copied into the stats counters before the player objects are
                // destroyed.
                statcounterplayer1.GetComponent<statscounter>().roundwon = roundwonplayer1;
                statcounterplayer2.GetComponent<statscounter>().roundwon = roundwonplayer2;
                statcounterplayer3.GetComponent<statscounter>().roundwon = roundwonplayer3;
                statcounterplayer4.GetComponent<statscounter>().roundwon = roundwonplayer4;
                if (player1)
                    Object.Destroy(player1);
                if (player2)
                    Object.Destroy(player2);
                if (player3)
                    Object.Destroy(player3);
                if (player4)
                    Object.Destroy(player4);
                // A crown goes only to a strict leader. Example: totals 3, 1, 0, 0 crown player 1
                // and play its stend clip. Totals 3, 3, 0, 0 crown nobody and skip every stend
                // clip.
                if (((((roundwonplayer1 > roundwonplayer2)
                            && (roundwonplayer1 > roundwonplayer3))
                            && (roundwonplayer1 > roundwonplayer4))))
                {
                    couronne1.SetActive(true);
                    won1.GetComponent<UnityEngine.Animation>().Play("stend");
                    won1.SetActive(true);
                    // wait animtion playing
                    while ((won1.GetComponent<UnityEngine.Animation>().isPlaying == true))
                        yield return null;

                }
                // Player 2 gets the same strict-lead test. At most one of the four crown blocks
                // can run.
                if (((((roundwonplayer2 > roundwonplayer1)
                            && (roundwonplayer2 > roundwonplayer3))
                            && (roundwonplayer2 > roundwonplayer4))))
                {
                    couronne2.SetActive(true);
                    won2.GetComponent<UnityEngine.Animation>().Play("stend");
                    won2.SetActive(true);
                    while ((won2.GetComponent<UnityEngine.Animation>().isPlaying == true))
                        yield return null;

                }
                if (((((roundwonplayer3 > roundwonplayer2)
                            && (roundwonplayer3 > roundwonplayer1))
                            && (roundwonplayer3 > roundwonplayer4))))
                {
                    couronne3.SetActive(true);
                    won3.GetComponent<UnityEngine.Animation>().Play("stend");
                    won3.SetActive(true);
                    while ((won3.GetComponent<UnityEngine.Animation>().isPlaying == true))
                        yield return null;

                }
                if (((((roundwonplayer4 > roundwonplayer2)
                            && (roundwonplayer4 > roundwonplayer3))
                            && (roundwonplayer4 > roundwonplayer1))))
                {
                    couronne4.SetActive(true);
                    won4.GetComponent<UnityEngine.Animation>().Play("stend");
                    won4.SetActive(true);
                    while ((won4.GetComponent<UnityEngine.Animation>().isPlaying == true))
                        yield return null;

                }
                // The board clip is polled at end of frame until it stops, and r is switched on
                // with it.
                tableaudesscores.GetComponent<UnityEngine.Animation>().Play("scoresdeathmatch");
                tableaudesscores.SetActive(true);
                r.SetActive(true);
                while ((tableaudesscores.GetComponent<UnityEngine.Animation>().isPlaying == true))
                    yield return new UnityEngine.WaitForEndOfFrame();

                // showawards starts as its own coroutine and keeps running while this one waits
                // for rematch or cancel.
                StartCoroutine(showawards());
                // This is the same five-player poll as in the domination ending. The branches
                // below read presses from the same frame the loop exits.
                while (!(ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch"))
                            && (!(ReInput.players.GetPlayer(0).GetButtonDown("rematch"))
                            && (!(ReInput.players.GetPlayer(1).GetButtonDown("rematch"))
                            && (!(ReInput.players.GetPlayer(2).GetButtonDown("rematch"))
                            && (!(ReInput.players.GetPlayer(3).GetButtonDown("rematch"))
                            && (!(ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel"))
                            && (!(ReInput.players.GetPlayer(0).GetButtonDown("cancel"))
                            && (!(ReInput.players.GetPlayer(1).GetButtonDown("cancel"))
                            && (!(ReInput.players.GetPlayer(2).GetButtonDown("cancel"))
                            && !(ReInput.players.GetPlayer(3).GetButtonDown("cancel")))))))))))
                    yield return null;

                // Music returns to 0 dB before either choice is carried out.
                musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("Mvolume", 0);
                if ((ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel"))
                            || (ReInput.players.GetPlayer(0).GetButtonDown("cancel"))
                            || (ReInput.players.GetPlayer(1).GetButtonDown("cancel"))
                            || (ReInput.players.GetPlayer(2).GetButtonDown("cancel"))
                            || (ReInput.players.GetPlayer(3).GetButtonDown("cancel")))
                {
                    Object.Destroy(GameObject.Find("Rewired Input Manager"));
                    Object.Destroy(GameObject.Find("QualitySettingsMenu"));

                    // Quitting here makes a fresh copy of loadingGo at that object's position and
                    // sets its parent to null. It does not use the loadingeffect object used
                    // elsewhere.
                    var loadingScreen = (GameObject) Object.Instantiate(loadingGo, loadingGo.transform.position, Quaternion.identity);
                    loadingScreen.transform.parent = null;
                    loadingScreen.SetActive(true);
                    yield return new UnityEngine.WaitForEndOfFrame();
                    UnityEngine.Application.LoadLevel(0);
                    Object.Destroy(GameObject.Find("mastergame"));
                }
                else if ((ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch"))
                            || (ReInput.players.GetPlayer(0).GetButtonDown("rematch"))
                            || (ReInput.players.GetPlayer(1).GetButtonDown("rematch"))
                            || (ReInput.players.GetPlayer(2).GetButtonDown("rematch"))
                            || (ReInput.players.GetPlayer(3).GetButtonDown("rematch")))
                {
                    // Rematch follows the domination path except for the dominend trigger.
                    tableaudesscores.SetActive(false);
                    loadingeffect.SetActive(true);
                    yield return new UnityEngine.WaitForEndOfFrame();
                    UnityEngine.Application.LoadLevel(2);
                    musics.SetActive(true);
                    reset();
                }
                // One more end-of-frame wait follows whichever choice was made.
                yield return new UnityEngine.WaitForEndOfFrame();

            }
            // The next round runs only while every round total is still below initialroundcount
            // and scene index 1 is loaded. Otherwise the coroutine ends after setting deucy false.
            if (((((roundwonplayer1 < initialroundcount)
                        && (roundwonplayer2 < initialroundcount))
                        && (roundwonplayer3 < initialroundcount))
                        && ((roundwonplayer4) < initialroundcount)
                        && (UnityEngine.Application.loadedLevel
                        == 1)))
            {
                // The round counters get their reset flag, and the health bar holders are hidden
                // while the arena changes. The parent of player 1's holder is hidden too. It is
                // shown again further down, only when scene 1 is loaded.
                counter1.GetComponent<counter>().resetround = true;
                counter2.GetComponent<counter>().resetround = true;
                counter3.GetComponent<counter>().resetround = true;
                counter4.GetComponent<counter>().resetround = true;
                healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
                healthbarplayer1.transform.parent.gameObject.SetActive(false);
                healthbarplayer2.transform.parent.gameObject.SetActive(false);
                healthbarplayer3.transform.parent.gameObject.SetActive(false);
                healthbarplayer4.transform.parent.gameObject.SetActive(false);
                // roundcount feeds the round label set further down.
                roundcount++;
                // Mashup picks a random sub-mode each round. Random.Range with ints leaves out the
                // top value, so subModeRoll is 0, 1 or 2.
                if ((gametype == "mashup"))
                {
                    var subModeRoll = Random.Range(0, 3);
                    if ((subModeRoll == 0))
                        sousgametype = "deathmatch";

                    // A roll of 1 gives capture the flag only when slot 3 has neither a human nor
                    // an AI. When slot 3 is filled, deathmatch comes up 2 times in 3 and
                    // domination 1 in 3. Otherwise each sub-mode has a 1 in 3 chance.
                    if ((subModeRoll == 1))
                        if (((UnityEngine.PlayerPrefs.GetInt("player3Human") == 1)
                                    || (UnityEngine.PlayerPrefs.GetInt("player3AI") == 1)))
                            sousgametype = "deathmatch";
                        else
                            sousgametype = "capturetheflag";


                    if ((subModeRoll == 2))
                        sousgametype = "domination";


                    // Every level in the old list is switched off before choicedlevels is replaced
                    // with the new sub-mode's list.
                    var levelIndex = 0;
                    var levels = this.choicedlevels;
                    var levelCount = levels.Length;
                    for (; levelIndex < levelCount; levelIndex++)
                    {
                        var level = levels[levelIndex];
                        level.SetActive(false);
                    }
                    // The world object for the rolled sub-mode is looked up by name.
                    // GameObject.Find returns only active objects.
                    GameObject worldLevel = null;
                    if ((sousgametype == "deathmatch"))
                        worldLevel = GameObject.Find("world deathmatch level");


                    if ((sousgametype == "capturetheflag"))
                        worldLevel = GameObject.Find("world captureflag level");


                    if ((sousgametype == "domination"))
                        worldLevel = GameObject.Find("world Domination level");


                    // chosenworld selects which mlevels list is used. A value that matches none of
                    // these names leaves choicedlevels unchanged.
                    if ((chosenworld == "m1"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().m1;


                    if ((chosenworld == "m2"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().m2;


                    if ((chosenworld == "m3"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().m3;


                    if ((chosenworld == "m4"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().m4;


                    if ((chosenworld == "m5"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().m5;


                    if ((chosenworld == "m6"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().m6;


                    if ((chosenworld == "random"))
                        choicedlevels = worldLevel.GetComponent<mlevels>().rdm;


                }
                // Kill and death tallies restart at 0 each round. The tie setup above uses
                // killcount and deathcount, not these tallies.
                killcountplayer1 = 0;
                killcountplayer2 = 0;
                killcountplayer3 = 0;
                killcountplayer4 = 0;
                player1deathcount = 0;
                player2deathcount = 0;
                player3deathcount = 0;
                player4deathcount = 0;
                {
                    // Each object left from the round in dynamicRigidbodies is destroyed in turn.
                    // Unity's Destroy removes it at the end of the current frame.
                    var rigidbodyIndex = 0;
                    var rigidbodies = this.dynamicRigidbodies;
                    var rigidbodyCount = rigidbodies.Length;
                    for (; rigidbodyIndex < rigidbodyCount; rigidbodyIndex++)
                    {
                        var rigidbodyObject = rigidbodies[rigidbodyIndex];
                        Object.Destroy(rigidbodyObject);
                    }
                }
                {
                    // Thrown swords held in thrownepee are destroyed the same way.
                    var epeeIndex = 0;
                    var epees = this.thrownepee;
                    var epeeCount = epees.Length;
                    for (; epeeIndex < epeeCount; epeeIndex++)
                    {
                        var epee = epees[epeeIndex];
                        Object.Destroy(epee);
                    }
                }
                // All four intd flags go back to 1. This way the sudden-death sum and the survivor
                // check both start the new round with every slot at 1.
                intd1 = 1;
                intd2 = 1;
                intd3 = 1;
                intd4 = 1;
                d1 = true;
                d2 = true;
                d3 = true;
                d4 = true;
                // Example: once roundcount goes from 1 to 2, the label reads "round 2".
                roundtxt.text = "round " + roundcount;
                newcamchild.SetActive(false);
                // changemap() is called only after a mashup may have replaced choicedlevels, so
                // any use it makes of that field gets the new list.
                changemap();

                // Domination fires the lmfdc trigger on the dom animator. Deathmatch and capture
                // the flag fire their own triggers on rounda.
                if ((sousgametype != "domination"))
                {
                    if ((((sousgametype == "deathmatch")
                                || (gametype == "deathmatch"))))
                        rounda.GetComponent<UnityEngine.Animator>().SetTrigger("deathmatch");
                    else if ((((sousgametype == "capturetheflag")
                                || (gametype == "capturetheflag"))))
                        rounda.GetComponent<UnityEngine.Animator>().SetTrigger("ctf");
                }
                else
                    dom.GetComponent<UnityEngine.Animator>().SetTrigger("lmfdc");

                // The light is found while it is still active, and the reference is kept.
                // GameObject.Find cannot find it once it is switched off, so the reference is what
                // turns it back on in scene 1.
                var lightObject = GameObject.Find("2DLight");
                if (lightObject)
                    lightObject.SetActive(false);
                rond.SetActive(false);
                // destroy players
                if ((player1 != null))
                    Object.Destroy(player1);
                if ((player2 != null))
                    Object.Destroy(player2);
                if ((player3 != null))
                    Object.Destroy(player3);
                if ((player4 != null))
                    Object.Destroy(player4);
                // Spawning waits 2.2 seconds of scaled time after the intro trigger. The Destroy
                // calls above have taken effect by then.
                yield return new UnityEngine.WaitForSeconds(2.2f);
                //spawning--------------------
                StartCoroutine(spawnplayers());
                // A flag is spawned for capture the flag, whether that is the match mode or the
                // rolled sub-mode.
                if ((gametype == "capturetheflag")
                            || (sousgametype == "capturetheflag"))
                    spawnflag();

                // A pure domination match never gets here, so this branch only serves the
                // domination sub-mode of a mixed match.
                if ((sousgametype == "domination"))
                {
                    // The domination point is found by name and its counting switched back on. The
                    // lookup needs that object to be active in the scene.
                    GameObject.Find("domination point").GetComponent<dominationScript>().stopcount = false;
                    {
                        var sliderIndex = 0;
                        var sliders = this.slidersdomin;
                        var sliderCount = sliders.Length;
                        for (; sliderIndex < sliderCount; sliderIndex++)
                        {
                            var slider = sliders[sliderIndex];
                            slider.SetActive(true);
                        }
                    }
                }
                else
                {
                    // Outside domination, every slider in slidersdomin is hidden.
                    var sliderIndex = 0;
                    var sliders = this.slidersdomin;
                    var sliderCount = sliders.Length;
                    for (; sliderIndex < sliderCount; sliderIndex++)
                    {
                        var slider = sliders[sliderIndex];
                        slider.SetActive(false);
                    }
                }
                

                // Health bars appear only in scene index 1. Players 3 and 4 get their bar holders
                // only if their references are non-null at this point, after spawnplayers has been
                // started.
                if ((UnityEngine.Application.loadedLevel == 1))
                {
                    healthbarplayer1.SetActive(true);
                    healthbarplayer2.SetActive(true);
                    healthbarplayer3.SetActive(true);
                    healthbarplayer4.SetActive(true);
                    if (lightObject)
                        lightObject.SetActive(true);
                    // The parent of player 1's holder, hidden at the start of the reset, is shown
                    // again here.
                    healthbarplayer1.transform.parent.parent.gameObject.SetActive(true);
                    healthbarplayer1.transform.parent.gameObject.SetActive(true);
                    healthbarplayer2.transform.parent.gameObject.SetActive(true);
                    if ((player3 != null))
                        healthbarplayer3.transform.parent.gameObject.SetActive(true);

                    if ((player4 != null))
                        healthbarplayer4.transform.parent.gameObject.SetActive(true);

                }
                else
                {
                    healthbarplayer1.transform.parent.gameObject.SetActive(false);
                    healthbarplayer2.transform.parent.gameObject.SetActive(false);
                    healthbarplayer3.transform.parent.gameObject.SetActive(false);
                    healthbarplayer4.transform.parent.gameObject.SetActive(false);
                }

                // Both tie names are cleared, so an old pairing cannot carry into a later sudden
                // death. Then the round flags are opened again.
                deuceplayer1 = string.Empty;
                deuceplayer2 = string.Empty;
                stopversus = false;
                wait = false;
                countTime = true; // remettre le timer mdr
            }
            else
                deucy = false;
        }
    }
}
