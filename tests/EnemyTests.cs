/*
 * Scripted fights with each enemy type: the tests build an enemy and John, send trigger messages
 * by hand, step game time with Wait, and check John's health, the animator parameters, the clips
 * played and the enemy's removal. Every test follows the same order. It first calls Fresh to reset
 * shared state and load the scene, then Rig to build John. It then builds the enemy, waits one
 * frame so the new components can run, and only then sends triggers. John starts at 100 health and
 * loses 20 per hit, so the first hit leaves 80 and the second leaves 60.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using enemies;
using static Lay;

// The enemies, each with its range, its attack, its damage and death, then it dissolves.
public class EnemyTests
{
    // An enemy three steps behind John, looking at him, with its animator, navigation, audio and skin.
    public static GameObject Enemy(string name, string tag = null)
    {
        // The last argument is z, so the enemy sits at (0, 0, -3). Tests that want it within
        // attack reach later move it to about z = -0.9 or -1.
        GameObject e = Go(name, tag, null, -3);
        e.Add<Animator>();
        e.Add<NavMeshAgent>();
        e.Add<AudioSource>();
        // Skin is a child with its own renderer. Find("Skin") returns the first object with that
        // name, so Rebekah and the Mutant set their material arrays on it through that lookup.
        Add<MeshRenderer>("Skin", null, e);
        return e;
    }

    /// <summary>
    /// Each call makes a new object named and tagged Tube, with a box collider that Hit passes as
    /// the striking collider.
    /// </summary>
    public static Collider Tube()
    {
        return Add<BoxCollider>("Tube", "Tube");
    }

    /// <summary>
    /// Sends OnTriggerEnter with the given collider once per hit and lets gap seconds of frames run
    /// after each. For example, Hit(x, c, 3, 2.1f) spans 3 × 105 frames. The gap decides how many
    /// hits land inside the game's timing, so changing it changes the health the test expects.
    /// </summary>
    internal static void Hit(GameObject target, Collider by, int times, float gap)
    {
        for (int i = 0; i < times; i++)
        {
            target.SendMessage("OnTriggerEnter", by);
            Wait(gap);
        }
    }

    /// <summary>
    /// Looks up a parameter by name and returns null if it was never set. This lets asserts compare
    /// against true, false or the string "trigger" that marks a fired trigger.
    /// </summary>
    public static object Param(GameObject g, string name)
    {
        return g.GetComponent<Animator>().parameters.TryGetValue(name, out object v) ? v : null;
    }

    [Fact]
    public void Dog_RangeChase_BitesEveryStretch_StopsWhenJohnDead_DiesAtFourthHit()
    {
        // The scene is loaded first; Rig and Enemy then build their objects into it.
        Fresh("Path");
        GameObject john = Rig();
        Collider johnCol = john.GetComponent<Collider>();
        GameObject dog = Enemy("DOG");
        dog.Add<DogInterceptJohn>();
        dog.Add<Rigidbody>();
        dog.Add<BoxCollider>();
        // The material's name, "dissolve", is what the Necro test later reads off the renderer.
        dog.Add<DissolveEnemie>().mat = new Material("dissolve");
        Rango range = Add<Rango>("Range", null, dog);
        GameObject mouth = Go("Mouth", null, dog);
        mouth.transform.position = new Vector3(0, -0.7f, 0);
        GameObject body = Go("Body", null, dog);
        body.Add<SphereCollider>();
        body.Add<AudioSource>();
        StatusDog status = body.Add<StatusDog>();
        status.Damaged = dog.Add<ParticleSystem>();
        // One frame lets the added components run before any trigger arrives.
        Wait(0.02f);
        range.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal("voiceDog", Played(dog)[0]);
        range.SendMessage("OnTriggerStay", johnCol);
        // John stands at the origin, so a zero destination means the dog is heading for him.
        Assert.Equal(Vector3.zero, dog.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(true, Param(dog, "run"));

        // The bites start only once RangeAttack is on the mouth. The first bite lands within two
        // frames and takes health from 100 to 80.
        mouth.Add<RangeAttack>();
        Wait(0.04f);
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        Assert.Equal(true, Param(dog, "Attack"));
        // The time is 0.04 + 1.7 = 1.74 s and health is still 80. At 1.94 s it is 60, so the
        // second bite comes between those two moments.
        Wait(1.7f);
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        Wait(0.2f);
        Assert.Equal(60, JohnCowans.BarraVida.Health);
        // With John dead, the test expects the dog to stop running within 1.9 s.
        john.GetComponent<JohnCowans.StatusJohn>().Jdead = true;
        Wait(1.9f);
        Assert.Equal(false, Param(dog, "run"));
        // The mouth is removed so that no bite lands while the body is being hit.
        Object.Destroy(mouth);

        // Three tube hits 2.1 s apart leave 25 health and the chase script still in place.
        Hit(body, Tube(), 3, 2.1f);
        Assert.Equal(25, Get<int>(status, "currentHealth"));
        Assert.NotNull(dog.GetComponent<DogInterceptJohn>());
        // The fourth hit fires Dog_Dead and removes the chase script. The dog object itself goes
        // 2.4 s later.
        Hit(body, Tube(), 1, 1);
        Assert.Equal("trigger", Param(dog, "Dog_Dead"));
        Assert.Null(dog.GetComponent<DogInterceptJohn>());
        Wait(2.4f);
        Assert.Null(GameObject.Find("DOG"));
    }

    [Fact]
    public void Sickness_ScreamsThenChases_Attacks_DiesAndDissolves()
    {
        Fresh("Room_0B");
        GameObject john = Rig();
        Collider johnCol = john.GetComponent<Collider>();
        GameObject sick = Enemy("SICKNESS");
        sick.Add<SphereCollider>();
        sick.Add<InterceptJohn_Sickness>();
        StatusSickness status = sick.Add<StatusSickness>();
        status.Damaged = sick.Add<ParticleSystem>();
        sick.Add<DissolveEnemie>().mat = new Material("dissolve");
        Rango_Sickness range = Add<Rango_Sickness>("Range", null, sick);
        Wait(0.02f);
        // On entering range it screams first, both as the first clip and as the Scream trigger.
        range.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal("scream", Played(sick)[0]);
        Assert.Equal("trigger", Param(sick, "Scream"));
        // The chase is checked only after 2.3 s, once the scream has run its course.
        Wait(2.3f);
        range.SendMessage("OnTriggerStay", johnCol);
        Assert.Equal(true, Param(sick, "walk"));
        Assert.Equal(Vector3.zero, sick.GetComponent<NavMeshAgent>().destination);
        // At z = -0.9 the enemy is within reach of John at the origin, and one frame later it
        // attacks.
        sick.transform.position = new Vector3(0, 0, -0.9f);
        Wait(0.02f);
        Assert.Equal(true, Param(sick, "attack"));

        // Four hits 1.1 s apart leave it alive; the fifth kills it and fires Dead.
        Hit(sick, Tube(), 4, 1.1f);
        Assert.NotNull(sick.GetComponent<InterceptJohn_Sickness>());
        Hit(sick, Tube(), 1, 1.1f);
        Assert.Null(sick.GetComponent<InterceptJohn_Sickness>());
        Assert.Equal("trigger", Param(sick, "Dead"));
        Wait(3.3f);
        Assert.Null(GameObject.Find("SICKNESS"));
    }

    [Fact]
    public void Necro_RangeAndDeath_VomitHurts_NamesByManager()
    {
        Fresh("Room_01_sub");
        GameObject john = Rig();
        // Tagged Necro. The EnemyManager added below renames it to NECRO 0, and the last assert
        // searches by that new name.
        GameObject necro = Enemy("Necro", "Necro");
        necro.Add<BoxCollider>();
        necro.Add<InterceptJohn>();
        Status_Necro status = necro.Add<Status_Necro>();
        status.Damaged = necro.Add<ParticleSystem>();
        necro.Add<DissolveEnemie>().mat = new Material("dissolve");
        RangeInterceptor range = Add<RangeInterceptor>("Range", null, necro);
        GameObject vomit = Go("Vomit", null, necro);
        // The vomit child sits 1.2 below the enemy. After 0.04 s its particles play and John is at
        // 80; 2.1 s later he is at 60.
        vomit.transform.position = new Vector3(0, -1.2f, 0);
        vomit.Add<AudioSource>();
        vomitAttack attack = vomit.Add<vomitAttack>();
        attack.vomit = vomit.Add<ParticleSystem>();
        Activa_Vomit zone = Add<Activa_Vomit>("VomitZone");
        zone.vomit = vomit;
        Add<EnemyManager>("EnemyManager");
        Wait(0.04f);
        Assert.Equal("NECRO 0", necro.name);
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        Assert.True(attack.vomit.isPlaying);
        Wait(2.1f);
        Assert.Equal(60, JohnCowans.BarraVida.Health);
        // John entering the vomit zone deactivates the vomit object.
        zone.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.False(vomit.activeSelf);

        range.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.Contains("voice", Played(necro));
        range.SendMessage("OnTriggerStay", john.GetComponent<Collider>());
        Assert.Equal(true, Param(necro, "walk"));
        // Three hits 0.6 s apart leave it alive, and one more kills it. The renderer then shows
        // the dissolve material set above.
        Hit(necro, Tube(), 3, 0.6f);
        Assert.NotNull(necro.GetComponent<InterceptJohn>());
        Hit(necro, Tube(), 1, 1.1f);
        Assert.Null(necro.GetComponent<InterceptJohn>());
        Assert.Equal("dissolve", necro.GetComponentInChildren<Renderer>().material.name);
        Wait(3.3f);
        Assert.Null(GameObject.Find("NECRO 0"));
    }

    [Fact]
    public void Burnied_TubeAttack_HandHurts_DiesAndDissolves()
    {
        Fresh("Room_02_sub");
        GameObject john = Rig();
        GameObject burnied = Enemy("Burnied", "Burnied");
        burnied.Add<SphereCollider>();
        burnied.Add<InterceptJohn>();
        // No Damaged particle is set for Burnied, unlike the other enemies.
        StatusBurnied status = burnied.Add<StatusBurnied>();
        burnied.Add<DissolveEnemie>().mat = new Material("dissolve");
        GameObject hand = Go("Hand", null, burnied);
        hand.Add<AudioSource>();
        BurniedAttack claw = hand.Add<BurniedAttack>();
        // Here the direction is reversed: the tube holds the script, and it is hit with Burnied's
        // collider.
        GameObject tube = Go("Tube", "Tube");
        tube.Add<TubeAttack>();
        Add<EnemyManager>("EnemyManager");
        Wait(0.02f);
        Assert.Equal("BURNIED 0", burnied.name);
        // The claw touching John costs him 20 and plays attack on the hand's audio.
        claw.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        Assert.Equal("attack", Played(hand)[0]);
        Hit(tube, burnied.GetComponent<Collider>(), 3, 1.1f);
        // A tube hit leaves the damageBurnied clip on the enemy's own audio source.
        Assert.Equal("damageBurnied", burnied.GetComponent<AudioSource>().clip.name);
        Assert.NotNull(burnied.GetComponent<InterceptJohn>());
        Hit(tube, burnied.GetComponent<Collider>(), 1, 1.1f);
        Assert.Null(burnied.GetComponent<InterceptJohn>());
        Wait(3.3f);
        Assert.Null(GameObject.Find("BURNIED 0"));
    }

    [Fact]
    public void Surgeon_AttackCollider_RageAtForty_DiesAndDissolves()
    {
        Fresh("Room_03_sub");
        GameObject john = Rig();
        GameObject surgeon = Enemy("SURGEON");
        surgeon.Add<SphereCollider>();
        // The attack child is expected to be hidden after the first frame, while the surgeon is
        // three units away, and shown once it is within 0.9.
        Go("AttackSurgeon", null, surgeon);
        surgeon.Add<InterceptJohn>();
        StatusSurgeon status = surgeon.Add<StatusSurgeon>();
        status.Damaged = surgeon.Add<ParticleSystem>();
        surgeon.Add<DissolveEnemie>().mat = new Material("dissolve");
        Wait(0.02f);
        Assert.Null(GameObject.Find("AttackSurgeon"));
        surgeon.transform.position = new Vector3(0, 0, -0.9f);
        Wait(0.02f);
        Assert.NotNull(GameObject.Find("AttackSurgeon"));
        Assert.Equal(true, Param(surgeon, "attack"));
        // Killing John stops the attack and hides the attack child again.
        john.GetComponent<JohnCowans.StatusJohn>().Jdead = true;
        Wait(0.02f);
        Assert.Equal(false, Param(surgeon, "attack"));
        Assert.Null(GameObject.Find("AttackSurgeon"));
        // Three hits only 0.35 s apart leave health at 80.
        Hit(surgeon, Tube(), 3, 0.35f);
        Assert.Equal(80, Get<int>(status, "currentHealth"));
        // Two more hits 1.1 s apart fire nodead and disable the sphere collider. Three further
        // hits, 2.1 s apart, fire surgeon_dead.
        Hit(surgeon, Tube(), 2, 1.1f);
        Assert.Equal("trigger", Param(surgeon, "nodead"));
        Assert.False(surgeon.GetComponent<SphereCollider>().enabled);
        Hit(surgeon, Tube(), 3, 2.1f);
        Assert.Null(surgeon.GetComponent<InterceptJohn>());
        Assert.Equal("trigger", Param(surgeon, "surgeon_dead"));
        Wait(3.3f);
        Assert.Null(GameObject.Find("SURGEON"));
    }

    [Fact]
    public void DF_RangeAttack_FifteenAHit_DiesAndDissolves()
    {
        Fresh("Deposit");
        GameObject john = Rig();
        GameObject df = Enemy("DF");
        df.Add<BoxCollider>();
        df.Add<InterceptJohnDF>();
        StatusDF status = df.Add<StatusDF>();
        // The field name is DamagedPartcle here, unlike Damaged on the other status scripts.
        status.DamagedPartcle = df.Add<ParticleSystem>();
        df.Add<DissolveEnemie>().mat = new Material("dissolve");
        RangeInterceptorDF range = Add<RangeInterceptorDF>("Range", null, df);
        // Range_DF is a separate top-level object, and the test expects it to be destroyed when DF
        // dies.
        Go("Range_DF");
        GameObject hand = Go("Hand", null, df);
        hand.Add<AudioSource>();
        AttackDF claw = hand.Add<AttackDF>();
        Wait(0.02f);
        // Said captures console output, so the vibration shows up as printed text.
        Assert.Contains("Handheld.Vibrate", Said(() => range.SendMessage("OnTriggerEnter", john.GetComponent<Collider>())));
        range.SendMessage("OnTriggerStay", john.GetComponent<Collider>());
        Assert.Equal(true, Param(df, "walk"));
        // At z = -1 DF fires attack2 rather than a bool parameter.
        df.transform.position = new Vector3(0, 0, -1);
        Wait(0.02f);
        Assert.Equal("trigger", Param(df, "attack2"));
        claw.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        // Two hits take it to 70; six more end it, removing its chase script and Range_DF.
        Hit(df, Tube(), 2, 1.1f);
        Assert.Equal(70, Get<int>(status, "currentHealth"));
        Hit(df, Tube(), 6, 1.1f);
        Assert.Null(df.GetComponent<InterceptJohnDF>());
        Assert.Null(GameObject.Find("Range_DF"));
        Wait(3.3f);
        Assert.Null(GameObject.Find("DF"));
    }

    [Fact]
    public void Rebekah_HurtsEveryTwoSeconds_TubeHint_HolyCandleKills()
    {
        Fresh("Acolchada_sub");
        GameObject john = Rig();
        Collider johnCol = john.GetComponent<Collider>();
        // The name is spelled REBECAH, and the final Find uses that same spelling.
        GameObject rebekah = Enemy("REBECAH");
        // Three materials go on the skin so that death can swap the one at index 2 for dissolve2.
        Find("Skin").GetComponent<Renderer>().materials = new[] { new Material("a"), new Material("b"), new Material("c") };
        rebekah.Add<Rebekah_Attack>();
        Status_Rebekah status = rebekah.Add<Status_Rebekah>();
        status.mat00 = new Material("dissolve0");
        status.mat01 = new Material("dissolve1");
        status.mat02 = new Material("dissolve2");
        RangeRebekah range = Add<RangeRebekah>("Range", null, rebekah);
        ZoneDeadRebekah zone = Add<ZoneDeadRebekah>("ZoneDead", null, rebekah);
        GameObject candle = Go("HolyCandle", "candle");
        candle.Add<BoxCollider>();
        candle.Add<CandleCollision>();
        Wait(0.02f);
        range.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal("voice", Played(rebekah)[0]);
        range.SendMessage("OnTriggerStay", johnCol);
        Assert.Equal(true, Param(rebekah, "walk"));
        // Entering Rebekah's own collider costs John 20 at once.
        rebekah.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        // 100 stays of one frame each make 2.0 s, after which John is still at 80.
        for (int i = 0; i < 100; i++)
        {
            rebekah.SendMessage("OnTriggerStay", johnCol);
            Wait(0.02f);
        }
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        // Six more frames, to about 2.12 s, bring the second hurt and take him to 60.
        for (int i = 0; i < 6; i++)
        {
            rebekah.SendMessage("OnTriggerStay", johnCol);
            Wait(0.02f);
        }
        Assert.Equal(60, JohnCowans.BarraVida.Health);

        // A tube does not hurt her; it only shows the hint about candles in Dialogs.
        rebekah.SendMessage("OnTriggerEnter", Tube());
        Assert.Equal("You should try the holy candles..", Text("Dialogs"));
        // A candle entering her death zone fires dead within 1.6 s. She is gone 4.1 s later, and
        // the candle 4.3 s after that.
        zone.SendMessage("OnTriggerEnter", candle.GetComponent<Collider>());
        Wait(1.6f);
        Assert.Equal("trigger", Param(rebekah, "dead"));
        Assert.Null(rebekah.GetComponent<Rebekah_Attack>());
        Assert.Equal("dissolve2", Find("Skin").GetComponent<Renderer>().materials[2].name);
        Wait(4.1f);
        Assert.Null(GameObject.Find("REBECAH"));
        Wait(4.3f);
        Assert.Null(GameObject.Find("HolyCandle"));
    }

    [Fact]
    public void Mutant_ChasesAfterScream_BlowKills_DiesAndOpensCorpse()
    {
        Fresh("Deposit");
        GameObject john = Rig();
        Collider johnCol = john.GetComponent<Collider>();
        Go("station");
        // The corpse collider starts disabled; the mutant's death is what enables it.
        Go("DissolveJohnCorpse").Add<BoxCollider>().enabled = false;
        GameObject mutant = Enemy("MUTANT");
        Find("Skin").GetComponent<Renderer>().materials = new[] { new Material("a"), new Material("b") };
        Add<MeshRenderer>("Eyes", null, mutant);
        mutant.Add<SphereCollider>();
        mutant.Add<Mutant>();
        MutantState state = mutant.Add<MutantState>();
        state.Damaged = mutant.Add<ParticleSystem>();
        mutant.Add<DissolveMutant>();
        RangeMutant range = Add<RangeMutant>("rangeMutant", null, mutant);
        MutantAudioAttack voice = Add<MutantAudioAttack>("VoiceAttack");
        AttackMutant blow = Add<AttackMutant>("Claw", null, mutant);
        blow.gameObject.Add<BoxCollider>();
        Wait(0.02f);
        // Entering the range vibrates, and the voice attack then plays voice and voiceAttack on
        // the mutant's audio.
        Assert.Contains("Handheld.Vibrate", Said(() => range.SendMessage("OnTriggerEnter", johnCol)));
        voice.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal(new[] { "voice", "voiceAttack" }, Played(mutant));
        // The chase is checked only after 9.3 s.
        Wait(9.3f);
        Assert.Equal(true, Param(mutant, "walk"));
        Assert.Equal(Vector3.zero, mutant.GetComponent<NavMeshAgent>().destination);

        // Five hits 3.1 s apart leave 20 health, and the sixth kills it, removing rangeMutant.
        Hit(mutant, Tube(), 5, 3.1f);
        Assert.Equal(20, Get<int>(state, "currentHealth"));
        Hit(mutant, Tube(), 1, 1.1f);
        Assert.True(Find("DissolveJohnCorpse").GetComponent<BoxCollider>().enabled);
        Assert.Null(GameObject.Find("rangeMutant"));
        Wait(3.3f);
        Assert.Null(GameObject.Find("MUTANT"));

        // A new top-level claw, made after the mutant is gone, kills John with a single blow.
        blow = Add<AttackMutant>("Claw");
        blow.gameObject.Add<BoxCollider>();
        Wait(0.02f);
        blow.SendMessage("OnTriggerEnter", johnCol);
        Assert.True(john.GetComponent<JohnCowans.StatusJohn>().Jdead);
    }
}
