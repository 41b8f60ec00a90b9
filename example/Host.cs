// Does the Unity host's part: loads the scene the scripts expect, calls their Awake, Start and
// Update, and turns typed lines into the clicks and key presses they stand for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Michsky.UI.Heat;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    public Manager manager;
    public CategoryManager categoryManager;
    public Scrolling scrolling;
    public Debuggerrrr debugger;
    /// <summary>
    /// Screen lays the thirty tiles out as five rows of six, so tile n sits in row (n - 1) / 6 and
    /// column (n - 1) % 6; tile 8, for example, is in row 1, column 1, counting from zero.
    /// </summary>
    public CategorieSetter[] headers = new CategorieSetter[6];
    public QuestionButton[] tiles = new QuestionButton[30];
    /// <summary>
    /// Set by the Application.quitting handler that the constructor registers; Main stops reading
    /// input once it is true.
    /// </summary>
    public bool quit;

    public static void Main(string[] args)
    {
        Host host = new Host(args);
        Console.WriteLine(host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Control(line);
            // This is checked before printing, so an exit line ends the program without showing
            // one more screen.
            if (host.quit)
            {
                break;
            }
            Console.WriteLine(host.Screen());
        }
    }

    public Host(string[] categories)
    {
        // A new scene: the last one's objects and the scripts' singletons are gone.
        GameObject.sceneObjects.Clear();
        Manager.manager = null;
        CategoryManager.instance = null;
        manager = Make("Manager", null).AddComponent<Manager>();
        manager.Categories = categories.ToList();
        manager.UsedCategories = new List<string>();
        manager.CatButtons = new CategorieSetter[0];
        // The screens are root objects and the later parts are made as their children; the scene's
        // activeInHierarchy follows the parent, so scripts under a hidden screen drop out of
        // FindObjectsOfType and get no Update.
        GameObject preGame = manager.PreGameScreen = Make("PreGameScreen", null);
        GameObject main = manager.MainGameScreen = Make("MainGameScreen", null);
        manager.DoneScreen = Make("DoneScreen", null);
        categoryManager = Make("CategoryManager", preGame).AddComponent<CategoryManager>();
        categoryManager.field = Make("InputField", preGame).AddComponent<TMP_InputField>();
        categoryManager.warning = Make("Warning", preGame).AddComponent<QuestItem>();
        categoryManager.PrefabParent = Make("CategoryList", preGame);
        // The Category prefab is an asset, outside the live scene.
        GameObject prefab = categoryManager.CategoryPrefab = Make("Category", null);
        // Taking the prefab out of sceneObjects keeps FindObjectsOfType from returning its
        // scripts, so they get no Awake, Start or Update calls.
        GameObject.sceneObjects.Remove(prefab);
        // Cate's button field points at the prefab's own ButtonManager; when the scene's
        // Instantiate copies the prefab, it moves such fields over to the copy's components.
        prefab.AddComponent<Cate>().button = prefab.AddComponent<ButtonManager>();
        scrolling = Make("Scrolling", preGame).AddComponent<Scrolling>();
        scrolling.target = categoryManager.PrefabParent;
        scrolling.bar = Make("Scrollbar", preGame).AddComponent<Scrollbar>();
        for (int i = 0; i < headers.Length; i++)
        {
            headers[i] = Make("Header " + (i + 1), main).AddComponent<CategorieSetter>();
            headers[i].gameObject.AddComponent<PanelButton>();
        }
        for (int i = 0; i < tiles.Length; i++)
        {
            tiles[i] = Make("Tile " + (i + 1), main).AddComponent<QuestionButton>();
            tiles[i].gameObject.AddComponent<PanelButton>();
        }
        debugger = Make("Debugger", null).AddComponent<Debuggerrrr>();
        // The handler is registered before Awake and Start run, so a Quit call made during them
        // still sets quit.
        Application.quitting += () => quit = true;
        // Scripts are collected once and used for both passes, so every found script gets Awake
        // before any gets Start; objects created during Awake are not in the array and get no
        // Start here.
        MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
        Send(scripts, "Awake");
        Send(scripts, "Start");
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        // A null parent leaves the object at the root of the scene.
        gameObject.transform.SetParent(parent?.transform);
        return gameObject;
    }

    static void Send(MonoBehaviour[] scripts, string message)
    {
        foreach (MonoBehaviour script in scripts)
        {
            // The method is looked up by name on the script's runtime type; a script that lacks it
            // gets null from GetMethod and is skipped.
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    // Routes one typed control to the handler it is wired to, then runs one frame.
    public void Control(string line)
    {
        // Splitting into at most two parts keeps any spaces in the argument, so "type New York"
        // sets the field to "New York"; an empty line matches no case but still runs a frame.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "type": categoryManager.field.text = rest; break;
            case "add": categoryManager.AddCategory(); break;
            // Matches on the entry object's name; if no entry has that name, nothing is deleted.
            case "delete": Entries().FirstOrDefault(entry => entry.name == rest)?.Die(); break;
            case "clear": categoryManager.ClearCategorys(); break;
            case "new": manager.NewBoard(); break;
            case "ctrl+r":
                // LeftControl and R are held, and R also went down, for this one frame only,
                // because both sets are cleared after Update.
                Input.keysHeld.UnionWith(new[] { KeyCode.LeftControl, KeyCode.R });
                Input.keysDown.Add(KeyCode.R);
                break;
            case "press":
                // Tiles are numbered from 1, so "press 1" gives tiles[0]; a number outside 1 to 30
                // throws IndexOutOfRangeException.
                QuestionButton tile = tiles[int.Parse(rest) - 1];
                if (tile.butt.interactable)
                {
                    tile.OnPress();
                }
                break;
            case "reset": manager.Reset(); break;
            case "scroll":
                // The invariant culture makes "0.5" parse the same way whatever the machine's
                // locale is.
                scrolling.bar.value = float.Parse(rest, CultureInfo.InvariantCulture);
                scrolling.Scroll();
                Console.WriteLine("List at " + scrolling.target.transform.localPosition);
                break;
            case "debug": debugger.DebugMessage(); break;
            case "exit": manager.Exit(); break;
        }
        // Scripts are found again on every frame, so a screen that was shown or hidden by the
        // control above changes which scripts get Update.
        Send(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(), "Update");
        Input.keysHeld.Clear();
        Input.keysDown.Clear();
    }

    IEnumerable<Cate> Entries()
    {
        // Entries follow the child order, which SetAsFirstSibling can change, so the newest entry
        // can come first.
        return categoryManager.PrefabParent.transform.children.Select(child => child.GetComponent<Cate>());
    }

    public string Screen()
    {
        // The pre-game screen is checked first, then the done screen; otherwise the board is
        // drawn.
        if (manager.PreGameScreen.activeSelf)
        {
            return "Categories: " + string.Join(", ", Entries().Select(entry => entry.button.label));
        }
        if (manager.DoneScreen.activeSelf)
        {
            return "Done: no category is left";
        }
        string board = string.Join(" | ", headers.Select(header => header.butt.label));
        for (int row = 0; row < 5; row++)
        {
            // Each tile shows '-' when it is not interactable, '*' when it is highlighted and 'o'
            // otherwise; row 1 takes tiles 7 to 12.
            board += "\n" + string.Join(" ", tiles.Skip(row * 6).Take(6).Select(tile => !tile.butt.interactable ? '-' : tile.butt.highlighted ? '*' : 'o'));
        }
        return board;
    }
}
