/*
 * Item category keys: clothing slots and accessories share the clothes_ prefix, interior pieces
 * interior_, and the rest item_, gem_ or real_. None is null rather than an empty string, unlike
 * ItemEventType.Empty.
 */
using UnityEngine;

public class ItemType {
	
	public const string None = null;
	
	/// <summary>
	/// UnitItem.ChangeFace only acts on items whose type equals Face.
	/// </summary>
	public const string Hair = "clothes_hair"; // 髪
	public const string Face = "clothes_face"; // 顔
	public const string Top = "clothes_top"; // 上着
	public const string Bottom = "clothes_bottom"; // ズボン
	public const string AccHead = "clothes_acc_head"; // 付属品・頭
	public const string AccFace = "clothes_acc_face"; // 付属品・顔
	public const string AccTop = "clothes_acc_top"; // 付属品・上半身
	public const string AccArm = "clothes_acc_arm"; // 付属品・腕
	public const string AccHip = "clothes_acc_hip"; // 付属品・腰
	public const string AccFoot = "clothes_acc_foot"; // 付属品・足
	public const string BG = "interior_bg"; // インテリア・背景
	public const string Wall = "interior_wall"; // インテリア・壁
	public const string Floor = "interior_floor"; // インテリア・床
	public const string Furniture = "interior_furniture"; // インテリア・家具
	public const string Spray = "item_spray"; // スプレー
	public const string Eyes = "item_eyes"; // イベント用の目
	public const string Point = "gem_point";
	public const string Gem = "real_gem";
	
	
}
