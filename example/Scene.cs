// The game's scene as the engine would load it: the camera, the controllers, the screens and the
// prefabs they instantiate, with blank placeholder art and silent sounds.
using System;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every object of the game scene through Obj and Prefab, which the helpers below wrap.
/// Build is handed to Host.LoadScene as a delegate instead of being called here.
/// </summary>
public static class Scene
{
    public static void Load()
    {
        Host.LoadScene(Build);
    }

    static void Build()
    {
        // With orthographicSize 30 the view reaches 30 units above and below the camera's y of 0.
        // The emitter at y 27 and the spider at 28 therefore sit just inside the top edge, and the
        // floor at -32 lies below the bottom edge.
        var camera = Obj("Main Camera", null, typeof(Camera)).GetComponent<Camera>();
        camera.tag = "MainCamera";
        camera.orthographic = true;
        camera.orthographicSize = 30;
        // At z -10 the camera sits in front of the objects at z 0, which lie along its forward +z
        // axis.
        camera.transform.position = new Vector3(0, 0, -10);

        // Materials of the web: the plain one, and the two that the Bouncy and Sticky power-ups swap in.
        var web = new PhysicsMaterial2D { name = "Web", bounciness = 0.1f };
        var bouncyWeb = new PhysicsMaterial2D { name = "BouncyWeb", bounciness = 0.9f };
        var stickyWeb = new PhysicsMaterial2D { name = "StickyWeb", bounciness = 0f, friction = 1f };

        var sound = Obj("SoundController", null, typeof(AudioSource), typeof(SoundController)).GetComponent<SoundController>();
        // Enum.GetValues gives the SoundType values sorted by value. Clips therefore holds one
        // clip per value, in that order, each named after its value.
        var types = (SoundController.SoundType[])Enum.GetValues(typeof(SoundController.SoundType));
        sound.Clips = Array.ConvertAll(types, t => new AudioClip { name = t.ToString() });

        // These two only need to exist in the scene, so nothing is set on them.
        Obj("TimerBehavior", null, typeof(TimerBehavior));
        Obj("AdsController", null, typeof(AdsController));

        // One particle prefab serves both as the egg shell emitter and as the tutorial targets'
        // emitter.
        var particles = Prefab("Particles", typeof(ParticleSystem));
        var platform = Prefab("Web", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(WebBehavior));
        platform.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        var residue = Prefab("Residue", typeof(SpriteRenderer));
        // Prefab("Egg") comes back with no components, and Egg then adds the egg's parts to it.
        var egg = Egg(Prefab("Egg"), particles);

        var levels = Obj("LevelManager", null, typeof(LevelManagerBehavior)).GetComponent<LevelManagerBehavior>();
        levels.eggPrefab = egg.transform;
        // The emitter is a prefab whose child "Emitter" carries EggsEmitterBehavior. That child is
        // a part of the prefab, so its behaviour doesn't wake on its own.
        var emitter = Prefab("EggEmitter");
        emitter.transform.position = new Vector3(0, 27);
        Obj("Emitter", emitter, typeof(EggsEmitterBehavior)).GetComponent<EggsEmitterBehavior>().eggPrefab = egg.transform;
        levels.eggEmitterPrefab = emitter.transform;
        // The tag and the trigger flag are set on the prefab itself, so each clone the level
        // manager makes starts with them.
        levels.targetPrefab = Prefab("Target", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TargetBehavior), typeof(AutoMovement)).transform;
        levels.targetPrefab.tag = "Target";
        levels.targetPrefab.GetComponent<BoxCollider2D>().isTrigger = true;
        levels.mossPrefab = Prefab("Moss", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MossBehavior), typeof(AutoMovement)).transform;
        levels.mossPrefab.tag = "Obstacle";
        // The wind prefab gets a ParticleEmitter child of its own.
        var wind = Prefab("Wind", typeof(BoxCollider2D), typeof(AreaEffector2D), typeof(WindBehavior));
        wind.GetComponent<BoxCollider2D>().isTrigger = true;
        Obj("ParticleEmitter", wind, typeof(ParticleSystem));
        levels.windPrefab = wind.transform;
        levels.woodPrefab = Prefab("Wood", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AutoMovement)).transform;
        var bonus = Prefab("Bonus", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(BonusBehavior));
        bonus.tag = "Bonus";
        // A scale of 2 doubles the size of the circle trigger along with the sprite.
        bonus.transform.localScale = new Vector3(2, 2, 1);
        bonus.GetComponent<CircleCollider2D>().isTrigger = true;
        var bonusBehavior = bonus.GetComponent<BonusBehavior>();
        bonusBehavior.web = web;
        bonusBehavior.bouncyWeb = bouncyWeb;
        bonusBehavior.stickyWeb = stickyWeb;
        // Enum.GetNames gives one name per BonusType, ordered by value, so there is one named
        // sprite for each bonus type.
        bonusBehavior.bonusSprites = Array.ConvertAll(Enum.GetNames(typeof(BonusType)), n => new Sprite { name = n });
        levels.bonusPrefab = bonus.transform;

        // The play field that each level builds on.
        var level = Prefab("Level");
        // The level prefab gets the play field with FloorBehavior, and the tutorial gets the same
        // field with TutorialFloorBehavior.
        Field(level, web, platform, residue, typeof(FloorBehavior));
        Obj("GameControl", null, typeof(GameControl)).GetComponent<GameControl>().levelPrefab = level;

        // Program's screen printout walks this object's subtree, so only what ends up under
        // UIManager is printed or clickable.
        var ui = Obj("UIManager", null, typeof(RectTransform), typeof(Image), typeof(UIManager)).GetComponent<UIManager>();
        Obj("LogoImage", ui.gameObject, typeof(RectTransform), typeof(Image));
        ui.tallBackground = new Sprite { name = "TallBackground" };
        ui.wideBackground = new Sprite { name = "WideBackground" };
        ui.transparentBackground = new Sprite { name = "TransparentBackground" };

        // Button names are what Program's click command matches, as in "click PlayButton". The
        // label under each button is what the printout shows after the name.
        var menu = Display("MainMenu", typeof(MainMenuBehavior));
        Button("PlayButton", menu, "Play");
        Button("ResumeButton", menu, "Resume");
        Button("TutorialButton", menu, "Tutorial");
        Button("PreferencesButton", menu, "Preferences");
        ui.mainMenuContainerPrefab = menu;

        var stages = Display("Stages", typeof(WorldButtonsBehavior));
        Button("BackButton", stages, "Back");
        ui.worldButtonsContainerPrefab = stages;
        var levelButtons = Display("Levels", typeof(LevelButtonsBehavior));
        // Stages and Levels both have a BackButton. Program.Click takes the first visible one in
        // hierarchy order.
        Button("BackButton", levelButtons, "Back");
        ui.levelButtonsContainerPrefab = levelButtons;
        // With no parent the level button is a prefab of its own. Its Text label is empty and a
        // StarsText label sits beside it.
        var levelButton = Button("LevelButton", null, "");
        Label("StarsText", levelButton, "");
        ui.levelButtonPrefab = levelButton;

        var results = Display("Results", typeof(ResultsBehavior));
        Label("StarsText", results, "");
        Label("ScoreText", results, "");
        Label("HighScoreText", results, "");
        Button("NextButton", results, "Next");
        Button("RestartButton", results, "Restart");
        Button("LevelsButton", results, "Levels");
        ui.resultsPrefab = results;

        var hud = Display("HUD", typeof(HudBehavior));
        Label("ScoreText", hud, "");
        Label("CounterText", hud, "");
        Label("GetReadyText", hud, "");
        Label("TipText", hud, "");
        Button("PauseButton", hud, "Pause");
        Button("SkipButton", hud, "Skip");
        // SuperPowerBar has only a RectTransform, and its Foreground child carries the Image.
        Obj("Foreground", Obj("SuperPowerBar", hud, typeof(RectTransform)), typeof(RectTransform), typeof(Image));
        ui.hudPrefab = hud;

        var pause = Display("Pause", typeof(PauseBehavior));
        Button("ResumeButton", pause, "Resume");
        Button("RestartButton", pause, "Restart");
        Button("QuitButton", pause, "Quit");
        ui.pausePrefab = pause;

        var preferences = Display("Preferences", typeof(PreferencesBehavior));
        Button("SoundButton", preferences, "Sound");
        Button("BackButton", preferences, "Back");
        ui.preferencesPrefab = preferences;

        // Intro gets no behaviour, only the RectTransform that Display always adds.
        ui.introPrefab = Display("Intro");
        // The tutorial reuses the plain and bouncy materials, the same platform, residue and egg
        // prefabs, and the shared particles.
        ui.tutorialPrefab = Tutorial(web, bouncyWeb, platform, residue, egg, particles);
    }

    /// <summary>
    /// The parts that Touch2 looks up on a play field: the floor with its particles, below the
    /// field, the particles of the super power, and the spider that spins the web.
    /// </summary>
    static void Field(GameObject root, PhysicsMaterial2D web, GameObject platform, GameObject residue, Type floorBehavior)
    {
        // Touch2 goes on the root itself, while the floor, the borders, the particles and the
        // spider become its children.
        var touch = root.AddComponent<Touch2>();
        touch.platformPrefab = platform.transform;
        touch.residuePrefab = residue.transform;
        touch.platformMaterial = web;
        // Borders is an empty parent, and the floor is its only child here.
        var floor = Obj("Floor", Obj("Borders", root), typeof(BoxCollider2D), typeof(ParticleSystem), floorBehavior);
        floor.transform.localPosition = new Vector3(0, -32);
        // 200 by 2 stretches the floor trigger far wider than the 60-unit-high view, so it catches
        // anything that falls past the bottom.
        floor.transform.localScale = new Vector3(200, 2, 1);
        floor.GetComponent<BoxCollider2D>().isTrigger = true;
        // The super power particles start inactive.
        Obj("CentricParticleSystem", root, typeof(ParticleSystem)).SetActive(false);
        Obj("Spider", root, typeof(SpriteRenderer), typeof(SpiderBehavior)).transform.localPosition = new Vector3(0, 28);
    }

    /// <summary>
    /// Works on any object, whether the egg prefab or the tutorial's own Egg child, and returns the
    /// same object.
    /// </summary>
    static GameObject Egg(GameObject egg, GameObject particles)
    {
        foreach (var type in new[] { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(EggBehavior) })
        {
            egg.AddComponent(type);
        }
        egg.tag = "Egg";
        // Both EggBehavior assignments read the component just added above.
        egg.GetComponent<EggBehavior>().eggShellEmitterPrefab = particles.transform;
        egg.GetComponent<EggBehavior>().brokenEggSprite = new Sprite { name = "BrokenEgg" };
        return egg;
    }

    static GameObject Tutorial(PhysicsMaterial2D web, PhysicsMaterial2D bouncyWeb, GameObject platform, GameObject residue, GameObject egg, GameObject particles)
    {
        // Unlike Level, the tutorial root carries a RectTransform, because it also holds the
        // tutorial HUD.
        var tutorial = Prefab("Tutorial", typeof(RectTransform));
        Field(tutorial, web, platform, residue, typeof(TutorialFloorBehavior));
        var hud = Obj("HUD", tutorial, typeof(RectTransform));
        Obj("LockImage", hud, typeof(RectTransform), typeof(Image));
        var textArea = Obj("TextArea", hud, typeof(RectTransform));
        Label("TutorialText", textArea, "");
        Obj("BonusImage", textArea, typeof(RectTransform), typeof(Image));
        Button("ExitButton", hud, "Exit");

        // This egg lives inside the tutorial, while TutorialBehavior still gets the egg prefab
        // below.
        Egg(Obj("Egg", tutorial), particles);
        var moss = Obj("Moss", tutorial, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MossBehavior));
        moss.tag = "Obstacle";
        // The egg of the super power step rests on it until gravity turns upward.
        moss.transform.localPosition = new Vector3(0, -9);
        // Four units wide and one high gives the resting egg a broad ledge.
        moss.transform.localScale = new Vector3(4, 1, 1);
        Target("Target", tutorial, particles);
        // FalseTarget, Right, Wrong and TutorialBonus start inactive, and the steps switch them
        // on.
        Target("FalseTarget", tutorial, particles).SetActive(false);
        Obj("Right", tutorial, typeof(SpriteRenderer)).SetActive(false);
        Obj("Wrong", tutorial, typeof(SpriteRenderer)).SetActive(false);
        // StartTouch, EndTouch and TouchAnimator are bare transforms used only as named positions.
        Obj("StartTouch", tutorial);
        Obj("EndTouch", tutorial);
        Obj("TouchAnimator", tutorial);
        var bonus = Obj("TutorialBonus", tutorial, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(TutorialBonusBehavior));
        bonus.tag = "Bonus";
        bonus.transform.localScale = new Vector3(2, 2, 1);
        bonus.GetComponent<CircleCollider2D>().isTrigger = true;
        bonus.GetComponent<TutorialBonusBehavior>().web = web;
        bonus.GetComponent<TutorialBonusBehavior>().bouncyWeb = bouncyWeb;
        bonus.SetActive(false);

        // TutorialBehavior is added only after every child above is in place.
        tutorial.AddComponent<TutorialBehavior>().eggPrefab = egg.transform;
        return tutorial;
    }

    static GameObject Target(string name, GameObject parent, GameObject particles)
    {
        var target = Obj(name, parent, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TutorialTargetBehavior));
        target.GetComponent<BoxCollider2D>().isTrigger = true;
        target.GetComponent<TutorialTargetBehavior>().targetEmitterPrefab = particles.transform;
        return target;
    }

    static GameObject Display(string name, params Type[] components)
    {
        // Every display is a prefab with a RectTransform plus the given behaviours, added in the
        // order they are passed.
        var display = Prefab(name, typeof(RectTransform));
        foreach (var type in components)
        {
            display.AddComponent(type);
        }
        return display;
    }

    static GameObject Button(string name, GameObject parent, string label)
    {
        // A button without a parent becomes its own prefab, and one with a parent becomes part of
        // it.
        var button = parent == null ? Prefab(name, typeof(RectTransform)) : Obj(name, parent, typeof(RectTransform));
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        // Each button's label is a child named "Text". Program joins the texts of a button's whole
        // subtree into its printed line.
        Label("Text", button, label);
        return button;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Obj(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A prefab: an asset that only its clones bring to life.
    /// </summary>
    static GameObject Prefab(string name, params Type[] components)
    {
        // The prefab's components are created by Host.Prefab and not by Obj.
        var prefab = Host.Prefab(name, components);
        return prefab;
    }

    /// <summary>
    /// An object of the scene, or a part of a prefab when its parent is one. Components are added
    /// once it has its parent, so a part of a prefab never wakes.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        // A RectTransform has to be given when the object is made. The loop below skips it so it
        // is not added a second time.
        var rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
        var go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the local values, so later localPosition and localScale settings
            // are relative to the parent.
            go.transform.SetParent(parent.transform, false);
        }
        foreach (var type in components)
        {
            if (type != typeof(RectTransform)) go.AddComponent(type);
        }
        return go;
    }
}
