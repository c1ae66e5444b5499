// The device's part of the host: input events read from a file, one a line, handed to the engine
// stand-in's Input before the frame they name (counted from the start of the run):
//   <frame> key down|up <KeyCode>
//   <frame> mouse down|move|up <x> <y>
//   <frame> touch down|move|up <finger> <x> <y>
// Screen coordinates from the bottom left, as Unity's; empty lines and lines from '#' on are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class InputFile
{
    private readonly List<string[]> mEvents = new List<string[]>();

    public InputFile(string path)
    {
        foreach (string line in File.ReadAllLines(path))
        {
            string text = line.Split('#')[0].Trim();
            if (text.Length > 0)
            {
                mEvents.Add(text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            }
        }
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Hands the events of the coming frame (Time.frameCount) to Input.</summary>
    public void Feed()
    {
        foreach (string[] e in mEvents)
        {
            if (int.Parse(e[0]) != Time.frameCount)
            {
                continue;
            }
            bool down = e[2] == "down", up = e[2] == "up";
            switch (e[1])
            {
                case "key":
                    Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), e[3]), !up);
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(F(e[3]), F(e[4]), 0);
                    if (down || up) Input.SetMouseButton(0, down);
                    break;
                case "touch":
                    Input.SetTouch(int.Parse(e[3]), new Vector2(F(e[4]), F(e[5])), down ? TouchPhase.Began : up ? TouchPhase.Ended : TouchPhase.Moved);
                    break;
                default:
                    throw new FormatException("unknown input event: " + string.Join(" ", e));
            }
        }
    }
}
