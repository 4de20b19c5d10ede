/*
 * Checks the exact numbers and limits behind the game's features: the five kept records and coin
 * sums, the police speed against time, curves and the car, the garage price per level, the review
 * counter, steering and touch zones, per-level car setup, road building and the guard rail
 * threshold. It uses the same Game helpers as the feature tests and reads the police speed from
 * lines the game writes to standard error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, where a slip would give a wrong result.
public class RuleTests : Game
{
    [Fact]
    public void RecordsKeepTheFiveBestAndCoinsAddUp()
    {
        Prefs("Best1 Best2 Best3 Best4 Best5 coinNum", 5000, 4000, 3000, 20, 10, 7);
        Race();
        PassUntil(() => Named("Coin") != null);
        Touch(Named("Coin"));
        Drive(60);
        Until(() => Shows("--- Get Total Coin: "));
        int distance = int.Parse(Drawn("=== Distance: ").text.Split(' ')[2]);
        // Any distance from 21 to 2999 ranks fourth: the list becomes 5000, 4000, 3000, distance,
        // 20, and the old fifth, 10, drops out.
        Assert.InRange(distance, 21, 2999);
        Assert.Equal(new[] { 5000, 4000, 3000, distance, 20 }, "Best1 Best2 Best3 Best4 Best5".Split(' ').Select(Pref));
        // Coins add the 7 held, the 1 picked up and the distance bonus; 437 m would give 7 + 1 +
        // 21 = 29.
        Assert.Equal(7 + 1 + distance / 20, Pref("coinNum"));
        Assert.True(Shows("Pick up Coin: 1 coin"));
        for (int i = 0; i < 60; i++, Engine.Step()) Assert.False(Shows("New Record"));
    }

    [Fact]
    public void PoliceSpeedFollowsTimeRoadAndCarWithTheGapCapped()
    {
        StringWriter log = new StringWriter();
        Console.SetError(log);
        // The police speed is the last line the game wrote to standard error, redirected to log
        // before the race.
        float Police() => float.Parse(log.ToString().TrimEnd().Split('\n').Last());
        Race();
        Drive(126);
        Engine.keys.Add("z");
        Assert.Equal(50, Police());
        Wait(0.5f);
        Assert.Equal(125, Police());
        string[] curves = { "Load02(Clone)", "Load02x(Clone)", "Load03(Clone)", "Load03x(Clone)" };
        PassUntil(() => Pieces.Any(p => curves.Contains(p.name)));
        Touch(Pieces.First(p => curves.Contains(p.name)));
        // Touching a curve piece brings the police speed from 125 down to 75; 30 s later it is
        // 75.5.
        Assert.Equal(75, Police());
        Wait(30);
        Assert.Equal(75.5f, Police());
        Wait(20);
        // Twenty seconds on, the car is far enough ahead that the gap reads 999.
        Assert.Equal(999, Gap);
        Engine.keys.Clear();
        Engine.keys.Add("x");
        Wait(12);
        // -18 km/h is CarDriver's reverse limit of -5 m/s times 3.6.
        Assert.Equal(-18, Speed, 1);
        Assert.Equal(32, Police(), 1);
    }

    [Fact]
    public void GaragePriceFollowsTheLevelAndStopsAtTen()
    {
        Prefs("carLevel coinNum", 3, 25000);
        Load("Garage");
        Assert.True(Shows("Lv: 3 ⇒ Lv: 4  Need Coin: 25000"));
        Wait(1);
        Click("Grade UP");
        Assert.Equal(0, Pref("coinNum"));
        Assert.Equal(4, Pref("carLevel"));
        // 3099 is one short of the 3100 price for level 1, so nothing is spent or gained.
        Prefs("carLevel coinNum", 0, 3099);
        Load("Garage");
        Wait(1);
        Click("Grade UP");
        Assert.True(Shows("Not Enough Coin"));
        Assert.Equal(3099, Pref("coinNum"));
        Assert.Equal(0, Pref("carLevel"));
        Prefs("carLevel coinNum", 10, 999999);
        Load("Garage");
        // At level 10 Grade UP neither upgrades nor spends, and shows no refusal either.
        Assert.True(Shows("- - - Max Level - - -"));
        Wait(1);
        Click("Grade UP");
        Assert.False(Shows("Not Enough Coin"));
        Assert.Equal(10, Pref("carLevel"));
        Assert.Equal(999999, Pref("coinNum"));
    }

    [Fact]
    public void ReviewPromptNoHidesItAndTheCountStartsOverPastTwenty()
    {
        Prefs("startNum", 19);
        Load("Menu");
        Click("NO");
        Assert.False(Shows("Would you like"));
        Assert.Equal(20, Pref("startNum"));
        Load("Menu");
        // The load after 20 sets the count to 0 rather than 21, and the question stays hidden.
        Assert.Equal(0, Pref("startNum"));
        Assert.False(Shows("Would you like"));
    }

    [Fact]
    public void SteeringRampsAndTouchZonesCountOnlyOnAndroid()
    {
        Race();
        Transform hP = Named("hP").transform, vP = Named("vP").transform;
        Engine.keys.Add("left");
        Engine.Step();
        // Steering ramps at 0.07 per 0.02 s frame, 3.5 per second, so the full -1 comes well
        // inside 0.5 s.
        Assert.Equal(-0.07f, hP.position.x, 3);
        Wait(0.5f);
        Assert.Equal(-1, hP.position.x);
        Engine.keys.Clear();
        Engine.touches.Add(new Vector2(50, 50));
        Engine.Step();
        Assert.Equal(0, hP.position.x);
        SystemInfo.operatingSystem = "Android OS 4.4";
        // Each case gives a touch point and the hP and vP x after its first frame: (50,50) steers
        // left, (200,50) right, (750,50) gives throttle, (600,50) brakes, and (50,300) and
        // (400,50) do nothing.
        foreach ((float x, float y, float h, float v) in new[] { (50f, 50f, -0.07f, 0f), (200f, 50f, 0.07f, 0f), (750f, 50f, 0f, 1f), (600f, 50f, 0f, -1f), (50f, 300f, 0f, 0f), (400f, 50f, 0f, 0f) })
        {
            Engine.touches.Clear();
            Engine.Step();
            Engine.touches.Add(new Vector2(x, y));
            Engine.Step();
            Assert.Equal(h, hP.position.x, 3);
            Assert.Equal(v, vP.position.x);
        }
    }

    [Fact]
    public void CarLevelSetsTopSpeedTextureAndWhichPartStays()
    {
        // Per level 0 to 10: the texture number and the one carPulas part left, none at levels 0
        // and 1.
        int[] texture = { 0, 1, 1, 2, 2, 3, 4, 4, 5, 6, 7 };
        string[] part = { null, null, "carPulas01", "carPulas01", "carPulas02", "carPulas02", "carPulas02", "carPulas03", "carPulas03", "carPulas03", "carPulas03" };
        for (int level = 0; level <= 10; level++)
        {
            Prefs("carLevel", level);
            Load("Main");
            // Top speed in m/s is 35 + 2 × level, so level 0 gives 35 and level 10 gives 55.
            Assert.Equal(35 + 2 * level, Named("LevelP").transform.position.x);
            Assert.Equal("car_tex" + texture[level], Named("carBody").renderer.material.mainTexture.name);
            Assert.Equal(part[level], Engine.sceneObjects.SingleOrDefault(g => g.name.StartsWith("carPulas"))?.name);
        }
    }

    [Fact]
    public void RoadRulesForCurvesLateKindsSceneryCoinsSignsAndRocks()
    {
        Load("Main");
        RoadController road = Named("RoadController").GetComponent<RoadController>();
        // Setting LoadON to 1 on each of 115 frames grows the road without driving; the checks
        // then run over every piece in build order.
        for (int i = 0; i < 115; i++, Engine.Step()) road.LoadON = 1;
        Engine.Step();
        GameObject[] pieces = Pieces;
        string[] kinds = pieces.Select(p => p.name.Replace("(Clone)", "")).ToArray();
        int[] turn = kinds.Select(k => k == "Load02" || k == "Load03" ? -1 : k == "Load02x" || k == "Load03x" ? 1 : 0).ToArray();
        // No three pieces in a row turn the same way, with Load02 and Load03 as one direction and
        // their x forms as the other.
        for (int i = 2; i < turn.Length; i++) Assert.False(turn[i] != 0 && turn[i] == turn[i - 1] && turn[i] == turn[i - 2]);
        // Load06 and Load07 are absent from the first 36 pieces and appear after them.
        Assert.DoesNotContain(kinds.Take(36), k => k == "Load06" || k == "Load07");
        Assert.Contains(kinds.Skip(36), k => k == "Load06" || k == "Load07");

        HashSet<string> signs = new HashSet<string>();
        HashSet<float> coinX = new HashSet<float>(), rockX = new HashSet<float>();
        for (int i = 0; i < pieces.Length; i++)
        {
            Transform piece = pieces[i].transform, kanban = Child(piece, "objects").FindChild("kanban");
            // Five pieces at the start, then 15 of cliffs and 15 of buildings in turn.
            string scenery = i < 5 || (i - 5) % 30 < 15 ? "gake" : "bill";
            Assert.NotNull(Child(piece, scenery));
            Assert.Equal("ground_" + scenery, piece.FindChild("jimen").renderer.material.name);
            Assert.Equal(scenery == "gake" ? 1 : 4, kanban.localPosition.y);
            signs.Add(kanban.renderer.material.name);
            rockX.Add(Child(piece, "objects").FindChild("rock").localPosition.x);
            // Past the first five, Load01, Load06 and Load07 carry coins1, coins2 and coins3;
            // other kinds carry none.
            int coins = Array.IndexOf(new[] { "Load01", "Load06", "Load07" }, kinds[i]);
            Transform coinSet = Child(piece, "coins");
            Assert.Equal(i < 5 || coins < 0 ? null : "coins" + (coins + 1) + "(Clone)", coinSet?.name);
            if (coinSet != null) coinX.Add(coinSet.localPosition.x);
        }
        Assert.True(signs.Count > 1 && coinX.Count > 1 && rockX.Count > 1);
        Assert.All(rockX, x => Assert.InRange(x, -9, -3));
    }

    /// <summary>
    /// Finds the first direct child whose name starts with the text, so (Clone) suffixes still
    /// match; null when none does.
    /// </summary>
    static Transform Child(Transform piece, string start) => Enumerable.Range(0, piece.childCount).Select(piece.GetChild).FirstOrDefault(c => c.name.StartsWith(start));

    [Fact]
    public void GuardRailAtFortyOrBelowDoesNothing()
    {
        Race();
        // Drive lets go of z at 30 km/h, so the rail is touched while coasting near 30, which must
        // leave the body shown and play no crash.
        Drive(30);
        Run("touch gard");
        for (int i = 0; i < 50; i++, Engine.Step()) Assert.True(Named("carBody").renderer.enabled);
        Assert.Equal(0, Count("SE_crash(Clone)"));
    }
}
