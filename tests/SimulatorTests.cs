/*
 * Plays the game through the Play helpers: load scene 2, advance time with run, send GameManager
 * messages, touch or leave the player's trigger, then read component fields, UI text, visibility,
 * PlayerPrefs and the log. Save keys are written before a load, because the assertions expect the
 * loaded scene to already reflect them. Sim and Attack wrap the command sequences that most tests
 * share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SimulatorTests : Play
{
    /// <summary>
    /// Object name of the player, passed as the first argument of touch and leave and used to read
    /// its position.
    /// </summary>
    const string Player = "velociraptorPlayer";
    /// <summary>
    /// Looked up anew on every access rather than cached; both components sit on the same
    /// GameManager object.
    /// </summary>
    static PlayerController Pc { get { return Get<PlayerController>("GameManager"); } }
    static GameManager Gm { get { return Get<GameManager>("GameManager"); } }
    static Vector3 PlayerAt { get { return Obj(Player).transform.position; } }

    // Loads the simulator on the saved level and presses the tutorial's play button.
    static void Sim(int level = 1)
    {
        // Level 1 writes nothing, so the key keeps whatever the fresh start left.
        if (level > 1) PlayerPrefs.SetInt("LevelCurrent", level);
        // The short run lets the scene settle before ChangeState Game; without that last step the
        // player stays still, as the first test shows.
        Do("load 2", "run 0.1", "send GameManager ChangeState Game");
    }

    static void Attack(string bot, int times)
    {
        // Each swing is followed by 0.6 s because a second PlayerAttack in the same instant does
        // no damage. The velociraptor drops 5 per hit (15, then 10), so four swings take it from
        // 20 to 0.
        Do("touch " + Player + " " + bot);
        for (int i = 0; i < times; i++) Do("send GameManager PlayerAttack", "run 0.6");
    }

    [Fact]
    public void LevelOneStartsPausedWithMissionAndTutorial()
    {
        // No ChangeState here, so the level is still paused.
        Do("load 2", "run 0.1");
        Assert.Equal("Find and kill Velociraptor", TextOf("Canvas/MissionInfo"));
        Assert.True(Shown("Canvas/Tutorial0") && Shown("Canvas/Tutorial8") && !Shown("Canvas/Tutorial1"));
        Assert.Equal(25, Get<Bar>("Canvas/GameMenu/Health").pcur);
        Assert.Null(Obj("Dino5/ankylosaurus"));
        // Joystick input while paused must leave the player at the origin.
        Do("axis 0 1", "run 0.5");
        Assert.Equal(new Vector3(0, 0, 0), PlayerAt);
        Do("send GameManager ChangeState Game", "run 0.5");
        Assert.Equal(GameManager.GameState.Game, Gm.gameState);
        Assert.True(PlayerAt.z > 0);
    }

    [Fact]
    public void SavedDataSetsStatsMissionAndStartPoint()
    {
        // These keys are set before the load so the scene reads them as saved stats.
        PlayerPrefs.SetInt("LevelCurrent", 2);
        PlayerPrefs.SetInt("PHEALTH", 60);
        PlayerPrefs.SetInt("PFOOD", 80);
        PlayerPrefs.SetInt("PLEVEL", 3);
        Do("load 2", "run 0.1");
        Assert.Equal("Kill 3 Ankylosaurus", TextOf("Canvas/GameMenu/Mission"));
        Assert.Equal(new Vector3(200, 0, 0), PlayerAt);
        Assert.True(Shown("Canvas/Tutorial1") && !Shown("Canvas/Tutorial0"));
        Assert.Equal(60, Get<Bar>("Canvas/GameMenu/Health").pcur);
        Assert.Equal(80, Get<Bar>("Canvas/GameMenu/Food").pcur);
        // Only the saved level's dinosaurs are present: level 2 keeps Dino6 and drops Dino4 and
        // Dino7.
        Assert.Null(Obj("Dino4/triceratops"));
        Assert.NotNull(Obj("Dino6/ankylosaurus"));
        Assert.Null(Obj("Dino7/parasaurolophus"));

        // A saved death comes back with 25 of each and one player level less.
        PlayerPrefs.SetInt("PHEALTH", 0);
        // PHEALTH 0 counts as a saved death: food comes back as 25 and PLEVEL goes from 3 to 2.
        Do("load 2", "run 0.1");
        Assert.Equal(25, Get<Bar>("Canvas/GameMenu/Food").pcur);
        Assert.Equal(2, Gm.playerInfo.PLEVEL);
    }

    [Fact]
    public void JoystickTurnsWalksAndBacksUp()
    {
        Sim();
        Do("axis 0 1", "run 1");
        // runSpeed is energy / 12 + 4, so energy 24 to 25 gives about 6.0 to 6.08 units a second,
        // and one second lands z near 6.
        Assert.InRange(PlayerAt.z, 5.5f, 6.2f);
        Assert.Equal("walk", Get<Animation>(Player).playing);
        Assert.Equal(Pc.energyCurrent / 12.0f + 4.0f, Pc.runSpeed);
        Do("axis 0 -1", "run 1");
        // Backing up for one second brings z from about 6 down to about 3, so reverse covers
        // roughly half the forward distance.
        Assert.InRange(PlayerAt.z, 2.5f, 3.2f);
        Do("axis 1 0", "run 0.5");
        Assert.InRange(Obj(Player).transform.rotation.eulerAngles.y, 119, 121);
        Assert.Equal("walk", Get<Animation>(Player).playing);
        Do("axis 0 0", "run 0.1");
        Assert.Equal("idle", Get<Animation>(Player).playing);
    }

    [Fact]
    public void AttackHurtsTheDinoInTheTriggerOncePerSwing()
    {
        Sim();
        BotController raptor = Get<BotController>("velociraptor");
        // Two PlayerAttack sends with no time between them hit only once, taking health from 20 to
        // 15 and energy from 25 to between 24 and 25.
        Do("touch " + Player + " velociraptor", "send GameManager PlayerAttack", "send GameManager PlayerAttack");
        Assert.Equal(15, raptor.healthCurrent);
        Assert.True(Logged("snd:soundPunch1"));
        Assert.InRange(Pc.energyCurrent, 24, 25);
        Do("run 0.1");
        Assert.Equal("bite", Get<Animation>(Player).playing);
        Assert.True(raptor.agressive);
        // After 0.5 s more, the next swing lands again and takes health from 15 to 10.
        Do("run 0.5", "send GameManager PlayerAttack");
        Assert.Equal(10, raptor.healthCurrent);
    }

    [Fact]
    public void EatingFoodInTheTriggerFeedsAndRemovesIt()
    {
        Sim();
        // With nothing in the trigger, PlayerFood leaves eatf at 0.
        Do("send GameManager PlayerFood", "run 0.1");
        Assert.Equal(0, Pc.eatf);
        Do("touch " + Player + " Meat", "run 0.05");
        Assert.True(Shown("Canvas/GameMenu/btnFood"));
        Do("send GameManager PlayerFood", "run 0.1");
        Assert.Null(Obj("Meat"));
        Assert.False(Shown("Canvas/GameMenu/btnFood"));
        // Starting from 25 each, the meat adds 5 health and 10 food.
        Assert.Equal(30, Pc.healthCurrent);
        Assert.Equal(35, Pc.foodCurrent);
    }

    [Fact]
    public void JumpPushesTowardTheJumpPointOnce()
    {
        Sim();
        Do("send GameManager PlayerJump", "run 0.05");
        Assert.True(Pc.inair);
        // Compared as formatted strings rather than as float vectors.
        Assert.Equal(new Vector3(0, 6.3f, 4.2f).ToString(), Get<Rigidbody>(Player).velocity.ToString());
        Assert.True(Logged("snd:soundJump"));
        Do("run 1");
        // One second later the player has landed, which clears both inair and jumpf.
        Assert.False(Pc.inair);
        Assert.Equal(0, Pc.jumpf);
    }

    [Fact]
    public void HungerThenDeathSavesStatsOf25AndLoses()
    {
        Sim();
        // After 6.1 s, food has fallen by one from 25 while health is unchanged.
        Do("run 6.1");
        Assert.Equal(24, Pc.foodCurrent);
        Assert.Equal(25, Pc.healthCurrent);
        Pc.foodCurrent = 0;
        Pc.healthCurrent = 1;
        // Food 0 drains the last point of health within 6 s. The loss saves 25 health and 25 food,
        // the same values a reload restores after a death.
        Do("run 6");
        Assert.Equal(GameManager.GameState.Lose, Gm.gameState);
        Assert.True(Shown("Canvas/PanelLose"));
        Assert.Equal(25, PlayerPrefs.GetInt("PHEALTH"));
        Assert.Equal(25, PlayerPrefs.GetInt("PFOOD"));
    }

    [Fact]
    public void BotWandersChasesWhenHurtBitesAndDies()
    {
        Sim(2);
        BotController bot = Get<BotController>("Dino5/ankylosaurus");
        Vector3 start = bot.transform.position;
        Do("run 1");
        Assert.NotEqual(start, bot.transform.position);
        Assert.False(bot.agressive);

        // One hit makes the bot chase: the distance shrinks and its bites bring the player below
        // 25 health.
        Attack("Dino5/ankylosaurus", 1);
        float far = Vector3.Distance(bot.transform.position, PlayerAt);
        Do("run 5");
        Assert.True(Vector3.Distance(bot.transform.position, PlayerAt) < far);
        Assert.True(Pc.healthCurrent < 25);

        // Three more hits make four in all, killing it for 100 XP. The corpse is retagged as food
        // and removed within 30 s.
        Attack("Dino5/ankylosaurus", 3);
        Assert.Equal(100, Gm.playerInfo.XP);
        Assert.Equal(1, Pc.counter2Ankylosaurus);
        Assert.Equal("food", bot.tag);
        Assert.Equal("die", bot.GetComponent<Animation>().playing);
        Do("run 30");
        Assert.Null(Obj("Dino5/ankylosaurus"));
    }

    [Fact]
    public void KillingTheVelociraptorWinsLevelOne()
    {
        Sim();
        Attack("velociraptor", 4);
        Assert.Equal(GameManager.GameState.Win, Gm.gameState);
        Assert.True(Shown("Canvas/PanelWin") && !Shown("Canvas/GameMenu"));
        Assert.Equal("XP 100", TextOf("Canvas/PanelWin/WinXP"));
        // A win advances the saved level, so the next load shows level 2's mission.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCurrent"));
        Do("load 2", "run 0.1");
        Assert.Equal("Kill 3 Ankylosaurus", TextOf("Canvas/MissionInfo"));
    }

    [Theory]
    [InlineData(2, 3)]
    [InlineData(8, 8)]
    public void MissionGoalIsTheLevelsKillCount(int level, int next)
    {
        Sim(level);
        // Two kills are short of level 2's goal of three, and any velociraptor count is ignored.
        // Level 8 wins on the same count but keeps LevelCurrent at 8 instead of advancing.
        Pc.counter2Ankylosaurus = 2;
        Do("run 0.1");
        Assert.Equal(GameManager.GameState.Game, Gm.gameState);
        Pc.counter2Ankylosaurus = 3;
        Pc.counter1Velociraptor = 1000;
        Do("run 0.1");
        Assert.Equal(GameManager.GameState.Win, Gm.gameState);
        Assert.Equal(next, PlayerPrefs.GetInt("LevelCurrent"));
    }

    // Each mission's scene holds, shown at its start, at least the goal count of its kind; killing
    // that many wins it.
    [Theory]
    [InlineData(3, "brontosaurus", 1)]
    [InlineData(4, "carnotaurus", 3)]
    [InlineData(5, "parasaurolophus", 4)]
    [InlineData(6, "stegosaurus", 5)]
    [InlineData(7, "triceratops", 10)]
    public void EachMissionsDinosaursAreThereToWinIt(int level, string kind, int goal)
    {
        Sim(level);
        // Targets are root objects holding an active child of that kind, addressed as root/kind.
        string[] targets = Host.Roots.Where(r => r.transform.Find(kind) is Transform t && t.gameObject.active).Select(r => r.name + "/" + kind).ToArray();
        Assert.True(targets.Length >= goal, targets.Length + " " + kind);
        // All but the last target are killed first, so the state must still be Game before the
        // final kill.
        foreach (string target in targets.Take(goal - 1)) Attack(target, 4);
        Assert.Equal(GameManager.GameState.Game, Gm.gameState);
        Attack(targets[goal - 1], 4);
        Assert.True(Shown("Canvas/PanelWin"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelCurrent"));
    }

    [Fact]
    public void XpThresholdsRaiseOneLevelAFrame()
    {
        Sim();
        // XP 301 raises level 1 to 2 within a frame. 2500 XP climbs only to 6 in 0.5 s, while
        // UpdateXP sets 250 at once.
        Gm.playerInfo.XP = 301;
        Do("run 0.05");
        Assert.Equal(2, Gm.playerInfo.PLEVEL);
        Assert.Equal("2", TextOf("Canvas/GameMenu/Level"));
        Assert.True(Logged("snd:soundCoin"));
        Gm.playerInfo.XP = 2500;
        Do("run 0.5");
        Assert.Equal(6, Gm.playerInfo.PLEVEL);
        Do("send GameManager UpdateXP");
        Assert.Equal(250, Gm.playerInfo.PLEVEL);
    }

    [Fact]
    public void BuyXpSpendsOnlyWhatIsThereOnBarsNotFull()
    {
        Sim();
        Attack("velociraptor", 4);
        // The win's 100 XP are spent completely. The food bar's second indicator ends 5 above the
        // plain bar, and that value is saved as PFOOD.
        Do("send GameManager BuyXP food");
        Assert.Equal(0, Gm.playerInfo.XP);
        Assert.Equal(Pc.barFood.pcur + 5, Pc.barFoodE.pcur);
        Assert.Equal(Pc.barFoodE.pcur, Gm.playerInfo.PFOOD);
        Do("send GameManager BuyXP energy");
        Assert.Equal("XP 0", TextOf("Canvas/PanelWin/EvolveXP"));

        Gm.playerInfo.XP = 60;
        // With the health bar at 100, buying spends nothing and XP stays at 60.
        Pc.barHealthE.SetCurrent(100);
        Do("send GameManager BuyXP health");
        Assert.Equal(60, Gm.playerInfo.XP);
    }

    [Fact]
    public void TriggerHoldsFoodReleasesItFarAndCarsKill()
    {
        Sim();
        PlayerTriggerCollider ptc = Get<PlayerTriggerCollider>(Player);
        // Once food is held in the trigger, touching a dino and leaving the meat both keep coltag
        // as food.
        Do("touch " + Player + " Meat", "touch " + Player + " velociraptor", "leave " + Player + " Meat");
        Assert.Equal("food", ptc.coltag);
        // After 1.6 s, a new touch switches the trigger to the dino.
        Do("run 1.6", "touch " + Player + " velociraptor");
        Assert.Equal("dino", ptc.coltag);

        Do("leave " + Player + " velociraptor");
        Obj(Player).transform.position = new Vector3(20, 0, 0);
        // Twenty units away, touching the meat still leaves colobj empty after a frame.
        Do("touch " + Player + " Meat", "run 0.05");
        Assert.Null(ptc.colobj);

        Do("touch " + Player + " Car", "run 0.05");
        Assert.Equal(GameManager.GameState.Lose, Gm.gameState);
    }

    [Fact]
    public void BarsShowTheirValueClamped()
    {
        Sim();
        // Values out of range are clamped for display: health 150 shows 100/100 at scale 1, energy
        // -5 shows scale 0, and pcur 250 with a max of 0 shows a full bar.
        Pc.healthCurrent = 150;
        Pc.energyCurrent = -5;
        Do("run 0.05");
        Assert.Equal("Health: active=True position=(0.00, 0.00, 0.00) bar=100/100", Do("show Canvas/GameMenu/Health"));
        Assert.Equal(1, Pc.barHealth.BarIndicator.transform.localScale.x);
        Assert.Equal(0, Pc.barEnergy.BarIndicator.transform.localScale.x);
        Pc.barFoodE.pcur = 250;
        Pc.barFoodE.SetMax(0);
        Do("run 0.05");
        Assert.Equal(1, Pc.barFoodE.BarIndicator.transform.localScale.x);
    }

    [Fact]
    public void FarDinosHideAndNearOnesShow()
    {
        // Visibility follows distance from the player even while paused. The player starts near
        // Target1; at x = 190 Target2 shows and Target1 hides.
        Do("load 2", "run 0.5");
        Assert.False(Shown("Target2/ankylosaurus"));
        Assert.True(Shown("Target1/velociraptor"));
        Obj(Player).transform.position = new Vector3(190, 0, 0);
        Do("run 0.5");
        Assert.True(Shown("Target2/ankylosaurus"));
        Assert.False(Shown("Target1/velociraptor"));
    }
}
