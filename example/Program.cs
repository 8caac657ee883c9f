// The start: it does the Unity player's part. It builds the three scenes in code (they stand for the
// scene files), with blank placeholder sprites named after what they show, sets the public fields as the
// scenes would, runs frames of 0.1 s and reads commands from standard input: wait S, click NAME,
// press NAME, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The root of whichever scene Build made last. Find and show search only below it, so the Music
// object, a separate root, never appears in the printed tree.
GameObject canvas = null;
// Maps each button's name to its action for press. Build clears it, and Button reads its Count to
// stack buttons 50 units apart, so in the game scene Retry sits at y 0 and Menu at y -50 under the
// GameOver panel.
Dictionary<string, Action> buttons = new Dictionary<string, Action>();

Engine.Start(Build, "Scenes/Splash");
string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting into at most two parts keeps a name with spaces whole. A bare command gets the
    // empty name, which matches nothing in Find.
    string[] words = line.Trim().Split(' ', 2);
    string name = words.Length > 1 ? words[1] : "";
    Transform target = Find(name);
    switch (words[0])
    {
        case "wait":
            // Runs one 0.1 s frame per tenth of a second and rounds to absorb float error: "wait
            // 2.3" gives 2.3 × 10 = 22.999…, rounded to 23 frames.
            for (int i = (int) Math.Round(double.Parse(name, CultureInfo.InvariantCulture) * 10); i > 0; i--)
            {
                Engine.Frame(0.1f, false);
            }

            break;
        case "click" when target != null:
            // Moves the pointer to the object's world position and runs one frame with the button
            // down. That frame's raycast then hits the object's own rectangle or whatever lies on
            // top of it.
            Input.mousePosition = target.position;
            Engine.Frame(0.1f, true);
            break;
        // Press skips the raycast and calls the action directly. It only works for a button found
        // among the canvas's active objects, so a button under an inactive object prints "cannot".
        case "press" when target != null && buttons.ContainsKey(name):
            buttons[name]();
            Engine.Frame(0.1f, false);
            break;
        case "show":
            Show(canvas.transform, "");
            break;
        default:
            Console.WriteLine("cannot " + line);
            break;
    }
}

Transform Find(string name)
{
    // Searches depth-first over active objects only, the canvas itself included; when names
    // repeat, the first match wins.
    return canvas.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.gameObject.name == name);
}

void Show(Transform node, string indent)
{
    Image image = node.GetComponent<Image>();
    Text text = node.GetComponent<Text>();
    // An image prints its bracketed sprite name only if it has a sprite and an alpha above zero,
    // so an image made see-through prints bare. An inactive child is left out together with
    // everything below it.
    Console.WriteLine(indent + node.gameObject.name
                      + (image?.sprite != null && image.color.a > 0 ? " [" + image.sprite.name + "]" : "")
                      + (text != null ? " \"" + text.text + "\"" : ""));
    foreach (Transform child in node)
    {
        if (child.gameObject.activeInHierarchy) Show(child, indent + "  ");
    }
}

GameObject Node(string name, float x, float y, GameObject parent = null, string sprite = null)
{
    GameObject node = new GameObject(name);
    // Without a parent the node goes under the current canvas, so Build must set canvas before it
    // makes any node.
    node.transform.SetParent((parent ?? canvas).transform);
    node.transform.localPosition = new Vector3(x, y, 0);
    if (sprite != null) node.AddComponent<Image>().sprite = new Sprite { name = sprite };
    return node;
}

GameObject Clickable(string name, float x, float y)
{
    GameObject node = Node(name, x, y, null, name);
    // The cast below holds because each GameObject here gets a RectTransform. An 80 by 80 size
    // means a click hits within 40 units of the centre on each axis.
    node.tag = "Interractable";
    ((RectTransform) node.transform).sizeDelta = new Vector2(80, 80);
    return node;
}

GameObject Button(string name, Action onClick, GameObject parent = null)
{
    GameObject button = Node(name, 0, -50 * buttons.Count, parent);
    button.AddComponent<Text>().text = name;
    buttons[name] = onClick;
    return button;
}

Stove MakeStove(string name, float x)
{
    GameObject node = Clickable(name, x, 150);
    Stove stove = node.AddComponent<Stove>();
    // The patty image has no sprite and a zero sizeDelta, so the raycaster never hits it and a
    // click at the stove's centre reaches the stove.
    stove.image = Node("Patty", 0, 0, node).AddComponent<Image>();
    return stove;
}

void Build(string scene)
{
    buttons.Clear();
    canvas = new GameObject("Canvas");
    GraphicRaycaster raycaster = canvas.AddComponent<GraphicRaycaster>();
    GameObject musicNode = new GameObject("Music");
    Music music = musicNode.AddComponent<Music>();
    // Each public AudioSource field of Music gets its own child object named after the field,
    // which is why a played sound prints as "sound: " plus the field name.
    foreach (FieldInfo field in typeof(Music).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
    {
        GameObject source = new GameObject(field.Name);
        source.transform.SetParent(musicNode.transform);
        field.SetValue(music, source.AddComponent<AudioSource>());
    }

    if (scene == "Scenes/Splash")
    {
        Node("Splash", 0, 0, null, "Splash").AddComponent<Menu.Splash>();
        return;
    }

    // The menu and game scenes both carry a Menu component on the canvas; the game scene uses it
    // for the GameOver panel's Menu button.
    Menu.Menu menu = canvas.AddComponent<Menu.Menu>();
    if (scene == "Scenes/Menu")
    {
        Button("Play", menu.StartGame);
        Button("Quit", menu.Exit);
        return;
    }

    Ingredients ingredients = new GameObject("Ingredients").AddComponent<Ingredients>();
    // Ingredient sprites line up with the enum by index and take its names, while the meat sprites
    // follow the fixed order given here.
    string[] names = Enum.GetNames(typeof(Ingredient.Ingredients));
    ingredients.sprites = names.Select(n => new Sprite { name = n }).ToArray();
    ingredients.meatSprites = new[] { "Done", "Raw", "SearOneSide", "SearOtherSide", "Burned" }.Select(s => new Sprite { name = "Meat-" + s }).ToArray();
    ingredients.offsets = names.Select(n => 20).ToArray();
    for (int i = 0; i < names.Length; i++)
    {
        // Stations sit 100 units apart at y 300, each given the enum value of its index, and their
        // 80-wide rectangles never overlap. For example, the third name sits at x 200 and answers
        // clicks strictly between 160 and 240.
        Clickable(names[i], 100 * i, 300).AddComponent<IngredientStation>().ingredient = (Ingredient.Ingredients) i;
    }

    GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
    gameManager.stoves = new[] { MakeStove("Stove1", 0), MakeStove("Stove2", 100) };
    Clickable("BurgerBuilder", 200, 150).AddComponent<BurgerBuilder>();
    Clickable("Trashcan", 300, 150).AddComponent<Trashcan>();
    SpatulaScript spatula = Clickable("Spatula", 400, 150).AddComponent<SpatulaScript>();
    spatula.xOffset = .1f;
    spatula.yOffset = .9f;
    GameObject orderNode = Clickable("OrderStation", 500, 150);
    OrderStation orderStation = orderNode.AddComponent<OrderStation>();
    orderStation.gameManager = gameManager;
    orderStation.orderRender = Node("Orders", 0, 0, orderNode);
    orderStation.orderBackGround = new Sprite { name = "OrderBackground" };
    orderStation.orderXOffset = 40;
    orderStation.orderYOffset = 40;
    orderStation.startX = -20;
    orderStation.startY = 20;
    gameManager.orderStation = orderStation;
    gameManager.scoreText = Node("Score", 0, 450).AddComponent<Text>();
    gameManager.fuelText = Node("Fuel", 200, 450).AddComponent<Text>();
    gameManager.gameOverPanel = Node("GameOver", 300, 0, null, "GameOver");
    // Retry reloads the game scene through the GameManager. Both buttons are children of the
    // GameOver panel, so Find reaches them only while it is active.
    Button("Retry", () => gameManager.LoadScene("Scenes/GameScene"), gameManager.gameOverPanel);
    Button("Menu", menu.ShowMenu, gameManager.gameOverPanel);
    GameObject playerNode = Node("Player", 0, 0);
    Player player = playerNode.AddComponent<Player>();
    // The player hit-tests clicks with this scene's raycaster, which covers everything under the
    // canvas.
    player.m_Raycaster = raycaster;
    player.cursor = Node("Cursor", 0, 0, playerNode, "Cursor");
}
