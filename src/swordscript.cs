/// <summary>
/// Runs a melee weapon that a player holds or throws. Its trigger callbacks handle hits on foreign
/// weapons, bullets and body parts, and a weapon touching a player with its own tag can be
/// reclaimed. Its collision callback handles clashes and parries between attacking weapons. Start
/// caches the weapon index, the scene's gamechooser and the owning movingplayer; the hit code then
/// reads these for game mode, stat counters and damage flags. Body-part state lives in
/// SpriteRenderer colors, coroutines clear the timed flags, and once swordte reports a level hit,
/// Update turns the weapon into a loose physics object and removes this component.
/// </summary>
[System.Serializable]
public class swordscript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set true on entering any trigger with a different tag and cleared on leaving one; a single
    /// flag covers every overlapping trigger.
    /// </summary>
    public bool collideplayer;
    
    /// <summary>
    /// Holds the last foreign-tagged trigger object this weapon entered.
    /// </summary>
    public UnityEngine.GameObject dest;
    
    /// <summary>
    /// Effect prefab spawned where a body part is hit, unless the part is blue (0.26, 0.5, 1, 1);
    /// blue parts get shards instead.
    /// </summary>
    public UnityEngine.GameObject explosion;

    public UnityEngine.Vector2 othercollisionpoint;
    public UnityEngine.Vector2 swordcollisionpoint;

    
    public UnityEngine.GameObject shards;
    
    /// <summary>
    /// True while the weapon is thrown. Update then keeps its body awake and skips stun handling,
    /// body hits spawn a second effect, and parrying weapons check this flag before deflecting it.
    /// </summary>
    public bool throwing;
    
    /// <summary>
    /// Child whose swordtestingcolliders.collidingwithlevel starts the grounding step in Update; if
    /// it is null, Update destroys this component.
    /// </summary>
    public UnityEngine.GameObject swordte;
    
    /// <summary>
    /// Holds the effect object most recently instantiated by a hit, so later steps of the same hit
    /// can detach and play it.
    /// </summary>
    private UnityEngine.GameObject pp;
    
    /// <summary>
    /// Child holding the blade's Box and Circle colliders and optional Animator. The scale upgrade
    /// and the grounding code act on it.
    /// </summary>
    public UnityEngine.GameObject repee;
    
    /// <summary>
    /// Enables parrying; the layer-24 trigger branch and the parry collision branch only run while
    /// this is set.
    /// </summary>
    public bool parad;
    
    /// <summary>
    /// Effect prefab spawned at the contact point when this weapon parries an attacking weapon.
    /// </summary>
    public UnityEngine.GameObject psepex;
    
    /// <summary>
    /// Force multiplier for knocking away weapons. It scales a raw position offset, not a unit
    /// vector, so a target 2 units away gets twice the push of one 1 unit away.
    /// </summary>
    public float ssped;
    
    /// <summary>
    /// Particle object played on each parry; resetshock stops it one second after a thrown-weapon
    /// deflection.
    /// </summary>
    public UnityEngine.GameObject shock;
    
    /// <summary>
    /// Stun request read by Update; a sword sets it on itself and a hammer or lance on the other
    /// weapon.
    /// </summary>
    public bool stunt;
    
    public UnityEngine.GameObject stuntps;
    
    /// <summary>
    /// Effect prefab spawned where two attacking weapons meet.
    /// </summary>
    public UnityEngine.GameObject twoswordsps;
    
    /// <summary>
    /// Multiplier for the recoil pushed onto this weapon's player when both weapons are attacking.
    /// Like ssped, it scales a raw offset.
    /// </summary>
    public float speed;
    
    public UnityEngine.AudioSource swordFxcol;
    public UnityEngine.AudioSource swordFxflesh;
    
    /// <summary>
    /// Audio cooldown: true for one second after the flesh sound plays, blocking repeats.
    /// </summary>
    public bool coolaudio;
    
    /// <summary>
    /// Knockback magnitude for body hits. The constructor value of 10 is overwritten with 800, or
    /// 1000 for a hammer, before every use.
    /// </summary>
    public float boom;

    public swordscript() {
        this.boom = 10;
    }
    
    /// <summary>
    /// Material applied to body parts when they change color; Start replaces any assigned value
    /// with Resources.Load("sprites").
    /// </summary>
    public UnityEngine.Material sprite;
    
    public UnityEngine.GameObject trigger;
    
    /// <summary>
    /// Optional child that the grounding code moves to layer 0 with non-trigger colliders, giving
    /// the loose weapon a solid body.
    /// </summary>
    public UnityEngine.GameObject fullcollider;
    
    /// <summary>
    /// When true, a player sharing this weapon's tag can reclaim it by touching it (see the else
    /// branch of OnTriggerEnter2D).
    /// </summary>
    public bool revient;
    
    /// <summary>
    /// Owning player object from Start. It stays null for a weapon without a movingplayer ancestor
    /// and is handed to reflected bullets.
    /// </summary>
    [UnityEngine.HideInInspector()]
    public UnityEngine.GameObject playerparent;
    
    /// <summary>
    /// Owner's movingplayer, or null when none is found; the stun reset, damage and clash code
    /// check it before use.
    /// </summary>
    [UnityEngine.HideInInspector()]
    public movingplayer parentmovingplayer;
    
    /// <summary>
    /// Weapon index copied from swordramasse in Start; on reclaim, 0, 1 and 4 pick the player's
    /// epee, hammer and spear.
    /// </summary>
    private int weapon;
    
    /// <summary>
    /// Optional effect object: the campaign upgrade enables it, and it is disabled whenever the
    /// weapon is disabled or has no parent.
    /// </summary>
    public UnityEngine.GameObject ignition;
    
    private gamechooser mastergame;
    
    public UnityEngine.Transform lastcol;
    
    /// <summary>
    /// Caches references that the hit handlers need. It requires a swordramasse on this object and
    /// a scene object named "mastergame" with a gamechooser.
    /// </summary>
    public virtual void Start()
    {
        this.sprite = UnityEngine.Resources.Load("sprites") as UnityEngine.Material;
        this.weapon = ((swordramasse)this.GetComponent(typeof(swordramasse))).weapon;
        this.mastergame = ((gamechooser)UnityEngine.GameObject.Find("mastergame").GetComponent(typeof(gamechooser)));
        // GetComponentInParent also checks this object itself. The first lookup only tests whether
        // an owner exists, and both owner fields then come from that same component.
        if (((movingplayer)this.GetComponentInParent(typeof(movingplayer))))
        {
            this.playerparent = ((movingplayer)this.GetComponentInParent(typeof(movingplayer))).gameObject;
            this.parentmovingplayer = ((movingplayer)this.playerparent.GetComponent(typeof(movingplayer)));
        }
    }
    
    /// <summary>
    /// Applies campaign upgrades stored as PlayerPrefs ints equal to 1: repee is scaled to 1.2 in x
    /// and y with z kept at 1, and ignition is enabled if assigned. Other game types get no change.
    /// </summary>
    public virtual void ApplyP()
    {
        if ((this.mastergame.gametype == "campaign"))
        {
            if ((UnityEngine.PlayerPrefs.GetInt("scalesword") == 1))
            {
                this.repee.transform.localScale = new UnityEngine.Vector3(1.2F, 1.2F, 1F);
            }
            if (((UnityEngine.PlayerPrefs.GetInt("ignite") == 1) && this.ignition))
            {
                this.ignition.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Tags separate owners. A foreign tag runs the hit handling below, and a matching tag runs the
    /// reclaim path in the else branch.
    /// </summary>
    public new virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
    {
        if ((other.gameObject.tag != this.gameObject.tag))
        {
            this.dest = other.gameObject;
            this.collideplayer = true;
            // May be null when the trigger has no movingplayer ancestor, for example a loose
            // weapon or a bullet.
            movingplayer tplayer = ((movingplayer)other.GetComponentInParent(typeof(movingplayer)));
            // Layer 24 colliders are handled as weapons or bullets, and only while this weapon is
            // parrying.
            if ((other.gameObject.layer == 24))
            {
                swordscript scriptp = ((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript)));
                if (this.parad)
                {
                    // Deflects a thrown weapon. Its velocity is zeroed and it is pushed along the
                    // offset from this weapon to it, times ssped.
                    if ((scriptp && scriptp.throwing))
                    {
                        this.swordFxcol.Play();
                        ((UnityEngine.ParticleSystem)this.shock.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                        this.StartCoroutine_Auto(this.resetshock());
                        UnityEngine.Vector3 dir = new UnityEngine.Vector3((other.transform.position.x - this.transform.position.x), (other.transform.position.y - this.transform.position.y), 0F);
                        ((UnityEngine.Rigidbody2D)scriptp.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity = new UnityEngine.Vector3(0F, 0F, 0F);
                        ((UnityEngine.Rigidbody2D)scriptp.GetComponent(typeof(UnityEngine.Rigidbody2D))).AddForce((dir * this.ssped));
                        // A hammer zeroes the velocity again and flags the thrown weapon as
                        // hitting the level, so that weapon's own Update grounds it.
                        if ((this.gameObject.name == "hammer"))
                        {
                            ((UnityEngine.Rigidbody2D)scriptp.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity = new UnityEngine.Vector3(0F, 0F, 0F);
                            ((swordtestingcolliders)scriptp.gameObject.GetComponentInChildren(typeof(swordtestingcolliders))).collidingwithlevel = true;
                        }
                    }
                    // Bullets other than the one named "dashk" are reflected or destroyed, and
                    // both outcomes play the clash sound and shock effect.
                    if ((((bullet)other.GetComponent(typeof(bullet))) && (other.gameObject.name != "dashk")))
                    {
                        if ((this.mastergame.gametype == "campaign"))
                        {
                            if ((UnityEngine.PlayerPrefs.GetInt("bulletsword") == 1))
                            {
                                // With the bulletsword upgrade, the bullet is sent back toward its
                                // initpos at its own bulletspeed.
                                UnityEngine.Vector3 dirbullet = (((bullet)other.GetComponent(typeof(bullet))).initpos - other.transform.position).normalized;
                                ((UnityEngine.Rigidbody2D)other.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity = new UnityEngine.Vector3(0F, 0F, 0F);
                                ((UnityEngine.Rigidbody2D)other.GetComponent(typeof(UnityEngine.Rigidbody2D))).AddForce((dirbullet * ((bullet)other.GetComponent(typeof(bullet))).bulletspeed));
                                // Retagging the bullet and setting its playerparent make it count
                                // as this owner's from now on.
                                other.gameObject.tag = this.gameObject.tag;
                                ((bullet)other.GetComponentInParent(typeof(bullet))).playerparent = this.playerparent;
                                // Turns the sprite so its up axis faces the new direction. For
                                // direction (0, 1), Atan2 gives 90 degrees, so the rotation is 0.
                                float angle = (UnityEngine.Mathf.Atan2(dirbullet.y, dirbullet.x) * UnityEngine.Mathf.Rad2Deg);
                                other.transform.rotation = UnityEngine.Quaternion.AngleAxis((angle - 90F), UnityEngine.Vector3.forward);
                            }
                            else
                            {
                                // Without the upgrade in campaign, or in any other game type, the
                                // parried bullet is removed.
                                UnityEngine.Object.Destroy(other.gameObject);
                            }
                        }
                        else
                        {
                            UnityEngine.Object.Destroy(other.gameObject);
                        }
                        this.swordFxcol.Play();
                        ((UnityEngine.ParticleSystem)this.shock.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                    }
                }
            }
            // Layer 23 objects with a SpriteRenderer are body parts; the hit effect, knockback,
            // stats and color change all happen here.
            if (((other.gameObject.layer == 23) && ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer)))))
            {
                UnityEngine.Vector3 posp = other.transform.position;
                if ((((UnityEngine.SpriteRenderer)other.gameObject.GetComponent(typeof(UnityEngine.SpriteRenderer))).color != new UnityEngine.Color(0.26F, 0.5F, 1F, 1F)))
                {
                    this.pp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.explosion, posp, UnityEngine.Quaternion.identity));
                }
                else
                {
                    this.pp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.shards, posp, UnityEngine.Quaternion.identity));
                }
                // The effect is detached from its parent before playing.
                this.pp.transform.parent = null;
                this.pp.SetActive(true);
                ((UnityEngine.ParticleSystem)this.pp.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                // Knockback acts along the unit vector from the weapon to the player. A player 3
                // units to the right is pushed by (1, 0) × 800, or × 1000 for a hammer.
                this.boom = 800F;
                if ((this.gameObject.name == "hammer"))
                {
                    this.boom = 1000F;
                }
                if ((tplayer && ((UnityEngine.Rigidbody2D)tplayer.gameObject.GetComponent(typeof(UnityEngine.Rigidbody2D)))))
                {
                    tplayer.vibre(0.3F);
                    ((UnityEngine.Rigidbody2D)tplayer.gameObject.GetComponent(typeof(UnityEngine.Rigidbody2D))).AddForce((((tplayer.gameObject.transform.position - this.transform.position).normalized * this.boom)));
                }
                // Adds one damagedealt to the stat counter matching the owner tag player1 to
                // player4; other tags record nothing.
                if ((this.gameObject.tag == "player1"))
                {
                    ((statscounter)this.mastergame.statcounterplayer1.GetComponent(typeof(statscounter))).damagedealt = (((statscounter)this.mastergame.statcounterplayer1.GetComponent(typeof(statscounter))).damagedealt + 1);
                }
                if ((this.gameObject.tag == "player2"))
                {
                    ((statscounter)this.mastergame.statcounterplayer2.GetComponent(typeof(statscounter))).damagedealt = (((statscounter)this.mastergame.statcounterplayer2.GetComponent(typeof(statscounter))).damagedealt + 1);
                }
                if ((this.gameObject.tag == "player3"))
                {
                    ((statscounter)this.mastergame.statcounterplayer3.GetComponent(typeof(statscounter))).damagedealt = (((statscounter)this.mastergame.statcounterplayer3.GetComponent(typeof(statscounter))).damagedealt + 1);
                }
                if ((this.gameObject.tag == "player4"))
                {
                    ((statscounter)this.mastergame.statcounterplayer4.GetComponent(typeof(statscounter))).damagedealt = (((statscounter)this.mastergame.statcounterplayer4.GetComponent(typeof(statscounter))).damagedealt + 1);
                }
                if (tplayer)
                {
                    tplayer.lasttouchedobject = this.gameObject.tag;
                }
                // A thrown weapon spawns a second effect at the part, and pp then refers to that
                // one.
                if (this.throwing)
                {
                    if (other)
                    {
                        if ((((UnityEngine.SpriteRenderer)other.gameObject.GetComponent(typeof(UnityEngine.SpriteRenderer))).color != new UnityEngine.Color(0.26F, 0.5F, 1F, 1F)))
                        {
                            this.pp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.explosion, other.transform.position, UnityEngine.Quaternion.identity));
                        }
                        else
                        {
                            this.pp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.shards, other.transform.position, UnityEngine.Quaternion.identity));
                        }
                    }
                    if (this.pp)
                    {
                        this.pp.transform.parent = null;
                        this.pp.SetActive(true);
                        ((UnityEngine.ParticleSystem)this.pp.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                    }
                }
                // The flesh sound plays only while the clash sound is silent and the cooldown is
                // clear; resetaudio clears coolaudio after one second.
                if ((this.swordFxflesh && (!this.swordFxcol.isPlaying && !this.coolaudio)))
                {
                    this.swordFxflesh.Play();
                    this.coolaudio = true;
                    this.StartCoroutine_Auto(this.resetaudio());
                }
                // Each hit moves a part one step: blue becomes white, while white and grey become
                // red and raise deathcount. The checks run white, blue, grey, so a part changed by
                // one check fails the later ones.
                if ((((UnityEngine.SpriteRenderer)other.gameObject.GetComponent(typeof(UnityEngine.SpriteRenderer))).color == new UnityEngine.Color(1F, 1F, 1F, 1F)))
                {
                    // Only a held swing marks the owner as damaging, and only when candamage
                    // allows it; rstdamaging clears the flag after one second.
                    if ((!this.throwing && this.parentmovingplayer))
                    {
                        if (this.parentmovingplayer.candamage)
                        {
                            this.parentmovingplayer.damaging = true;
                            this.StartCoroutine_Auto(this.rstdamaging());
                        }
                    }
                    // The blood effect is created from tplayer.bloodspit once per part, stored in
                    // its bx.ps, parented to the part, and reused on later hits.
                    UnityEngine.GameObject bp = tplayer.bloodspit;
                    UnityEngine.GameObject ps = null;
                    if ((((bx)other.GetComponent(typeof(bx))).ps == null))
                    {
                        ps = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(bp, other.gameObject.transform.position, UnityEngine.Quaternion.identity));
                        ((bx)other.GetComponent(typeof(bx))).ps = ps;
                        ps.transform.parent = other.gameObject.transform;
                    }
                    else
                    {
                        ps = ((bx)other.GetComponent(typeof(bx))).ps;
                    }
                    ((UnityEngine.ParticleSystem)ps.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                    // Counts the hit, turns the part red (0.9, 0, 0, 1), applies the sprite
                    // material and enables the part's bx component.
                    tplayer.deathcount = (tplayer.deathcount + 1);
                    ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer))).color = new UnityEngine.Color(0.9F, 0F, 0F, 1F);
                    ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer))).material = this.sprite;
                    ((bx)other.GetComponent(typeof(bx))).enabled = true;
                }
                // A blue part becomes white; because the white check already ran, it does not turn
                // red on this same hit.
                if ((((UnityEngine.SpriteRenderer)other.gameObject.GetComponent(typeof(UnityEngine.SpriteRenderer))).color == new UnityEngine.Color(0.26F, 0.5F, 1F, 1F)))
                {
                    ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer))).color = new UnityEngine.Color(1F, 1F, 1F, 1F);
                    ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer))).material = this.sprite;
                }
                // Grey parts (0.8, 0.8, 0.8, 1) go red and count a hit, replaying the blood effect
                // already stored in bx.ps.
                if ((((UnityEngine.SpriteRenderer)other.gameObject.GetComponent(typeof(UnityEngine.SpriteRenderer))).color == new UnityEngine.Color(0.8F, 0.8F, 0.8F, 1F)))
                {
                    tplayer.deathcount = (tplayer.deathcount + 1);
                    ((UnityEngine.ParticleSystem)((bx)other.GetComponent(typeof(bx))).ps.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                    ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer))).color = new UnityEngine.Color(0.9F, 0F, 0F, 1F);
                    ((UnityEngine.SpriteRenderer)other.GetComponent(typeof(UnityEngine.SpriteRenderer))).material = this.sprite;
                }
            }
        }
        else
        {
            // Reclaim path: a player with this tag picks the loose weapon back up.
            if (this.revient)
            {
                movingplayer mpmain = ((movingplayer)other.GetComponentInParent(typeof(movingplayer)));
                // Only a player with no active epee and no gun can reclaim.
                if ((mpmain && (!mpmain.epeeexist && !mpmain.gun)))
                {
                    // Reactivates the player's own weapon object for this index. For any index
                    // other than 0, 1 or 4 nothing is reactivated, but the loose object is still
                    // destroyed.
                    if ((this.weapon == 0))
                    {
                        ((swordscript)mpmain.epee.GetComponent(typeof(swordscript))).gameObject.SetActive(true);
                    }
                    if ((this.weapon == 1))
                    {
                        ((swordscript)mpmain.hammer.GetComponent(typeof(swordscript))).gameObject.SetActive(true);
                    }
                    if ((this.weapon == 4))
                    {
                        ((swordscript)mpmain.spear.GetComponent(typeof(swordscript))).gameObject.SetActive(true);
                    }
                    // An AI player's target is cleared.
                    if (mpmain.AI)
                    {
                        mpmain.target = null;
                    }
                    // Removes the loose weapon object, since the player's own weapon has been
                    // reactivated.
                    UnityEngine.Object.Destroy(this.gameObject);
                }
            }
        }
    }
    
    /// <summary>
    /// Clears collideplayer when any foreign-tagged trigger is left, even if another is still
    /// overlapping.
    /// </summary>
    public new virtual void OnTriggerExit2D(UnityEngine.Collider2D other)
    {
        if ((other.gameObject.tag != this.gameObject.tag))
        {
            this.collideplayer = false;
        }
    }
    
    /// <summary>
    /// Handles weapon-versus-weapon contacts. The enabled check is needed because Unity still
    /// delivers collision messages to disabled behaviours.
    /// </summary>
    public virtual void OnCollisionEnter2D(UnityEngine.Collision2D other)
    {
        if (this.enabled)
        {
            if ((other.gameObject.tag != this.gameObject.tag))
            {
                // Effects spawn at the first contact point.
                UnityEngine.ContactPoint2D contact = other.contacts[0];
                UnityEngine.Vector2 pos = contact.point;
                movingplayer mp = ((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer)));
                if ((other.gameObject.layer == 24))
                {
                    swordscript otherWeapon = ((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript)));
                    // When both players are attacking, a clash effect plays. This weapon's player
                    // is pushed along the offset from the other player to it, times speed.
                    if ((mp && mp.attackstate))
                    {
                        if (this.parentmovingplayer && this.parentmovingplayer.attackstate)
                        {
                            this.swordFxcol.Play();
                            UnityEngine.GameObject doubleS = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.twoswordsps, pos, UnityEngine.Quaternion.identity));
                            doubleS.SetActive(true);
                            doubleS.transform.parent = null;
                            ((UnityEngine.ParticleSystem)doubleS.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                            ((UnityEngine.Rigidbody2D)((movingplayer)this.parentmovingplayer.gameObject.GetComponent(typeof(movingplayer))).gameObject.GetComponent(typeof(UnityEngine.Rigidbody2D))).AddForce((((this.parentmovingplayer.transform.position - mp.transform.position) * this.speed)));
                        }
                    }
                    // A parry: this weapon blocks the weapon of a player who is attacking.
                    if ((this.parad && mp && mp.attackstate))
                    {
                        this.swordFxcol.Play();
                        this.pp = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.psepex, pos, UnityEngine.Quaternion.identity));
                        // Only a sword disarms. The attacker's animobject gets the "throwing"
                        // trigger, the attacker's epee is hidden, and a loose copy of it is
                        // spawned in its place.
                        if ((this.gameObject.name == "sword"))
                        {
                            ((UnityEngine.Animator)mp.animobject.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("throwing");
                            mp.epee.SetActive(false);
                            // The copy's blade colliders are turned off, it is detached from its
                            // parent, and it is flattened to z scale 0.2.
                            UnityEngine.GameObject looseCopy = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(mp.epee, mp.epee.transform.position, UnityEngine.Quaternion.identity));
                            ((UnityEngine.BoxCollider2D)((swordscript)looseCopy.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(UnityEngine.BoxCollider2D))).enabled = false;
                            ((UnityEngine.CircleCollider2D)((swordscript)looseCopy.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(UnityEngine.CircleCollider2D))).enabled = false;
                            looseCopy.transform.parent = null;
                            looseCopy.transform.localScale = new UnityEngine.Vector3(1F, 1F, 0.2F);
                            if (((UnityEngine.Animator)((swordscript)looseCopy.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(UnityEngine.Animator))))
                            {
                                ((UnityEngine.Animator)((swordscript)looseCopy.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(UnityEngine.Animator))).enabled = true;
                            }
                            // As in grounding, a copy with a fullcollider gets a solid non-trigger
                            // body on layer 0.
                            if (((swordscript)looseCopy.gameObject.GetComponent(typeof(swordscript))).fullcollider != null)
                            {
                                ((swordscript)looseCopy.gameObject.GetComponent(typeof(swordscript))).fullcollider.layer = 0;
                                ((swordscript)looseCopy.gameObject.GetComponent(typeof(swordscript))).fullcollider.SetActive(true);
                                ((UnityEngine.BoxCollider2D)((swordscript)looseCopy.gameObject.GetComponent(typeof(swordscript))).fullcollider.GetComponent(typeof(UnityEngine.BoxCollider2D))).isTrigger = false;
                                ((UnityEngine.CircleCollider2D)((swordscript)looseCopy.gameObject.GetComponent(typeof(swordscript))).fullcollider.GetComponent(typeof(UnityEngine.CircleCollider2D))).isTrigger = false;
                                ((UnityEngine.BoxCollider2D)looseCopy.gameObject.GetComponent(typeof(UnityEngine.BoxCollider2D))).enabled = true;
                            }
                            ((swordtestingcolliders)((swordscript)looseCopy.GetComponent(typeof(swordscript))).swordte.GetComponent(typeof(swordtestingcolliders))).gameObject.SetActive(true);
                            // The copy falls with gravity 1 and mass 0.2, pushed along the offset
                            // from this weapon to it, times ssped.
                            looseCopy.gameObject.SetActive(true);
                            ((UnityEngine.Rigidbody2D)looseCopy.GetComponent(typeof(UnityEngine.Rigidbody2D))).gravityScale = 1F;
                            ((UnityEngine.Rigidbody2D)looseCopy.GetComponent(typeof(UnityEngine.Rigidbody2D))).mass = 0.2F;
                            UnityEngine.Vector3 dir = new UnityEngine.Vector3((looseCopy.transform.position.x - this.transform.position.x), (looseCopy.transform.position.y - this.transform.position.y), 0F);
                            ((UnityEngine.Rigidbody2D)looseCopy.GetComponent(typeof(UnityEngine.Rigidbody2D))).AddForce((dir * this.ssped));
                        }
                        // Detaches the parry effect and plays it.
                        this.pp.transform.parent = null;
                        this.pp.SetActive(true);
                        ((UnityEngine.ParticleSystem)this.pp.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
                        // A sword sets stunt on itself. A hammer or lance sets it on the other
                        // weapon, otherWeapon, which is the one that gets stunned.
                        if ((this.gameObject.name == "sword"))
                        {
                            this.stunt = true;
                        }
                        else
                        {
                            if ((this.gameObject.name == "hammer"))
                            {
                                otherWeapon.stunt = true;
                            }
                            else
                            {
                                if ((this.gameObject.name == "lance"))
                                {
                                    otherWeapon.stunt = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Starts throwgravvoid, which sets gravityScale to 1 after 0.4 seconds.
    /// </summary>
    public virtual void throwgrav()
    {
        this.StartCoroutine_Auto(this.throwgravvoid());
    }
    
    public virtual System.Collections.IEnumerator throwgravvoid()
    {
        yield return new UnityEngine.WaitForSeconds(0.4F);
        ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).gravityScale = 1F;
    }
    
    /// <summary>
    /// Turns ignition off whenever this component is disabled.
    /// </summary>
    public virtual void OnDisable()
    {
        if (this.ignition)
        {
            this.ignition.SetActive(false);
        }
    }
    
    /// <summary>
    /// Runs each frame: it keeps a thrown body simulating, hides ignition once the weapon has no
    /// parent, handles stun requests and grounds the weapon after a level hit.
    /// </summary>
    public virtual void Update()
    {
        // WakeUp stops the physics engine from putting a thrown weapon to sleep.
        if ((this.throwing && (((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))) != null)))
        {
            ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).WakeUp();
        }
        if ((this.transform.parent == null))
        {
            if (this.ignition)
            {
                this.ignition.SetActive(false);
            }
        }
        // Stun is only applied to a held weapon. While stunt stays set, a resetstunt coroutine
        // starts every frame until the first one clears it after 0.05 seconds.
        if ((this.stunt && !this.throwing))
        {
            this.StartCoroutine_Auto(this.resetstunt());
            ((UnityEngine.Animator)this.parentmovingplayer.a.GetComponent(typeof(UnityEngine.Animator))).SetBool("stunt", true);
        }
        // Removes only this component; Destroy takes effect at the end of the frame.
        if ((this.swordte == null))
        {
            UnityEngine.Object.Destroy(this);
        }
        // Grounding: the weapon becomes a loose object on layer 0 tagged "Ground". It has active
        // colliders, enabled pick-up via swordramasse, gravity 3 and mass 0.2, and this component
        // is removed.
        if ((this.swordte && ((swordtestingcolliders)this.swordte.GetComponent(typeof(swordtestingcolliders))).collidingwithlevel))
        {
            UnityEngine.Object.Destroy(this.GetComponentInChildren(typeof(UnityEngine.Animator)));
            this.gameObject.tag = "Ground";
            if ((this.fullcollider != null))
            {
                this.fullcollider.layer = 0;
                this.fullcollider.SetActive(true);
                ((UnityEngine.BoxCollider2D)this.fullcollider.GetComponent(typeof(UnityEngine.BoxCollider2D))).isTrigger = false;
                ((UnityEngine.CircleCollider2D)this.fullcollider.GetComponent(typeof(UnityEngine.CircleCollider2D))).isTrigger = false;
                ((UnityEngine.BoxCollider2D)this.GetComponent(typeof(UnityEngine.BoxCollider2D))).enabled = true;
            }
            // Zeroes x and then y, so the velocity ends at zero before gravity takes over.
            UnityEngine.Vector2 tvec = ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity;
            tvec.x = 0;
            ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity = tvec;
            tvec = ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity;
            tvec.y = 0;
            ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).velocity = tvec;
            ((UnityEngine.BoxCollider2D)this.repee.GetComponent(typeof(UnityEngine.BoxCollider2D))).enabled = true;
            ((UnityEngine.CircleCollider2D)this.repee.GetComponent(typeof(UnityEngine.CircleCollider2D))).enabled = true;
            this.gameObject.layer = 0;
            this.repee.layer = 0;
            ((swordramasse)this.GetComponent(typeof(swordramasse))).enabled = true;
            ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).isKinematic = false;
            ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).gravityScale = 3F;
            ((UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D))).mass = 0.2F;
            // Scan for the first active entry in choicedlevels. If none is active, the loop ends
            // with level equal to the count.
            int level = 0;
            for (level = 0; (level < ((int)(System.Linq.Enumerable.Count(this.mastergame.choicedlevels)))); level = (level + 1))
            {
                if (this.mastergame.choicedlevels[level].active)
                {
                    break;
                }
            }
            // Reparent only when an active entry was found.
            if (level < ((int)(System.Linq.Enumerable.Count(this.mastergame.choicedlevels))))
            {
                this.transform.SetParent(this.mastergame.choicedlevels[level].transform);
            }
            // The loose weapon keeps its other components, such as swordramasse; only this one is
            // removed.
            UnityEngine.Object.Destroy(this);
        }
    }
    
    /// <summary>
    /// Stops the shock particles one second after a thrown-weapon deflection.
    /// </summary>
    public virtual System.Collections.IEnumerator resetshock()
    {
        yield return new UnityEngine.WaitForSeconds(1F);
        ((UnityEngine.ParticleSystem)this.shock.GetComponent(typeof(UnityEngine.ParticleSystem))).Stop();
    }
    
    /// <summary>
    /// Ends a stun after 0.05 seconds and resets the owner's "stunt" Animator flag if an owner
    /// exists.
    /// </summary>
    public virtual System.Collections.IEnumerator resetstunt()
    {
        yield return new UnityEngine.WaitForSeconds(0.05F);
        this.stunt = false;
        if (this.parentmovingplayer)
        {
            ((UnityEngine.Animator)this.parentmovingplayer.a.GetComponent(typeof(UnityEngine.Animator))).SetBool("stunt", false);
        }
    }
    
    /// <summary>
    /// Ends the one-second flesh-sound cooldown started in OnTriggerEnter2D.
    /// </summary>
    public virtual System.Collections.IEnumerator resetaudio()
    {
        yield return new UnityEngine.WaitForSeconds(1F);
        this.coolaudio = false;
    }
    
    /// <summary>
    /// Clears the owner's damaging flag one second after a held swing hit a white part, if the
    /// owner still exists.
    /// </summary>
    public virtual System.Collections.IEnumerator rstdamaging()
    {
        yield return new UnityEngine.WaitForSeconds(1F);
        if (this.parentmovingplayer)
        {
            this.parentmovingplayer.damaging = false;
        }
    }
}
