/*
 * Drives the game only through Game's commands, then reads the wired scripts' public fields and
 * the texts they write. The tests cover scene changes, resource bounds, expeditions, raids,
 * buildings, selling, upgrades, random events, movement, the camera, the stairs, the altar and the
 * light. Most tests first walk into the village with StartVillage. Waits are counted in frames of
 * Game.FrameTime, and each successful click or trigger adds one frame of its own.
 */
using System;
using System.Linq;
using Cainos.PixelArtTopDown_Basic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test plays the game through the start's Game class, as a player would, and reads the scripts it wired.
/// The engine's stand-in is one static world, so the tests of this one class run one at a time.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test builds a new Game, which resets
    /// layers and held keys and loads the start screen.
    /// </summary>
    private readonly Game game = new Game();

    private void StartVillage()
    {
        // Each load happens at the end of its click's frame. The extra frame lets the village
        // scripts run Start and a first Update before a test reads them.
        game.Click("startGame");
        game.Click("LoadGame");
        game.Wait(Game.FrameTime);
    }

    /// <summary>
    /// Reaches a script through the root object named after its type, as Game builds it.
    /// </summary>
    private T Script<T>() => game.Find(typeof(T).Name).GetComponent<T>();

    private string Text(string name) => game.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Reads a public int field by name, for fields named as text in a table.
    /// </summary>
    private static int Field(object script, string name) => (int)script.GetType().GetField(name).GetValue(script);

    [Fact]
    public void ButtonsChangeScenesAndExitEndsTheGame()
    {
        // The click's own frame carries out the load, so the scene name has already changed when
        // Click returns.
        game.Click("gameCredits");
        Assert.Equal("Credits", Engine.sceneName);
        game.Click("MainMenu");
        Assert.Equal("Start Screen", Engine.sceneName);
        game.Click("startGame");
        Assert.Equal("Game Instructions", Engine.sceneName);
        game.Click("LoadGame");
        Assert.Equal("Game 1", Engine.sceneName);
        // The village builds no ExitGame button, so the click reports that no button exists and
        // returns false.
        Assert.False(game.Click("ExitGame"));

        // A second Game replaces the build list's entries and reloads the start screen. Quit
        // becomes true only through Application.quitting, so ExitGame is expected to raise it.
        var other = new Game();
        other.Click("ExitGame");
        Assert.True(other.Quit);
    }

    [Fact]
    public void EachMenuButtonShowsItsPanelAlone()
    {
        StartVillage();
        var panels = new[] { "Construction", "MainMenu", "Inventory", "Upgrades", "Expiditions", "Attack" };
        foreach (var panel in panels)
        {
            // The menu bar's button names are the panel names with a lower-case first letter, such
            // as mainMenu and expiditions.
            Assert.True(game.Click(char.ToLowerInvariant(panel[0]) + panel.Substring(1)));
            Assert.All(panels, other => Assert.Equal(other == panel, game.Find(other).activeSelf));
        }
        // Attack is the last panel shown, so sellWood under the hidden Inventory panel is not
        // active in the hierarchy.
        Assert.False(game.Click("sellWood"));
        game.Click("quitGame");
        Assert.True(game.Quit);
    }

    [Fact]
    public void ResourcesShowTheirTextsStayInBoundsAndNoMoraleEndsTheGame()
    {
        StartVillage();
        // After the village's first frame each text shows an amount over its capacity.
        Assert.Equal(new[] { "Wood: 10/10", "Metal: 10/10", "Gold: 100/100", "Man power: 2/2", "Army : 10/100", "Morale : 20/20" },
            new[] { "WoodTXT", "MetalTXT", "GoldTXT", "ManPowerTXT", "ArmyTXT", "MoraleTXT" }.Select(Text));

        var resources = Script<ReasourceManager>();
        resources.WoodAmount = 50;
        resources.MetalAmount = -5;
        // One frame is expected to hold each amount within 0 and its capacity: 50 wood against a
        // capacity of 10 gives 10, and -5 metal gives 0.
        game.Wait(Game.FrameTime);
        Assert.Equal(10, resources.WoodAmount);
        Assert.Equal(0, resources.MetalAmount);

        resources.MoraleAmount = 0;
        // With no morale, the load of GAME OVER is expected to happen within that same frame.
        game.Wait(Game.FrameTime);
        Assert.Equal("GAME OVER", Engine.sceneName);
    }

    [Fact]
    public void ExpeditionsPayTheirRewardsAndGiveTheirWorkersBack()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        resources.WoodAmount = 0;
        resources.MetalAmount = 0;
        // Morale 10 leaves room under its 20 for the reward, and five workers let all five
        // expeditions start.
        resources.MoraleAmount = 10;
        resources.MaxManPower = resources.ManPowerAmount = 5;
        // Engine.Frame skips the scripts of inactive objects, so no random event can change the
        // amounts.
        game.Find("RandomEvents").SetActive(false);
        game.Click("expiditions");
        foreach (var expedition in new[] { "GetWood", "GetMetal", "GetGold", "GetArmy", "GetMorale" })
        {
            game.Click(expedition);
        }
        Assert.Equal(0, resources.ManPowerAmount);

        // 120 s outlasts every expedition. Each is expected to pay its reward once and return its
        // worker, and the wood countdown text goes back to 45.
        game.Wait(120);
        Assert.Equal(5, resources.WoodAmount);
        Assert.Equal(5, resources.MetalAmount);
        Assert.Equal(1, Script<InventoryManager>().GoodsAmount);
        Assert.Equal(11, resources.ArmyAmount);
        Assert.Equal(11, resources.MoraleAmount);
        Assert.Equal(5, resources.ManPowerAmount);
        Assert.Equal("45 : Left", Text("WoodExpidTimerTXT"));
    }

    [Fact]
    public void AnExpeditionTakesItsOwnTimeAndNeedsAFreeWorkerAndNoRunningTwin()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        resources.WoodAmount = 0;
        game.Find("RandomEvents").SetActive(false);
        game.Click("expiditions");
        game.Click("GetWood");
        // The second GetWood starts nothing while the first runs, so only one of the two workers
        // is taken.
        game.Click("GetWood");
        Assert.Equal(1, resources.ManPowerAmount);
        // GetMetal takes the last worker, so GetGold finds none free and its flag stays false.
        game.Click("GetMetal");
        game.Click("GetGold");
        Assert.False(Script<ExpiditionManager>().GoodsClicked);
        // Wood pays nothing before its 45 s and pays 5 at the end. Its worker returns while metal
        // still holds the other, which leaves 1.
        game.Wait(44);
        Assert.Equal(0, resources.WoodAmount);
        game.Wait(1);
        Assert.Equal(5, resources.WoodAmount);
        Assert.Equal(1, resources.ManPowerAmount);
    }

    [Fact]
    public void RaidsTakeArmyAndPayWhenTheirCountdownsEnd()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        resources.ArmyAmount = 40;
        resources.WoodAmount = 0;
        resources.MetalAmount = 0;
        resources.GoldAmount = 0;
        game.Click("attack");
        // Three raids at 10 army each take 40 down to 10. The second attackWood starts nothing
        // while the first runs.
        game.Click("attackWood");
        game.Click("attackMetal");
        game.Click("attackGold");
        game.Click("attackWood");
        Assert.Equal(10, resources.ArmyAmount);

        // Before the 30 s end, each countdown text shows its number followed by : Left.
        game.Wait(29);
        var attack = Script<AttackManager>();
        Assert.True(attack.WoodAttackTimeLeft < 30);
        Assert.Equal(attack.WoodAttackTimeLeft + " : Left", Text("WoodAttckTimerTXT"));
        Assert.Equal(attack.GoldAttackTimeLeft + " : Left", Text("GoldAttackTimerTXT"));
        Assert.Equal(0, resources.WoodAmount);
        // At 30 s each raid pays once (10 wood, 10 metal, 20 gold) and its countdown text goes
        // back to 30.
        game.Wait(1);
        Assert.Equal(10, resources.WoodAmount);
        Assert.Equal(10, resources.MetalAmount);
        Assert.Equal(20, resources.GoldAmount);
        Assert.Equal("30 : Left", Text("MetalAttackTimerTXT"));
    }

    [Fact]
    public void ARaidWaitsWhileLessThanTenArmyRemain()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        resources.WoodAmount = 0;
        game.Click("attack");
        game.Click("attackWood");
        // The first raid takes all 10 starting army. With under ten left, its countdown is
        // expected to stay at 30 and pay nothing for 70 s, and no new raid starts.
        game.Wait(70);
        var attack = Script<AttackManager>();
        Assert.True(attack.WoodArmyClicked);
        Assert.Equal(30f, attack.WoodAttackTimeLeft);
        Assert.Equal(0, resources.WoodAmount);
        game.Click("attackMetal");
        Assert.False(attack.MetalArmyClicked);
    }

    [Fact]
    public void ABuildingTakesItsCostSetsCapacitiesAndLosesItsButton()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        game.Click("construction");
        // The starting 10 wood, 10 metal and 100 gold pay 10, 10 and 50, and the capacities double
        // to 20, 20 and 200.
        game.Click("mbconstruction");
        Assert.Equal((0, 0, 50), (resources.WoodAmount, resources.MetalAmount, resources.GoldAmount));
        Assert.Equal((20, 20, 200), (resources.WoodCapacity, resources.MetalCapacity, resources.GoldCapacity));
        Assert.True(game.Find("MainBuilding").activeInHierarchy);
        // The used button is destroyed but stays in Game's list, so Click reports that it can't be
        // pressed.
        Assert.False(game.Click("mbconstruction"));

        // With no wood or metal left, the mill costs nothing, stays hidden and keeps its button.
        game.Click("wmconstruction");
        Assert.Equal((0, 0, 50), (resources.WoodAmount, resources.MetalAmount, resources.GoldAmount));
        Assert.False(game.Find("WoodMill").activeSelf);
        Assert.True(game.Click("wmconstruction"));
    }

    [Fact]
    public void EachBuildingTakesItsGoldAndSetsOnlyItsOwnCapacity()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        game.Click("construction");
        foreach (var (button, building, caps, goldLeft) in new[]
        {
            ("wmconstruction", "WoodMill", (40, 1000, 1000), 350),
            ("mineconstruction", "Mine", (1000, 40, 1000), 310),
            ("bankconstruction", "Bank", (1000, 1000, 400), 320),
            ("VillageArtconstruction", "VillageArt", (1000, 1000, 1000), 320),
            ("VillageArt2construction", "VillageArt2", (1000, 1000, 1000), 320),
        })
        {
            // Resetting before each row shows each building's own costs alone. For example, the
            // mill takes 150 gold (500 to 350) and sets wood capacity 40.
            resources.WoodCapacity = resources.MetalCapacity = resources.GoldCapacity = 1000;
            resources.WoodAmount = resources.MetalAmount = resources.GoldAmount = 500;
            game.Click(button);
            Assert.Equal(caps, (resources.WoodCapacity, resources.MetalCapacity, resources.GoldCapacity));
            Assert.Equal(goldLeft, resources.GoldAmount);
            Assert.True(game.Find(building).activeSelf);
            // A destroyed object leaves the loaded scene, so Find gives null.
            Assert.Null(game.Find(button));
        }
    }

    [Fact]
    public void SellingPaysEachPriceForGoodsInStock()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        var inventory = Script<InventoryManager>();
        resources.GoldAmount = 0;
        inventory.GoodsAmount = 1;
        game.Click("inventory");
        game.Click("sellWood");
        game.Click("sellMetal");
        game.Click("sellGoods");
        // The prices are 2 gold for a wood, 5 for a metal and 30 for a good.
        Assert.Equal(2 + 5 + 30, resources.GoldAmount);
        Assert.Equal((9, 9, 0), (resources.WoodAmount, resources.MetalAmount, inventory.GoodsAmount));
        Assert.Equal("9/10", Text("WoodAmountTXT"));

        // With no stock left each sale is expected to change nothing, so gold stays at 37.
        resources.WoodAmount = resources.MetalAmount = 0;
        game.Click("sellWood");
        game.Click("sellMetal");
        game.Click("sellGoods");
        Assert.Equal((37, 0), (resources.GoldAmount, inventory.GoodsAmount));
    }

    [Fact]
    public void UpgradesClimbOneTierAClickUpToTierFour()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        var upgrades = Script<UpgradeManager>();
        var expiditions = Script<ExpiditionManager>();
        resources.GoldAmount = 0;
        game.Click("upgrades");
        // With no gold the upgrade does not climb.
        game.Click("GetWoodUpgrade");
        Assert.Equal(0, upgrades.WoodUpIndex);

        resources.GoldCapacity = resources.GoldAmount = 10000;
        foreach (var (line, reward, yields, costs) in new[]
        {
            ("Wood", "ExpidWood", new[] { 10, 15, 20, 25 }, new[] { 50, 100, 150, 300, 600 }),
            ("Metal", "ExpidMetal", new[] { 10, 15, 20, 25 }, new[] { 70, 140, 210, 420, 840 }),
            ("Goods", "ExpidGoods", new[] { 4, 6, 8, 10 }, new[] { 60, 120, 180, 360, 720 }),
        })
        {
            for (int tier = 1; tier <= 5; tier++)
            {
                int gold = resources.GoldAmount;
                game.Click("Get" + line + "Upgrade");
                // The fifth click stays at tier 4 and takes no gold. The first wood click gives
                // tier 1 and reward 10, takes 50 gold, and shows the next cost as Cost : 100 Gold.
                int reached = Math.Min(tier, 4);
                Assert.Equal(reached, Field(upgrades, line + "UpIndex"));
                Assert.Equal(yields[reached - 1], Field(expiditions, reward));
                Assert.Equal(costs[reached], Field(upgrades, line + "UpCost"));
                Assert.Equal(tier <= 4 ? gold - costs[tier - 1] : gold, resources.GoldAmount);
                Assert.Equal("Cost : " + costs[reached] + " Gold.", Text(line + "UpCostTXT"));
                Assert.Contains(yields[reached - 1].ToString(), Text(line + "UpDesTXT"));
            }
        }
    }

    [Fact]
    public void ARolledEventShowsItsPopupAndTakesItsLoss()
    {
        StartVillage();
        var resources = Script<ReasourceManager>();
        var events = Script<RandomEvents>();
        var popups = new[] { "Event1Wood", "Event2Metal", "Event3Gold", "Event4Morale" };
        game.Wait(89);
        Assert.Equal(0, events.eventNum);
        // These 62 frames, after StartVillage's one and the 5696 of 89 s, make 5759. The loop's
        // first frame is therefore frame 5760, at 90 s.
        game.Wait(1 - 2 * Game.FrameTime);

        var seen = new bool[5];
        for (int roll = 0; roll < 500 && !seen.All(s => s); roll++)
        {
            resources.WoodAmount = resources.MetalAmount = 10;
            resources.GoldAmount = 100;
            resources.MoraleAmount = 20;
            game.Wait(Game.FrameTime);
            // The roll, from 0 for no event to 4, indexes seen. The loop ends once all five
            // outcomes are seen or after 500 rolls.
            int rolled = events.eventNum;
            seen[rolled] = true;
            // Expected losses: event 1 takes 5 wood, 2 takes 5 metal, 3 takes 30 gold, 4 takes 10
            // morale, and 0 takes nothing.
            Assert.Equal((rolled == 1 ? 5 : 10, rolled == 2 ? 5 : 10, rolled == 3 ? 70 : 100, rolled == 4 ? 10 : 20),
                (resources.WoodAmount, resources.MetalAmount, resources.GoldAmount, resources.MoraleAmount));
            // ElementAtOrDefault gives null for roll 0, so then every popup is expected hidden.
            Assert.All(popups, popup => Assert.Equal(popup == popups.ElementAtOrDefault(rolled - 1), game.Find(popup).activeSelf));
            if (rolled > 0)
            {
                // The four popups share the name OKbutton, and Click presses the one under the
                // shown popup.
                game.Click("OKbutton");
                Assert.All(popups, popup => Assert.False(game.Find(popup).activeSelf));
            }
            // Winds the timer back so that the loop's next frame is due for another roll.
            events.MoraleTimer = -events.MoraleTime + Game.FrameTime;
        }
        Assert.All(seen, Assert.True);
    }

    [Fact]
    public void KeysWalkThePlayerAndDiagonalsAreNormalised()
    {
        StartVillage();
        var player = game.Find("Player");
        var body = player.GetComponent<Rigidbody2D>();
        var parameters = player.GetComponent<Animator>().parameters;
        game.Keys("D");
        // A frame's Update sets the velocity before the bodies move in that frame, so 64 frames at
        // 3/64 carry the player 3 units.
        game.Wait(1);
        Assert.Equal((3f, 0f), (body.velocity.x, body.velocity.y));
        Assert.Equal(3f, player.transform.position.x);
        Assert.Equal((2, true), (parameters["Direction"], parameters["IsMoving"]));

        game.Keys("AS");
        game.Wait(Game.FrameTime);
        // A diagonal is scaled to length 3, so each component is 3/√2, about 2.1213.
        Assert.Equal(-3f / MathF.Sqrt(2), body.velocity.x, 1e-4f);
        Assert.Equal(-3f / MathF.Sqrt(2), body.velocity.y, 1e-4f);
        Assert.Equal(0, parameters["Direction"]);

        game.Keys("");
        game.Wait(Game.FrameTime);
        Assert.Equal(0f, body.velocity.magnitude);
        Assert.Equal(false, parameters["IsMoving"]);
    }

    [Fact]
    public void TheCameraEasesAfterThePlayerKeepingItsOffset()
    {
        StartVillage();
        var player = game.Find("Player").transform;
        var camera = game.Find("Main Camera").transform;
        game.Keys("W");
        game.Wait(1);
        // After a second of walking up, the camera is expected to trail: at least 0.5 up, yet 0.5
        // short of the player.
        Assert.InRange(camera.position.y, 0.5f, player.position.y - 0.5f);

        game.Keys("");
        // Twenty still seconds let the camera close to within 0.01, while its depth stays at -10.
        game.Wait(20);
        Assert.Equal(player.position.y, camera.position.y, 0.01f);
        Assert.Equal(-10f, camera.position.z);
    }

    [Fact]
    public void LeavingTheStairsMovesThePlayerToTheirLayers()
    {
        StartVillage();
        // The player is expected to take layer 2, the index of Layer 2. Every sprite on it and its
        // children, the shadow included, takes the sorting layer Layer 2.
        game.Trigger("OnTriggerExit2D", "Stairs");
        var player = game.Find("Player");
        Assert.Equal(2, player.layer);
        Assert.All(player.GetComponentsInChildren<SpriteRenderer>(), sprite => Assert.Equal("Layer 2", sprite.sortingLayerName));
    }

    [Fact]
    public void AltarRunesFadeInWhileThePlayerIsInside()
    {
        StartVillage();
        var runes = game.Find("Altar").GetComponentsInChildren<SpriteRenderer>();
        // Two seconds inside bring the rune alpha to at least 0.99, and two seconds outside bring
        // it back to at most 0.01.
        game.Trigger("OnTriggerEnter2D", "Altar");
        game.Wait(2);
        Assert.All(runes, rune => Assert.InRange(rune.color.a, 0.99f, 1f));
        game.Trigger("OnTriggerExit2D", "Altar");
        game.Wait(2);
        Assert.All(runes, rune => Assert.InRange(rune.color.a, 0f, 0.01f));
    }

    [Fact]
    public void TheLightFollowsItsGradientAndWraps()
    {
        StartVillage();
        var light = game.Find("Light");
        var pulse = light.GetComponent<SpriteColorAnimation>();
        var sprite = light.GetComponent<SpriteRenderer>();
        var (first, last) = (pulse.gradient.colorKeys[0].color, pulse.gradient.colorKeys[1].color);
        // Red rises 0.8 between the keys over 2 s, or 128 frames, which is 0.00625 a frame.
        float step = (last.r - first.r) * Game.FrameTime / pulse.time;
        int wraps = 0;
        // 129 frames is one more than a cycle, so exactly one wrap back to the first key is seen.
        for (int frame = 0; frame < pulse.time / Game.FrameTime + 1; frame++)
        {
            var before = sprite.color;
            game.Wait(Game.FrameTime);
            float t = (sprite.color.r - first.r) / (last.r - first.r);
            // Blue must lie on the straight line between the keys, at the fraction that red has
            // reached.
            Assert.Equal(first.b + (last.b - first.b) * t, sprite.color.b, 1e-4f);
            if (sprite.color.r < before.r)
            {
                wraps++;
                Assert.Equal(first.r, sprite.color.r, 1e-4f);
            }
            else
            {
                Assert.Equal(before.r + step, sprite.color.r, 1e-4f);
            }
        }
        Assert.Equal(1, wraps);
    }
}
