/*
 * Face suffixes, Normal being empty; faces lists all nine in declaration order, using string.Empty
 * for Normal, the same key UnitItem.ChangeFace falls back to for null.
 */
using UnityEngine;

public class FaceType {
	public const string Normal = "";
	public const string Anger = "_anger";
	public const string Bashful = "_bashful";
	public const string Blink = "_blink";
	public const string Eat = "_eat";
	public const string Etc = "_etc";
	public const string Sleep = "_sleep";
	public const string Smile = "_smile";
	public const string Surprise = "_surprise";
	
	public static string[] faces = new string[] {
		string.Empty,
		FaceType.Anger,
		FaceType.Bashful,
		FaceType.Blink,
		FaceType.Eat,
		FaceType.Etc,
		FaceType.Sleep,
		FaceType.Smile,
		FaceType.Surprise,
	};
}
