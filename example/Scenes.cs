/*
 * Each builder creates a scene's objects, wires the scripts' public fields to them and to named
 * textures and materials, and is registered with Engine under a scene name. Engine.Load runs the
 * builder before any Step, so every field is set before the first Awake or Start. Objects passed
 * to Engine.Prefab, directly or through Sound, leave the scene list and only act as templates for
 * Instantiate.
 */
using System;
using UnityEngine;

// The three scenes, built in code with what Unity's scene files would hold:
// objects, components, tags and field wiring, and prefabs as blank placeholders.
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("Garage", Garage);
        // The race is registered as "Main", so Engine.Load("Main") runs Race.
        Engine.Register("Main", Race);
    }

    static GameObject Make(string name, GameObject parent = null, params Type[] components)
    {
        GameObject g = new GameObject(name);
        foreach (Type t in components) g.AddComponent(t);
        // A new object sits at the world origin, and setting a parent keeps its world pose. The
        // child's local position therefore points back to the origin: under a parent at (-4,0,0)
        // it becomes (4,0,0), unless At sets it afterwards.
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static GameObject At(GameObject g, float x, float y, float z)
    {
        // This is the local position, so under a parent it is measured from the parent.
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Tagged(string tag)
    {
        GameObject g = Make(tag);
        // Name and tag are the same string, so GameObject.FindWithTag with that string finds the
        // object.
        g.tag = tag;
        return g;
    }

    static GameObject Trigger(GameObject g)
    {
        // With a trigger on either side, Engine.Touch sends OnTriggerEnter, OnTriggerStay and
        // OnTriggerExit instead of a single OnCollisionEnter.
        g.AddComponent<Collider>().isTrigger = true;
        return g;
    }

    static Texture2D Tex(string name) => new Texture2D { name = name };

    static Material Mat(string name) => new Material { name = name };

    static Texture[] Textures(string name, int count)
    {
        Texture[] textures = new Texture[count];
        // Names run from 0 to count-1, so Textures("car_tex", 8) gives car_tex0 to car_tex7.
        for (int i = 0; i < count; i++) textures[i] = Tex(name + i);
        return textures;
    }

    // A sound effect prefab: it plays when it is made and removes itself.
    static GameObject Sound(string name) => Engine.Prefab(Make(name, null, typeof(AudioSource), typeof(DestroyTimer)));

    static GameObject Shown(string name, GameObject parent, Material material = null)
    {
        GameObject g = Make(name, parent, typeof(Renderer));
        // The material is null unless one is given; the scene listing then shows the object
        // without a texture.
        g.renderer.material = material;
        return g;
    }

    static void Menu()
    {
        Make("MenuController").AddComponent<MenuController>().SE_pushSoundObj = Sound("SE_push");
        GameObject buggy = At(Make("buggy"), 2, 0, 0);
        Menu_car car = buggy.AddComponent<Menu_car>();
        car.carMaterial = Mat("buggy");
        car.carTexture = Tex("buggy_lv0");
        // The body's renderer and car.carMaterial hold the same Material instance, so a texture
        // set through either one shows on the body.
        car.carBody = At(Shown("carBody", buggy, car.carMaterial), 0, 0.5f, 0);
        car.tireFR = At(Make("tireFR", buggy), 1, 0.3f, 1.5f);
        car.tireFL = At(Make("tireFL", buggy), -1, 0.3f, 1.5f);
        car.tireRR = At(Make("tireRR", buggy), 1, 0.3f, -1.5f);
        car.tireRL = At(Make("tireRL", buggy), -1, 0.3f, -1.5f);
        car.Sp = 1;
        car.Lo = 1.5f;
        // The police car body gets a renderer but no material.
        GameObject police = At(Make("poliCar"), -2, 0, -10);
        Menu_carPoli poli = police.AddComponent<Menu_carPoli>();
        poli.carBody = At(Shown("carBody", police), 0, 0.5f, 0);
        poli.Sp = 1.3f;
        poli.Lo = 1.5f;
        Make("road", null, typeof(Menu_loads));
    }

    static void Garage()
    {
        GarageController garage = Make("GarageController").AddComponent<GarageController>();
        garage.CameraObj = Make("CameraRig");
        // The camera sits 3 up and 10 back from the rig, relative to it, so it follows wherever
        // the rig is moved.
        At(Make("Camera", garage.CameraObj, typeof(Camera)), 0, 3, -10);
        garage.carMaterial = Mat("car");
        garage.carTexture = Textures("car_tex", 8);
        // The car is a scene root whose renderer shares garage.carMaterial. The three carPulas
        // objects are its children.
        garage.CarObj = Shown("car", null, garage.carMaterial);
        garage.carPulas01 = Shown("carPulas01", garage.CarObj);
        garage.carPulas02 = Shown("carPulas02", garage.CarObj);
        garage.carPulas03 = Shown("carPulas03", garage.CarObj);
        garage.SE_pushSoundObj = Sound("SE_push");
        garage.SE_carChangeObj = Sound("SE_carChange");
        garage.SE_booObj = Sound("SE_boo");
    }

    static void Race()
    {
        // These four empty objects are handed to several scripts. hP and vP go to both
        // PatController and CarDriver, LevelP to CarLevelController and CarDriver, and
        // currentspeedP to SpeedMeterController and CarDriver.
        GameObject hP = Make("hP"), vP = Make("vP"), levelP = Make("LevelP"), speedP = Make("currentspeedP");
        GameObject pat = Tagged("PatController");
        PatController patController = pat.AddComponent<PatController>();
        patController.hP_obj = hP;
        patController.vP_obj = vP;
        GameObject meter = Tagged("SpeedMeterController");
        SpeedMeterController speedMeter = meter.AddComponent<SpeedMeterController>();
        speedMeter.currentspeedP_obj = speedP;
        speedMeter.speedMeterDial = Tex("speedMeterDial");
        speedMeter.speedMeterPointer = Tex("speedMeterPointer");

        // The object is made and tagged here so CarCollision can point to it. Its GameController
        // component is added later, once the car, body and meter exist.
        GameObject gameControllerObj = Tagged("GameController");
        // The Player tag lets Program find the car. The Rigidbody keeps useGravity off, so the car
        // does not fall.
        GameObject car = Make("Car", null, typeof(Collider), typeof(Rigidbody));
        car.tag = "Player";
        Material carMaterial = Mat("car");
        GameObject body = At(Shown("carBody", car, carMaterial), 0, 0.5f, 0);
        // bodyPositionY matches the 0.5 height the body was placed at.
        body.AddComponent<CarBodyVibrate>().bodyPositionY = 0.5f;
        boost flames = body.AddComponent<boost>();
        flames.boostL = At(Shown("boostL", body), -0.5f, 0, -1.5f);
        flames.boostR = At(Shown("boostR", body), 0.5f, 0, -1.5f);
        CarPulasController pulas = car.AddComponent<CarPulasController>();
        // The same Material instance is used by the body's renderer, so the texture list reaches
        // the visible body.
        pulas.carMaterial = carMaterial;
        pulas.carTexture = Textures("car_tex", 8);
        pulas.carPulas01 = Shown("carPulas01", car);
        pulas.carPulas02 = Shown("carPulas02", car);
        pulas.carPulas03 = Shown("carPulas03", car);
        car.AddComponent<CarLevelController>().LevelP_obj = levelP;
        CarDriver driver = car.AddComponent<CarDriver>();
        driver.hP_obj = hP;
        driver.vP_obj = vP;
        driver.LevelP_obj = levelP;
        driver.currentspeedP_obj = speedP;
        CarCollision collision = car.AddComponent<CarCollision>();
        collision.GameControllerObj = gameControllerObj;
        collision.SpeedMeterControllerObj = meter;

        GameController game = gameControllerObj.AddComponent<GameController>();
        game.carObj = car;
        game.carBody = body;
        game.SpeedMeterControllerObj = meter;
        game.PatControllerObj = pat;
        game.SabCameraObj = Make("SabCameraObj");
        // The second camera starts disabled, and the scene listing shows "camera off".
        At(Make("SabCamera", game.SabCameraObj, typeof(Camera)), 0, 6, -15).camera.enabled = false;
        game.SE_sirenObj = Make("SE_siren", null, typeof(AudioSource));
        game.SE_siren2Obj = Make("SE_siren2", null, typeof(AudioSource));
        // The sirens stay in the scene as plain sources. With playOnAwake off, the first Step
        // leaves them silent, while the Sound prefabs play when they are instantiated.
        game.SE_sirenObj.audio.playOnAwake = game.SE_siren2Obj.audio.playOnAwake = false;
        game.SE_getAwayObj = Sound("SE_getAway");
        game.SE_3Obj = Sound("SE_3");
        game.SE_2Obj = Sound("SE_2");
        game.SE_1Obj = Sound("SE_1");
        game.SE_crashObj = Sound("SE_crash");
        game.SE_pushSoundObj = Sound("SE_push");
        game.SE_1000mObj = Sound("SE_1000m");
        game.backMirrorTx = Tex("backMirror");
        game.backMirrorRedTx = Tex("backMirrorRed");
        game.backMirrorBlueTx = Tex("backMirrorBlue");
        game.poliCarTx = Tex("poliCar");
        game.mainBackTx = Tex("mainBack");
        game.gameOverBackTx = Tex("gameOverBack");

        GameObject poliCars = Make("poliCarSet");
        GameObject[] poliCar = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The three cars sit at x = 4i - 4, that is -4, 0 and 4, inside a set that becomes one
            // prefab.
            poliCar[i] = At(Shown("poliCar" + (i + 1), poliCars), 4 * i - 4, 0, 0);
            poliLight light = poliCar[i].AddComponent<poliLight>();
            light.lightBlueObj = Shown("lightBlue", poliCar[i]);
            light.lightRedObj = Shown("lightRed", poliCar[i]);
        }
        poliCarSet set = poliCars.AddComponent<poliCarSet>();
        set.poliCar1 = poliCar[0];
        set.poliCar2 = poliCar[1];
        set.poliCar3 = poliCar[2];
        // Prefab also takes every child out of the scene, so neither the cars nor their lights run
        // as scene objects.
        game.poliCarSetObj = Engine.Prefab(poliCars);

        Roads(Tagged("RoadController").AddComponent<RoadController>());
    }

    static void Roads(RoadController road)
    {
        string[] names = { "Load01", "Load02", "Load02x", "Load03", "Load03x", "Load04", "Load05", "Load06", "Load07" };
        road.roadXs = new GameObject[9];
        road.gakeXs = new GameObject[9];
        road.billXs = new GameObject[9];
        road.objectXs = new GameObject[9];
        road.coinXs = new GameObject[3];
        // Two road materials go to the controller. The three sign materials below are shared by
        // every kanban.
        road.roadMaterialXs = new[] { Mat("ground_gake"), Mat("ground_bill") };
        Material[] signs = { Mat("kanban1"), Mat("kanban2"), Mat("kanban3") };
        GameObject damyBackRoad = Make("DamyBackRoad");
        Shown("jimen", damyBackRoad);
        Shown("WrongWay", damyBackRoad);
        // The one DamyBackRoad prefab, with its jimen and WrongWay children, is given to all nine
        // LoadOff scripts.
        Engine.Prefab(damyBackRoad);
        // Each prefab is made once and shared by every obstacle or coin of the loop below.
        GameObject hitSound = Sound("SE_syoutotsu"), coinSound = Sound("SE_coin");
        for (int i = 0; i < 9; i++)
        {
            GameObject piece = Trigger(Make(names[i]));
            LoadOff loadOff = piece.AddComponent<LoadOff>();
            loadOff.DamyBackRoadObj = damyBackRoad;
            // The out trigger lies 5 below the piece and 30 along it.
            loadOff.outObj = At(Trigger(Make("out", piece, typeof(OutObj))), 0, -5, 30);
            Shown("jimen", piece);
            // Pieces 1 and 3 turn left, 2 and 4 right.
            float turn = i == 1 || i == 3 ? -30 : i == 2 || i == 4 ? 30 : 0;
            // The next point is half the turn sideways and rotated by the full turn. Piece 1 (-30)
            // puts it at (-15,0,60) facing -30 degrees, and piece 0 at (0,0,60) facing straight
            // on.
            At(Make("nextPoint", piece), turn / 2, 0, 60).transform.localRotation = Quaternion.Euler(0, turn, 0);
            // Each backGard is a trigger whose script points back to its own road piece.
            Trigger(Make("backGard", piece)).AddComponent<backGard>().LoadObj = piece;
            At(Make("Gpoint", piece), 0, 0, 10);
            // gard has a solid collider, so a touch with it gives a single OnCollisionEnter.
            At(Make("gard", piece, typeof(Collider)), 8, 0, 30);
            road.roadXs[i] = Engine.Prefab(piece);
            // gake and bill are built at the root and taken out as prefabs, indexed like roadXs.
            road.gakeXs[i] = Engine.Prefab(Shown("gake" + (i + 1), null));
            road.billXs[i] = Engine.Prefab(Shown("bill" + (i + 1), null));

            GameObject objects = Make("objects" + (i + 1));
            GameObject sign = At(Shown("kanban", objects), -7, 4, 40);
            kanban board = sign.AddComponent<kanban>();
            board.kanbanObj = sign;
            board.kanMatXs = signs;
            // Load3 is true only for i = 3 and 4, which are Load03 and Load03x.
            At(Make("rock", objects), -6, 0, 15).AddComponent<rock>().Load3 = i == 3 || i == 4;
            At(Make("rock", objects), 6, 0, 50).AddComponent<rock>().Load3 = i == 3 || i == 4;
            // The obstacle is a trigger with a Rigidbody and uses the shared hit sound.
            GameObject obstacle = At(Trigger(Make("Object", objects, typeof(Rigidbody))), 3, 0, 45);
            obstacle.AddComponent<Object>().SE_syoutotsuObj = hitSound;
            GameObject pool = At(Trigger(Make("water", objects, typeof(AudioSource))), -3, 0, 20);
            // The water's source does not play on awake, so the pool stays silent until something
            // plays it.
            pool.audio.playOnAwake = false;
            pool.AddComponent<water>();
            road.objectXs[i] = Engine.Prefab(objects);
        }
        for (int i = 0; i < 3; i++)
        {
            GameObject coins = Make("coins" + (i + 1));
            // The sets hold 3, 5 and 7 coins, 8 apart from z = 10, so the last coin of coins3 is
            // at z = 10 + 8·6 = 58.
            for (int j = 0; j < 3 + 2 * i; j++)
                At(Trigger(Make("Coin", coins)), 0, 1, 10 + 8 * j).AddComponent<coin>().SE_coinObj = coinSound;
            road.coinXs[i] = Engine.Prefab(coins);
        }
    }
}
