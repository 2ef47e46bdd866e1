/*
 * Nine anchor points; the first three name no horizontal side.
 */
using UnityEngine;

public enum UIAnchorType
{
	Top,
	Center,
	Bottom,
	TopLeft,
	TopRight,
	CenterLeft,
	CenterRight,
	BottomLeft,
	BottomRight
}
