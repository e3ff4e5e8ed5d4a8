using UnityEngine;

/// <summary>
/// Static values shared across scenes; Main.Start resets count and Playing for each run.
/// </summary>
public class StaticC {
    public static int Score;
    public static bool Playing = true;
    public static int count = 10;
}
