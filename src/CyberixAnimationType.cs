/*
 * Animation names kept as string constants, grouped by state: standing, plain sitting, sitting on
 * a chair or cushion, sleeping, eating, walking, game and giving water. Each value is the
 * lower-case, underscore-joined form of its constant's name, including the digit suffixes of the
 * numbered act and touch variants.
 */
using UnityEngine;

public class CyberixAnimationType
{
	public const string StandLoop = "stand_loop";
	public const string StandToSit = "stand_to_sit";
	
	public const string StandAct1 = "stand_act_1"; //　あくび
	public const string StandAct2 = "stand_act_2"; // 伸び
	
	public const string StandTouchBody1 = "stand_touch_body_1"; //　タッチ
	public const string StandTouchHead1 = "stand_touch_head_1"; //　頭なでなで
	public const string StandTouchHead2 = "stand_touch_head_2"; //　喜び
	public const string StandTouchHead3 = "stand_touch_head_3"; //　にっこり
	
	/// <summary>
	/// Umauma has neither the stand_ nor the sit_ prefix, and shares its name with
	/// ActionType.Umauma.
	/// </summary>
	public const string Umauma = "umauma"; //　友達にタッチ
	
	public const string SitLoop = "sit_loop";
	public const string SitTouch = "sit_touch"; //　椅子なでなで
	public const string SitToStand = "sit_to_stand";
	
	/// <summary>
	/// Chair and cushion sitting each pair a loop with a touch, like the plain sit and sleep
	/// groups.
	/// </summary>
	public const string SitChairLoop = "sit_chair_loop";
	public const string SitChairTouch = "sit_chair_touch"; //椅子タッチ
	public const string SitCusionLoop = "sit_cusion_loop"; //クッションループ
	public const string SitCusionTouch = "sit_cusion_touch"; //クッションタッチ
	
	public const string SleepLoop = "sleep_loop";
	public const string SleepTouch = "sleep_touch"; //　ベッドなめなめ
	
	public const string EatLoop = "eat_loop"; //　食べるアニメーション
	
	
	public const string WalkLoop = "walk_loop";
	public const string GameJanken = "game_janken";
	public const string GamePon = "game_pon";
	public const string GameLose = "game_lose";
	public const string GameWin = "game_win";
	
	public const string GiveWaterStand = "give_water_stand";
	public const string GiveWater = "give_water"; //お水あげるアニメ
}
