// Plays the part of Unity's editor and player: builds the game's scene and prefabs in code, with
// blank sprites for art, runs its frames and turns typed commands into mouse and key input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one scene in code and keeps the text and panel objects it hands to the game's scripts, so
/// that Screen can read back what the game shows.
/// </summary>
public class FarmScene
{
    /// <summary>
    /// 0.02 s a frame gives 50 frames a second, so Run(0.1f) steps 5 frames.
    /// </summary>
    const float frameLength = 0.02f;

    public Text cashText;
    public Text storageText;
    public GameObject inventoryPanel;
    public GameObject recipePanel;
    /// <summary>
    /// Name and label pairs in the order the labels were made (apple, cider, grape, wine), which is
    /// the order Screen prints them in.
    /// </summary>
    readonly List<(string, Text)> itemLabels = new List<(string, Text)>();
    readonly List<(string, Text)> recipeLabels = new List<(string, Text)>();

    /// <summary>
    /// Loads the scene and lets a tenth of a second run, so that every script has started.
    /// </summary>
    public static FarmScene Load()
    {
        // Must come first, because every GameObject constructor adds itself to the scene's list;
        // it destroys whatever an earlier Load built, so each test starts fresh.
        Scene.Load();
        var scene = new FarmScene();
        new GameObject("Main Camera").AddComponent<Camera>();

        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.inventoryCavas = scene.inventoryPanel = new GameObject("InventoryCanvas");
        gameManager.recipeCavas = scene.recipePanel = new GameObject("RecipeCanvas");
        new GameObject("UI").AddComponent<UI>().cashText = scene.cashText = new GameObject("CashText").AddComponent<Text>();
        new GameObject("ClimateManager").AddComponent<ClimateManager>();

        inventoryManagement inventory = new GameObject("InventoryManagement").AddComponent<inventoryManagement>();
        inventory.storageSpaceText = scene.storageText = new GameObject("StorageText").AddComponent<Text>();
        inventory.AppleInventoryObject = Item(scene.inventoryPanel, "apple", scene.itemLabels);
        inventory.AppleCiderInventoryObject = Item(scene.inventoryPanel, "cider", scene.itemLabels);
        inventory.GrapeInventoryObject = Item(scene.inventoryPanel, "grape", scene.itemLabels);
        inventory.WineInventoryObject = Item(scene.inventoryPanel, "wine", scene.itemLabels);
        inventory.AppleCiderRecipeObject = Item(scene.recipePanel, "cider", scene.recipeLabels);
        inventory.wineRecipeObject = Item(scene.recipePanel, "wine", scene.recipeLabels);

        hoverItemController hover = new GameObject("HoverItemController").AddComponent<hoverItemController>();
        hover.AppleFarm = Farm<AppleFarm>("AppleFarm");
        hover.GrapeFarm = Farm<GrapeFarm>("GrapeFarm");
        // The silo goes through Sprite and not Farm, since it has no basket or icons.
        hover.SiloBuilding = Sprite<SiloBuilding>("SiloBuilding", true).gameObject;
        // These previews are prefabs, so they stay out of the scene until cloned; their order
        // (apple, grape, silo) is what indexes 0 to 2 below rely on.
        GameObject[] previews = new[] { "AppleFarmHover", "GrapeFarmHover", "SiloBuildingHover" }
            .Select(name => Sprite<farmHoverItem>(name, true).gameObject).ToArray();

        // Selectors sit at x = -8 and y = 4, 2 and 0, which is where the tests' "mouse -8 4",
        // "mouse -8 2" and "mouse -8 0" point.
        var selectors = new[] { (hoverItemController.farmTypes.APPLE_FARM, 4), (hoverItemController.farmTypes.GRAPE_FARM, 2), (hoverItemController.farmTypes.SILO_BUILDING, 0) };
        foreach ((hoverItemController.farmTypes type, int y) in selectors)
        {
            farmSelector selector = Sprite<farmSelector>("Selector " + type, false);
            selector.farmType = type;
            selector.appleFarmHover = previews[0];
            selector.grapeFarmHover = previews[1];
            selector.siloBuildingHover = previews[2];
            // z = -2 puts a selector ahead of anything at a higher z under the mouse, since a
            // frame's mouse hit is the collider with the lowest z.
            selector.transform.position = new Vector3(-8.0f, y, -2.0f);
        }

        var player = new GameObject("Player");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<player>().transform.position = new Vector3(0.0f, -4.0f, 0.0f);

        // Five frames; the first calls Start on every live behaviour.
        scene.Run(0.1f);
        return scene;
    }

    /// <summary>
    /// The child's local position stays zero, so it sits exactly on its parent and moves with it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Item(GameObject panel, string name, List<(string, Text)> labels)
    {
        GameObject item = Child(panel, name);
        labels.Add((name, Child(item, "Text").AddComponent<Text>()));
        return item;
    }

    /// <summary>
    /// Every sprite gets a 1 by 1 collider, so it takes mouse and trigger messages; with prefab
    /// true it is left out of the scene until it is instantiated.
    /// </summary>
    static T Sprite<T>(string name, bool prefab) where T : Component
    {
        var obj = new GameObject(name) { isPrefab = prefab };
        obj.AddComponent<SpriteRenderer>();
        obj.AddComponent<Collider2D>();
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// A Basket and ten icons, Icon1 to Icon10, all start hidden; a clone copies that inactive
    /// state, and its basket and farmIcons fields are pointed at the clone's own children.
    /// </summary>
    static GameObject Farm<T>(string name) where T : FarmObject
    {
        T farm = Sprite<T>(name, true);
        farm.basket = Child(farm.gameObject, "Basket");
        farm.basket.AddComponent<Basket>();
        farm.farmIcons = Enumerable.Range(1, 10).Select(i => Child(farm.gameObject, "Icon" + i)).ToArray();
        foreach (GameObject hidden in farm.farmIcons.Append(farm.basket))
        {
            hidden.SetActive(false);
        }
        return farm.gameObject;
    }

    /// <summary>
    /// Runs frames at 50 a second of game time.
    /// </summary>
    public void Run(float seconds)
    {
        // Rounding turns 0.1 / 0.02, which may not come out to exactly 5 in floating point, into 5
        // frames; 10.5 s gives 525 frames.
        for (int frame = 0; frame < Math.Round(seconds / frameLength); frame++)
        {
            Scene.Step(frameLength);
        }
    }

    /// <summary>
    /// Does each typed command, then lets a tenth of a second run. A line may hold several
    /// commands split by ';'. See README.md for the commands.
    /// </summary>
    public void Do(params string[] lines)
    {
        // "mouse -8 0;click" becomes two commands, and each one is followed by its own 0.1 s.
        foreach (string command in lines.SelectMany(line => line.Split(';')))
        {
            Do(command);
        }
    }

    void Do(string command)
    {
        // A blank command, such as the text after a trailing ';', has no words, so the switch gets
        // null and falls to the default, which throws.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "mouse":
                // Screen and world coordinates are the same here, so these numbers are world
                // positions.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0.0f);
                break;
            case "click":
                // A press lasts only one frame, so the first frame of the Run below is the only
                // one that sees this click.
                Input.PressMouseButton(0);
                break;
            case "rightclick":
                Input.PressMouseButton(1);
                break;
            case "key":
                Input.PressKey(Key(words[1]));
                break;
            case "hold":
                // Every word between "hold" and the last one is a key, and the last word is the
                // time in seconds: "hold A D 1" holds A and D for 50 frames, then releases both
                // before the usual 0.1 s.
                KeyCode[] keys = words.Skip(1).SkipLast(1).Select(Key).ToArray();
                Array.ForEach(keys, Input.HoldKey);
                Run(Number(words.Last()));
                Array.ForEach(keys, Input.ReleaseKey);
                break;
            case "wait":
                Run(Number(words[1]));
                break;
            case "button":
                // The inventory is tried before GameManager, so a method name the two share goes
                // to the inventory. The remaining words are passed as string arguments: "SellItem
                // apple all" calls SellItem("apple", "all"). If no public method has that name,
                // First throws.
                object target = new object[] { inventoryManagement.Singleton(), GameManager.Singleton() }
                    .First(t => t.GetType().GetMethod(words[1]) != null);
                target.GetType().GetMethod(words[1]).Invoke(target, words.Skip(2).ToArray());
                break;
            default:
                throw new ArgumentException("unknown command: " + command);
        }
        Run(0.1f);
    }

    /// <summary>
    /// The invariant culture makes "2.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// ignoreCase true lets "key i" match KeyCode.I.
    /// </summary>
    static KeyCode Key(string word) => Enum.Parse<KeyCode>(word, true);

    public string Screen()
    {
        var lines = new List<string>
        {
            "cash: " + cashText.text,
            "storage: " + storageText.text,
            "inventory: " + Labels(inventoryPanel, itemLabels),
            "recipes: " + Labels(recipePanel, recipeLabels),
        };
        // Only live root objects that have a sprite renderer, taken in the scene's order; prefabs
        // and hidden objects are never listed.
        foreach (GameObject obj in Scene.Objects.Where(o => o.transform.parent == null && o.GetComponent<SpriteRenderer>() != null))
        {
            Color tint = obj.GetComponent<SpriteRenderer>().color;
            // Skip(1) drops the object's own transform, which comes first, and keeps the names of
            // active descendants, for example "showing Icon1 Icon2".
            IEnumerable<string> shown = obj.GetComponentsInChildren<Transform>().Skip(1).Where(t => t.gameObject.activeSelf).Select(t => t.name);
            // The tint is printed only when it is not white, for example "tint RGBA(1, 0.4, 0.4,
            // 0.7)" on a blocked preview.
            lines.Add(obj.name + " at " + obj.transform.position + (tint.Equals(Color.white) ? "" : " tint " + tint)
                + (shown.Any() ? " showing " + string.Join(" ", shown) : ""));
        }
        return string.Join(Environment.NewLine, lines);
    }

    static string Labels(GameObject panel, List<(string, Text)> labels)
    {
        // A hidden panel prints "hidden" instead of its counts; a shown one prints, for example,
        // "apple 3, cider 3, grape 0, wine 0".
        return panel.activeSelf ? string.Join(", ", labels.Select(l => l.Item1 + " " + l.Item2.text)) : "hidden";
    }
}
