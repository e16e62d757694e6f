/*
 * Drives the game from the console: it creates the persistent data folder, registers the two scene
 * builders from Scenes, loads MainScene and then reads standard input a line at a time, handing
 * the first word to Click, Move, Engine.Run or Show. Click and Move both end with Engine.Step, so
 * each command leaves the scene stepped before the next one is read. Move also looks up the
 * LevelManager object on every frame it runs, stopping once the player's turn is back. Show prints
 * the active UI and, when a Board object exists, passes it to ShowBoard, which uses Cell and
 * Letter to draw one character per grid cell.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part and no more. It registers MainScene and PlayScene, loads MainScene
/// and reads typed commands from standard input, one a line: click NAME [METHOD], move
/// left|right|up|down, wait SECONDS and show.
/// </summary>
public static class Program
{
    /// <summary>
    /// Only these four words are taken by move; any other second word falls through to the usage
    /// line.
    /// </summary>
    static readonly string[] Directions = { "left", "right", "up", "down" };

    public static void Main()
    {
        // The folder is created before any scene is loaded, so it already exists when scene code
        // first runs.
        Directory.CreateDirectory(Application.persistentDataPath);
        Engine.AddScene("MainScene", Scenes.MainScene);
        Engine.AddScene("PlayScene", Scenes.PlayScene);
        Application.LoadLevel("MainScene");
        // This first Step runs before any input is read, so the first command already finds
        // MainScene loaded and stepped.
        Engine.Step();

        string line;
        // The loop ends at end of input, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets words be split by several spaces, and makes a blank line
            // give zero words, which is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float seconds;
            if (words.Length == 0)
                continue;
            // A click with no method name sends OnClick: "click Stage1Play" sends OnClick, while
            // "click Deliver Foo" sends Foo.
            if (words[0] == "click" && words.Length > 1)
                Click(words[1], words.Length > 2 ? words[2] : "OnClick");
            else if (words[0] == "move" && words.Length > 1 && Array.IndexOf(Directions, words[1]) >= 0)
                Move(words[1]);
            else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                Engine.Run(seconds);
            else if (words[0] == "show")
                Show();
            else
                Console.WriteLine("commands: click NAME [METHOD], move left|right|up|down, wait SECONDS, show");
        }
    }

    /// <summary>A tap on a button: the method on the components of the active object so named.</summary>
    static void Click(string name, string method)
    {
        // GameObject.Find sees only active objects, so a button inside a closed popup is reported
        // as missing.
        GameObject button = GameObject.Find(name);
        if (button == null)
        {
            Console.WriteLine("no such button: " + name);
            return;
        }
        // SendMessage calls the method on every script of the object that defines it.
        button.SendMessage(method);
        Engine.Step();
    }

    /// <summary>The player's input for one frame, then time runs until the turn is back.</summary>
    static void Move(string direction)
    {
        // Only one axis is nonzero for any direction: "up" gives horizontal 0 and vertical 1.
        int horizontal = direction == "left" ? -1 : direction == "right" ? 1 : 0;
        int vertical = direction == "down" ? -1 : direction == "up" ? 1 : 0;
        Engine.SetAxes(horizontal, vertical);
        // One frame with the axes set gives Player.Update its chance to read them and take its
        // step.
        Engine.Frame();
        // Frames run until the player's turn is back or LevelManager is gone or disabled, with a
        // cap of 10 seconds of frame time so the loop ends even if the turn never returns.
        for (float waited = 0; waited < 10f; waited += Engine.FrameStep)
        {
            GameObject levelObject = GameObject.Find("LevelManager");
            LevelManager level = levelObject == null ? null : levelObject.GetComponent<LevelManager>();
            if (level == null || !level.enabled || level.playersTurn)
                break;
            Engine.Frame();
        }
        Engine.Step();
    }

    /// <summary>
    /// Every active label or text as "Name: text", every active sprite as "Name: [sprite]", and in
    /// PlayScene the board in map letters, top row first, '#' for the outer wall.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("== " + Engine.SceneName);
        // Board is looked up once so that the tiles under it can be left out of the list and drawn
        // in the map instead.
        GameObject board = GameObject.Find("Board");
        foreach (GameObject o in Engine.Active())
        {
            UILabel label = o.GetComponent<UILabel>();
            Text text = o.GetComponent<Text>();
            UISprite sprite = o.GetComponent<UISprite>();
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            if (label != null)
                Console.WriteLine(o.name + ": " + label.text);
            if (text != null)
                Console.WriteLine(o.name + ": " + text.text);
            if (sprite != null)
                Console.WriteLine(o.name + ": [" + sprite.spriteName + "]");
            // Sprite renderers directly under Board are tiles, so they are printed in the map
            // rather than one line each.
            if (renderer != null && (board == null || o.transform.parent != board.transform))
                Console.WriteLine(o.name + ": [" + renderer.sprite.name + "]");
        }
        if (board != null)
            ShowBoard(board.transform);
    }

    static void ShowBoard(Transform board)
    {
        // Starting from opposite extremes, the bounds shrink to the rounded cells of Board's
        // children: children from x = -1 to 8 give left -1, right 8 and a map 10 columns wide.
        int left = int.MaxValue, bottom = int.MaxValue, right = int.MinValue, top = int.MinValue;
        foreach (Transform cell in board.children)
        {
            left = Math.Min(left, Cell(cell.position.x));
            right = Math.Max(right, Cell(cell.position.x));
            bottom = Math.Min(bottom, Cell(cell.position.y));
            top = Math.Max(top, Cell(cell.position.y));
        }
        // Indexed [x, y] from the bottom-left corner; a zero char marks an empty cell, printed as
        // '.'.
        char[,] letters = new char[right - left + 1, top - bottom + 1];
        foreach (GameObject o in Engine.Active())
        {
            // Only objects with a collider are drawn; floor and grid pieces have none, so their
            // cells stay '.'.
            if (o.GetComponent<Collider2D>() == null)
                continue;
            int x = Cell(o.transform.position.x) - left, y = Cell(o.transform.position.y) - bottom;
            char letter = Letter(o, board);
            // Objects outside the bounds are dropped. A cell keeps the first letter written to it
            // unless a player or an enemy arrives, so a player standing on the gateway shows 'p'
            // whatever order the objects come in.
            if (x >= 0 && y >= 0 && x <= right - left && y <= top - bottom && (letters[x, y] == 0 || letter == 'p' || letter == 'e'))
                letters[x, y] = letter;
        }
        // Rows run from the highest y down to 0, so the top row prints first, the way the screen
        // shows it.
        for (int y = top - bottom; y >= 0; y--)
        {
            string row = string.Empty;
            for (int x = 0; x <= right - left; x++)
                row += letters[x, y] == 0 ? '.' : letters[x, y];
            Console.WriteLine(row);
        }
    }

    static char Letter(GameObject o, Transform board)
    {
        switch (o.tag)
        {
            case "Player": return 'p';
            case "Enemy": return 'e';
            case "Food": return 'f';
            case "Gateway": return 'g';
            case "Receiver": return 'z';
            case "Trap": return 't';
        }
        // A breakable wall is untagged, so it gets its letter from its Wall component before the
        // parent check runs.
        if (o.GetComponent<Wall>() != null)
            return 'w';
        // Any other piece with a collider prints '#' when it sits directly under Board and 's'
        // otherwise.
        return o.transform.parent == board ? '#' : 's';
    }

    static int Cell(float coordinate)
    {
        // Math.Round sends halves to the even number, so 2.5 gives 2 and 3.5 gives 4; positions on
        // the grid are whole numbers and round to themselves.
        return (int)Math.Round(coordinate);
    }
}
