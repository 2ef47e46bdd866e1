/// <summary>
/// リソースロードパス
/// </summary>
public class ResPath 
{
	// Prefab Path
	public const string Game = "Prefabs/Game";
	/// <summary>
	/// Each path is relative to a Resources folder and must match the asset location exactly, since
	/// Resources loading is by path string.
	/// </summary>
	public const string BG = "Prefabs/BG";

	public const string Cell = "Prefabs/Cell";

	// Dialog Prefab Path
	public const string Dialog = "Prefabs/Dialog";
	public const string CombineCompleteDialog = "Prefabs/CombineCompleteDialog";
	public const string DispatchCompleteDialog = "Prefabs/DispatchCompleteDialog";
	public const string LibraryItem = "Prefabs/LibraryItem";
	public const string CombineDialog = "Prefabs/CombineDialog";
	public const string LibraryDialog = "Prefabs/LibraryDialog";

	public const string CategoryBtn = "Prefabs/CategoryBtn";
	public const string ItemBtn = "Prefabs/ItemBtn";
	public const string ResearchBtn = "Prefabs/ResearchBtn";
	public const string CombineBtn = "Prefabs/CombineBtn";
	public const string DispatchBtn = "Prefabs/DispatchBtn";
	public const string ShopBtn = "Prefabs/ShopBtn";
	public const string HelpBtn = "Prefabs/HelpBtn";

	public const string Badge = "Prefabs/Badge";

	// Sound Path
	public const string SE_DECIDE = "Sounds/se-decide";
	public const string SE_CANCEL = "Sounds/se-cancel";
	public const string SE_BTN = "Sounds/se-btn";
	public const string SE_CAT = "Sounds/se-cat";
	/// <summary>
	/// The asset name ends in "ef2", not the constant's name, so renaming the asset means updating
	/// this string only.
	/// </summary>
	public const string SE_COMBINED_EF = "Sounds/se-combined-ef2";
	public const string BGM = "Sounds/bgm";

}
