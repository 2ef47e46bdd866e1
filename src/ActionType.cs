/*
 * Integer action codes: Stand and Umauma take 1 to 3, touch actions 10 to 13.
 */
using UnityEngine;

public class ActionType {
	public const int Stand1 = 1;
	public const int Stand2 = 2;
	public const int Umauma = 3;
	public const int TouchBody1 = 10;
	public const int TouchHead1 = 11;
	public const int TouchHead2 = 12;
	public const int TouchHead3 = 13;
}
