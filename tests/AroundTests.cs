/*
 * xUnit tests that build small scenes by hand, let time pass and check what the scripts around the
 * player do: dialog triggers and timers, camera placement between interiors and exteriors, pulsing
 * emission colours, the low frame-rate warning and a set of small effects. Each test starts from a
 * fresh scene named after a level, adds objects and components, waits a little so the scripts
 * start, then sends trigger or collision messages directly and asserts on texts, colours,
 * positions and flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Lay;

// Around the player.
public class AroundTests
{
    [Fact]
    public void DialogZones_ShowAndClear()
    {
        Fresh("Inicio");
        GameObject john = Rig();
        Collider johnCol = john.GetComponent<Collider>();
        Text dialog = Find("Dialogs").GetComponent<Text>();
        Dialogs limit = Add<Dialogs>("LimitBack");
        NotAvailable demo = Add<NotAvailable>("Gate");
        DialogsTime timed = Add<DialogsTime>("Sign");
        timed.dialogo = "Someone is here";
        timed.time = 3;
        Add<Canvas>("importantLag").gameObject.Add<displayImportant>();
        Add<EasyJoystick>("Move_Turn_Joystick");
        Add<Display>("Lag");
        // A short wait lets the added scripts run their Start before any trigger message is sent
        // to them.
        Wait(0.02f);
        limit.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal("It is not a good idea to go back..", dialog.text);
        limit.SendMessage("OnTriggerExit", johnCol);
        Assert.False(dialog.enabled);
        demo.SendMessage("OnTriggerEnter", johnCol);
        Assert.Equal("Not available in Demo", dialog.text);
        Assert.Equal(Color.red, dialog.color);
        demo.SendMessage("OnTriggerExit", johnCol);
        timed.SendMessage("OnTriggerExit", johnCol);
        Assert.Equal("Someone is here", dialog.text);
        // Just past the sign's three seconds, the text is empty and the colour is white again.
        Wait(3.1f);
        Assert.Equal("", dialog.text);
        Assert.Equal(Color.white, dialog.color);
        // One more second on, Lag is gone and the important notice is up, with the joystick off
        // and time stopped; resumeImportant sets the time scale back to 1 and removes the notice.
        Wait(1);
        Assert.Null(GameObject.Find("Lag"));
        Assert.True(Find("importantLag").GetComponent<Canvas>().enabled);
        Assert.False(Find("Move_Turn_Joystick").GetComponent<EasyJoystick>().enable);
        Assert.Equal(0, Time.timeScale);
        Find("importantLag").GetComponent<displayImportant>().resumeImportant();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("importantLag"));

        // The intro text shows after just over a second, and five seconds later the object is
        // destroyed and the dialog hidden.
        Add<DialogsDestruct>("Intro");
        Wait(1.1f);
        Assert.StartsWith("For a greater visual realism", dialog.text);
        Wait(5);
        Assert.Null(GameObject.Find("Intro"));
        Assert.False(dialog.enabled);
    }

    [Fact]
    public void InteriorsAndExteriors_CameraTakesItsPlace_FlashlightOnInside()
    {
        Fresh("Entrada_Hospital");
        Add<Camera>("Camera", "MainCamera");
        Add<CameraPosition>("CameraRig");
        // The last argument to Go sets the z of the position, as the corridor check below shows,
        // so a camera z of 2 or 7 tells which marker the camera moved to.
        Go("Camera_Interiors", null, null, 2);
        Go("Camera_Exteriors", null, null, 7);
        FlashLight flash = Add<FlashLight>("SlotFlash");
        flash.light1 = Go("Light1");
        flash.light2 = Go("Light2");
        flash.light1.SetActive(false);
        flash.light2.SetActive(false);
        Go("INTERIORS").Add<Exteriors>();
        Wait(0.02f);
        Assert.Equal(2, Find("Camera").transform.position.z);
        Assert.True(flash.light1.activeSelf && flash.light2.activeSelf && flash.Active);
        Assert.Equal("On", flash.Onoff);
        Go("EXTERIORS").Add<Exteriors>();
        Wait(0.02f);
        Assert.Equal(7, Find("Camera").transform.position.z);
    }

    [Fact]
    public void GlowingObjects_EmissionPulses()
    {
        Fresh("Room_0A");
        Material[] glow = new Material[4];
        GameObject[] things = { Go("Orange"), Go("Red"), Go("Yellow"), Go("Lamp") };
        for (int i = 0; i < 4; i++) glow[i] = things[i].Add<MeshRenderer>().material;
        things[0].Add<ObjectsColorOrange>();
        things[1].Add<ObjectsColorRed>();
        things[2].Add<ObjectsColorYellow>();
        things[3].Add<ObjectsIluminates>();
        // After half a second every pulse stands at about half emission; after a full second,
        // orange and yellow are back to 0 while red and the lamp reach 1, within 0.05.
        Wait(0.5f);
        float[] red = System.Array.ConvertAll(glow, m => m.colors["_EmissionColor"].r);
        Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0.5f }, red, (a, b) => System.Math.Abs(a - b) < 0.05f);
        Wait(0.5f);
        red = System.Array.ConvertAll(glow, m => m.colors["_EmissionColor"].r);
        Assert.Equal(new[] { 0f, 1f, 0f, 1f }, red, (a, b) => System.Math.Abs(a - b) < 0.05f);
    }

    [Fact]
    public void LowFrameRate_WarnsThenHides()
    {
        Fresh("Room_0A");
        GameObject fps = Go("FPS");
        Canvas canvas = fps.Add<Canvas>();
        canvas.enabled = false;
        Add<Text>("FpsText", null, fps);
        fps.Add<FPS_Resolution>();
        Wait(1);
        Assert.True(canvas.enabled);
        Assert.StartsWith("rendimiento bajo", Text("FpsText"));
        // 600 frames of 0.01 s are six seconds at a steady hundred frames a second, after which
        // the warning canvas is hidden again.
        for (int i = 0; i < 600; i++) Engine.Frame(0.01f);
        Assert.False(canvas.enabled);
    }

    [Fact]
    public void SmallEffects_SoundsClothWindCorridorAlphaAction()
    {
        Fresh("PasilloSinFin");
        GameObject john = Rig();
        GameObject box = Go("Box");
        box.Add<AudioSource>();
        Rigidbody body = box.Add<Rigidbody>();
        box.Add<MoveObjects>();
        GameObject can = Go("Can");
        can.Add<AudioSource>();
        can.Add<SoundCollision>();
        Add<CapsuleCollider>("Clothing");
        GameObject curtain = Go("Curtain");
        Cloth cloth = Add<Cloth>("Cloth", null, curtain);
        curtain.Add<ClothCollision>();
        ActiveWind wind = Add<ActiveWind>("WindButton");
        wind.windzone = Go("WindZone");
        wind.windzone.SetActive(false);
        GameObject corridor = Go("PasilloSinFin(group)", null, null, 5);
        Go("Position1");
        PasilloSinFin step = Add<PasilloSinFin>("Step");
        GameObject alpha = Go("Alpha");
        Add<Text>("AlphaText", null, alpha);
        borrar keep = alpha.Add<borrar>();
        Action_Button action = Add<Action_Button>("ActionButton");
        action.gameObject.Add<Animator>();
        action.animJohn2 = Add<Animator>("Arms");
        Wait(0.02f);
        // Moving the box plays its sound, and setting its velocity to zero stops it again on the
        // next frame.
        body.velocity = new Vector3(1, 0, 0);
        Wait(0.02f);
        Assert.True(box.GetComponent<AudioSource>().isPlaying);
        body.velocity = Vector3.zero;
        Wait(0.02f);
        Assert.False(box.GetComponent<AudioSource>().isPlaying);
        // One collision with John gives exactly one sound on the can.
        can.SendMessage("OnCollisionEnter", new Collision(john.GetComponent<Collider>()));
        Assert.Single(Played(can));
        Assert.Same(Find("Clothing").GetComponent<CapsuleCollider>(), cloth.capsuleColliders[0]);
        wind.Activa();
        Assert.True(wind.windzone.activeSelf);
        step.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        Assert.Equal(new Vector3(-3, 0, 5), corridor.transform.position);
        Assert.Contains("Debug.Log: Action", Said(action.Action));
        Assert.Equal(true, action.GetComponent<Animator>().parameters["action"]);
        Assert.Equal(true, Find("Arms").GetComponent<Animator>().parameters["accion"]);
        // The alpha set through borrar must survive loading another scene, so AlphaText still
        // reads 0.5 afterwards.
        keep.alphata(0.5f);
        SceneManager.LoadScene("Room_0A");
        Assert.Equal("0.5", Text("AlphaText"));
    }
}
