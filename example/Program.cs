/*
 * The game runs without a Unity player, one simulated frame per PlayerLoop.Step call. Main first
 * lets one second of frames pass so the scene can start, then handles one command per line until
 * input ends or "quit" arrives. Every input command is followed by a Step, so the game sees the
 * input within the next frame. A malformed number or missing argument prints "bad command" and the
 * loop carries on reading.
 */
using System;
using System.Globalization;
using UnityEngine;

// Plays the game in place of the Unity host: loads SeekHall, then runs the commands read from standard input.
public static class Program
{
    public static void Main()
    {
        PlayerLoop.Start("SeekHall");
        Wait(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words, so "tap  Button" still has the object name at
            // a[1], and a blank line is skipped.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0)
            {
                continue;
            }
            if (a[0] == "quit")
            {
                return;
            }
            try
            {
                Run(a);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
    }

    private static void Run(string[] a)
    {
        // The invariant culture makes "1.5" parse the same on any locale. A missing word throws
        // IndexOutOfRangeException, which Main catches.
        float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a[0])
        {
            case "tap":
            case "drag":
                GameObject go = PlayerLoop.Find(a[1]);
                if (go == null)
                {
                    Console.WriteLine("no active object " + a[1]);
                }
                else if (a[0] == "tap")
                {
                    // The position is used only when both coordinates are given. With a single
                    // number (three words), the number is dropped and null is passed.
                    PlayerLoop.Tap(go, a.Length > 3 ? new Vector2(F(2), F(3)) : (Vector2?)null);
                    PlayerLoop.Step();
                }
                else
                {
                    PlayerLoop.Drag(go, new Vector2(F(2), F(3)), new Vector2(F(4), F(5)));
                    PlayerLoop.Step();
                }
                break;
            case "swipe":
                // Each phase gets its own frame. F(1) is the start value and F(2) serves both
                // Moved and Ended, so the touch ends where it last moved.
                PlayerLoop.Touch(F(1), TouchPhase.Began);
                PlayerLoop.Step();
                PlayerLoop.Touch(F(2), TouchPhase.Moved);
                PlayerLoop.Step();
                PlayerLoop.Touch(F(2), TouchPhase.Ended);
                PlayerLoop.Step();
                break;
            case "back":
                PlayerLoop.Key(KeyCode.Escape);
                PlayerLoop.Step();
                break;
            case "wait":
                Wait(F(1));
                break;
            case "show":
                Console.Write(PlayerLoop.Dump());
                break;
            default:
                Console.WriteLine("unknown command " + a[0]);
                break;
        }
    }

    private static void Wait(float seconds)
    {
        // Frames run at 30 per second, so "wait 0.5" gives 15 steps. "wait 0.01" rounds 0.3 to 0
        // and steps nothing, and a negative time also steps nothing.
        for (int i = 0; i < Math.Round(seconds * 30); i++)
        {
            PlayerLoop.Step();
            System.Threading.Thread.Sleep(1);
        }
    }
}
