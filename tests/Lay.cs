/*
 * Test helpers that build scenes, step frames and read results. Fresh resets the engine, the
 * PlayerPrefs and the static flags the scripts share, then loads a scene. Go and Add build
 * objects, Rig and Pointer lay out John's full interface, and Wait advances the engine in frames
 * of 0.02 s. Because all tests share these statics, parallel test runs are switched off.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays out the objects that a job needs, as the host example does, and runs the frames.
static class Lay
{
    /// <summary>
    /// Lets Get reach private fields such as currentHealth.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static void Fresh(string scene = "Test")
    {
        // The statics below would otherwise carry values from one test into the next.
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(scene);
        JohnCowans.BarraVida.Health = 100;
        FadeManager.Gate = null;
        Tapa02.tap2 = Carousel.isOxide = NoDestroy.endDoor = InventoryButton.mapp = false;
        Elevator.FloorState = 0;
    }

    public static GameObject Go(string name, string tag = null, GameObject parent = null, float z = 0)
    {
        GameObject g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(0, 0, z);
        return g;
    }

    public static T Add<T>(this GameObject g) where T : Component
    {
        T c = g.AddComponent<T>();
        // Every public instance AudioClip field gets a clip named after that field, so Played
        // reports field names such as voiceDog.
        foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip) && !f.IsStatic))
            f.SetValue(c, new AudioClip(f.Name, 1));
        return c;
    }
    public static T Add<T>(string name, string tag = null, GameObject parent = null) where T : Component { return Go(name, tag, parent).Add<T>(); }

    /// <summary>
    /// Runs seconds / 0.02 frames, rounded, each of 0.02 s. For example, Wait(2.02f) runs 101
    /// frames.
    /// </summary>
    public static void Wait(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame(0.02f); }
    public static Sprite Sprite(string name) { return new Sprite { name = name }; }
    /// <summary>
    /// The field is looked up on the object's runtime type with the Any flags.
    /// </summary>
    public static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, Any).GetValue(o); }
    /// <summary>
    /// Takes the first object with that name in Engine.Objects.
    /// </summary>
    public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// Only the three slot images carry the StandarSlot tag, not their parent, so the array lists
    /// slot sprites in the order the tag search returns them.
    /// </summary>
    public static string[] Slots() { return GameObject.FindGameObjectsWithTag("StandarSlot").Select(s => s.GetComponent<Image>().sprite.name).ToArray(); }
    public static string[] Played(GameObject g) { return g.GetComponent<AudioSource>().played.ToArray(); }

    public static FadeManager Fader(string name, string tag = null)
    {
        FadeManager f = Add<FadeManager>(name, tag);
        // Tests find the fader's image by the name Black.
        f.black = Add<Image>("Black", null, f.gameObject);
        return f;
    }

    public static string Said(Action action)
    {
        StringWriter w = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(w);
        // Console.Out is restored even when the action throws.
        try { action(); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    // John's canvas, pointer, notes, slots and views as the scripts find them; John at the origin looking along z.
    public static GameObject Rig(params string[] items)
    {
        Fader("CanvasJohn", "CanvasJohn").gameObject.Add<Canvas>();
        Add<Text>("Dialogs");
        GameObject notes = Go("notesArray");
        Add<Text>("Note1", null, notes);
        Add<Text>("Note2", null, notes);
        GameObject slots = Go("StandarSlot");
        slots.Add<SlotStandard>();
        for (int i = 0; i < 3; i++)
            Add<Image>("Slot" + i, "StandarSlot", slots).sprite = Sprite(i < items.Length ? items[i] : "StandarSlot");
        GameObject view = Go("ViewObject", "ViewObject");
        view.Add<Canvas>().enabled = false;
        view.Add<ViewObjects>();
        Add<Image>("InfoImage", null, view);
        Add<Text>("InfoName", null, view);
        GameObject look = Go("PointLook", "PointLook");
        look.Add<Canvas>();
        look.Add<PointLook>();
        Add<Image>("LookImage", null, look);
        Add<Image>("LookMap", null, look);
        Add<EasyJoystick>("Joystick", "Joystick");
        Add<NoDestroy>("StatusGame", "StatusGame");
        GameObject john = Go("John", "Player");
        john.Add<CapsuleCollider>();
        john.Add<JohnCowans.StatusJohn>();
        john.Add<JohnCowans.BarraVida>();
        // The ray object is a child of John; its pointer image is a separate top-level object.
        Add<Raycast_pointer>("RayCast", "RayCast", john).pointer = Add<Image>("Pointer");
        return john;
    }

    // The pointer's button, with what lies in front of John.
    public static Pointers Pointer(string name = null, string tag = null)
    {
        // A box collider at z = 1.5, straight ahead of John, so the pointer ray hits it.
        if (name != null) Go(name, tag, null, 1.5f).Add<BoxCollider>();
        Pointers p = Add<Pointers>("PointerButton");
        p.gameObject.Add<AudioSource>();
        // Two frames let the pointer register what lies in front before the button is pressed.
        Wait(0.04f);
        return p;
    }
}
