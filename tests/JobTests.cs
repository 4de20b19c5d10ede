/*
 * Plays the game through its scenes as a player would, using the Game helpers to load scenes, hold
 * keys, click drawn buttons, wait and touch colliders. It then checks what is drawn, which objects
 * exist, which sounds were spawned as (Clone) objects and what the prefs hold. xUnit builds a new
 * instance per test, so each test starts from the base constructor's state: prefs in a new
 * temporary file, no keys or touches and time scale 1. Waits such as 0.52 s after a scene button
 * or 3.1 s for the countdown sit just past the delays the game shows.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each thing that the game does, from the menu to the game over.
public class JobTests : Game
{
    [Fact]
    public void MenuShowsRecordsAndMovesItsScene()
    {
        // The seven values pair with the seven keys in order and must come back in the menu's text
        // a second after loading.
        Prefs("Best1 Best2 Best3 Best4 Best5 coinNum carLevel", 900, 700, 500, 300, 100, 1234, 3);
        Load("Menu");
        Transform buggy = Named("buggy").transform, tire = Named("tireFR").transform, police = Named("poliCar").transform;
        // Starting values taken at load; a second later each must differ, showing that the body
        // bobs, the tire turns and both cars move sideways.
        Vector3 body = buggy.FindChild("carBody").localPosition, tireTurn = tire.eulerAngles, buggyAt = buggy.position, policeAt = police.position;
        // START begins below 390 and is at exactly 390 a second later, so the button slides up
        // into place.
        Assert.True(Drawn("START").rect.y > 390);
        Wait(1);
        Assert.Equal("Best Distance Record\n 1th: 900 m\n  2th: 700 m\n   3th: 500 m\n    4th: 300 m\n     5th: 100 m", Drawn("Best").text);
        Assert.Equal("Player Car Level: 3\nPlayer Coin: 1234", Drawn("Player").text);
        Assert.Equal(390, Drawn("START").rect.y);
        Assert.NotEqual(body.y, buggy.FindChild("carBody").localPosition.y);
        Assert.NotEqual(tireTurn, tire.eulerAngles);
        Assert.NotEqual(buggyAt.x, buggy.position.x);
        Assert.NotEqual(policeAt.x, police.position.x);
        Assert.InRange(Named("road").transform.position.z, -29, -27);
        Wait(2.5f);
        // The title is off screen to the left at 3.5 s, beyond 20 at 4.5 s and exactly at 20 at
        // 5.5 s: it comes in from the left, passes its place and settles back.
        Assert.True(Drawn("Buggy Drift").rect.x < 0);
        Assert.InRange(Named("road").transform.position.z, -60, -10);
        Wait(1);
        Assert.True(Drawn("Buggy Drift").rect.x > 20);
        Wait(1);
        Assert.Equal(20, Drawn("Buggy Drift").rect.x);
    }

    [Fact]
    public void MenuButtonsPushThenGo()
    {
        // Both scene buttons are checked the same way: one push sound at once, and the next
        // scene's controller only after a delay shorter than 0.52 s.
        foreach ((string button, string controller) in new[] { ("GARAGE", "GarageController"), ("START", "GameController") })
        {
            Load("Menu");
            Wait(1);
            Click(button);
            Assert.Equal(1, Count("SE_push(Clone)"));
            Assert.Null(Named(controller));
            Wait(0.52f);
            Assert.NotNull(Named(controller));
        }
        Load("Menu");
        Wait(1);
        Click("EXIT");
        // EXIT sets the quit flag only after the same delay.
        Assert.False(Engine.quit);
        Wait(0.52f);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ReviewPromptYesOpensTheStoreAndNeverAsksAgain()
    {
        // Two loads take startNum from 18 to 20; the question shows only at 20, not at 19.
        Prefs("startNum", 18);
        Load("Menu");
        Assert.False(Shows("Would you like"));
        Load("Menu");
        Assert.Equal(20, Pref("startNum"));
        Assert.True(Shows("Would you like to rate\nthis game in Google ?"));
        // The store link is checked through standard output, so it is redirected before the click.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Click("YES");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.dorravan.BuggyDrift", output.ToString());
        // YES stores 999, which later loads leave unchanged and which keeps the question from
        // showing again.
        Assert.Equal(999, Pref("startNum"));
        Assert.False(Shows("Would you like"));
        Load("Menu");
        Assert.Equal(999, Pref("startNum"));
        Assert.False(Shows("Would you like"));
    }

    [Fact]
    public void ResetZeroesRecordsCoinsAndLevel()
    {
        const string keys = "Best1 Best2 Best3 Best4 Best5 coinNum carLevel";
        Prefs(keys, 9, 8, 7, 6, 5, 4, 3);
        Load("Menu");
        // Syokika is called straight on the menu's controller rather than through a drawn button.
        Named("MenuController").GetComponent<MenuController>().Syokika();
        foreach (string key in keys.Split(' ')) Assert.Equal(0, Pref(key));
    }

    [Fact]
    public void GarageGradeUpSpendsCoinsAndChangesTheCar()
    {
        Prefs("coinNum", 5000);
        Load("Garage");
        GameObject car = Named("car");
        Quaternion camera = Named("CameraRig").transform.rotation;
        Assert.True(Shows("Lv: 0 ⇒ Lv: 1  Need Coin: 3100"));
        Wait(1);
        Click("Grade UP");
        // 5000 coins less the 3100 price leave 1900, and the level goes from 0 to 1.
        Assert.Equal(1900, Pref("coinNum"));
        Assert.Equal(1, Pref("carLevel"));
        Assert.Equal(1, Count("SE_carChange(Clone)"));
        Wait(1.2f);
        // The car rises after the click, swaps car_tex0 for car_tex1 while up at 3 to 4, and is
        // back on the ground about 5 s after the click.
        Assert.InRange(car.transform.position.y, 1.5f, 2.5f);
        Assert.Equal("car_tex0", car.renderer.material.mainTexture.name);
        Wait(1.5f);
        Assert.Equal("car_tex1", car.renderer.material.mainTexture.name);
        Assert.InRange(car.transform.position.y, 3, 4);
        Wait(2.5f);
        Assert.InRange(car.transform.position.y, 0, 0.1f);
        Assert.True(Shows("Car Level: 1"));
        Assert.True(Shows("Player Coin: 1900"));
        // The next step costs 6500, more than the 1900 left, which the second click relies on.
        Assert.True(Shows("Lv: 1 ⇒ Lv: 2  Need Coin: 6500"));
        Assert.NotEqual(camera, Named("CameraRig").transform.rotation);
        Click("Grade UP");
        Assert.True(Shows("Not Enough Coin"));
        Assert.Equal(1, Count("SE_boo(Clone)"));
        Assert.Equal(1, Pref("carLevel"));
        // The refusal message is gone about 3 s later.
        Wait(3.1f);
        Assert.False(Shows("Not Enough Coin"));
        Click("BACK");
        Wait(0.52f);
        Assert.NotNull(Named("MenuController"));
    }

    [Fact]
    public void RaceStartsWithSirenAndCountdown()
    {
        Load("Main");
        Assert.True(Named("SE_siren").audio.isPlaying);
        Assert.Equal(0, Named("SE_siren").audio.volume);
        // The throttle is held from the start to show that the countdown blocks it: speed stays 0
        // through 3, 2 and 1 and rises only after Get Away.
        Engine.keys.Add("z");
        Wait(0.1f);
        Assert.True(Engine.drawn.Exists(d => d.text == "3"));
        Assert.Equal(1, Count("SE_3(Clone)"));
        Wait(1);
        Assert.True(Engine.drawn.Exists(d => d.text == "2"));
        Assert.Equal(1, Count("SE_2(Clone)"));
        Wait(1);
        Assert.True(Engine.drawn.Exists(d => d.text == "1"));
        Assert.Equal(1, Count("SE_1(Clone)"));
        Assert.Equal(0, Speed);
        Wait(1);
        Assert.True(Shows("Get Away"));
        Assert.Equal(1, Count("SE_getAway(Clone)"));
        Assert.True(Speed > 0);
    }

    [Fact]
    public void DrivingTurnsPedalsIntoSpeedDistanceAndTurns()
    {
        Race();
        Engine.keys.Add("z");
        Wait(5);
        // At level 0 the top speed is 35 m/s from LevelP, which Speed shows as 35 × 3.6 = 126
        // km/h; at 10 m/s² the car gets there in 3.5 s, inside the 5 s wait.
        Assert.Equal(126, Speed, 1);
        Assert.Equal(94.5, Drawn("speedMeterPointer").angle, 1);
        int distance = Distance;
        Wait(1);
        Assert.InRange(Distance - distance, 41, 43);
        Engine.keys.Add("left");
        Wait(0.5f);
        float left = Yaw;
        // Yaw turns angles above 180 into negatives, so half a second of left must read below -5.
        Assert.True(left < -5);
        Engine.keys.Remove("left");
        Engine.keys.Add("right");
        Wait(1);
        Assert.True(Yaw > left + 5);
        Engine.keys.Clear();
        Engine.keys.Add("x");
        // From 35 m/s the x key brakes at 20 m/s² to zero in 1.75 s, then backs up at 3 m/s²
        // toward -5 m/s, so the speed is negative within the 4 s.
        Wait(4);
        Assert.True(Speed < 0);
        // In reverse, left swings the nose right.
        float back = Yaw;
        Engine.keys.Add("left");
        Wait(0.5f);
        Assert.True(Yaw > back + 5);
        Engine.keys.Remove("left");
        Transform body = Car.transform.FindChild("carBody");
        GameObject flame = body.FindChild("boostL").gameObject;
        bool shook = false, flamed = false;
        // Over 300 frames, 6 s at the 0.02 s step, the body must move vertically at least once and
        // the boost flame must be shown at least once.
        for (int i = 0; i < 300; i++)
        {
            float y = body.localPosition.y;
            Engine.Step();
            shook |= y != body.localPosition.y;
            flamed |= flame.renderer.enabled;
        }
        Assert.True(shook && flamed);
    }

    [Fact]
    public void CarLevelSetsTopSpeedPartAndTexture()
    {
        Prefs("carLevel", 10);
        Race();
        Engine.keys.Add("z");
        Wait(7);
        // Level 10 gives LevelP 35 + 2 × 10 = 55 m/s, or 198 km/h, reached in 5.5 s at 10 m/s²,
        // inside the 7 s wait.
        Assert.Equal(198, Speed, 1);
        Assert.NotNull(Named("carPulas03"));
        Assert.Null(Named("carPulas01") ?? Named("carPulas02"));
        Assert.Equal("car_tex7", Named("carBody").renderer.material.mainTexture.name);
    }

    [Fact]
    public void RoadPiecesComeAndGoAsTheCarPasses()
    {
        Load("Main");
        Assert.Equal(5, Pieces.Length);
        GameObject first = Named("Load01(Clone)");
        Assert.Equal(-30, first.transform.position.z);
        Assert.Equal("ground_gake", first.transform.FindChild("jimen").renderer.material.name);
        Assert.NotNull(first.transform.FindChild("gake1(Clone)"));
        Assert.False(first.transform.FindChild("backGard").collider.isTrigger);
        Run("touch Load01(Clone)");
        // Touching a piece makes it the one the car is on and gives it a DamyBackRoad child
        // holding WrongWay; one frame later exactly one such copy exists.
        Assert.Same(first, Named("GameController").GetComponent<GameController>().NowLoadObj);
        Assert.NotNull(first.transform.FindChild("DamyBackRoad(Clone)/WrongWay"));
        Engine.Step();
        Assert.Equal(1, Count("DamyBackRoad(Clone)"));
        Run("leave Load01(Clone)");
        Engine.Step();
        // Leaving the first piece removes it, and a new piece keeps the count at five.
        Assert.DoesNotContain(first, Pieces);
        Assert.Equal(5, Pieces.Length);
        // The next piece goes once the car has left its back guard and then the piece.
        GameObject second = Pieces[0];
        Touch(second);
        GameObject guard = second.transform.FindChild("backGard").gameObject;
        Touch(guard);
        Leave(guard);
        // After the car has passed through it, the back guard ends solid, not a trigger.
        Assert.False(guard.collider.isTrigger);
        Leave(second);
        Assert.DoesNotContain(second, Pieces);
        // The third goes when the car reaches its out zone.
        GameObject third = Pieces[0];
        Touch(third);
        Touch(third.transform.FindChild("out").gameObject);
        Engine.Step();
        Assert.DoesNotContain(third, Pieces);
        Assert.Equal(5, Pieces.Length);
    }

    [Fact]
    public void CoinIsPickedUp()
    {
        Race();
        // The five starting pieces carry no coins, so pieces are passed until one with a coin
        // exists.
        PassUntil(() => Named("Coin") != null);
        GameObject coin = Named("Coin");
        Touch(coin);
        Assert.Equal(1, Count("SE_coin(Clone)"));
        Assert.DoesNotContain(coin, Engine.sceneObjects);
        Assert.EndsWith("\n1 coin", Meter);
    }

    [Fact]
    public void GuardRailCrashBlinksAndPutsTheCarBack()
    {
        Race();
        // The car is driven to 60 km/h because at 30 km/h a rail touch does nothing, as a rule
        // test checks.
        Drive(60);
        Run("touch gard");
        Assert.Equal(1, Count("SE_crash(Clone)"));
        Renderer body = Named("carBody").renderer;
        bool hidden = false;
        // Within 20 frames the body must be hidden at least once, which is the blink.
        for (int i = 0; i < 20; i++, Engine.Step()) hidden |= !body.enabled;
        Assert.True(hidden);
        Wait(1.2f);
        Transform gpoint = Named("Load01(Clone)").transform.FindChild("Gpoint");
        // About 1.2 s after the crash the car sits exactly at the first piece's Gpoint, turned as
        // it is; later the body is shown again.
        Assert.Equal(gpoint.position, Car.transform.position);
        Assert.Equal(gpoint.eulerAngles, Car.transform.eulerAngles);
        Wait(1.5f);
        Assert.True(body.enabled);
    }

    [Fact]
    public void ObstacleFliesOffAndBrakesAndWaterSplashes()
    {
        Race();
        Drive(100);
        Engine.keys.Add("z");
        // Kept before the touch so that its fall and later removal can be followed.
        GameObject obstacle = Program.Find("Object");
        Run("touch Object");
        Assert.Equal(1, Count("SE_syoutotsu(Clone)"));
        float speed = Speed;
        Wait(1.5f);
        float braked = Speed;
        // Within 1.5 s the hit costs more than 50 km/h and the obstacle has dropped below y -1;
        // with z held the car then speeds up again.
        Assert.True(braked < speed - 50);
        Assert.True(obstacle.transform.position.y < -1);
        Wait(0.5f);
        Assert.True(Speed > braked);
        Assert.Contains(obstacle, Engine.sceneObjects);
        Wait(1.1f);
        // The obstacle is still in the scene 2 s after the hit and gone by 3.1 s.
        Assert.DoesNotContain(obstacle, Engine.sceneObjects);
        Until(() => Speed > 90);
        AudioSource splash = Program.Find("water").audio;
        Run("touch water");
        Assert.True(splash.isPlaying);
        Wait(0.5f);
        // Water drags the speed from above 90 to below 80 within 0.5 s, and its sound stops when
        // the car leaves it.
        Assert.True(Speed < 80);
        Run("leave water");
        Assert.False(splash.isPlaying);
    }

    [Fact]
    public void RepositionButtonPutsTheCarAtGpointForTwoSeconds()
    {
        Race();
        Drive(50);
        // The second button with empty text is the reposition button; the first, index 0, is
        // pause, as the pause test uses.
        Click("", 1);
        Assert.Equal(1, Count("SE_push(Clone)"));
        Transform gpoint = Named("Load01(Clone)").transform.FindChild("Gpoint");
        Wait(1.5f);
        Assert.Equal(gpoint.position, Car.transform.position);
        Wait(0.6f);
        Engine.Step();
        // The car is held at Gpoint at 1.5 s but free again after about 2 s, with its body shown.
        Assert.NotEqual(gpoint.position, Car.transform.position);
        Assert.True(Named("carBody").renderer.enabled);
    }

    [Fact]
    public void PauseStopsTimeWithBackResumeAndRetry()
    {
        Race();
        int game = Named("GameController").GetInstanceID();
        Click("", 0);
        // Pause sets the time scale to 0, which stops the race; RESUME puts it back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("Pause"));
        Click("RESUME");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shows("Pause"));
        Click("", 0);
        Click("RETRY");
        Wait(0.52f);
        // A new instance ID shows that RETRY rebuilt the race scene.
        Assert.NotEqual(game, Named("GameController").GetInstanceID());
        // After a retry the car must be put on the first piece and the countdown waited out again
        // before pausing.
        Run("touch Load01(Clone)");
        Wait(3.1f);
        Click("", 0);
        Click("BACK");
        Wait(0.52f);
        Assert.NotNull(Named("MenuController"));
    }

    [Fact]
    public void PoliceCloseInOnTheMirrorAndDistanceMarks()
    {
        Race();
        int gap = Gap;
        Wait(1);
        // In the first second after Get Away the police close 16 to 18 m.
        Assert.InRange(gap - Gap, 16, 18);
        // The siren volume follows the gap: a 450 m gap gives (500 − 450) / 500 = 0.1.
        Assert.Equal((500 - Gap) / 500f, Named("SE_siren").audio.volume, 2);
        bool red = false, blue = false;
        for (int i = 0; i < 50; i++, Engine.Step())
        {
            red |= Shows("backMirrorRed");
            blue |= Shows("backMirrorBlue");
            Assert.True(Shows("poliCar"));
        }
        // The mirror shows red and blue in turn over 50 frames while the police car stays drawn.
        Assert.True(red && blue);
        Engine.keys.Add("z");
        Until(() => Distance >= 1000);
        Engine.Step();
        // The 1000 m mark and its sound come one frame after the meter gets there.
        Assert.True(Shows("1000m"));
        Assert.Equal(1, Count("SE_1000m(Clone)"));
    }

    [Fact]
    public void CaughtEndsTheGameAndSavesTheRecord()
    {
        Race();
        Drive(126);
        Engine.keys.Add("x");
        // Braking and reversing from top speed lets the police catch up; the first siren stopping
        // and the second one playing mark the catch.
        Until(() => !Named("SE_siren").audio.isPlaying);
        Assert.True(Named("SE_siren2").audio.isPlaying);
        Wait(0.1f);
        // The catch spawns one police set and switches on a side camera, which then turns.
        Assert.Equal(1, Count("poliCarSet(Clone)"));
        Assert.True(Named("SabCamera").camera.enabled);
        Quaternion camera = Named("SabCameraObj").transform.rotation;
        Wait(5.5f);
        Assert.NotEqual(camera, Named("SabCameraObj").transform.rotation);
        Transform poliCar = Named("poliCar1").transform;
        // poliCar1 stops near local z 4, and both its lights blink within 50 frames.
        Assert.Equal(4, poliCar.localPosition.z, 0.5);
        bool red = false, blue = false;
        for (int i = 0; i < 50; i++, Engine.Step())
        {
            red |= poliCar.FindChild("lightRed").renderer.enabled;
            blue |= poliCar.FindChild("lightBlue").renderer.enabled;
        }
        Assert.True(red && blue);
        int distance = int.Parse(Drawn("=== Distance: ").text.Split(' ')[2]);
        Assert.True(distance > 20);
        Assert.True(Shows("GAME OVER"));
        Assert.True(Shows("New Record >"));
        Assert.True(Shows("Pick up Coin: 0 coin"));
        // The bonus is distance / 20 in integer division, so 437 m would give 21 coins; with
        // nothing picked up the total equals the bonus and, from empty prefs, becomes coinNum.
        Assert.True(Shows("Bonus Coin: " + distance / 20 + " coin"));
        Assert.True(Shows("--- Get Total Coin: " + distance / 20 + " coin ---"));
        // With no earlier records the run becomes Best1, so New Record shows.
        Assert.Equal(distance, Pref("Best1"));
        Assert.Equal(distance / 20, Pref("coinNum"));
        Assert.Equal(0, Count("SE_getAway(Clone)"));
        Click("RETRY");
        Wait(0.52f);
        Assert.True(Named("SE_siren").audio.isPlaying);
        // x is still held: caught while reversing from the start, below zero, and no coins are taken.
        Race();
        Wait(20);
        // Twenty seconds is enough to be caught backing from the start; the bonus is 0 and the
        // stored coins stay as after the first run.
        Assert.True(Shows("Bonus Coin: 0 coin"));
        Assert.Equal(distance / 20, Pref("coinNum"));
        Click("BACK");
        Wait(0.52f);
        Assert.NotNull(Named("MenuController"));
    }
}
