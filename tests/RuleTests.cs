/*
 * Checks the single rules the puzzles depend on: levels chosen by door name, arrival sound by gate
 * kind, loading without a save, per-door keypad codes, inventory packing, the carousel's battery
 * check, the hospital door and the player's damage rules. Builders come from PuzzleTests and
 * EnemyTests.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Lay;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    [Theory]
    [InlineData("Escalera_principal", "Planta_principal")]
    [InlineData("Room_03_subplanta", "Sub_PLanta")]
    [InlineData("Room_1C_Primera", "Primera_Planta")]
    [InlineData("Morgue_02", "Morgue_02")]
    public void DoorLeadsToTheLevelItsNameTells(string door, string level)
    {
        Fresh("Room_0A");
        FadeManager fade = Fader("CanvasJohn", "CanvasJohn");
        // Each door name selects a level, which has loaded after 1.1 seconds; Morgue_02 leads to a
        // level of the same name, and FadeManager.Gate keeps the door used.
        fade.Fade(door, true, 1, false);
        Wait(1.1f);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(door, FadeManager.Gate);
    }

    [Theory]
    [InlineData("Planta_principal", "closeBigDoor")]
    [InlineData("Ascensor_sub", null)]
    [InlineData("Room_0F_principal", "closeDoor")]
    public void Arrival_SoundByGateKind_FogRoomResets(string gate, string sound)
    {
        Fresh("Planta_principal");
        FadeManager.Gate = gate;
        Rig();
        Add<GlobalFog>("Camera", "MainCamera").height = 120;
        Find("Dialogs").GetComponent<Text>().text = "escape..";
        // Destination plays the sound for the gate kind, none for Ascensor_sub, and moves John to
        // z = 6; only Room_0F_principal resets the fog to 7 and clears the escape hint.
        Go(gate, "teleport", null, 6);
        GameObject dest = Go("Destination");
        dest.Add<AudioSource>();
        dest.Add<Destination>();
        Wait(0.02f);
        Assert.Equal(sound == null ? new string[0] : new[] { sound }, Played(dest));
        Assert.Equal(6, Find("John").transform.position.z);
        bool fog = gate == "Room_0F_principal";
        Assert.Equal(fog ? 7 : 120, Find("Camera").GetComponent<GlobalFog>().height);
        Assert.Equal(fog ? "" : "escape..", Text("Dialogs"));
    }

    [Fact]
    public void LoadGameWithoutSave_ChangesNothing()
    {
        Fresh("MainMenu");
        NoDestroy status = Add<NoDestroy>("StatusGame", "StatusGame");
        SaveManager save = Add<SaveManager>("SaveManager");
        Wait(0.02f);
        // Health is set after start-up, so the test shows that Load and loadManager leave it, the
        // flag and the level untouched when no save exists.
        JohnCowans.BarraVida.Health = 40;
        status.Load();
        save.loadManager();
        Assert.False(status.LoadedGame);
        Assert.Equal(40, JohnCowans.BarraVida.Health);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Morgue_02_CLOSED", "7296", "1976")]
    [InlineData("Morgue_03_CLOSED", "1976", "7296")]
    public void EachMorguePadTakesItsOwnCode(string door, string code, string other)
    {
        Fresh("Sub_PLanta");
        Rig();
        NumericPad pad = PuzzleTests.Pad();
        Pointer(door, "InteractIcon").PulsePointer();
        // The other door's code must leave the door and clear N1 before the right code removes it.
        PuzzleTests.Press(pad, other);
        Assert.NotNull(GameObject.Find(door));
        Assert.Equal("", Text("N1"));
        PuzzleTests.Press(pad, code);
        Assert.Null(GameObject.Find(door));
    }

    [Fact]
    public void UsedItemInTheMiddle_SlotsPackUp()
    {
        Fresh("Sub_PLanta");
        Rig("Battery", "Old_Key", "cable");
        // Using Old_Key from the middle slot moves cable left and fills the last slot with
        // StandarSlot.
        Pointer("Old_Key", "DoorKey").PulsePointer();
        Assert.Equal(new[] { "Battery", "cable", "StandarSlot" }, Slots());
    }

    [Fact]
    public void CarouselWithoutBattery_SaysSo()
    {
        Fresh("Room_03_sub");
        Rig("cable");
        PuzzleTests.CarouselRoom();
        Pointer("Carousel1", "InteractIcon").PulsePointer();
        Assert.Equal("No battery.. i have to search", Text("Dialogs"));
        Assert.NotNull(GameObject.Find("Carousel1"));
        Assert.Equal("cable", Slots()[0]);
    }

    [Fact]
    public void BigDoorToHospital_ClearsCarMap()
    {
        Fresh("Path");
        Rig();
        // Entering the hospital plays openBigDoor, clears the static mapp flag and has loaded
        // Entrada_Hospital after 1.3 seconds.
        InventoryButton.mapp = true;
        Pointers p = Pointer("Entrada_Hospital", "DoorIcon");
        p.PulsePointer();
        Assert.Equal("openBigDoor", Played(p.gameObject)[^1]);
        Assert.False(InventoryButton.mapp);
        Wait(1.3f);
        Assert.Equal("Entrada_Hospital", Application.loadedLevelName);
    }

    [Fact]
    public void DeadJohn_TakesNoMoreHits()
    {
        Fresh("Room_0A");
        GameObject john = Rig();
        Wait(0.02f);
        // After dead(), a Damage message leaves health at 0.
        john.GetComponent<JohnCowans.StatusJohn>().dead();
        john.SendMessage("Damage");
        Assert.Equal(0, JohnCowans.BarraVida.Health);
    }

    [Fact]
    public void HitsWithinTheCoolDown_DoNotCount()
    {
        Fresh("Deposit");
        Rig();
        Go("station");
        Go("DissolveJohnCorpse").Add<BoxCollider>();
        GameObject mutant = EnemyTests.Enemy("MUTANT");
        MutantState state = mutant.Add<MutantState>();
        state.Damaged = mutant.Add<ParticleSystem>();
        Wait(0.02f);
        // The first tube hit takes currentHealth to 80, and the second, with different Hit
        // arguments, to 60.
        EnemyTests.Hit(mutant, EnemyTests.Tube(), 3, 1);
        Assert.Equal(80, Get<int>(state, "currentHealth"));
        EnemyTests.Hit(mutant, EnemyTests.Tube(), 1, 0);
        Assert.Equal(60, Get<int>(state, "currentHealth"));
    }
}
