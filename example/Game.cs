/*
 * Registers each scene's build under its name in the engine's static build list, then loads the
 * start screen. Every build empties the button list and refills it as it creates button objects,
 * each paired with a reflected call to the script method it is named after. Click finds a button
 * in that list, the enter and exit commands send a message carrying the player's collider, and
 * both then run one Engine.Frame. In that frame Start and Update run first, then the bodies move,
 * then any requested scene load is carried out. The village build wires its scripts to one another
 * and to generated UI objects by field name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cainos.PixelArtTopDown_Basic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the scripts: builds the five scenes in code, wired as the inspector would, runs frames of
/// 1/64 s and carries out the player's commands. Each command that acts (click, enter, exit) happens in a frame.
/// </summary>
public class Game
{
    /// <summary>
    /// One second is 64 frames, so wait 90 runs 5760 of them.
    /// </summary>
    public const float FrameTime = 1f / 64;

    /// <summary>
    /// Set through Application.quitting; the start's input loop stops on it.
    /// </summary>
    public bool Quit;

    /// <summary>
    /// Click looks buttons up here by name, and every scene build clears it first. Destroyed
    /// buttons stay in it until the next build.
    /// </summary>
    private readonly List<(GameObject button, Action handler)> buttons = new List<(GameObject, Action)>();

    public Game()
    {
        // The engine's lists are static and outlive any one Game, so they are reset here, and keys
        // held for an earlier Game are let go. The list's order gives the layer numbers: Default
        // 0, Layer 1 1 and Layer 2 2.
        Engine.layers.Clear();
        Engine.layers.AddRange(new[] { "Default", "Layer 1", "Layer 2" });
        Engine.heldKeys.Clear();
        // Registering only stores the build, and nothing is built until Engine.Load. A later Game
        // registers the same names again and so replaces these builds with its own.
        Scene("Start Screen", () => Menu("startGame", "gameCredits", "ExitGame"));
        Scene("Game Instructions", () => Menu("LoadGame", "MainMenu"));
        Scene("Credits", () => Menu("MainMenu"));
        Scene("GAME OVER", () => Menu("MainMenu", "ExitGame"));
        Scene("Game 1", Village);
        // Each Game adds a handler to the static event, so one Application.Quit sets Quit on every
        // Game that subscribed.
        Application.quitting += () => Quit = true;
        // The start screen is built at once, without a frame, so its buttons can be clicked
        // straight after construction.
        Engine.Load("Start Screen");
    }

    public void Run(string line)
    {
        // Splits at the first space only, so the argument may hold spaces. An empty or blank line
        // gives no words and falls to the empty case.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click":
                Click(argument);
                break;
            case "wait":
                // The invariant culture reads 0.5 with a dot whatever the machine's locale.
                if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Wait(seconds);
                else Console.WriteLine("wait takes a number of seconds, e.g. wait 90");
                break;
            case "key":
                Keys(argument);
                break;
            case "enter":
                Trigger("OnTriggerEnter2D", argument);
                break;
            case "exit":
                Trigger("OnTriggerExit2D", argument);
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("Unknown command " + words[0] + ". Commands: click NAME, wait SECONDS, key KEYS, enter OBJECT, exit OBJECT, show.");
                break;
        }
    }

    /// <summary>
    /// Presses the button of that name that can be pressed: one not destroyed and active in the hierarchy.
    /// </summary>
    public bool Click(string name)
    {
        // Several buttons can share a name, such as the four OKbutton of the event popups, and the
        // first one still alive and active in the hierarchy is pressed.
        var named = buttons.Where(b => b.button.name == name).ToList();
        // The implicit bool of Object makes a destroyed button false. With no match,
        // FirstOrDefault gives the default tuple, whose button is null.
        var pressable = named.FirstOrDefault(b => b.button && b.button.activeInHierarchy);
        if (pressable.button == null)
        {
            // Tells a name never built in this scene apart from a button that is destroyed or sits
            // under an inactive parent.
            Console.WriteLine(named.Count == 0 ? "No button " + name + " here." : "The button " + name + " can't be pressed now.");
            return false;
        }
        pressable.handler();
        // This frame carries out any scene load the handler asked for, so the new scene exists
        // when Click returns, though its scripts have not yet had Start.
        Engine.Frame(FrameTime);
        return true;
    }

    public void Wait(float seconds)
    {
        // The count is rounded from seconds over frame time. For example, 0.01 s gives 0.64 and so
        // one frame, while 1/128 s gives 0.5, which Math.Round takes to the even 0. Zero or
        // negative seconds run no frame.
        for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// Holds these of W A S D down and lets go of the others.
    /// </summary>
    public void Keys(string keys)
    {
        // Clearing first makes the argument the whole held set: key AS holds A and S and lets go
        // of W and D, and key with no argument lets go of all.
        Engine.heldKeys.Clear();
        foreach (var key in keys.ToUpperInvariant().Where(k => k != ' '))
        {
            // Parsing the letter's name finds its KeyCode member. Any other letter is reported and
            // skipped, while the valid letters still count.
            if ("WASD".Contains(key)) Engine.heldKeys.Add(Enum.Parse<KeyCode>(key.ToString()));
            else Console.WriteLine("No key " + key + ": only W, A, S and D.");
        }
    }

    /// <summary>
    /// The player's collider enters or leaves the trigger on the named object.
    /// </summary>
    public bool Trigger(string message, string name)
    {
        // Find takes the first object of each name, whether it is active or not.
        var player = Find("Player");
        var target = Find(name);
        if (player == null || target == null)
        {
            Console.WriteLine(player == null ? "No player in this scene." : "No object " + name + " here.");
            return false;
        }
        // Each script on the target with a method of the message's name gets the player's
        // collider, and then one frame runs, as for a click.
        target.SendMessage(message, player.GetComponent<Collider2D>());
        Engine.Frame(FrameTime);
        return true;
    }

    /// <summary>
    /// Searches the whole loaded scene, inactive and nested objects included, and gives null when
    /// no object has the name.
    /// </summary>
    public GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// The scene's name, then each object active in the hierarchy with what its components hold.
    /// </summary>
    public void Show()
    {
        Console.WriteLine("Scene: " + Engine.sceneName);
        // Objects under an inactive parent are left out, so the buttons and texts of a hidden
        // panel don't print.
        foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var line = "  " + obj.name;
            if (buttons.Any(b => b.button == obj)) line += " [button]";
            var text = obj.GetComponent<Text>();
            if (text) line += ": " + text.text;
            // A position is printed only for a body that moves and for the following camera.
            if (obj.GetComponent<Rigidbody2D>() || obj.GetComponent<CameraFollow>()) line += " at " + obj.transform.position;
            var sprite = obj.GetComponent<SpriteRenderer>();
            if (sprite) line += " colour " + sprite.color + " sorting layer " + sprite.sortingLayerName;
            if (obj.layer != 0) line += " layer " + obj.layer;
            var animator = obj.GetComponent<Animator>();
            if (animator) line += string.Concat(animator.parameters.Select(p => " " + p.Key + "=" + p.Value));
            Console.WriteLine(line);
        }
    }

    private void Scene(string name, Action build)
    {
        // Every load of the scene, the first or a later one, empties the button list before the
        // new buttons are added. Otherwise Click would still find the destroyed buttons of the old
        // scene by name and call them unpressable rather than absent.
        Engine.scenes[name] = () =>
        {
            buttons.Clear();
            build();
        };
    }

    private void Menu(params string[] handlers)
    {
        // Each menu scene holds one ChangeScene object, and each named handler becomes a
        // root-level button that calls that method on it.
        Buttons(Script<ChangeScene>(), null, handlers);
    }

    private void Village()
    {
        // Each script is created before the wiring and UI below, which assign its fields.
        var resources = Script<ReasourceManager>();
        var expiditions = Script<ExpiditionManager>();
        var inventory = Script<InventoryManager>();
        var attack = Script<AttackManager>();
        var construction = Script<ConstructionManager>();
        var upgrades = Script<UpgradeManager>();
        var events = Script<RandomEvents>();
        var menu = Script<MenuManager>();
        // These assignments take the place of the inspector's references, and all of them share
        // the one ReasourceManager.
        expiditions.reasourceManagerScript = resources;
        inventory.reasourceManagerScript = resources;
        attack.reasourceManagerScript = resources;
        construction.reasourceManagerScript = resources;
        upgrades.reasourceManagerScript = resources;
        events.reasourceManagerScript = resources;
        expiditions.inventoryManagerScript = inventory;
        upgrades.expiditionManagerScript = expiditions;

        var canvas = Obj("Canvas", null);
        Texts(resources, canvas);
        Texts(events, canvas);
        Buttons(menu, Obj("MenuBar", canvas), "construction", "mainMenu", "inventory", "upgrades", "expiditions", "attack", "quitGame");
        // Every public GameObject field of MenuManager becomes a panel of the field's name under
        // the canvas, and only MainMenu starts active. This must come first, because the lines
        // below read menu.Construction and the other panels as parents. Without it the parent is
        // null, and the buttons and buildings would sit at the root, always active.
        foreach (var panel in typeof(MenuManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            panel.SetValue(menu, Obj(panel.Name, canvas, panel.Name == "MainMenu"));
        }

        // The building buttons and the hidden buildings are children of the Construction panel, so
        // they show only while that panel is active.
        construction.MBButton = Button("mbconstruction", construction, menu.Construction);
        construction.WMButton = Button("wmconstruction", construction, menu.Construction);
        construction.MineButton = Button("mineconstruction", construction, menu.Construction);
        construction.BankButton = Button("bankconstruction", construction, menu.Construction);
        construction.VillageArtButton = Button("VillageArtconstruction", construction, menu.Construction);
        construction.VillageArt2Button = Button("VillageArt2construction", construction, menu.Construction);
        construction.MainBuilding = Obj("MainBuilding", menu.Construction, false);
        construction.WoodMill = Obj("WoodMill", menu.Construction, false);
        construction.Mine = Obj("Mine", menu.Construction, false);
        construction.Bank = Obj("Bank", menu.Construction, false);
        construction.VillageArt = Obj("VillageArt", menu.Construction, false);
        construction.VillageArt2 = Obj("VillageArt2", menu.Construction, false);
        Buttons(inventory, menu.Inventory, "sellWood", "sellMetal", "sellGoods");
        Texts(inventory, menu.Inventory);
        Buttons(upgrades, menu.Upgrades, "GetWoodUpgrade", "GetMetalUpgrade", "GetGoodsUpgrade");
        Texts(upgrades, menu.Upgrades);
        Buttons(expiditions, menu.Expiditions, "GetWood", "GetMetal", "GetGold", "GetArmy", "GetMorale");
        Texts(expiditions, menu.Expiditions);
        Buttons(attack, menu.Attack, "attackWood", "attackMetal", "attackGold");
        Texts(attack, menu.Attack);
        // Each popup starts hidden with its own OKbutton inside, so only the button of the shown
        // popup can be pressed.
        events.Event1Wood = Popup("Event1Wood", events, canvas);
        events.Event2Metal = Popup("Event2Metal", events, canvas);
        events.Event3Gold = Popup("Event3Gold", events, canvas);
        events.Event4Morale = Popup("Event4Morale", events, canvas);

        var player = Obj("Player", null);
        // NameToLayer gives 1, the index of Layer 1 in the list set in the constructor.
        player.layer = LayerMask.NameToLayer("Layer 1");
        player.AddComponent<TopDownCharacterController>().speed = 3;
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>().sortingLayerName = "Layer 1";
        player.AddComponent<Collider2D>();
        // The shadow is a child, so it moves with the player and counts among the player's child
        // sprites.
        Obj("PlayerShadow", player).AddComponent<SpriteRenderer>().sortingLayerName = "Layer 1";

        var camera = Obj("Main Camera", null);
        camera.transform.position = new Vector3(0, 0, -10);
        // The camera starts at depth -10 and follows the player's transform.
        camera.AddComponent<CameraFollow>().target = player.transform;

        var altar = Obj("Altar", null);
        altar.AddComponent<Collider2D>();
        var runes = altar.AddComponent<PropsAltar>();
        runes.lerpSpeed = 3;
        // The runes are children of the altar, so GetComponentsInChildren on the altar finds both.
        runes.runes = new List<SpriteRenderer> { Obj("Rune1", altar).AddComponent<SpriteRenderer>(), Obj("Rune2", altar).AddComponent<SpriteRenderer>() };

        var stairs = Obj("Stairs", null);
        stairs.AddComponent<Collider2D>();
        var layerTrigger = stairs.AddComponent<LayerTrigger>();
        layerTrigger.layer = "Layer 2";
        layerTrigger.sortingLayer = "Layer 2";

        var light = Obj("Light", null);
        light.AddComponent<SpriteRenderer>();
        var pulse = light.AddComponent<SpriteColorAnimation>();
        pulse.time = 2;
        // The gradient has two keys, at times 0 and 1, and runs over a cycle time of 2.
        pulse.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0.2f, 0.2f, 0.4f, 1), 0), new GradientColorKey(new Color(1, 0.9f, 0.6f, 1), 1) } };
    }

    private GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var obj = new GameObject(name);
        // The parent is set before the active flag, so a child of an inactive panel is inactive in
        // the hierarchy at once. The GameObject constructor has already added it to the loaded
        // scene.
        obj.transform.parent = parent?.transform;
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// The object is named after the type, which is how Find and the tests reach the script.
    /// </summary>
    private T Script<T>() where T : MonoBehaviour, new() => Obj(typeof(T).Name, null).AddComponent<T>();

    /// <summary>
    /// A button named after the handler that its click calls on target, as the inspector's OnClick list holds it.
    /// </summary>
    private GameObject Button(string handler, MonoBehaviour target, GameObject parent)
    {
        var button = Obj(handler, parent);
        // The public method is looked up once, when the button is built, and is invoked without
        // arguments on every click.
        var method = target.GetType().GetMethod(handler);
        buttons.Add((button, () => method.Invoke(target, null)));
        return button;
    }

    private void Buttons(MonoBehaviour target, GameObject parent, params string[] handlers)
    {
        foreach (var handler in handlers)
        {
            Button(handler, target, parent);
        }
    }

    /// <summary>
    /// Each Text field of the script gets a Text object of the field's name under parent.
    /// </summary>
    private void Texts(MonoBehaviour script, GameObject parent)
    {
        // Only public fields of type Text are filled. Each gets an object named after the field,
        // such as the WoodTXT that the tests read.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text)))
        {
            field.SetValue(script, Obj(field.Name, parent).AddComponent<Text>());
        }
    }

    private GameObject Popup(string name, RandomEvents events, GameObject canvas)
    {
        var popup = Obj(name, canvas, false);
        Button("OKbutton", events, popup);
        return popup;
    }
}
