using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
    static Dictionary<ConsoleKey, KeyCode> keyCodes = new Dictionary<ConsoleKey, KeyCode>
    {
        { ConsoleKey.Spacebar, KeyCode.Space },
        { ConsoleKey.W, KeyCode.W },
        { ConsoleKey.A, KeyCode.A },
        { ConsoleKey.S, KeyCode.S },
        { ConsoleKey.D, KeyCode.D },
    };

    public static void LoadGame()
    {
        for (int x = -5; x <= 5; x++)
        {
            for (int y = -3; y <= 3; y++)
            {
                if (x == -5 || x == 5 || y == -3 || y == 3)
                {
                    Body<Wall>(x, y);
                }
            }
        }

        GameObject segmentPrefab = Body<Snakesegment>(0, 0).gameObject;
        segmentPrefab.SetActive(false);
        GameObject pickupPrefab = Body<Pickup>(0, 0).gameObject;
        pickupPrefab.GetComponent<Pickup>().pickupPrefab = pickupPrefab;
        pickupPrefab.SetActive(false);

        Snakehead head = Body<Snakehead>(0, 0);
        head.moveDistance = 1;
        head.segmentPrefab = segmentPrefab;
        head.score = new GameObject().AddComponent<TextMeshProUGUI>();
        new GameObject().AddComponent<Snakesegment>().leader = head;

        Body<Pickup>(2, 0).pickupPrefab = pickupPrefab;

        GameTick gameTick = new GameObject().AddComponent<GameTick>();
        gameTick.snakehead = head;
        gameTick.timeBetweenTicks = 0.3f;
        gameTick.startGameUI = new GameObject();
    }

    static T Body<T>(int x, int y) where T : MonoBehaviour, new()
    {
        GameObject body = new GameObject();
        body.transform.position = new Vector3(x, y, 0f);
        body.AddComponent<BoxCollider2D>();
        return body.AddComponent<T>();
    }

    static void Main()
    {
        SceneManager.AddScene("Game", LoadGame);
        SceneManager.LoadScene(0);
        Console.Clear();
        Stopwatch clock = Stopwatch.StartNew();
        while (true)
        {
            List<KeyCode> keys = new List<KeyCode>();
            while (Console.KeyAvailable)
            {
                if (keyCodes.TryGetValue(Console.ReadKey(true).Key, out KeyCode key))
                {
                    keys.Add(key);
                }
            }
            Engine.Frame((float)clock.Elapsed.TotalSeconds, keys.ToArray());
            clock.Restart();
            Draw();
            Thread.Sleep(20);
        }
    }

    static void Draw()
    {
        char[][] rows = new char[7][];
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i] = new string(' ', 11).ToCharArray();
        }
        Mark<Wall>(rows, '#');
        Mark<Pickup>(rows, '*');
        Mark<Snakesegment>(rows, 'o');
        Mark<Snakehead>(rows, '@');

        Console.SetCursorPosition(0, 0);
        Console.WriteLine(("Score: " + GameTick.instance.snakehead.score.text).PadRight(20));
        foreach (char[] row in rows)
        {
            Console.WriteLine(row);
        }
        Console.WriteLine((GameTick.instance.startGameUI.activeSelf ? "Press Space to start" : "").PadRight(20));
    }

    static void Mark<T>(char[][] rows, char mark) where T : Component
    {
        foreach (T item in Object.FindObjectsOfType<T>())
        {
            rows[3 - Mathf.RoundToInt(item.transform.position.y)][Mathf.RoundToInt(item.transform.position.x) + 5] = mark;
        }
    }
}
