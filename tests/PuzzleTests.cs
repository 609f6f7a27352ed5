/*
 * Drives each puzzle end to end: every fact starts from Fresh with a level name and Rig, adds only
 * the objects and components the puzzle's scripts are checked against, acts through a Pointers
 * pulse, a direct method call or a sent OnTriggerEnter message, and then asserts on the scene.
 * Wait calls place assertions on either side of timed steps, for example 1.9 and then 0.2 more
 * seconds around the pentagram's spawn. Pad, Press, CarouselRoom and Lift are shared builders that
 * RuleTests reuses. Several facts reload the level afterwards and rebuild the objects to check
 * that a solved state carries over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Lay;

// The puzzles.
public class PuzzleTests
{
    /// <summary>
    /// Builds the morgue keypad: a hidden Canvas, an AudioSource and the child texts N1 to N4 and
    /// Open, which the tests read back. NumericPad is added last, once those are in place.
    /// </summary>
    public static NumericPad Pad()
    {
        GameObject pad = Go("NumericPad_02");
        pad.Add<Canvas>().enabled = false;
        pad.Add<AudioSource>();
        foreach (string t in new[] { "N1", "N2", "N3", "N4", "Open" }) Add<Text>(t, null, pad);
        return pad.Add<NumericPad>();
    }

    /// <summary>
    /// Invokes the pad method named "button" plus each character through Engine.Call, so "2476"
    /// calls button2, button4, button7 and button6, and then confirms with ok. Keys must be
    /// characters that have a matching button method.
    /// </summary>
    internal static void Press(NumericPad pad, string keys)
    {
        foreach (char c in keys) Engine.Call(pad, "button" + c, false, null);
        pad.ok();
    }

    [Fact]
    public void MorguePad_OpensForItsDoor_WrongClears_RightOpens_Exit()
    {
        Fresh("Morgue_01");
        Rig();
        NumericPad pad = Pad();
        // Pulsing at the closed door is expected to show the pad, store the door's name in
        // wathMorgue and pause the game with timeScale 0.
        Pointers p = Pointer("Morgue_01_CLOSED", "InteractIcon");
        p.PulsePointer();
        Assert.True(pad.GetComponent<Canvas>().enabled);
        Assert.Equal("Morgue_01_CLOSED", pad.wathMorgue);
        Assert.Equal(0, Time.timeScale);
        // A digit followed by delete must leave the first display field empty.
        pad.button9();
        pad.delete();
        Assert.Equal("", Text("N1"));
        // A wrong code clears the display and keeps the door; the right code, 2476, removes the
        // door object.
        Press(pad, "1976");
        Assert.Equal("", Text("N4"));
        Assert.NotNull(GameObject.Find("Morgue_01_CLOSED"));
        Press(pad, "2476");
        Assert.Null(GameObject.Find("Morgue_01_CLOSED"));
        // After 0.4 seconds the pad shows Open..; after 2.4 seconds in total it has hidden itself
        // and cleared N1.
        Wait(0.4f);
        Assert.Equal("Open..", Text("Open"));
        Wait(2);
        Assert.False(pad.GetComponent<Canvas>().enabled);
        Assert.Equal("", Text("N1"));
        // Exit restores timeScale 1 and brings back the object tagged Joystick.
        p.PulsePointer();
        pad.exit();
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.FindWithTag("Joystick"));
    }

    [Fact]
    public void Briefcase_2513Opens_StaysOpen_BatteryPhotoExit()
    {
        Fresh("Room_02_sub");
        Rig();
        GameObject padObject = Go("numPadMaletin");
        padObject.Add<Canvas>().enabled = false;
        padObject.Add<AudioSource>();
        Add<Text>("Info", null, padObject);
        // The four num images all start on the num1 sprite.
        NumericPadMaletin pad = padObject.Add<NumericPadMaletin>();
        for (int i = 0; i < 4; i++) (pad.nums[i] = Add<Image>("num" + (i + 1))).sprite = Sprite("num1");
        Go("Maletin").Add<BoxCollider>();
        // Tapa_02 is the open lid; its renderer and collider start off, and solving the pad should
        // switch both on and set the static Tapa02.tap2.
        GameObject lid = Go("Tapa_02", "LookIcon", null, 1.5f);
        lid.Add<MeshRenderer>().enabled = false;
        lid.Add<BoxCollider>().enabled = false;
        lid.Add<Tapa02>();
        GameObject ui = Go("UImaletin");
        ui.Add<Canvas>().enabled = false;
        ui.Add<AudioSource>();
        maletin inside = ui.Add<maletin>();
        Go("MeFotoPanel");
        Go("pila");
        Pointers p = Pointer("Tapa_01", "InteractIcon");
        p.PulsePointer();
        Assert.True(padObject.GetComponent<Canvas>().enabled);
        // Each num call followed by NumNext works one wheel; this exact sequence is expected to
        // open the case.
        foreach (int wheel in new[] { 4, 4, 2, 2, 2, 2, 1 })
        {
            Engine.Call(pad, "num" + wheel, false, null);
            pad.NumNext();
        }
        Assert.Equal("Open..", Text("Info"));
        Assert.True(Tapa02.tap2 && lid.GetComponent<MeshRenderer>().enabled && lid.GetComponent<BoxCollider>().enabled);
        // The closed lid Tapa_01 and the case's own collider are expected to be removed once the
        // case opens.
        Assert.Null(GameObject.Find("Tapa_01"));
        Assert.Null(GameObject.Find("Maletin").GetComponent<BoxCollider>());
        Wait(2.1f);
        Assert.False(padObject.GetComponent<Canvas>().enabled);

        // With the lid open, the same pointer now shows the UImaletin canvas instead of the pad.
        p.PulsePointer();
        Assert.True(ui.GetComponent<Canvas>().enabled);
        // Taking the battery puts Battery in slot 0 and removes pila; MeFoto and exitFoto show and
        // then remove the photo panel.
        inside.pila();
        Assert.Equal("Battery", Slots()[0]);
        Assert.Null(GameObject.Find("pila"));
        inside.MeFoto();
        Assert.NotNull(GameObject.Find("MeFotoPanel"));
        inside.exitFoto();
        Assert.Null(GameObject.Find("MeFotoPanel"));
        inside.exit();
        Assert.False(ui.GetComponent<Canvas>().enabled);
        Assert.Equal(1, Time.timeScale);

        // After a reload, both lids are rebuilt; because Tapa02.tap2 is static and still set, one
        // short wait should remove Tapa_01 and show Tapa_02 again.
        SceneManager.LoadScene("Room_02_sub");
        Go("Tapa_01");
        lid = Go("Tapa_02");
        lid.Add<MeshRenderer>().enabled = false;
        lid.Add<BoxCollider>().enabled = false;
        lid.Add<Tapa02>();
        Wait(0.02f);
        Assert.Null(GameObject.Find("Tapa_01"));
        Assert.True(lid.GetComponent<MeshRenderer>().enabled);
    }

    /// <summary>
    /// Builds the carousel room: two disabled lights under CLights, the floor collider
    /// Room_03_subplanta, three RefRep renderers, and the Horses Carousel with a music clip and the
    /// oxide material.
    /// </summary>
    public static Carousel CarouselRoom()
    {
        GameObject lights = Go("CLights");
        Add<Light>("L1", null, lights).enabled = false;
        Add<Light>("L2", null, lights).enabled = false;
        Go("Room_03_subplanta").Add<BoxCollider>();
        foreach (string r in new[] { "RefRep_13", "RefRep_18", "RefRep_19" }) Add<MeshRenderer>(r);
        Carousel carousel = Add<Carousel>("Horses", null, Go("carousel"));
        carousel.gameObject.Add<AudioSource>().clip = new AudioClip("music", 3);
        carousel.oxide = new Material("oxide");
        return carousel;
    }

    [Fact]
    public void Carousel_WithBattery_PlaysTurnsGivesKeyRusts()
    {
        Fresh("Room_03_sub");
        Rig("Battery");
        Carousel carousel = CarouselRoom();
        // With Battery held, the pulse starts the ride: after one second the lights are on, the
        // floor collider is off, the Carousel1 trigger is gone and the horses have turned.
        Pointers p = Pointer("Carousel1", "InteractIcon");
        p.PulsePointer();
        Wait(1);
        Assert.True(Find("L1").GetComponent<Light>().enabled);
        Assert.False(Find("Room_03_subplanta").GetComponent<BoxCollider>().enabled);
        Assert.Null(GameObject.Find("Carousel1"));
        Assert.NotEqual(Quaternion.identity, carousel.transform.rotation);
        // At 3.2 seconds in total the ride is over: Office key takes slot 0, the floor collider is
        // back, RefRep_18 wears oxide and CLights is removed.
        Wait(2.2f);
        Assert.Equal("Office key", Slots()[0]);
        Assert.True(Find("Room_03_subplanta").GetComponent<BoxCollider>().enabled);
        Assert.Equal("oxide", Find("RefRep_18").GetComponent<Renderer>().material.name);
        Assert.Null(GameObject.Find("CLights"));

        // On a rebuilt room after reload, the oxide material is applied again, checked here on
        // RefRep_13.
        SceneManager.LoadScene("Room_03_sub");
        CarouselRoom();
        Wait(0.02f);
        Assert.Equal("oxide", Find("RefRep_13").GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void Cable_OpensTheElevatorDoor_WithoutSaysSo()
    {
        Fresh("Sub_PLanta");
        Rig();
        Go("Ascensor", null, null, 9).Add<BoxCollider>();
        // Without a cable, the pulse shows a hint in Dialogs and leaves the elevator collider off.
        Pointers p = Pointer("PuzzleCable", "InteractIcon");
        p.PulsePointer();
        Assert.Equal("I need to find a cable...", Text("Dialogs"));
        Assert.False(Find("Ascensor").GetComponent<BoxCollider>().enabled);
        // Setting slot 0's sprite to cable is enough for the next pulse to count the cable as
        // held; it is used up, leaving StandarSlot.
        Find("Slot0").GetComponent<Image>().sprite = Sprite("cable");
        p.PulsePointer();
        Assert.True(Find("Ascensor").GetComponent<BoxCollider>().enabled);
        Assert.Null(GameObject.Find("PuzzleCable"));
        Assert.Equal("StandarSlot", Slots()[0]);
    }

    [Fact]
    public void Painting_Falls_Projector_SecondPanelWritesNote()
    {
        Fresh("Room_1C");
        Rig();
        GameObject light = Go("LightJohn", "LightJohn");
        GameObject table = Go("Mesa_Projector", "InteractIcon", null, 9);
        table.Add<BoxCollider>();
        table.Add<AudioSource>();
        Go("Projector_Light", null, table);
        Projector projector = table.Add<Projector>();
        projector.panel1 = Go("panel1");
        projector.panel2 = Go("panel2");
        // The framed painting starts kinematic; the plain Pointer() pulse should drop it by making
        // it non-kinematic and clear the raycast icon.
        GameObject frame = Go("Cuadro_01", "InteractIcon", null, 1.5f);
        frame.Add<BoxCollider>();
        Rigidbody painting = frame.Add<Rigidbody>();
        painting.isKinematic = true;
        Pointers p = Pointer();
        p.PulsePointer();
        Assert.False(painting.isKinematic);
        Assert.Equal("", Find("RayCast").GetComponent<Raycast_pointer>().icon);

        // Moving the painting away and the projector table into its place makes the table the
        // pointer's next target.
        painting.transform.position = new Vector3(0, 0, 9);
        table.transform.position = new Vector3(0, 0, 1.5f);
        Wait(0.04f);
        p.PulsePointer();
        Wait(0.04f);
        Assert.True(projector.panel1.activeSelf && !projector.panel2.activeSelf);
        // Turning off LightJohn switches the projection to panel2 and writes 7296 into Note1,
        // leaving Note2 empty.
        light.SetActive(false);
        Wait(0.04f);
        Assert.True(projector.panel2.activeSelf);
        Assert.Equal("7296", Text("Note1"));
        Assert.Equal("", Text("Note2"));
        // A third pulse turns the projector light off.
        p.PulsePointer();
        Assert.False(table.transform.Find("Projector_Light").gameObject.activeSelf);
    }

    [Fact]
    public void Wardrobe_SlidesTwoSeconds_LosesCollider_1976()
    {
        Fresh("Room_1B");
        Rig();
        Pointers p = Pointer("Armario_2", "InteractIcon");
        // Armario is added after the pointer is aimed, and the short wait comes before the pulse.
        Armario wardrobe = Find("Armario_2").Add<Armario>();
        Wait(0.02f);
        p.PulsePointer();
        // After about two seconds of sliding the wardrobe rests near x = -0.4, is inactive, has
        // lost its collider and has written 1976 to Note1.
        Wait(2.1f);
        Assert.InRange(wardrobe.transform.position.x, -0.42f, -0.38f);
        Assert.False(wardrobe.activa);
        Assert.Null(wardrobe.GetComponent<BoxCollider>());
        Assert.Equal("1976", Text("Note1"));
        Assert.Equal("", Text("Note2"));
    }

    [Fact]
    public void FireRoom_Hurts_HintsThenTubeBreaksPipe_FiresOut_KeyTakeable()
    {
        Fresh("Room_0C");
        GameObject john = Rig();
        // Eight Flames objects each hold a playing Smoke particle system; the fire's end is
        // checked on Smoke3.
        for (int i = 1; i <= 8; i++) Add<ParticleSystem>("Smoke" + i, null, Go("Flames" + i)).Play();
        GameObject water = Go("WaterTorrent");
        water.Add<AudioSource>();
        water.Add<ParticleSystem>();
        Add<FireDamage>("Fire").gameObject.Add<BoxCollider>();
        Add<AudioSource>("Crackle", null, Go("AmbientFire"));
        Go("AmbientLight");
        Go("Smokes");
        Go("pipe");
        Go("Key_Fire");
        Go("Key", "InteractIcon", null, 9).Add<BoxCollider>();
        Go("Room_0C_principal").Add<BoxCollider>().enabled = false;
        Pointers p = Pointer("broken_pipe", "InteractIcon");
        GameObject pipe = Find("broken_pipe");
        pipe.Add<AudioSource>();
        pipe.Add<GolpeTuberia>();
        GameObject tube = Go("Tube", "Tube");
        tube.Add<BoxCollider>();
        Wait(0.02f);
        // Touching the Fire trigger is expected to leave health at 80.
        Find("Fire").SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.Equal(80, JohnCowans.BarraVida.Health);
        // Pulsing the pipe before it is hit only shows a hint.
        p.PulsePointer();
        Assert.Equal("How to breack this pipe...", Text("Dialogs"));

        // The Tube touching the pipe starts the water at once; 2.1 seconds later the smoke has
        // stopped, Fire is gone and the key's tag is CojerIcon, while Smokes still exists.
        pipe.SendMessage("OnTriggerEnter", tube.GetComponent<Collider>());
        Assert.True(water.GetComponent<ParticleSystem>().isPlaying);
        Wait(2.1f);
        Assert.False(Find("Smoke3").GetComponent<ParticleSystem>().isPlaying);
        Assert.Null(GameObject.Find("Fire"));
        Assert.Equal("CojerIcon", Find("Key").tag);
        Assert.NotNull(GameObject.Find("Smokes"));
        // Six more seconds remove the flames and re-enable the Room_0C_principal collider.
        Wait(6);
        Assert.Null(GameObject.Find("Flames8"));
        Assert.True(Find("Room_0C_principal").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void Pentagram_RebekahAppearsAfterTwoSeconds()
    {
        Fresh("Acolchada_sub");
        Rig();
        GameObject prefab = Go("Rebekah", null, Go("Prefabs"));
        Go("Prefabs").SetActive(false);
        Find("Prefabs").SetActive(false);
        // The clone is expected at PentagramPosition's place, (3, 0, 3).
        Pentagram pentagram = Add<Pentagram>("PentagramPosition");
        pentagram.transform.position = new Vector3(3, 0, 3);
        pentagram.rebeckah = prefab.transform;
        Pointers p = Pointer("PentagramCollider", "InteractIcon");
        p.PulsePointer();
        // [^1] takes the last sound played on the pointer's object.
        Assert.Equal("voicePentagram", Played(p.gameObject)[^1]);
        // The spawn must not happen by 1.9 seconds but must by 2.1.
        Wait(1.9f);
        Assert.Null(GameObject.Find("Rebekah(Clone)"));
        Wait(0.2f);
        Assert.Equal(new Vector3(3, 0, 3), GameObject.Find("Rebekah(Clone)").transform.position);
    }

    [Fact]
    public void SafeBoxOpens_TvPlaysAndStops()
    {
        Fresh("Room_1E");
        Rig();
        Add<Canvas>("canvasSafeBox").enabled = false;
        Pointers p = Pointer("SafeBox", "InteractIcon");
        // Opening the safe box shows its canvas and disables the joystick and the player canvas.
        p.PulsePointer();
        Assert.True(Find("canvasSafeBox").GetComponent<Canvas>().enabled);
        Assert.False(Find("Joystick").GetComponent<EasyJoystick>().enabled);
        Assert.False(Find("CanvasJohn").GetComponent<Canvas>().enabled);
        // The SafeBox is destroyed and a TV is placed in front, so the same pointer next targets
        // it; its looping sound starts on one pulse and stops on the next.
        Object.Destroy(Find("SafeBox"));
        GameObject tv = Go("TV", "InteractIcon", null, 1.5f);
        tv.Add<BoxCollider>();
        tv.Add<AudioSource>().loop = true;
        tv.Add<Tele>();
        Wait(0.04f);
        p.PulsePointer();
        Assert.True(tv.GetComponent<AudioSource>().isPlaying);
        p.PulsePointer();
        Assert.False(tv.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MorguePaper_ShowsAndPauses_ExitCloses()
    {
        Fresh("Morgue_02");
        Rig();
        GameObject paper = Go("PanelMorgue02");
        paper.Add<Canvas>().enabled = false;
        paper.Add<AudioSource>();
        Morgue02 morgue = paper.Add<Morgue02>();
        Pointers p = Pointer("NotaColor", "LookIcon");
        // The note shows its panel and pauses the game; ExitPanel reverses all of it, bringing
        // back the player canvas and joystick.
        p.PulsePointer();
        Assert.True(paper.GetComponent<Canvas>().enabled);
        Assert.Equal(0, Time.timeScale);
        morgue.ExitPanel();
        Assert.False(paper.GetComponent<Canvas>().enabled);
        Assert.True(Find("CanvasJohn").GetComponent<Canvas>().enabled);
        Assert.NotNull(GameObject.FindWithTag("Joystick"));
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Builds the elevator with a main camera, a FadeManager, the control panel's Info text and a
    /// CameraShake beside the Elevator, and returns after a short wait.
    /// </summary>
    public static Elevator Lift()
    {
        Add<Camera>("Camera", "MainCamera");
        Fader("FadeManager");
        Add<Text>("Info", null, Go("Control_Ascensor"));
        GameObject lift = Go("Elevator");
        lift.Add<AudioSource>();
        lift.Add<CameraShake>();
        Elevator e = lift.Add<Elevator>();
        Wait(0.02f);
        return e;
    }

    [Fact]
    public void Elevator_RidesShakesSavesFades_ButtonsOneAndThree_AscensorAnim()
    {
        Fresh("Ascensor");
        Rig();
        Elevator lift = Lift();
        // button_b2 starts the shake and saves Ascensor_deposit as the Scene preference at once,
        // moves the camera during the ride, and has loaded that level after 7.4 seconds in total.
        lift.button_b2();
        Assert.True(lift.GetComponent<CameraShake>().enabled);
        Assert.Equal("Ascensor_deposit", PlayerPrefs.GetString("Scene"));
        Wait(1);
        Assert.NotEqual(Vector3.zero, Find("Camera").transform.position);
        Wait(6.4f);
        Assert.Equal("Ascensor_deposit", Application.loadedLevelName);

        // A second rig and lift check that button_1 only reports a fault, and that button_b2 here
        // loads the level after just 1.4 seconds.
        Rig();
        lift = Lift();
        lift.button_1();
        Assert.Equal("It does not work!!", Text("Info"));
        Wait(2.4f);
        Assert.Null(Text("Info"));
        lift.button_b2();
        Wait(1.4f);
        Assert.Equal("Ascensor_deposit", Application.loadedLevelName);

        // AscensorAnim is a separate car script: button_b2 sets the Animator bool down2, records
        // floor 3 and hides the panel, while button_3 only shows a message that is hidden again
        // after 2.4 seconds.
        GameObject car = Go("Car");
        car.Add<Animator>();
        car.Add<AudioSource>();
        Ascensor.AscensorAnim anim = car.Add<Ascensor.AscensorAnim>();
        anim.panelMando = Go("Panel");
        anim.Dialog = Go("Dialog");
        anim.textodialogo = Add<Text>("DialogText");
        Wait(0.02f);
        anim.button_b2();
        Assert.Equal(true, car.GetComponent<Animator>().parameters["down2"]);
        Assert.Equal(3, anim.Floor);
        Assert.False(anim.panelMando.activeSelf);
        anim.button_3();
        Assert.Equal("..It seems that this floor does not rise..!!", anim.textodialogo.text);
        Wait(2.4f);
        Assert.False(anim.Dialog.activeSelf);
    }

    [Fact]
    public void Mirror_TubeBreaksIt_TargetDissolves()
    {
        Fresh("Room_1D");
        GameObject tube = Go("Tube", "Tube");
        tube.Add<BoxCollider>();
        Go("PanelMirror", "PanelMirror");
        GameObject target = Go("SICKNESS");
        target.Add<MeshRenderer>();
        target.Add<enemies.DissolveEnemie>().mat = new Material("dissolve");
        // ToMirror is wired to the tube that breaks it, the target to dissolve and its own text.
        ToMirror mirror = Add<ToMirror>("Mirror");
        mirror.triggTube = tube;
        mirror.targetDissolved = target;
        mirror.texto = Add<Text>("MirrorText");
        mirror.texto.text = "Break me";
        Wait(0.02f);
        // The hit removes the mirror and its panel and clears the text; the target then takes the
        // dissolve material, its alpha near 0.6 after one second, and is gone by 3.4 seconds.
        mirror.SendMessage("OnTriggerEnter", tube.GetComponent<Collider>());
        Assert.Null(GameObject.Find("Mirror"));
        Assert.Null(GameObject.Find("PanelMirror"));
        Assert.Equal("", mirror.texto.text);
        Wait(1);
        Assert.Equal("dissolve", target.GetComponent<Renderer>().material.name);
        Assert.InRange(target.GetComponent<Renderer>().material.color.a, 0.5f, 0.7f);
        Wait(2.4f);
        Assert.Null(GameObject.Find("SICKNESS"));
    }

    [Fact]
    public void TutorialEnd_HeadAnimates_HintFadesIn_PiecesFall()
    {
        Fresh("Inicio");
        GameObject john = Rig();
        GameObject body = Go("Sickness");
        body.Add<Animator>();
        body.Add<AudioSource>();
        GameObject head = Go("Head", null, body);
        Add<Light>("HeadLight", null, head).enabled = false;
        Head_Sickness sick = head.Add<Head_Sickness>();
        Renderer hint = Add<MeshRenderer>("PistaElevator");
        GameObject pieces = Go("Sickness@head");
        // The three pieces start kinematic and are expected to fall once the head is removed.
        for (int i = 0; i < 3; i++) Add<Rigidbody>("Piece" + i, null, pieces);
        Wait(0.02f);
        Assert.True(Find("Piece2").GetComponent<Rigidbody>().isKinematic);
        // Entering the head trigger sets the Animator bool head and lights HeadLight; the elevator
        // hint's alpha is near 0.6 after two seconds, and the Head is gone by 9.1.
        sick.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.Equal(true, body.GetComponent<Animator>().parameters["head"]);
        Assert.True(Find("HeadLight").GetComponent<Light>().enabled);
        Wait(2);
        Assert.InRange(hint.material.color.a, 0.55f, 0.65f);
        Wait(7.1f);
        Assert.Null(GameObject.Find("Head"));
        Assert.False(Find("Piece2").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void FogRoom_Escape_FogRisesUntilJohnDies()
    {
        Fresh("Room_0F");
        GameObject john = Rig();
        // Fog starts at height 150; by 6.1 seconds the escape hint is shown with the player alive,
        // by 7.1 he is dead, and the height stays between 150 and 160.
        Add<GlobalFog>("Camera", "MainCamera").height = 150;
        GameObject room = Go("Room_0F");
        room.Add<AudioSource>();
        room.Add<Room_0F>();
        Wait(6.1f);
        Assert.Equal("escape..", Text("Dialogs"));
        Assert.False(john.GetComponent<JohnCowans.StatusJohn>().Jdead);
        Wait(1);
        Assert.True(john.GetComponent<JohnCowans.StatusJohn>().Jdead);
        Assert.InRange(Find("Camera").GetComponent<GlobalFog>().height, 150, 160);
    }

    [Fact]
    public void Ending_CorpseDissolves_DoorOpens_AlsoOnLaterLoad()
    {
        Fresh("Deposit");
        GameObject john = Rig();
        GameObject corpse = Go("JohnCorpse");
        Add<MeshRenderer>("Body", null, corpse);
        Add<MeshRenderer>("Head", null, corpse);
        Go("Ending").Add<BoxCollider>().enabled = false;
        GameObject trigger = Go("DissolveJohnCorpse");
        trigger.Add<BoxCollider>();
        trigger.Add<AudioSource>();
        // DissolveCorpse gets two materials, one for each of the corpse's renderers.
        DissolveCorpse dissolve = trigger.Add<DissolveCorpse>();
        dissolve.corpse1 = new Material("corpse1");
        dissolve.corpse2 = new Material("corpse2");
        Wait(0.02f);
        // Entry opens the Ending collider and sets the static NoDestroy.endDoor at once; Head's
        // alpha is near half at five seconds and the trigger is gone by 13.1.
        trigger.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.True(Find("Ending").GetComponent<BoxCollider>().enabled && NoDestroy.endDoor);
        Wait(5);
        Assert.InRange(Find("Head").GetComponent<Renderer>().material.color.a, 0.45f, 0.55f);
        Wait(8.1f);
        Assert.Null(GameObject.Find("DissolveJohnCorpse"));

        // After a reload, EndDoor on a new Ending object is expected to enable its collider while
        // NoDestroy.endDoor is still set.
        SceneManager.LoadScene("Deposit");
        GameObject door = Go("Ending");
        door.Add<BoxCollider>().enabled = false;
        door.Add<EndDoor>();
        Wait(0.02f);
        Assert.True(door.GetComponent<BoxCollider>().enabled);
    }
}
