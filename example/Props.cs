using UnityEngine;

/// <summary>
/// The level's props and hazards.
///
/// API
///   Scenes.Hazards(level)  adds under <c>level</c>:
///     "lava"        lavapropScript: flames (ParticleSystem) and fireSfx (looping) on the root, the damaging trigger
///                   "col" switched on during each burst
///     "mine"        minescript: 2 s idle, 1 s warning, 1 s explosion; particles "idle", "warning",
///                   "explosion" (pss 0..2) and three sounds (sfx 0..2, the warning looping)
///     "bounce pad"  bump: a trigger that launches a fighter straight up at 40, with its sound
///     "wind"        WindZone (windMain 2) pulsed by windpulse: 3 s calm, 1 s gust
///     "thunder"     thundersound: a strike (ank) 1 s in and every 4 s, the electric sound on for 0.5 s
/// </summary>
public static partial class Scenes
{
    public static void Hazards(GameObject level)
    {
        var lava = Obj("lava", level);
        lava.AddComponent<ParticleSystem>();
        var fire = lava.AddComponent<lavapropScript>();
        fire.fireSfx = lava.AddComponent<AudioSource>();
        fire.fireSfx.loop = true;
        fire.col = Obj("col", lava);
        fire.col.AddComponent<BoxCollider2D>().isTrigger = true;
        fire.col.SetActive(false);

        var mine = Obj("mine", level, new Vector3(4, 0, 0));
        var m = mine.AddComponent<minescript>();
        m.timeInactive = 2;
        m.timeWarning = 1;
        m.dureeExplosion = 1;
        m.pss = new[] { Add<ParticleSystem>("idle", mine), Add<ParticleSystem>("warning", mine), Add<ParticleSystem>("explosion", mine) };
        m.sfx = new[] { mine.AddComponent<AudioSource>(), mine.AddComponent<AudioSource>(), mine.AddComponent<AudioSource>() };
        m.sfx[1].loop = true;

        var pad = Obj("bounce pad", level, new Vector3(-4, 0, 0));
        pad.AddComponent<BoxCollider2D>().isTrigger = true;
        pad.AddComponent<AudioSource>();
        pad.AddComponent<bump>().power = 40;

        var wind = Obj("wind", level);
        wind.AddComponent<WindZone>().windMain = 2;
        var pulse = wind.AddComponent<windpulse>();
        pulse.periode = 3;
        pulse.TempsDActivation = 1;

        var thunder = Obj("thunder", level);
        var strike = thunder.AddComponent<thundersound>();
        strike.ank = thunder.AddComponent<AudioSource>();
        strike.elecsound = thunder.AddComponent<AudioSource>();
        strike.elecsound.enabled = false;
        strike.telec = 0.5f;
    }
}
