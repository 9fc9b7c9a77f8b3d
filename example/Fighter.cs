using System;
using UnityEngine;

/// <summary>
/// The fighter prefab (movingplayer with its body parts and weapons) and the pools gamechooser takes
/// fighters from.
///
/// API
///   Scenes.Fighter(false)   the human prefab: gamechooser.player. Its root "player" is inactive, so a copy
///                           waits in a pool until spawnplayerN sets playerId/tagbody and SetActive(true).
///   Scenes.Fighter(true)    the AI prefab: gamechooser.AI, a wrapper "AI" (active) whose child 0
///                           "AIcontroller" (inactive, AIcontrollerTrigger.player = child 1, a big trigger
///                           that covers the arena, layer 2 "Ignore Raycast") is switched on at spawn, and
///                           child 1 "player" is the fighter (inactive, movingplayer.AI set).
///   Scenes.FighterPool(name, prefab, count, parent)   a holder with count copies of a prefab, for
///                           gamechooser.reservePlayer / reserveAi (spawnplayers takes GetChild(0)).
///   Scenes.FighterParts     the number of damageable body parts (a fighter dies past deathcountmax).
///
/// The fighter ("player", tag player1 until tagbody is set, layer 0 "Default": the AI ray and the enemies'
/// rays look for its root colliders on layer 0 only)
///   root: Rigidbody2D (mass 10, no engine gravity: movingplayer adds gravityY itself), BoxCollider2D
///         (Boxcollider) and two CircleCollider2D, movingplayer, playstop
///   colliderDDD    trigger collider, direct child of the root: what an AIcontroller trigger detects
///                  (it takes other.transform.parent as the fighter)
///   fix/anim       animobject: Animator (a), stopscaling; facing is its localScale.x (1 right, -1 left)
///     tete         head pivot (testrotate): head parts (cubehead) and "headcollider" (stomped by feet)
///     body         torso parts
///     dep          arm pivot (swordrotate): "sword" (epee, originepee), "hammer", "lance" (spear) with
///                  swordscript, blade child "repee" (layer 24) and its "swordte"; arm parts,
///                  "brascollider" and the fist "poing" (poingscript, layer 24, inactive: the punch clips
///                  switch it on)
///     jambes       leg parts, "foot" (footcollision) and "kick" (kickscript, kickplyer; inactive, the
///                  kick clip switches it on)
///     shield       shieldg: shieldscript (layer 30) with 36 shieldpartscript pieces (layer 29) and
///                  "guard" (layer 30 trigger: what a kick meets)
///     gun          (in dep) "fire" (gunScript, inactive: the "gunsblazing" clip switches it on) launches a
///                  copy of "ball" (movingplayer.bullet; "ball2" when charged): bullet on layer 24, its
///                  "tip" (destroyparentontrigger) ends it on Ground/Wall/Roof
///     flag (flagcc inside), cape, couronne, cheville (rcheville1script)
///   gunthrow       the gun bash (throwgunscript, inactive: a gun fighter's Pary switches it on)
///   Each body part: layer 23, SpriteRenderer (white), BoxCollider2D, kinematic Rigidbody2D (allrigds),
///   bx and ramasse disabled, tagmastering (skins 1-4 in firstSprite); blood template "blood"
///   (bloodspit), particles, sounds, dashkill, deathsound, transparentfxs (awakeRamasse debris), throw
///   point, abstract target. The sword and the shield are held (hammer/spear/gun hide the shield); held
///   weapons have a dynamic body without gravity, so a throw or disarm can push their copy.
///
/// What the fighter needs from the match: an active "mastergame" with gamechooser (gametype, y, y2,
/// dynamicRigidbodies of y2 + 1, thrownepee, choicedlevels, statcounterplayerN with statscounter,
/// counterN with counter), and the pref "health" + gametype (deathcountmax outside campaign).
/// Contacts as the physics reports them: level contacts to the root (OnCollisionStay2D/Exit2D with a
/// "Ground" or "Wall" collider, OnTriggerEnter2D/Stay2D/Exit2D with "Ground", "ground penché" or
/// "grimpe" triggers); a hit is Frame.Contact(blade "repee" collider, "OnTriggerEnter2D", part collider).
/// </summary>
public static partial class Scenes
{
    public const int FighterParts = 24;
    const int FighterShieldPieces = 36;

    /// <summary>The fighter prefab (ai false) or the AI wrapper prefab holding one (ai true).</summary>
    public static GameObject Fighter(bool ai)
    {
        if (!ai) return Frame.Prefab("player", go => BuildFighter(go, false));
        return Frame.Prefab("AI", wrapper =>
        {
            var controller = Obj("AIcontroller", wrapper);
            controller.SetActive(false);
            var trigger = controller.AddComponent<CircleCollider2D>();
            trigger.isTrigger = true;
            trigger.radius = 60;
            controller.layer = 2;   // "Ignore Raycast": the fighters' rays (movingplayer.ray) pass through it
            var fighter = Obj("player", wrapper);
            BuildFighter(fighter, true);
            controller.AddComponent<AIcontrollerTrigger>().player = fighter;
        });
    }

    /// <summary>A pool holder with <paramref name="count"/> copies of <paramref name="prefab"/>.</summary>
    public static Transform FighterPool(string name, GameObject prefab, int count, GameObject parent = null)
    {
        var holder = Obj(name, parent);
        for (int i = 0; i < count; i++)
            ((GameObject)UnityEngine.Object.Instantiate(prefab, prefab.transform.position, Quaternion.identity)).transform.parent = holder.transform;
        return holder.transform;
    }

    static void BuildFighter(GameObject root, bool ai)
    {
        root.SetActive(false);
        root.tag = "player1";
        var body = root.AddComponent<Rigidbody2D>();
        body.mass = 10;
        body.gravityScale = 0;
        body.constraints = RigidbodyConstraints2D.FreezeRotation;
        var mp = root.AddComponent<movingplayer>();
        root.AddComponent<playstop>();
        mp.AI = ai;
        mp.currentplayer = root;
        mp.Boxcollider = root.AddComponent<BoxCollider2D>();
        mp.Boxcollider.size = new Vector2(1, 2);
        mp.circlecollider1 = root.AddComponent<CircleCollider2D>();
        mp.circlecollider1.offset = new Vector2(0, -1);
        mp.circlecollider2 = root.AddComponent<CircleCollider2D>();
        mp.circlecollider2.offset = new Vector2(0, 1);
        mp.jumpdefault = new Vector2(0, 12000);
        mp.gravitydefault = new Vector2(0, -1000);
        mp.gravityY = -1000;
        mp.dashspeed = 20000;
        mp.dashstop = 0.2f;
        mp.dashcooltime = 1;
        mp.attackcooltime = 0.5f;
        mp.timeregen = 5;
        mp.grimpeforce = 5000;
        mp.throwingspeed = 500;
        mp.deathcountmax = 20;

        mp.colliderDDD = Obj("colliderDDD", root);
        mp.colliderDDD.AddComponent<BoxCollider2D>().isTrigger = true;

        // Templates that scripts Instantiate (inactive), sounds, and particles played in place.
        var fx = Obj("fx", root);
        fx.SetActive(false);
        var dirt = Ps("dirt", fx).gameObject;
        var sfx = Obj("sfx", root);
        Func<AudioSource> snd = () => sfx.AddComponent<AudioSource>();
        var particles = Obj("particles", root);
        mp.bloodspit = Ps("blood", particles).gameObject;
        mp.bloodspit.AddComponent<blood>();
        mp.jumpps1 = Ps("jump1", particles).gameObject;
        mp.jumpps2 = Ps("jump2", particles).gameObject;
        mp.jumpps = new[] { mp.jumpps1.GetComponent<ParticleSystem>(), mp.jumpps2.GetComponent<ParticleSystem>() };
        mp.grimpeps = Ps("grimpe", particles).gameObject;
        mp.psdash = Ps("dash", particles).gameObject;
        mp.roll = Ps("roll", particles).gameObject;
        mp.regenarationps = Ps("regeneration", particles);
        mp.armourps = Ps("armour", particles);
        mp.psreadyattack = Ps("readyattack", particles);
        mp.psreadyattackgun = Ps("readyattackgun", particles);
        mp.getgun = Ps("getgun", particles);
        mp.gunthrowps = Ps("gunthrow", particles);
        mp.jumpfx = snd(); mp.soundattack = snd(); mp.soundattackheavy = snd(); mp.soundattackholding = snd();
        mp.dashfx = snd(); mp.grimpefx = snd(); mp.djumpsfx = snd(); mp.throwsfx = snd();
        mp.shootgunsfx = snd(); mp.heavyshootsfx = snd(); mp.ramsound = snd();
        mp.deathsound = Obj("deathsound", root).AddComponent<AudioSource>();
        mp.deathsound.gameObject.SetActive(false);
        mp.dashkill = Obj("dashkill", root);
        mp.dashkill.SetActive(false);
        Ps("ps", mp.dashkill);
        Obj("dashk", mp.dashkill).SetActive(false);
        mp.destroytfx = Obj("destroytfx", root);
        mp.abstractTarget = Obj("abstracttarget", root).transform;
        // The gun's bash (a gun fighter's Pary): throwgunscript, on for half a second.
        mp.gunthrow = Obj("gunthrow", root);
        mp.gunthrow.SetActive(false);
        mp.gunthrow.AddComponent<tagmastering>().mp = mp;
        mp.gunthrow.AddComponent<BoxCollider2D>().isTrigger = true;
        var bash = mp.gunthrow.AddComponent<throwgunscript>();
        bash.swordFxflesh = snd(); bash.swordFxcol = snd();
        bash.explosion2 = Ps("bashhit", fx).gameObject;
        bash.shards = Ps("bashshards", fx).gameObject;
        bash.pps = Ps("bashps", mp.gunthrow);
        mp.ombrecollider = Obj("ombrecollider", Obj("shadows", root));
        var debris = Obj("debris", root);
        debris.SetActive(false);
        debris.AddComponent<Rigidbody2D>();
        debris.AddComponent<BoxCollider2D>();
        debris.AddComponent<CircleCollider2D>().enabled = false;
        debris.AddComponent<ramasse>();
        debris.AddComponent<awakeRamasse>();
        mp.transparentfxs = new[] { debris };

        var fix = Obj("fix", root);
        mp.fix = fix;
        var anim = Obj("anim", fix);
        mp.animobject = anim;
        mp.a = anim.AddComponent<Animator>();
        // The AI ray (movingplayer.ray) starts here, in front of the body (turns with the facing), at a
        // height where the first layer-0 collider of a fighter ahead is its root collider.
        mp.transformthrow = Obj("throwpoint", anim, new Vector3(0.8f, -0.7f, 0)).transform;
        anim.AddComponent<stopscaling>().soundshield = snd();

        var skins = new Sprite[4];
        for (int i = 0; i < skins.Length; i++) skins[i] = new Sprite { name = "skin" + (i + 1) };
        var parts = new Rigidbody2D[FighterParts];
        int n = 0;
        Func<GameObject, GameObject> part = group =>
        {
            var p = Obj("part" + n, group);
            p.layer = 23;
            p.AddComponent<SpriteRenderer>();
            var rb = p.AddComponent<Rigidbody2D>();
            rb.isKinematic = true;
            p.AddComponent<BoxCollider2D>();
            var pickup = p.AddComponent<CircleCollider2D>();
            pickup.isTrigger = true;
            pickup.enabled = false;
            p.AddComponent<bx>().enabled = false;
            var tm = p.AddComponent<tagmastering>();
            tm.mp = mp;
            tm.firstSprite = skins;
            p.AddComponent<ramasse>().enabled = false;
            parts[n++] = rb;
            return p;
        };
        Func<GameObject, GameObject> tagged = go => { go.AddComponent<tagmastering>().mp = mp; return go; };

        var tete = Obj("tete", anim, new Vector3(0, 1, 0));
        mp.tete = tete;
        var look = tete.AddComponent<testrotate>();
        look.myTransform = tete.transform;
        look.playerobject = anim;
        look.rspeed = 10;
        mp.cubehead = new GameObject[4];
        for (int i = 0; i < 4; i++) mp.cubehead[i] = part(tete);
        var head = Obj("headcollider", tete);
        head.tag = "headcollider";
        head.AddComponent<BoxCollider2D>().isTrigger = true;

        var torso = Obj("body", anim);
        for (int i = 0; i < 8; i++) part(torso);

        var dep = Obj("dep", anim, new Vector3(0.3f, 0.3f, 0));
        dep.transform.localScale = new Vector3(0.6f, 0.6f, 1);
        mp.dep = dep;
        var aim = dep.AddComponent<swordrotate>();
        aim.myTransform = dep.transform;
        aim.playerobject = anim;
        aim.rspeed = 10;
        for (int i = 0; i < 6; i++) part(dep);
        var arm = Obj("brascollider", dep);
        arm.tag = "brascollider";
        arm.AddComponent<BoxCollider2D>().isTrigger = true;
        // The fist and kick hitboxes are switched on by the punch and kick clips (their OnEnable re-arms them).
        var fist = tagged(Obj("poing", dep, new Vector3(0.5f, 0, 0)));
        fist.layer = 24;                             // as the blades: what the enemies' hit zones take
        fist.SetActive(false);
        fist.AddComponent<CircleCollider2D>().isTrigger = true;
        var punch = fist.AddComponent<poingscript>();
        punch.speed = 500;
        punch.psdirt0 = dirt;
        punch.psdirt1 = dirt;
        punch.poingsfx = snd();
        mp.epee = mp.originepee = FighterWeapon("sword", dep, 0, mp);
        mp.hammer = FighterWeapon("hammer", dep, 1, mp);
        mp.spear = FighterWeapon("lance", dep, 4, mp);

        var legs = Obj("jambes", anim, new Vector3(0, -1, 0));
        for (int i = 0; i < 6; i++) part(legs);
        var foot = Obj("foot", legs, new Vector3(0, -0.5f, 0));
        foot.AddComponent<BoxCollider2D>().isTrigger = true;
        foot.AddComponent<footcollision>();
        var kick = tagged(Obj("kick", legs, new Vector3(0.5f, 0, 0)));
        kick.SetActive(false);
        kick.AddComponent<BoxCollider2D>().isTrigger = true;
        var ks = kick.AddComponent<kickscript>();
        ks.ps = Ps("kickps", kick);
        ks.sfx1 = snd();
        ks.sfx2 = snd();
        var kp = kick.AddComponent<kickplyer>();
        kp.ps = ks.ps;
        kp.sfx = ks.sfx1;
        mp.allrigds = parts;
        mp.allramasse = Array.ConvertAll(parts, p => p.GetComponent<ramasse>());

        var shield = tagged(Obj("shield", anim, new Vector3(0.4f, 0, 0)));
        shield.layer = 30;
        mp.shieldg = shield;
        shield.AddComponent<Rigidbody2D>().isKinematic = true;
        shield.AddComponent<BoxCollider2D>().enabled = false;
        shield.AddComponent<CircleCollider2D>().enabled = false;
        shield.AddComponent<shieldramasse>().enabled = false;
        shield.AddComponent<Animation>();
        var guard = Obj("guard", shield);           // the held shield's own trigger (layer 30) a kick meets
        guard.layer = 30;
        guard.AddComponent<BoxCollider2D>().isTrigger = true;
        var shieldfx = Ps("shieldfx", fx).gameObject;
        shield.AddComponent<shieldscript>().pscube = shieldfx;
        for (int i = 0; i < FighterShieldPieces; i++)
        {
            var piece = tagged(Obj("piece" + i, shield));
            piece.layer = 29;
            piece.AddComponent<BoxCollider2D>().isTrigger = true;
            piece.AddComponent<shieldpartscript>().ps = shieldfx;
        }

        mp.gunGo = Obj("gun", dep);
        mp.gunGo.SetActive(false);
        mp.gunGo.AddComponent<Rigidbody2D>().gravityScale = 0;
        mp.gunGo.AddComponent<BoxCollider2D>().enabled = false;
        FighterPickup(mp.gunGo.AddComponent<swordramasse>());
        // The "gunsblazing" clip switches on "fire": gunScript launches a copy of ball (ball2 when charged) at newpos.
        var fire = Obj("fire", mp.gunGo);
        fire.SetActive(false);
        var gs = fire.AddComponent<gunScript>();
        gs.ps = Ps("muzzle", fire);
        gs.newpos = Obj("newpos", mp.gunGo, new Vector3(1, 0, 0)).transform;
        gs.ball = mp.bullet = FighterBullet("ball", mp.gunGo);
        gs.ball2 = FighterBullet("ball2", mp.gunGo);

        mp.flag = Obj("flag", anim);
        mp.flag.SetActive(false);
        mp.flagcc = Obj("flagcc", mp.flag);
        mp.flagcc.AddComponent<Rigidbody2D>().isKinematic = true;
        mp.flagcc.AddComponent<BoxCollider2D>().enabled = false;
        mp.flagcc.AddComponent<EdgeCollider2D>().enabled = false;
        mp.flagcc.AddComponent<FlagCtrl>().enabled = false;
        mp.cape = Obj("cape", anim);
        mp.cape.SetActive(false);
        mp.couronne = Obj("couronne", tete);
        mp.couronne.SetActive(false);
        mp.spearbig = Obj("spearbig", mp.spear);
        mp.spearbig.SetActive(false);
        var band = Obj("cheville", legs);
        band.AddComponent<SpriteRenderer>();
        band.AddComponent<rcheville1script>().ps = mp.psdash;
    }

    /// <summary>A held weapon: swordscript on the root, the hitting blade "repee" (layer 24) below it.</summary>
    static GameObject FighterWeapon(string name, GameObject dep, int kind, movingplayer mp)
    {
        var w = Obj(name, dep, new Vector3(0.8f, 0, 0));
        w.layer = 24;
        if (kind != 0) w.SetActive(false);
        w.AddComponent<tagmastering>().mp = mp;
        // Held weapons keep a dynamic body without gravity: a throw or a disarm pushes a copy of it.
        w.AddComponent<Rigidbody2D>().gravityScale = 0;
        w.AddComponent<BoxCollider2D>().enabled = false;
        FighterPickup(w.AddComponent<swordramasse>()).weapon = kind;
        var fx = Obj("fx", w);
        fx.SetActive(false);
        var s = w.AddComponent<swordscript>();
        s.explosion = Ps("explosion", fx).gameObject;
        s.shards = Ps("shards", fx).gameObject;
        s.psepex = s.twoswordsps = s.stuntps = s.shock = Ps("spark", fx).gameObject;
        s.swordFxcol = w.AddComponent<AudioSource>();
        s.swordFxflesh = w.AddComponent<AudioSource>();
        s.ssped = 300;
        s.speed = 100;
        s.repee = Obj("repee", w);
        s.repee.layer = 24;
        s.repee.AddComponent<tagmastering>().mp = mp;
        s.repee.AddComponent<BoxCollider2D>().isTrigger = true;
        s.repee.AddComponent<CircleCollider2D>().isTrigger = true;
        s.swordte = Obj("swordte", s.repee);
        s.swordte.SetActive(false);
        s.swordte.AddComponent<BoxCollider2D>().isTrigger = true;
        var test = s.swordte.AddComponent<swordtestingcolliders>();
        test.sound = w.AddComponent<AudioSource>();
        test.ps = Ps("clash", fx);
        if (kind == 1)
        {
            s.trigger = Obj("trigger", w);
            s.trigger.SetActive(false);
            s.trigger.AddComponent<BoxCollider2D>().isTrigger = true;
        }
        if (kind == 4)
        {
            s.fullcollider = Obj("fullcollider", w);
            s.fullcollider.layer = 24;
            s.fullcollider.SetActive(false);
            s.fullcollider.AddComponent<BoxCollider2D>().isTrigger = true;
            s.fullcollider.AddComponent<CircleCollider2D>().isTrigger = true;
        }
        return w;
    }

    /// <summary>A bullet template (layer 24, inactive) whose "tip" ends it on Ground, Wall or Roof.</summary>
    static GameObject FighterBullet(string name, GameObject gun)
    {
        var b = Obj(name, gun);
        b.SetActive(false);
        b.layer = 24;
        b.AddComponent<Rigidbody2D>().gravityScale = 0;
        b.AddComponent<CircleCollider2D>().isTrigger = true;
        var s = b.AddComponent<bullet>();
        s.swordFxflesh = b.AddComponent<AudioSource>();
        s.swordFxcol = b.AddComponent<AudioSource>();
        s.bulletephemere = true;
        s.bulletspeed = 300;                     // serialized speed a shield sends it back at (gunScript fires at 300)
        var fx = Obj("fx", b);
        fx.SetActive(false);
        s.explosion2 = Ps("hit", fx).gameObject;
        s.shards = Ps("shards", fx).gameObject;
        var tip = Obj("tip", b);
        tip.AddComponent<BoxCollider2D>().isTrigger = true;
        tip.AddComponent<destroyparentontrigger>().ps = Ps("spark", fx).gameObject;
        return b;
    }

    /// <summary>A held weapon's pickup part, off until it is dropped (its collider lists serialized empty).</summary>
    static swordramasse FighterPickup(swordramasse r)
    {
        r.enabled = false;
        r.colliderstodisable = new BoxCollider2D[0];
        r.colliderstodisable2 = new CircleCollider2D[0];
        return r;
    }
}
