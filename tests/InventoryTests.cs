/*
 * The pointer ray, the inventory slots and the views opened from them. Objects are placed in front
 * of John, at z = 1.5, or touched with his hand. The tests then check the icon, the slot sprites,
 * the info and look canvases, and shared statics such as Time.timeScale and InventoryButton.mapp.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Lay;

// The pointer and the inventory.
public class InventoryTests
{
    [Fact]
    public void Pointer_ShowsWhatLiesInFront_HidesWithNothing_CojidoClears()
    {
        Fresh("Room_0A");
        Rig();
        // The photo lies at z = 1.5. The wall at 0.8, with radius 0.1, stands between it and John
        // and catches the ray first.
        GameObject photo = Go("Photo", "LookIcon", null, 1.5f);
        photo.Add<BoxCollider>();
        Go("Wall", null, null, 0.8f).Add<SphereCollider>().radius = 0.1f;
        Wait(0.04f);
        Raycast_pointer ray = Find("RayCast").GetComponent<Raycast_pointer>();
        // With the wall hit, the pointer reports the wall's Untagged tag and an empty icon.
        Assert.Equal(new[] { "Untagged", "" }, new[] { ray.hit.transform.tag, ray.icon });
        Object.Destroy(Find("Wall"));
        Wait(0.02f);
        Assert.Equal(new[] { "LookIcon", "Photo", "LookIcon" }, new[] { ray.icon, ray.nombre, ray.pointer.sprite.name });
        Assert.True(ray.pointer.enabled);
        // Cojido is static and clears the pointer's icon and image.
        Raycast_pointer.Cojido();
        Assert.Equal("", ray.icon);
        Assert.False(ray.pointer.enabled);
        // Once the photo is moved to z = 9, the test expects the pointer to show no sprite.
        photo.transform.position = new Vector3(0, 0, 9);
        Wait(0.02f);
        Assert.Null(ray.pointer.sprite);
    }

    [Fact]
    public void TakingWithPointer_ItemIntoFirstFreeSlot_Shown_Gone()
    {
        Fresh("Room_0A");
        Rig("cable");
        Pointers p = Pointer("Battery", "CojerIcon");
        p.PulsePointer();
        // The battery goes into the first slot still showing StandarSlot, here slot 1 after the
        // cable.
        Assert.Equal(new[] { "cable", "Battery", "StandarSlot" }, Slots());
        Assert.Equal("Battery", Text("InfoName"));
        Assert.Equal("Battery", Find("InfoImage").GetComponent<Image>().sprite.name);
        Assert.True(Find("ViewObject").GetComponent<Canvas>().enabled);
        Assert.Null(GameObject.Find("Battery"));
        // The info view closes again within 2.1 s.
        Wait(2.1f);
        Assert.False(Find("ViewObject").GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void TakingByTouch_BagKeyCandleKit()
    {
        Fresh("Inicio");
        Rig();
        GameObject hand = Go("Hand", "ManoJohn");
        hand.Add<BoxCollider>();
        Image candleSlot = Add<Image>("SlotCandle", "SlotCandle");
        SlotCandle candles = candleSlot.gameObject.Add<SlotCandle>();
        Add<SlotBotiquin>("SlotBotiquin", "SlotBotiquin");
        Bolsa bag = Add<Bolsa>("Bag");
        Key key = Add<Key>("Key");
        HolyCandle candle = Add<HolyCandle>("Candle");
        FirstAidKit kit = Add<FirstAidKit>("Kit");
        Wait(0.02f);
        bag.SendMessage("OnTriggerEnter", hand.GetComponent<Collider>());
        Assert.Equal("Duffle Bag", Text("InfoName"));
        Assert.True(Find("ViewObject").GetComponent<Canvas>().enabled);
        key.SendMessage("OnTriggerEnter", hand.GetComponent<Collider>());
        // The bag fills slot 0 and the key fills slot 1.
        Assert.Equal(new[] { "DuffleBag", "Old_Key", "StandarSlot" }, Slots());
        Assert.Null(GameObject.Find("Bag"));
        candle.SendMessage("OnTriggerEnter", hand.GetComponent<Collider>());
        Assert.Equal(1, candles.candles);
        Assert.Equal("HolyCandle", candleSlot.sprite.name);
        // From 20, one kit gives 70. A second gives 120, which is held at 100.
        JohnCowans.BarraVida.Health = 20;
        kit.CojerBotiquin();
        Assert.Equal(70, JohnCowans.BarraVida.Health);
        Assert.Equal("FirstAidKit", Text("InfoName"));
        kit.CojerBotiquin();
        Assert.Equal(100, JohnCowans.BarraVida.Health);
    }

    [Fact]
    public void Looking_PausesAndHidesJoystick_CloseResumes_CarGivesMap()
    {
        Fresh("Inicio");
        Rig();
        Pointers p = Pointer("Photo", "LookIcon");
        PointLook look = Find("PointLook").GetComponent<PointLook>();
        p.PulsePointer();
        Assert.True(look.GetComponent<Canvas>().enabled);
        Assert.Equal("Photo", Find("LookImage").GetComponent<Image>().sprite.name);
        // Looking pauses the game and removes the joystick; closing restores both.
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.FindWithTag("Joystick"));
        look.close();
        Assert.Equal(1, Time.timeScale);
        Assert.False(look.GetComponent<Canvas>().enabled);
        Assert.NotNull(GameObject.FindWithTag("Joystick"));

        Go("mapInterior");
        // The car interior sets the map flag and removes mapInterior. After closing, MapInCar
        // takes the first slot.
        Go("InteriorCar", "LookIcon", null, 1.5f).Add<BoxCollider>();
        Wait(0.04f);
        p.PulsePointer();
        Assert.True(InventoryButton.mapp);
        Assert.Null(GameObject.Find("mapInterior"));
        look.close();
        Assert.Equal("MapInCar", Slots()[0]);
    }

    [Fact]
    public void Notes_201FromMorguePaper_WrittenOnce()
    {
        Fresh("Morgue_01");
        Rig();
        Pointers p = Pointer("Pista_Morgue", "LookIcon");
        p.PulsePointer();
        Assert.Equal("201", Text("Note1"));
        Assert.Equal("201 pointed to notes", Text("Dialogs"));
        Find("PointLook").GetComponent<PointLook>().close();
        // A second look at the same paper writes nothing into Note2.
        p.PulsePointer();
        Assert.Equal("", Text("Note2"));
        Find("PointLook").GetComponent<PointLook>().close();
        Wait(2.1f);
        Assert.False(Find("Dialogs").GetComponent<Text>().enabled);
    }

    [Fact]
    public void Map_FloorOfTheLevel_UpAndDown_ChildrenDrawing()
    {
        Fresh("Room_1A");
        GameObject map = Go("Map");
        map.Add<AudioSource>();
        Image mapImage = map.Add<Image>();
        Maps maps = map.Add<Maps>();
        maps.Up = Add<Image>("Up");
        maps.Down = Add<Image>("Down");
        Wait(0.02f);
        maps.statusMap();
        // In Room_1A the map starts on Psychiatry with Up disabled. Two steps down reach Surgery,
        // and a third reaches Morgue, where Down is disabled.
        Assert.Equal("Psychiatry", mapImage.sprite.name);
        Assert.False(maps.Up.enabled);
        maps.MapDown();
        maps.MapDown();
        Assert.Equal("Surgery", mapImage.sprite.name);
        maps.MapDown();
        Assert.Equal("Morgue", mapImage.sprite.name);
        Assert.False(maps.Down.enabled);
        maps.MapUp();
        Assert.Equal("Surgery", mapImage.sprite.name);
        maps.viewPapers("ChildrenDrawing");
        Assert.Equal("ChildrenDrawing", mapImage.sprite.name);
    }

    [Fact]
    public void PuzzlePieces_ShowsFoundPieces_ExitHides()
    {
        Fresh("Room_0A");
        Add<Canvas>("Puzzle").enabled = false;
        Puzzle puzzle = Add<Puzzle>("PuzzleButton");
        puzzle.gameObject.Add<AudioSource>();
        Image[] pieces = new Image[5];
        for (int i = 0; i < 5; i++) (pieces[i] = Add<Image>("p" + i)).enabled = false;
        puzzle.p0 = pieces[0]; puzzle.p1 = pieces[1]; puzzle.p2 = pieces[2]; puzzle.p3 = pieces[3]; puzzle.p4 = pieces[4];
        // Pieces 1 and 3 are marked found, so only images 1 and 3 are expected to be enabled.
        Puzzle.pieza1 = Puzzle.pieza3 = true;
        Puzzle.pieza0 = Puzzle.pieza2 = Puzzle.pieza4 = false;
        Wait(0.02f);
        puzzle.PuzzleView();
        Assert.Equal(new[] { false, true, false, true, false }, System.Array.ConvertAll(pieces, p => p.enabled));
        Assert.True(Find("Puzzle").GetComponent<Canvas>().enabled);
        puzzle.exitPuzzle();
        Assert.False(Find("Puzzle").GetComponent<Canvas>().enabled);
    }
}
