// The host's part of the engine: registers the scenes, starts the first object with MainLoader,
// steps frames and reads typed commands from standard input. Every log line is printed.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VELREVEL.Windows;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        new GameObject("Loader").AddComponent<MainLoader>();
        EngineLoop.Run(0.1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            string argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "click": Click(argument); break;
                case "back": EngineLoop.PressKey(KeyCode.Escape); break;
                case "focus": EngineLoop.Focus(argument == "on"); break;
                case "wait": EngineLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                case "top": Console.WriteLine(UnityEngine.Object.FindObjectOfType<WindowManager>() == null ? "no window manager" : WindowManager.GetTopWindow()?.name ?? "no window"); break;
                case "scene": SceneManager.LoadScene(argument); break;
                case "quit": return;
                default: Console.WriteLine("commands: click NAME, back, focus on|off, wait SECONDS, top, scene NAME, quit"); break;
            }
            EngineLoop.Step();
        }
    }

    /// <summary>Pointer down, up and click on the active object of that name.</summary>
    public static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object named " + name);
            return;
        }
        Button button = target.GetComponent<Button>();
        if (button != null && !button.IsInteractable())
            Console.WriteLine(name + " is not interactable");
        var data = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
    }
}
