/*
 * Main menu choices, scene changes through fades and doors, John's death and the end screens. Each
 * test lays out the objects a script looks up by name, waits for the fades, and checks
 * Application.loadedLevelName. Scene loads and FadeManager.Gate carry state from one scene to the
 * next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Lay;

// The menus and the flow between scenes.
public class FlowTests
{
    /// <summary>
    /// Lays out the main menu scene. The Menu is added last, after the buttons, StatusGame,
    /// SaveManager, the faded canvas and ManagerInicio, and a frame is run before it is returned.
    /// </summary>
    static Menu MainMenuScene()
    {
        Add<Button>("NewGame");
        Add<Button>("LoadGame");
        Add<NoDestroy>("StatusGame", "StatusGame");
        Add<SaveManager>("SaveManager");
        Fader("Canvas_Menu").gameObject.Add<AudioSource>();
        GameObject menu = Go("Menu");
        menu.Add<AudioSource>();
        Go("ManagerInicio");
        Menu m = menu.Add<Menu>();
        Wait(0.02f);
        return m;
    }

    [Fact]
    public void MainMenu_NewGame_Credits_LoadGame_Exit()
    {
        Fresh("MainMenu");
        Menu menu = MainMenuScene();
        AudioSource music = menu.GetComponent<AudioSource>();
        Assert.True(music.loop && music.isPlaying && music.clip.name == "Main");
        // Health is set to 30 first so the assert below can show that NewGame restores 100.
        JohnCowans.BarraVida.Health = 30;
        menu.NewGame();
        Assert.Null(GameObject.Find("ManagerInicio"));
        Assert.Equal(100, JohnCowans.BarraVida.Health);
        Assert.False(GameObject.Find("NewGame").GetComponent<Button>().interactable);
        // played[^1] is the last clip played on the menu's source.
        Assert.Equal("newGame", music.played[^1]);
        Wait(6.4f);
        Assert.Equal("Town_1", Application.loadedLevelName);

        Fresh("MainMenu");
        MainMenuScene().Credits();
        Assert.Equal("Credits", Application.loadedLevelName);

        Fresh("MainMenu");
        menu = MainMenuScene();
        // The resolution set on the menu is applied to the screen by LoadGame.
        menu.resWidth = 1280;
        menu.resHeigth = 720;
        menu.LoadGame("Room_1A");
        Assert.Equal(1280, Screen.width);
        Wait(6.4f);
        Assert.Equal("Room_1A", Application.loadedLevelName);
        // Exit shows up as console text that Said captures.
        Assert.Contains("Application.Quit", Said(() => MainMenuScene().Exit()));
    }

    [Fact]
    public void ElevatorRideSaves_ThenLoadGamePutsJohnThere()
    {
        Fresh("Planta_principal");
        Rig().transform.position = new Vector3(5, 0, 3);
        // Pressing the lift's b1 button saves John's position of (5, 0, 3) and his floor.
        PuzzleTests.Lift().button_b1();

        // Only the engine is reset here, not Fresh, because Fresh's PlayerPrefs.DeleteAll would
        // wipe the save that is about to be loaded.
        Engine.Reset();
        Menu menu = MainMenuScene();
        menu.LoadGameButton();
        Assert.Equal("Ascensor_sub", Application.loadedLevelName);
        GameObject john = Rig();
        Add<Destination>("Destination").gameObject.Add<AudioSource>();
        Wait(0.04f);
        Assert.Equal(new Vector3(5, 0, 3), john.transform.position);
        // Both MainMenuScene and Rig add a StatusGame, so the test expects one of the two to be
        // removed.
        Assert.Single(GameObject.FindGameObjectsWithTag("StatusGame"));
    }

    [Fact]
    public void LevelMenu_RoadAndHospital()
    {
        Fresh("Menu");
        Fader("CanvasSceneMenu");
        MenuScene menu = Add<MenuScene>("Levels");
        Wait(0.02f);
        menu.Road();
        Wait(3.4f);
        Assert.Equal("Inicio_0", Application.loadedLevelName);
        // The fader and level menu are laid out again before the second choice.
        Fader("CanvasSceneMenu");
        menu = Add<MenuScene>("Levels");
        Wait(0.02f);
        menu.Hospital();
        Wait(3.4f);
        Assert.Equal("Entrada_Hospital", Application.loadedLevelName);
    }

    [Fact]
    public void Credits_BackToMenuWithoutStatusGame_AndLinks()
    {
        Fresh("Credits");
        Add<NoDestroy>("StatusGame", "StatusGame");
        ReturnMenu back = Add<ReturnMenu>("Back");
        Wait(0.02f);
        // The link is opened through Application.OpenURL, which shows up in the captured output.
        Assert.Contains("Application.OpenURL https://twitter.com/examplestudio?lang", Said(back.twitter));
        back.returnMenu();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Returning to the menu also removes the StatusGame object.
        Assert.Null(GameObject.FindWithTag("StatusGame"));
    }

    [Fact]
    public void Destination_FadesIn_JohnAtGate_DoorSound()
    {
        Fresh("Primera_Planta");
        // The gate is set before the scene is built. John is expected at the teleport that has the
        // same name, at z = 4.
        FadeManager.Gate = "Room_1A_Primera";
        GameObject john = Rig();
        Go("Escalera_principal", "teleport", null, 9);
        Go("Room_1A_Primera", "teleport", null, 4);
        GameObject dest = Go("Destination");
        dest.Add<AudioSource>();
        dest.Add<Destination>();
        Wait(0.1f);
        Assert.Equal(4, john.transform.position.z);
        Assert.Equal(new[] { "closeDoor" }, Played(dest));
        Image black = Find("Black").GetComponent<Image>();
        // After 0.1 s the black image is just below full alpha; 4.3 s later it is fully clear.
        Assert.True(black.color.a < 1 && black.color.a > 0.9f);
        Wait(4.3f);
        Assert.Equal(0, black.color.a);
    }

    [Fact]
    public void Doors_LockedBrokenOrOpen()
    {
        Fresh("Sub_PLanta");
        Rig();
        Pointers p = Pointer("closed_metallic", "DoorIcon");
        p.PulsePointer();
        Assert.Equal("Broken..", Text("Dialogs"));
        Assert.Equal("closed_metallic", Played(p.gameObject)[^1]);
        // The broken door is removed, and a real door is placed at the same distance. Two frames
        // let the pointer pick it up.
        Object.Destroy(Find("closed_metallic"));
        Go("Room_1A_Primera", "DoorIcon", null, 1.5f).Add<BoxCollider>();
        Wait(0.04f);
        p.PulsePointer();
        Assert.Equal("openDoor_1A", Played(p.gameObject)[^1]);
        Wait(1.4f);
        Assert.Equal("Primera_Planta", Application.loadedLevelName);
        // The door's own name becomes the gate for the next scene.
        Assert.Equal("Room_1A_Primera", FadeManager.Gate);
    }

    [Fact]
    public void ChangeScene_FadesToItsGate()
    {
        Fresh("Inicio");
        GameObject john = Rig();
        Add<EasyJoystick_View>("View");
        ChangeScene change = Go("Exit").Add<ChangeScene>();
        change.gate = "Path";
        Wait(0.02f);
        change.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
        // The joystick view is disabled as soon as the fade starts.
        Assert.False(Find("View").GetComponent<EasyJoystick_View>().enable);
        Wait(1.4f);
        Assert.Equal("Path", Application.loadedLevelName);
        Assert.Equal("Path", FadeManager.Gate);
    }

    [Fact]
    public void KeyedDoor_OpensWithItsKey_SlotsPacked()
    {
        Fresh("Sub_PLanta");
        // The slots start as Old_Key, Battery and one empty slot.
        Rig("Old_Key", "Battery");
        Pointers p = Pointer("Old_Key", "DoorKey");
        p.PulsePointer();
        Assert.Null(GameObject.Find("Old_Key"));
        // Using the key takes it out of its slot and packs the rest forward, so Battery moves to
        // slot 0.
        Assert.Equal(new[] { "Battery", "StandarSlot", "StandarSlot" }, Slots());
        Assert.Equal("Unlocked..used key", Text("Dialogs"));
        Go("Room_04_sub", "DoorKey", null, 1.5f).Add<BoxCollider>();
        Wait(0.04f);
        p.PulsePointer();
        // A second keyed door with no key in the slots only shows the hint and stays in place.
        Assert.Equal("Find the Key..", Text("Dialogs"));
        Assert.NotNull(GameObject.Find("Room_04_sub"));
    }

    [Fact]
    public void EndDemo_TheEndGrowsThenMainMenu()
    {
        Fresh("Ending");
        Fader("EndOfdemo");
        Image letters = Add<Image>("TheEnd", null, Go("Letters"));
        Find("Letters").Add<EndDemo>();
        Wait(2);
        // After 2 s the lettering is wider than 300; after 11.5 s in total the main menu loads.
        Assert.True(letters.rectTransform.sizeDelta.x > 300);
        Wait(9.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Death_HitsUntilDead_DamageFinal_DeadScreen()
    {
        Fresh("Room_0A");
        GameObject john = Rig();
        Wait(0.02f);
        JohnCowans.StatusJohn status = john.GetComponent<JohnCowans.StatusJohn>();
        // Each Damage takes 20 from 100, so four hits leave 20 and the fifth reaches 0 and sets
        // Jdead.
        for (int i = 0; i < 4; i++) john.SendMessage("Damage");
        Assert.Equal(20, JohnCowans.BarraVida.Health);
        Assert.False(status.Jdead);
        john.SendMessage("Damage");
        Assert.True(status.Jdead);
        Assert.Equal(0, JohnCowans.BarraVida.Health);
        Wait(2.1f);
        Assert.Equal("DeadScene", Application.loadedLevelName);

        Fresh("Room_0A");
        status = Rig().GetComponent<JohnCowans.StatusJohn>();
        Wait(0.02f);
        // DamageFinal kills John outright, whatever his health.
        status.DamageFinal();
        Assert.True(status.Jdead);

        Fresh("DeadScene");
        Text text = Add<Text>("Letters", null, Go("Dead"));
        Find("Dead").Add<fades.DeadScene>();
        Wait(2);
        // The font size is checked only to lie within a range, because it changes while the screen
        // animates.
        Assert.Equal("J o h n  i s  d e a d...", text.text);
        Assert.InRange(text.fontSize, 20, 60);
    }

    [Fact]
    public void Slideshow_SixteenPicturesEveryTwoSeconds()
    {
        Fresh("Intro");
        Image picture = Add<Image>("Slides");
        picture.gameObject.Add<diapositivas>();
        Wait(0.02f);
        // The first picture shows after one frame and the second after about 2 s. After 42 s in
        // total the slides have stopped at the sixteenth.
        Assert.Equal("1", picture.sprite.name);
        Wait(2.02f);
        Assert.Equal("2", picture.sprite.name);
        Wait(40);
        Assert.Equal("16", picture.sprite.name);
    }
}
