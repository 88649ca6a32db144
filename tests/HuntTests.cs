/*
 * Plays the menu scene and the hunt through the Play base class's text commands and checks what
 * ends up in saved prefs, shown panels, texts and the dinosaurs. Hunt picks a level from the menu
 * the way its level button does and gives both scenes frames to run. Kill aims at one dinosaur and
 * fires the pistol three times. Prefs are set before the first frame runs, so the menu reads them
 * when it starts. Static state such as Loader.botCount and Weapon.ShootEvent is read or hooked
 * directly between commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests : Play
{
    const string Shop = "Canvas/Panel_Shop/";
    /// <summary>
    /// Clone names of the kinds that move away from the hunter after a missed shot; the flee test
    /// checks them against the rest, and the lose test uses them to pick a dinosaur that charges.
    /// </summary>
    static readonly string[] Backing = { "triceratops(Clone)", "brontosaurus(Clone)", "parasaurolophus(Clone)" };
    /// <summary>
    /// Looked up again on each use, so it reads the player of whichever scene is loaded at that
    /// moment.
    /// </summary>
    static Vector3 HunterAt { get { return Obj("Player").transform.position; } }

    // From the menu, as the level button does.
    static void Hunt(int level)
    {
        // The first 0.1 s lets the menu start. The second lets the chosen level's scene load and
        // run its first frames.
        Do("run 0.1", "send LevelDetecter SetCurrentLevel " + level, "run 0.1");
    }

    static void Kill(DinoBotController dino)
    {
        // Three pistol hits on the named dinosaur, enough to kill one, which the win tests rely
        // on.
        Do("look " + dino.name, "send Pistol Shoot", "send Pistol Shoot", "send Pistol Shoot");
    }

    [Fact]
    public void MenuFirstLaunchSetsDefaults()
    {
        Do("run 0.1");
        // Nothing is saved before this frame, so these values are the menu's first-launch
        // defaults.
        Assert.Equal(1, PlayerPrefs.GetInt("maxlvl"));
        Assert.Equal(1, PlayerPrefs.GetInt("weapon0"));
        Assert.Equal("0", TextOf("Canvas/Money"));
        Assert.True(Shown("Canvas/Panel_Levels/Level1/Open"));
        Assert.False(Shown("Canvas/Panel_Levels/Level2/Open"));
    }

    [Fact]
    public void MenuUnlocksSavedLevelsAndMarksPurchases()
    {
        PlayerPrefs.SetInt("maxlvl", 3);
        PlayerPrefs.SetInt("weapon2", 1);
        Do("run 0.1");
        Assert.True(Shown("Canvas/Panel_Levels/Level3/Open"));
        Assert.False(Shown("Canvas/Panel_Levels/Level4/Open"));
        // Done marks only the levels below the highest one reached: level 2 has it, level 3 does
        // not.
        Assert.True(Shown("Canvas/Panel_Levels/Level2/Open/Frame/Done"));
        Assert.False(Shown("Canvas/Panel_Levels/Level3/Open/Frame/Done"));
        // The shop's buttons count from 1 while the weapon keys count from 0, so weapon2 shows
        // under Buy3 and weapon1 under Buy2.
        Assert.Equal(" Purchased ", TextOf(Shop + "Buy3/Label"));
        Assert.Equal("Buy", TextOf(Shop + "Buy2/Label"));
    }

    [Fact]
    public void ShopStepsImagesAndBuysWhatMoneyCovers()
    {
        PlayerPrefs.SetInt("money", 6000);
        PlayerPrefs.SetString("PanelName", "Buy");
        // Right steps the shown weapon image by one and brings up Left. At Weapon3, Right is
        // hidden, and three Lefts go back to Weapon0 and hide Left.
        Do("run 0.1", "click " + Shop + "Right");
        Assert.True(Shown(Shop + "Weapon1") && !Shown(Shop + "Weapon0") && Shown(Shop + "Left"));
        Do("click " + Shop + "Right", "click " + Shop + "Right");
        Assert.True(Shown(Shop + "Weapon3") && !Shown(Shop + "Right"));
        Do("click " + Shop + "Left", "click " + Shop + "Left", "click " + Shop + "Left");
        Assert.True(Shown(Shop + "Weapon0") && !Shown(Shop + "Left"));

        // Two clicks on Buy3 leave 1000 of the 6000 and weapon2 owned.
        Do("click " + Shop + "Buy3", "click " + Shop + "Buy3");
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("weapon2"));
        // After a purchase the label reads "purchased". A weapon already owned when the menu
        // starts reads " Purchased ", with spaces, so two different strings are in use.
        Assert.Equal("purchased", TextOf(Shop + "Buy3/Label"));
        Assert.Equal("1000", TextOf("Canvas/Money"));

        // Buy4 is weapon3, and 1000 does not cover it, so the key, the label and the money all
        // stay as they were.
        Do("click " + Shop + "Buy4");
        Assert.Equal(0, PlayerPrefs.GetInt("weapon3"));
        Assert.Equal("Buy", TextOf(Shop + "Buy4/Label"));
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void LicenceAndTutorialToggle()
    {
        // Each button toggles its own text, so both texts can be shown at once, and a second
        // License click hides only its own.
        Do("run 0.1", "click Canvas/Panel_Main/License", "click Canvas/Panel_Main/Tutorial");
        Assert.True(Shown("Canvas/Panel_Main/LicenseText") && Shown("Canvas/Panel_Main/TutorialText"));
        Do("click Canvas/Panel_Main/License");
        Assert.False(Shown("Canvas/Panel_Main/LicenseText"));
    }

    [Fact]
    public void EarnMoneyAddsToSavedMoney()
    {
        PlayerPrefs.SetInt("money", 40);
        // 40 saved plus 250 earned makes 290, both in prefs and on the money text.
        Do("run 0.1", "send Menu EarnMoney 250");
        Assert.Equal(290, PlayerPrefs.GetInt("money"));
        Assert.Equal("290", TextOf("Canvas/Money"));
    }

    [Theory]
    [InlineData(null, "Canvas/Panel_Main")]
    [InlineData("Buy", "Canvas/Panel_Shop")]
    [InlineData("Level", "Canvas/Panel_Levels")]
    public void LoadingManagerOpensTheNamedPanel(string name, string panel)
    {
        if (name != null) PlayerPrefs.SetString("PanelName", name);
        Do("run 0.1");
        // Exactly one of the four panels is shown. With no PanelName saved it is the main panel,
        // otherwise the panel it names.
        Assert.Equal(new[] { panel }, new[] { "Canvas/Panel_Main", "Canvas/Panel_Shop", "Canvas/Panel_Settings", "Canvas/Panel_Levels" }.Where(Shown));
        // The key is deleted once read, so the next menu start opens the main panel again.
        Assert.False(PlayerPrefs.HasKey("PanelName"));
    }

    [Fact]
    public void ExitQuits()
    {
        // No frame is run: the send alone sets QuitRequested.
        Do("send Menu Exit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void ChoosingALevelSavesItAndLoadsTheHunt()
    {
        Do("run 0.1", "send LevelDetecter SetCurrentLevel 3");
        Assert.Equal(3, PlayerPrefs.GetInt("currentlevel"));
        Assert.True(Shown("Canvas/Panel_Loading"));
        // The loading panel shows at once, but the hunt scene, with its Loader, exists only after
        // more frames run.
        Do("run 0.1");
        Assert.NotNull(Obj("Loader"));
    }

    [Fact]
    public void HuntStartsWithLevelAndOneDinosaurPerLevel()
    {
        Hunt(3);
        Assert.NotNull(Obj("Level(Clone)"));
        Assert.True(Shown("Terrain1(Clone)") && Shown("Terrain2(Clone)"));
        Assert.Equal(3, All<DinoBotController>().Length);
        // Each of the three dinosaurs spawns more than 10 units away, the distance at which a
        // dinosaur makes the player lose.
        Assert.All(All<DinoBotController>(), d => Assert.True(Vector3.Distance(d.transform.position, HunterAt) > 10));
        // The counter reads killed over total, so it starts at 0 / 3 on level 3.
        Assert.Equal("0 / 3", TextOf("Canvas/BotCounter"));
    }

    [Fact]
    public void WeaponSwitchTakesOwnedSlotsAtNormalView()
    {
        PlayerPrefs.SetInt("weapon1", 1);
        Hunt(1);
        Assert.False(Shown("Canvas/Panel_Game/Icon2"));
        Do("click Canvas/Panel_Game/Slot1");
        // weapon1 is owned, so Slot1 switches to the M4 and shows the AIM button.
        Assert.True(Shown("M4") && !Shown("Pistol") && Shown("Canvas/Panel_Game/AIM"));
        Do("click Canvas/Panel_Game/Slot2");
        // weapon2 is not saved, so Slot2 leaves the M4 in hand.
        Assert.True(Shown("M4") && !Shown("SVD"));
        // While aiming, a slot click is ignored and the M4 stays.
        Do("send Loader Aim", "click Canvas/Panel_Game/Slot0");
        Assert.True(Shown("M4") && !Shown("Pistol"));
        // The second Aim ends the aim view, so Slot0 can switch back to the pistol, which hides
        // AIM.
        Do("send Loader Aim", "click Canvas/Panel_Game/Slot0");
        Assert.True(Shown("Pistol") && !Shown("M4") && !Shown("Canvas/Panel_Game/AIM"));

        // Straight into the hunt with no weapon saved: slot 0 is shown, the last gun put away too.
        Program.Start(1);
        // Seed 1 restarts with empty prefs, and load 1 enters the hunt without the menu.
        Do("load 1");
        Assert.True(Shown("Canvas/Panel_Game/Icon0") && Shown("Pistol") && !Shown("SRC"));
    }

    [Fact]
    public void FireDamagesAndStartsTheDinosaurThenReloads()
    {
        Hunt(1);
        DinoBotController dino = All<DinoBotController>()[0];
        int shots = 0;
        // ShootEvent is static, so the handler is removed right after the one shot and counts
        // nothing in other tests.
        System.Action count = () => shots++;
        Weapon.ShootEvent += count;
        Do("look " + dino.name, "send Pistol Shoot");
        Weapon.ShootEvent -= count;
        Assert.Equal(1, shots);
        // One shot takes the clip from 8 to 7 and the dinosaur from 100 health to 65. The hit also
        // starts it moving: the brontosaurus walks, the other kinds run.
        Assert.Equal(7, Get<Ammo>("Pistol").ammoCount);
        Assert.Equal(65, dino.healthCurrent);
        Assert.Equal(dino.name == "brontosaurus(Clone)" ? "walk" : "run", dino.GetComponent<Animation>().playing);

        // Turned 180 degrees about y, the hunter faces away, so the next shots miss and health
        // stays 65.
        Obj("Player").transform.rotation = Quaternion.Euler(0, 180, 0);
        // Seven rounds are left, so eight shots are enough to empty the clip.
        for (int i = 0; i < 8; i++) Do("send Pistol Shoot");
        Assert.Equal(65, dino.healthCurrent);
        Assert.Equal(0, Get<Ammo>("Pistol").ammoCount);
        Assert.True(Shown("Canvas/Reloading"));
        // Within 3.1 s the reload refills the clip to 8 and hides the Reloading text.
        Do("run 3.1");
        Assert.Equal(8, Get<Ammo>("Pistol").ammoCount);
        Assert.False(Shown("Canvas/Reloading"));
    }

    [Fact]
    public void DinosaursWaitThenChargeOrFleeAndDie()
    {
        PlayerPrefs.SetInt("weapon1", 1);
        Hunt(4);
        DinoBotController[] dinos = All<DinoBotController>();
        Vector3[] start = dinos.Select(d => d.transform.position - HunterAt).ToArray();
        Do("run 1");
        // Level 4 has four dinosaurs. For the first second none of them moves relative to the
        // hunter.
        Assert.Equal(start, dinos.Select(d => d.transform.position - HunterAt));

        // A shot that misses rolls each dinosaur's chance. Three kinds turn their back to the
        // player and move away; the others face it and close in.
        foreach (DinoBotController d in dinos) d.probability = 100;
        Obj("Player").transform.rotation = Quaternion.Euler(0, 180, 0);
        Do("send Pistol Shoot", "run 3");
        for (int i = 0; i < dinos.Length; i++)
        {
            Vector3 at = dinos[i].transform.position - HunterAt;
            // The kinds in Backing end farther from the hunter than they started, and all others
            // nearer.
            Assert.Equal(Backing.Contains(dinos[i].name), at.magnitude > start[i].magnitude);
            // If adding its forward vector to the offset moves it farther from the hunter, the
            // dinosaur faces away from the hunter; if nearer, it faces the hunter.
            Assert.Equal(Backing.Contains(dinos[i].name), (at + dinos[i].transform.forward).magnitude > at.magnitude);
        }

        // Five M4 rounds of 20 bring its 100 health to exactly 0.
        Do("click Canvas/Panel_Game/Slot1", "look " + dinos[0].name);
        for (int i = 0; i < 5; i++) Do("send M4 Shoot");
        Do("run 0.5");
        Assert.Equal("die", dinos[0].GetComponent<Animation>().playing);
        // The death animation is playing by 0.5 s, but botCount drops from 4 to 3 only between 0.5
        // s and 0.9 s, so the count trails the death.
        Assert.Equal(4, Loader.botCount);
        Do("run 0.4");
        Assert.Equal(3, Loader.botCount);
    }

    [Fact]
    public void ShootingEveryDinosaurWinsAndUnlocksTheNextLevel()
    {
        Hunt(1);
        Kill(All<DinoBotController>()[0]);
        Do("run 1");
        Assert.True(Shown("Canvas/Panel_Win") && !Shown("Canvas/Panel_Game"));
        // The reward is 100 per level number, shown as "+ 100" for level 1.
        Assert.Equal("+ 100", TextOf("Canvas/Panel_Win/Money"));
        Assert.True(Logged("Flurry event: User Win"));

        // The win panel's button: PauseOff, then PlayNext.
        Do("send Loader PauseOff", "send Loader PlayNext", "run 0.1");
        // PlayNext plays level 2, which has two dinosaurs.
        Assert.Equal(2, All<DinoBotController>().Length);
        foreach (DinoBotController dino in All<DinoBotController>()) Kill(dino);
        Do("run 1", "send Loader PauseOff", "send Loader GotoMenu", "run 0.1");
        // 300 is the 100 for level 1 plus the 200 for level 2, and two wins have opened level 3.
        Assert.Equal("300", TextOf("Canvas/Money"));
        Assert.True(Shown("Canvas/Panel_Levels/Level3/Open"));
    }

    [Theory]
    [InlineData(1, 3, 3)]
    [InlineData(10, 10, 10)]
    public void WinUnlocksOnlyFromTheHighestLevelBelowTen(int level, int max, int maxAfter)
    {
        PlayerPrefs.SetInt("maxlvl", max);
        Hunt(level);
        // Health below zero ends each dinosaur without a shot, so the level is won within the next
        // second.
        foreach (DinoBotController dino in All<DinoBotController>()) dino.healthCurrent = -1;
        Do("run 1");
        Assert.Equal(maxAfter, PlayerPrefs.GetInt("maxlvl"));
        Assert.Equal(level, PlayerPrefs.GetInt("currentlevel"));
        // The reward is 100 times the level: 100 for level 1, 1000 for level 10.
        Assert.Equal(100 * level, PlayerPrefs.GetInt("money"));

        // The win panel's PlayNext plays the next level, up to the tenth.
        Do("send Loader PauseOff", "send Loader PlayNext", "run 0.1");
        // Min caps the count at 10: after level 10, PlayNext plays ten dinosaurs again.
        Assert.Equal(System.Math.Min(level + 1, 10), All<DinoBotController>().Length);
    }

    [Fact]
    public void ADinosaurWithinTenUnitsLoses()
    {
        Hunt(10);
        // First picks a kind that charges. One hit starts it, and 15 s is enough for it to come
        // within 10 units.
        DinoBotController dino = All<DinoBotController>().First(d => !Backing.Contains(d.name));
        Do("look " + dino.name, "send Pistol Shoot", "run 15");
        Assert.True(Shown("Canvas/Panel_Loose"));
        // Losing stops time as well as showing the lose panel.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Vector3.Distance(dino.transform.position, Obj("Player").transform.position) < 10);
        Assert.True(Logged("Flurry event: User Lose"));
    }

    [Fact]
    public void AimZoomsExceptWithThePistol()
    {
        PlayerPrefs.SetInt("weapon3", 1);
        Hunt(1);
        Do("send Loader Aim");
        // With the pistol in hand, Aim leaves the field of view at 60 and shows no cross.
        Assert.Equal(60, Get<Camera>("FirstPersonCharacter").fieldOfView);
        Assert.False(Shown("Canvas/Panel_Game/Cross"));
        Do("click Canvas/Panel_Game/Slot3", "send Loader Aim");
        // weapon3 is owned, so Slot3 works. Aiming with that weapon zooms to 25, shows Cross and
        // Side2, and hides Pause.
        Assert.Equal(25, Get<Camera>("FirstPersonCharacter").fieldOfView);
        Assert.True(Shown("Canvas/Panel_Game/Cross") && Shown("Canvas/Panel_Game/Side2") && !Shown("Canvas/Panel_Game/Pause"));
        // A second Aim undoes all of this: 60 again, no cross, and Pause shown.
        Do("send Loader Aim");
        Assert.Equal(60, Get<Camera>("FirstPersonCharacter").fieldOfView);
        Assert.True(!Shown("Canvas/Panel_Game/Cross") && Shown("Canvas/Panel_Game/Pause"));
    }

    [Fact]
    public void PauseAndNavigation()
    {
        Hunt(2);
        Do("send Loader Pause", "run 1");
        // Time stays stopped through a whole second of frames until PauseOff sets the scale back
        // to 1.
        Assert.Equal(0, Time.timeScale);
        Do("send Loader PauseOff");
        Assert.Equal(1, Time.timeScale);

        // The lose panel's button: PauseOff, then PlayAgain of the same level.
        All<DinoBotController>()[0].transform.position = HunterAt + new Vector3(0, 0, 5);
        // PlayAgain reloads level 2 with its two dinosaurs, with no lose panel and time running.
        Do("run 0.1", "send Loader PauseOff", "send Loader PlayAgain", "run 0.1");
        Assert.False(Shown("Canvas/Panel_Loose"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, All<DinoBotController>().Length);
        // Goto_Shop, Goto_Level and GotoMenu each leave the hunt for the menu with a different
        // panel open, so Hunt returns to the hunt before each of the later two.
        Do("send Loader Goto_Shop", "run 0.1");
        Assert.True(Shown("Canvas/Panel_Shop") && !Shown("Canvas/Panel_Main"));
        Hunt(1);
        Do("send Loader Goto_Level", "run 0.1");
        Assert.True(Shown("Canvas/Panel_Levels"));
        Hunt(1);
        Do("send Loader GotoMenu", "run 0.1");
        Assert.True(Shown("Canvas/Panel_Main"));
    }

    [Fact]
    public void LoadTerrainSwitchesBothTerrains()
    {
        Hunt(1);
        // Both messages are sent by name to the Level clone: DisActiveTerrain hides both terrain
        // clones, and ActiveTerrain shows both again.
        Do("send Level(Clone) DisActiveTerrain");
        Assert.False(Shown("Terrain1(Clone)") || Shown("Terrain2(Clone)"));
        Do("send Level(Clone) ActiveTerrain");
        Assert.True(Shown("Terrain1(Clone)") && Shown("Terrain2(Clone)"));
    }
}
