/*
 * Holds four integer constants named for the combine and dispatch tutorials, with a start value
 * and a complete value for each.
 */
using UnityEngine;

public class TutorialC {
    public const int COMBINE_TUTORIAL = 4;
    public const int COMBINE_COMPLETE_TUTORIAL = 7;

    public const int DISPATCH_TUTORIAL = 10;
    public const int DISPATCH_COMPLETE_TUTORIAL = 13;
}
