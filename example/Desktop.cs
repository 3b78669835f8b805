using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Models;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the desktop as its scene would hold it, loads it, and hands it
/// typed mouse input, printing the screen after each command.
/// </summary>
public static class Desktop
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        GameObject canvas = Build();
        EngineHost.Load(canvas);
        Print(canvas.transform, 0);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var numbers = new List<float>();
            foreach (var word in words.Skip(1))
            {
                if (float.TryParse(word, out float number)) { numbers.Add(number); }
            }
            switch (numbers.Count == words.Length - 1 ? $"{words[0]} {numbers.Count}" : "")
            {
                case "mouse 2": EngineHost.MoveMouse(numbers[0], numbers[1]); break;
                case "click 2": EngineHost.Click(numbers[0], numbers[1]); break;
                case "drag 4": EngineHost.Drag(numbers[0], numbers[1], numbers[2], numbers[3]); break;
                case "quit 0": EngineHost.Quit(); return;
                default:
                    Console.WriteLine($"Cannot read \"{line}\": the commands are mouse X Y, click X Y, drag X1 Y1 X2 Y2 and quit.");
                    continue;
            }
            Print(canvas.transform, 0);
        }
        EngineHost.Quit();
    }

    /// <summary>
    /// The desktop at a 1280x720 screen: a canvas holding the dock, a desktop icon per program and
    /// a draggable panel, with a window template per program handed to the GameManager.
    /// </summary>
    public static GameObject Build()
    {
        Screen.width = 1280;
        Screen.height = 720;
        GameObject canvas = Create("Canvas", null, Screen.width / 2f, Screen.height / 2f, Screen.width, Screen.height);
        canvas.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        var gameManager = canvas.AddComponent<GameManager>();
        canvas.AddComponent<EventBus>();

        GameObject dock = Create("Dock", canvas, 0, 50 - Screen.height / 2f, 640, 80);
        GameObject icon = Create("Icon", null, 0, 0, 64, 64);
        icon.AddComponent<Image>();
        icon.AddComponent<Button>();
        gameManager.dock = dock.AddComponent<DockController>();
        gameManager.dock.dockContainer = (RectTransform)dock.transform;
        gameManager.dock.iconPrefab = icon;

        var programs = Software.GetAllPrograms();
        gameManager.iconSprites = programs.Select(x => new Sprite { name = x.icon }).ToArray();
        gameManager.programPrefabs = programs.Select(x => Window(x.name)).ToArray();
        for (int i = 0; i < programs.Count; i++)
        {
            GameObject launcher = Create(programs[i].name, canvas, 50 - Screen.width / 2f, Screen.height / 2f - 60 - 100 * i, 64, 64);
            launcher.AddComponent<Image>().sprite = gameManager.iconSprites[i];
            launcher.AddComponent<IconLauncher>().program = programs[i].name;
        }

        Create("Panel", canvas, 300, 150, 300, 200).AddComponent<DraggableUIPanel>();
        return canvas;
    }

    private static Program Window(string title)
    {
        GameObject window = Create(title, null, 0, 0, 480, 320);
        window.AddComponent<Image>();
        var program = window.AddComponent<Program>();
        program.title = title;
        GameObject titleBar = Create("TitleBar", window, 0, 145, 480, 30);
        titleBar.AddComponent<TextMeshProUGUI>();
        titleBar.AddComponent<ParentDragHandle>();
        GameObject close = Create("Close", window, 225, 145, 30, 30);
        close.AddComponent<Image>();
        close.AddComponent<Button>().onClick.AddListener(program.QuitProgram);
        Create("Input", window, 0, -20, 440, 40).AddComponent<TMP_InputField>();
        return program;
    }

    private static GameObject Create(string name, GameObject parent, float x, float y, float width, float height)
    {
        var gameObject = new GameObject(name);
        var rectTransform = (RectTransform)gameObject.transform;
        rectTransform.parent = parent?.transform;
        rectTransform.localPosition = new Vector3(x, y, 0);
        rectTransform.sizeDelta = new Vector2(width, height);
        return gameObject;
    }

    /// <summary>
    /// One line an object, indented by depth: screen position, size, scale and what it shows.
    /// </summary>
    private static void Print(Transform node, int depth)
    {
        var rectTransform = (RectTransform)node;
        Vector3 position = node.position;
        var text = node.GetComponent<TextMeshProUGUI>();
        var field = node.GetComponent<TMP_InputField>();
        var image = node.GetComponent<Image>();
        string shows = text ? $" text \"{text.text}\"" : field ? $" field \"{field.text}\"" : image && image.sprite ? $" sprite {image.sprite.name}" : "";
        Console.WriteLine($"{new string(' ', depth * 2)}{node.name} at ({position.x:0.##}, {position.y:0.##}) size {rectTransform.sizeDelta.x:0.##}x{rectTransform.sizeDelta.y:0.##} scale {node.localScale.x:0.##}{shows}");
        for (int i = 0; i < node.childCount; i++)
        {
            Print(node.GetChild(i), depth + 1);
        }
    }
}
