/*
 * Builds each of the game's four scenes as plain object trees and registers them with Engine under
 * build indexes 0 to 3. Each builder creates objects by name, adds the game's components, fills
 * their fields and wires buttons to handlers, so that both lookups by name and the scripts'
 * references resolve. Panels, menus, cameras and groups that the scripts switch on later are made
 * inactive. Engine ignores activation changes while building, so none of their behaviours wake
 * until a script enables them. Levels and Route generate the hunted animals and their waypoints
 * from coordinate lists and the Targets table.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built as Unity would load them: the objects that the scripts look up,
/// under the names that they use, with the fields that the inspector would set and the buttons
/// wired to their handlers. Art is a blank placeholder: a name and nothing more.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Order matters here: the select-animal buttons, the icons in ActiveCurrentSelectAnimal and
    /// the level groups all follow it. Each name is used verbatim in object names such as pigIcon
    /// and pigLevel0.
    /// </summary>
    static readonly string[] Animals = { "pig", "bear", "boar", "fox", "lion", "rahino" };
    /// <summary>The hunted animals that each level holds: its kill target.</summary>
    static readonly int[] Targets = { 3, 4, 5, 5, 5, 5, 6, 10, 12, 12 };

    /// <summary>
    /// Engine.IndexOf maps these names back to their indexes, and Program loads index 0 at the
    /// start.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene(0, "MainMenu", MainMenu);
        Engine.AddScene(1, "Loading", Loading);
        Engine.AddScene(2, "GunStore", GunStore);
        Engine.AddScene(3, "Gameplay", Gameplay);
    }

    /// <summary>
    /// The parent is set before the position, which lies on the ground at height 0, and activation
    /// comes last. Inside a scene build Engine skips activation callbacks, so an inactive object's
    /// behaviours stay asleep.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.transform.position = new Vector3(x, 0, z);
        go.SetActive(active);
        return go;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        var button = Make(name, parent).AddComponent<Button>();
        // A null handler leaves the button unwired, for callers that first add a component to the
        // button's object and then hook a listener to it.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    static Text MakeText(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioSource MakeSound(GameObject go, string clip)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static Animation MakeAnimation(GameObject go)
    {
        return go.AddComponent<Animation>();
    }

    static Collider MakeCollider(GameObject go, float radius, bool trigger = false)
    {
        // Engine's trigger check treats the collider as a sphere of this radius around the
        // object's position.
        var collider = go.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return collider;
    }

    /// <summary>Waypoints under a parent, each at (x, z) on the terrain.</summary>
    static GameObject[] Route(GameObject parent, string name, params float[] xz)
    {
        // Values pair up as (x, z): Route(rig, "Ride", -14, -20, -2, -2) makes RidePoint0 at (-14,
        // 0, -20) and RidePoint1 at (-2, 0, -2). An odd last value is dropped by the integer
        // halving.
        return Enumerable.Range(0, xz.Length / 2)
            .Select(i => Make(name + "Point" + i, parent, true, xz[2 * i], xz[2 * i + 1])).ToArray();
    }

    static void MainMenu()
    {
        var menuObject = Make("MenuManager");
        var menu = menuObject.AddComponent<MenuManager>();
        MakeSound(menuObject, "click");
        menu.Musix = MakeSound(Make("Music"), "menuMusic");
        Make("PurchaseManager").AddComponent<PurchaseManager>();
        Make("Ads").AddComponent<adsController>();

        var canvas = Make("Canvas");
        menu.MainMenuPanel = Make("MainMenu", canvas);
        foreach (string name in new[] { "play", "rate", "more", "store", "setting" })
        {
            // The foreach variable is fresh in each iteration, so each button's lambda passes its
            // own name, such as "store".
            MakeButton(name, menu.MainMenuPanel, () => menu.MenuBtnManager(name));
        }
        menu.Sounds = Make("sound", menu.MainMenuPanel).AddComponent<Toggle>();
        // The toggle's new value is ignored; every change calls ToggleSound.
        menu.Sounds.onValueChanged.AddListener(on => menu.ToggleSound());
        menu.display_score = MakeText("cash", menu.MainMenuPanel, "0");
        menu.sensivity_text = MakeText("sensitivityHint", menu.MainMenuPanel, "Set the aim sensitivity in setting");

        menu.SettingPanel = Make("Settings", canvas, false);
        var sensitivity = menu.SettingPanel.AddComponent<SensivityControl>();
        sensitivity.SettingPanel = menu.SettingPanel;
        sensitivity.senssivity_slider = Make("sensitivity", menu.SettingPanel).AddComponent<Slider>();
        sensitivity.senssivity_slider.onValueChanged.AddListener(value => sensitivity.SensivitySlider());
        MakeButton("back", menu.SettingPanel, () => sensitivity.Btn_controller("back"));
        MakeButton("ok", menu.SettingPanel, () => sensitivity.Btn_controller("ok"));

        menu.SelectAnimalPanel = Make("SelectAnimal", canvas, false);
        var animals = menu.SelectAnimalPanel.AddComponent<AnimalSelectionManager>();
        MakeSound(menu.SelectAnimalPanel, "click");
        animals.AnimalSelectionPanel = menu.SelectAnimalPanel;
        foreach (string name in Animals)
        {
            MakeButton(name, menu.SelectAnimalPanel, () => animals.AnimalSelecton(name));
        }
        MakeButton("back", menu.SelectAnimalPanel, animals.BackBtn);

        // The panels chain by reference: the animal panel's manager holds SelectScene, and the
        // scene panel's manager holds SelectLevel.
        animals.SceneSelection = Make("SelectScene", canvas, false);
        var scenes = animals.SceneSelection.AddComponent<SceneSelectionManager>();
        MakeSound(animals.SceneSelection, "click");
        scenes.SceneSelectionPanel = animals.SceneSelection;
        foreach (string name in new[] { "day", "night", "raining" })
        {
            MakeButton(name, animals.SceneSelection, () => scenes.SceneSelection(name));
        }
        MakeButton("back", animals.SceneSelection, scenes.Back);

        // A single object fills both LevelSelection and LevelSelectionPanel.
        scenes.LevelSelection = scenes.LevelSelectionPanel = Make("SelectLevel", canvas, false);
        for (int level = 0; level < 10; level++)
        {
            // The button starts unwired because its handler lives on a LevelSelectionManager that
            // is added to the button's own object afterwards.
            var button = MakeButton(level.ToString(), scenes.LevelSelection, null);
            var levelButton = button.gameObject.AddComponent<LevelSelectionManager>();
            MakeSound(button.gameObject, "click");
            // chosen copies the loop variable, which a for loop shares across iterations; without
            // it, every button would pass 10.
            int chosen = level;
            button.onClick.AddListener(() => levelButton.BtnControl(chosen));
        }
        MakeButton("back", scenes.LevelSelection, scenes.levelSelectionback);
    }

    static void Loading()
    {
        var loading = Make("Loading");
        var progress = loading.AddComponent<ProgressLoading>();
        progress.missionLoadingProgressBar = Make("progress", loading).AddComponent<Slider>();
        progress.PlayButton = MakeButton("play", loading, () => progress.ButtonPress("play"));
        progress.loading_text = MakeText("loadingText", loading, "Loading..");
    }

    static void GunStore()
    {
        var storeObject = Make("GunStore");
        var store = storeObject.AddComponent<GunStore_manage>();
        Make("PurchaseManager").AddComponent<PurchaseManager>();
        // The five arrays below are index-aligned with gunSwipe. For example, gun 3 is
        // M14EBR_image with power 75, magazine 20, fire rate 60 and stability 85, so all of them
        // stay the same length and order.
        store.gunSwipe = new[] { "Starter_image", "L11A3_image", "M24-3D_image", "M14EBR_image", "M24_image" }
            .Select(name => Make(name, storeObject, false)).ToArray();
        store.arr_power = new[] { 30f, 45f, 60f, 75f, 90f };
        store.arr_magzine_size = new[] { 5f, 10f, 10f, 20f, 30f };
        store.arr_fire_rate = new[] { 20f, 40f, 35f, 60f, 80f };
        store.arr_stability = new[] { 40f, 50f, 70f, 60f, 85f };
        store.Sl_Power = Make("power", storeObject).AddComponent<Slider>();
        store.Sl_MagzineSize = Make("magazineSize", storeObject).AddComponent<Slider>();
        store.Sl_FireRate = Make("fireRate", storeObject).AddComponent<Slider>();
        store.Sl_Stability = Make("stability", storeObject).AddComponent<Slider>();
        // Buy and Equipe are kept as GameObjects and Next and Previous as Buttons, while Equiped
        // has no handler at all.
        store.buy_button = MakeButton("Buy", storeObject, () => store.BtnController("Buy")).gameObject;
        store.equipe_button = MakeButton("Equipe", storeObject, () => store.BtnController("Equipe")).gameObject;
        store.equiped_button = MakeButton("Equiped", storeObject, null).gameObject;
        store.next_button = MakeButton("Next", storeObject, () => store.BtnController("Next"));
        store.prev_button = MakeButton("Previous", storeObject, () => store.BtnController("Previous"));
        MakeButton("back", storeObject, () => store.BtnController("back"));
        store.displayScore = MakeText("cash", storeObject, "0");
        // Both dialogs start inactive, and each holds its own ok button wired to the matching
        // close handler.
        store.Sucessdialog = Make("SuccessDialog", storeObject, false);
        MakeButton("ok", store.Sucessdialog, store.SucessPurchaseOk);
        store.FailedDialog = Make("FailedDialog", storeObject, false);
        MakeButton("ok", store.FailedDialog, store.FailedPurchaseOk);
    }

    /// <summary>
    /// The hunting ground, on flat terrain: the archer dismounts at the origin facing the hunted
    /// animals to the north; the horse rides in from the south-west; the wolf patrols the south;
    /// the tiger stalks the cow far to the north-west.
    /// </summary>
    static void Gameplay()
    {
        Make("Terrain").AddComponent<Terrain>();
        Make("PurchaseManager").AddComponent<PurchaseManager>();

        var blood = Make("Blood");
        // Blood, DeadBody and Arrow become Engine prefabs, left out of Roots and used as
        // templates. Gun clones the arrow, and the cow and the hunted animals hold blood and body
        // as blood_splash and Dead_body.
        Engine.Prefab(blood);
        var body = Make("DeadBody");
        body.AddComponent<DeadBodySound>();
        MakeSound(body, "bodyFall");
        Engine.Prefab(body);
        var arrow = Make("Arrow");
        // The tag stays on the prefab, and Engine's clone copies it to each arrow.
        arrow.tag = "arrow";
        Engine.Prefab(arrow);

        var managerObject = Make("GameManager");
        var game = managerObject.AddComponent<GameManager>();
        var ui = managerObject.AddComponent<UIManager>();
        MakeSound(managerObject, "click");
        game.music = MakeSound(Make("Music", managerObject), "gameMusic");
        // There are three skyboxes in the order day, night, rain, the same order as the scene
        // buttons made in MainMenu.
        game.skybox = new[] { new Material("DaySky"), new Material("NightSky"), new Material("RainSky") };
        game.RaningObj = Make("Rain", null, false);

        var canvas = Make("Canvas");
        game.playerHealth = MakeText("health", canvas, "100");
        game.RemainingAnimal = MakeText("remaining", canvas, "0");
        game.TotalAnimal = MakeText("total", canvas, "0");
        game.FarmAnimalDisplayedHelath = MakeText("farmHealth", canvas, "100");
        // There is one inactive icon per entry of Animals, in the same order, so index 0 is
        // pigIcon.
        game.ActiveCurrentSelectAnimal = Animals.Select(name => Make(name + "Icon", canvas, false)).ToArray();
        game.HideMovement = Make("HideMovement", canvas);
        // The order is LevelComplete, LevelFailed, PauseMenu, and each button passes its own name
        // to ManageUI.
        game.Menus = new[]
        {
            Menu(canvas, "LevelComplete", ui, "next", "main"),
            Menu(canvas, "LevelFailed", ui, "retry", "main"),
            Menu(canvas, "PauseMenu", ui, "resume", "main", "retry")
        };

        var hud = Make("HUD", canvas, false);
        game.ActionPreset = Make("ActionPreset", hud);
        // The attack button gets its ButtonShoot first, then a listener that calls it with
        // "attack".
        var attack = MakeButton("attack", game.ActionPreset, null);
        var shoot = attack.gameObject.AddComponent<ButtonShoot>();
        attack.onClick.AddListener(() => shoot.BtnControl("attack"));
        // There are two pause buttons: "pause" calls UIManager.PauseMenu, and "PauseButton" calls
        // GameManagerScript.Pause.
        MakeButton("pause", game.ActionPreset, ui.PauseMenu);
        var pauseControl = Make("PauseControl").AddComponent<GameManagerScript>();
        pauseControl.PauseButton = MakeButton("PauseButton", game.ActionPreset, pauseControl.Pause);
        pauseControl.PausePannel = Make("PausePannel", canvas, false);
        MakeButton("ResumeButton", pauseControl.PausePannel, pauseControl.Resume);
        var timerObject = Make("Timer", hud);
        timerObject.AddComponent<timer>().myTime = timerObject.AddComponent<Text>();
        var hint = Make("Hint", canvas, false);
        var skip = MakeButton("switch", hint, null);
        // The switch button starts with its component disabled inside an inactive Hint. Program's
        // click therefore refuses it even when it is shown, until a script enables it. Its
        // handler, ride.SkipButton, is hooked below.
        skip.enabled = false;

        var mainCamera = Make("MainCamera").AddComponent<CameraScript>();
        // The action camera starts inactive; Gun.Shoot activates it and calls assignTransform when
        // an arrow is fired.
        var actionCamera = Make("ActionCamera", null, false).AddComponent<CameraScript>();
        pauseControl.ActionCam = actionCamera.gameObject;

        // The player rig: the horse and its rider ride in; the archer takes over where they stop.
        var rig = Make("PlayerRig", null, false);
        // The horse starts at (-18.9, -9), the same point as the rider and PlayerPosition.
        var horse = Make("Horse", rig, true, -18.9f, -9f);
        var ride = horse.AddComponent<PlayerAI>();
        MakeSound(horse, "gallop");
        MakeAnimation(horse);
        MakeCollider(horse, 1f);
        horse.AddComponent<PlayerCollision>().btn_switch_player = skip;
        skip.onClick.AddListener(ride.SkipButton);
        ride.stop = 1f;
        ride.Points = Route(rig, "Ride", -14f, -20f, -2f, -2f);
        var rider = Make("Rider", horse, true, -18.9f, -9f);
        rider.tag = "Player";
        MakeAnimation(rider);
        ride.AiPlayer = rider;
        ride.myTransformArcher = rider.transform;
        // The zone lies about 0.02 units off the straight line from the horse's start to
        // RidePoint0 at (-14, -20). A horse moving along that line therefore comes within the
        // 2-unit sum of radii, and Engine sends OnTriggerEnter to the horse's behaviours.
        MakeCollider(Make("SwitchZone", null, true, -17.5f, -12.2f), 1f, true);

        // Player sits at the origin under the inactive rig. The rider also carries the Player tag,
        // but Program finds this object by its name.
        var player = Make("Player", rig);
        player.tag = "Player";
        MakeAnimation(player);
        var gun = player.AddComponent<Gun>();
        gun.arrow = arrow;
        gun.ActionCamera = actionCamera.gameObject;
        gun.shoot_anim = "shoot";
        gun.idle_anim = "idle";
        var controller = Make("humanControll", player).AddComponent<CharacterController>();
        // One object serves as the ride's Player and as the shooter's Player and archer.
        ride.Player = shoot.Player = shoot.archer = player;
        ride.GUI = hud;
        ride.Hint = hint;
        ride.Timer = timerObject;
        shoot.CurrentGun = new[] { gun };
        shoot.controller = new[] { controller };
        shoot.arrowSound = new AudioClip("arrow");
        mainCamera.target = player.transform;

        var preview = Make("ObjectivePreview").AddComponent<ObjectivePreviewController>();
        preview.PreviewCamera = Make("PreviewCamera", preview.gameObject);
        preview.PreviewCamera.AddComponent<ObjectivePreviewSound>();
        MakeSound(preview.PreviewCamera, "roar");
        MakeButton("playObjective", preview.PreviewCamera, () => preview.PlayObjective("playobjective"));
        preview.FPSController = rig;
        preview.Hud = hud;
        preview.PlayerPosition = Make("PlayerPosition", null, true, -18.9f, -9f);

        // The farm animal walks a small loop; the tiger comes for it from the north.
        var cow = Make("Cow", null, true, -40f, 20f);
        cow.tag = "farmAnimal";
        var farm = cow.AddComponent<AI>();
        MakeAnimation(cow);
        MakeCollider(cow, 1f);
        farm.stop = 1f;
        // The cow's route is a diamond 5 units out from its start at (-40, 20): north, east,
        // south, west.
        farm.Points = Route(Make("CowRoute"), "Cow", -40f, 25f, -35f, 20f, -40f, 15f, -45f, 20f);
        farm.blood_splash = blood;
        farm.Dead_body = body;

        // The tiger, the wolf and their routes sit under this inactive Enemies object, which the
        // preview holds as EnemyEnable.
        preview.EnemyEnable = Make("Enemies", null, false);
        var tigerObject = Make("Tiger", preview.EnemyEnable, true, -40f, 90f);
        tigerObject.tag = "Enemy";
        var tiger = tigerObject.AddComponent<ForestAnimalAI>();
        MakeSound(tigerObject, "tiger");
        MakeAnimation(tigerObject);
        MakeCollider(tigerObject, 1f);
        // The tiger's route is a single point at its own start.
        tiger.Points = Route(preview.EnemyEnable, "Tiger", -40f, 90f);
        tiger.run_anim = "run";
        tiger.walk_anim = "walk";
        tiger.bit_anim = "bite";
        tiger.roar_anim = "roar";
        tiger.idle_anim = "idle";
        tiger.hit_anim = "hit";
        tiger.Roar_clip = new AudioClip("roar");
        tiger.Attack_clip = new AudioClip("bite");
        tiger.hit_sound = new AudioClip("hit");

        var wolfObject = Make("Wolf", preview.EnemyEnable, true, 15.4f, -9f);
        var wolf = wolfObject.AddComponent<JungleAnimalAI>();
        MakeSound(wolfObject, "wolf");
        MakeAnimation(wolfObject);
        MakeCollider(wolfObject, 1f);
        wolf.stop = 1f;
        // The wolf's route is a 60 by 36 rectangle, and its start at (15.4, -9) lies on the edge
        // from (30, -9) back to (-30, -9).
        wolf.Points = Route(preview.EnemyEnable, "Wolf", -30f, -9f, -30f, -45f, 30f, -45f, 30f, -9f);
        wolf.attack = "attack";
        wolf.walk = "walk";
        wolf.run = "run";
        wolf.Attack = new AudioClip("growl");

        var objectives = Make("Objectives").AddComponent<ObjectiveController>();
        objectives.PigLevels = Levels(objectives.gameObject, "pig", blood, body);
        objectives.BearLevels = Levels(objectives.gameObject, "bear", blood, body);
        objectives.BoarLevels = Levels(objectives.gameObject, "boar", blood, body);
        objectives.FoxLevels = Levels(objectives.gameObject, "fox", blood, body);
        objectives.LionLevels = Levels(objectives.gameObject, "lion", blood, body);
        objectives.RahinoLevels = Levels(objectives.gameObject, "rahino", blood, body);
    }

    /// <summary>
    /// Each menu starts inactive, and each of its buttons passes its own name, such as "retry", to
    /// UIManager.ManageUI.
    /// </summary>
    static GameObject Menu(GameObject canvas, string name, UIManager ui, params string[] buttons)
    {
        var menu = Make(name, canvas, false);
        foreach (string button in buttons)
        {
            MakeButton(button, menu, () => ui.ManageUI(button));
        }
        return menu;
    }

    /// <summary>
    /// Ten inactive level objects; each holds as many hunted animals as its kill target, named
    /// after the animal and numbered from 1, spread over the field north of the archer and
    /// walking to and fro.
    /// </summary>
    static GameObject[] Levels(GameObject parent, string animal, GameObject blood, GameObject body)
    {
        var levels = new GameObject[Targets.Length];
        for (int level = 0; level < Targets.Length; level++)
        {
            levels[level] = Make(animal + "Level" + level, parent, false);
            for (int i = 0; i < Targets[level]; i++)
            {
                // Animals spread evenly from x = -15 to 15 and step north through z = 20, 25, 30.
                // For example, a target of 3 puts them at (-15, 20), (0, 25) and (15, 30).
                float x = -15f + 30f * i / (Targets[level] - 1), z = 20f + 5f * (i % 3);
                // Names repeat across levels, so pig1 exists in all ten pig levels. Only the
                // active level's copy is found by name, since Engine's finds look only at active
                // objects.
                var hunted = Make(animal + (i + 1), levels[level], true, x, z);
                var walk = hunted.AddComponent<AIObjective>();
                MakeAnimation(hunted);
                MakeCollider(hunted, 1f);
                walk.stop = 1f;
                // Each animal paces between two points 2 units east and west of its start.
                walk.Points = Route(levels[level], animal + (i + 1), x + 2f, z, x - 2f, z);
                walk.blood_splash = blood;
                walk.Dead_body = body;
            }
        }
        return levels;
    }
}
