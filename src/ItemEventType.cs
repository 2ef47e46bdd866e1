/*
 * Event item kinds as strings; Empty is the empty string, not null.
 */
using UnityEngine;

public class ItemEventType {
	public const string Empty = "";
	public const string Bed = "bed";
	public const string Chair = "chair";
	public const string Cushion = "cushion";
}
