// The host's part of the engine for the game: the three scenes and the prefabs, each built as a scene
// file would be (object inactive, components added, fields wired, then activated).
using UnityEngine;

/// <summary>
/// A menu button: a tap changes the Home mode.
/// </summary>
public class ModeButton : MonoBehaviour
{
	/// <summary>
	/// Set by BuildHome: the mode manager of the Home scene and the mode this button selects.
	/// </summary>
	public MngOrg org;
	public ModeType mode;

	/// <summary>
	/// Reached through SendMessage, for example from the host's tap command.
	/// </summary>
	void OnClick()
	{
		org.ChangeModeType(mode);
	}
}

/// <summary>
/// Builds every prefab and scene in code and registers each under its path or scene number with
/// Engine.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registers the prefabs and the scenes Title (0), Home (1) and Tutorial (2).
	/// </summary>
	public static void Register()
	{
		RegisterPrefabs();
		// TitleCtrl is added while the root is inactive and only then activated, so it wakes on a
		// finished object; the Tutorial scene below builds nothing.
		Engine.RegisterScene((int)SceneType.Title, () => Root("Title").AddComponent<TitleCtrl>().gameObject.SetActive(true));
		Engine.RegisterScene((int)SceneType.Home, BuildHome);
		Engine.RegisterScene((int)SceneType.Tutorial, () => { });
	}

	/// <summary>
	/// The root starts inactive so that components added next do not wake before their fields are
	/// wired; whoever builds it must activate it later.
	/// </summary>
	static GameObject Root(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The child stays active itself and becomes live only when its inactive root is activated.
	/// </summary>
	static GameObject Child(Transform parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// The text defaults to null, which leaves the label empty until code sets it.
	/// </summary>
	static UILabel Label(Transform parent, string name, string text = null)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(Transform parent, string name)
	{
		return Child(parent, name).AddComponent<UISprite>();
	}

	/// <summary>
	/// A click on this object sends functionName to target through UIButtonMessage.
	/// </summary>
	static GameObject Button(Transform parent, string name, GameObject target, string functionName)
	{
		GameObject go = Child(parent, name);
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return go;
	}

	/// <summary>
	/// Both buttons target the dialog's own root, so the click messages reach the OnNegativeClick
	/// and OnPositiveClick handlers of Dialog; each label is a child of its button, so hiding a
	/// button also hides its label.
	/// </summary>
	static T Dialog<T>(string name) where T : Dialog, new()
	{
		GameObject root = Root(name);
		T dialog = root.AddComponent<T>();
		dialog.messageLabel = Label(root.transform, "Message");
		dialog.negativeButton = Button(root.transform, "NegativeButton", root, "OnNegativeClick");
		dialog.negativeLabel = Label(dialog.negativeButton.transform, "Label");
		dialog.positiveButton = Button(root.transform, "PositiveButton", root, "OnPositiveClick");
		dialog.positiveLabel = Label(dialog.positiveButton.transform, "Label");
		return dialog;
	}

	static void RegisterPrefabs()
	{
		// Game and the managers share one prefab, so each manager's Instance is set once that
		// prefab is instantiated.
		GameObject game = Root("Game");
		game.AddComponent<Game>();
		game.AddComponent<Sound>();
		game.AddComponent<SocialMng>();
		game.AddComponent<UnibillMng>();
		game.AddComponent<FBMng>();
		Engine.RegisterPrefab(ResPath.Game, game);

		// The plain dialog has only the parts that Dialog<T> wires.
		Engine.RegisterPrefab(ResPath.Dialog, Dialog<Dialog>("Dialog").gameObject);

		LibraryDialog libraryDialog = Dialog<LibraryDialog>("LibraryDialog");
		libraryDialog.sprite = Sprite(libraryDialog.transform, "Sprite");
		libraryDialog.titleLabel = Label(libraryDialog.transform, "Title");
		libraryDialog.descLabel = Label(libraryDialog.transform, "Desc");
		Engine.RegisterPrefab(ResPath.LibraryDialog, libraryDialog.gameObject);

		LibraryItem libraryItem = Root("LibraryItem").AddComponent<LibraryItem>();
		libraryItem.sprite = Sprite(libraryItem.transform, "Sprite");
		libraryItem.label = Label(libraryItem.transform, "Label");
		Engine.RegisterPrefab(ResPath.LibraryItem, libraryItem.gameObject);

		ResearchBtn researchBtn = Root("ResearchBtn").AddComponent<ResearchBtn>();
		researchBtn.title = Label(researchBtn.transform, "Title");
		researchBtn.description = Label(researchBtn.transform, "Description");
		Engine.RegisterPrefab(ResPath.ResearchBtn, researchBtn.gameObject);

		ShopBtn shopBtn = Root("ShopBtn").AddComponent<ShopBtn>();
		shopBtn.itemSprite = Sprite(shopBtn.transform, "Item");
		shopBtn.titleLabel = Label(shopBtn.transform, "Title");
		shopBtn.priceLabel = Label(shopBtn.transform, "Price");
		shopBtn.descLabel = Label(shopBtn.transform, "Desc");
		Engine.RegisterPrefab(ResPath.ShopBtn, shopBtn.gameObject);

		GameObject lvupEffect = Root("LvUpEffect");
		lvupEffect.AddComponent<UILabel>().text = "LEVEL UP!";
		// This literal path must match the Resources.Load in BuildHome, which loads the effect for
		// the research manager.
		Engine.RegisterPrefab("Prefabs/LvUpEffect", lvupEffect);
	}

	static void BuildHome()
	{
		GameObject root = Root("UI Root");
		Transform ui = root.transform;
		// The UI component sits on the root so that UI.Instance.Create places dialogs and items
		// under this scene's root.
		root.AddComponent<UI>();

		BGMng bg = Child(ui, "BG").AddComponent<BGMng>();
		bg.oven = Sprite(bg.transform, "Oven");
		bg.stick = Sprite(bg.transform, "Stick");
		bg.flame = Sprite(bg.transform, "Flame");
		bg.dispatcher = Sprite(bg.transform, "Dispatcher");

		GameObject mngs = Child(ui, "Managers");
		// All six managers share one object, so the Prev and Next buttons that target it reach
		// whichever manager defines those methods.
		MngOrg org = mngs.AddComponent<MngOrg>();
		InfoMng info = mngs.AddComponent<InfoMng>();
		LibraryMng library = mngs.AddComponent<LibraryMng>();
		MenuMng menu = mngs.AddComponent<MenuMng>();
		ResearchMng research = mngs.AddComponent<ResearchMng>();
		ShopMng shop = mngs.AddComponent<ShopMng>();

		Transform menuBar = Child(ui, "MenuBar").transform;
		// Six mode buttons are built, each named after its mode, e.g. "ResearchButton", with the
		// mode name as its label.
		foreach (ModeType mode in new[] { ModeType.Research, ModeType.Library, ModeType.Shop, ModeType.Gem, ModeType.Info, ModeType.Menu })
		{
			ModeButton button = Child(menuBar, mode + "Button").AddComponent<ModeButton>();
			button.org = org;
			button.mode = mode;
			button.gameObject.AddComponent<UILabel>().text = mode.ToString();
		}

		info.rootGO = Child(ui, "Info");
		info.dateLabel = Label(info.rootGO.transform, "Date");
		info.totalSellLabel = Label(info.rootGO.transform, "TotalSell");
		info.dictLabel = Label(info.rootGO.transform, "Dictionary");
		info.socialLabel = Label(info.rootGO.transform, "Social");

		library.grid = Child(ui, "LibraryGrid").AddComponent<UIGrid>();
		library.pageCtrlButtons = Child(ui, "PageCtrl");
		Button(library.pageCtrlButtons.transform, "Prev", mngs, "Prev").AddComponent<UILabel>().text = "Prev";
		Button(library.pageCtrlButtons.transform, "Next", mngs, "Next").AddComponent<UILabel>().text = "Next";

		menu.grid = Child(ui, "MenuGrid").AddComponent<UIGrid>();
		// SocialMng.Instance must already be set when Home is built, meaning the Game prefab was
		// instantiated earlier; otherwise this line throws a NullReferenceException.
		GameObject social = SocialMng.Instance.gameObject;
		Button(menu.grid.transform, "Achievements", social, "ShowAchievementsUI").AddComponent<UILabel>().text = "Achievements";
		Button(menu.grid.transform, "Leaderboard", social, "ShowLeaderboardUI").AddComponent<UILabel>().text = "Leaderboard";

		research.grid = Child(ui, "ResearchGrid").AddComponent<UIGrid>();
		// This load only succeeds because RegisterPrefabs ran first and registered the effect
		// under this path.
		research.lvupEffectPrefab = Resources.Load("Prefabs/LvUpEffect");

		shop.shop = Child(ui, "Shop");
		shop.gemScrollView = Child(shop.shop.transform, "GemScrollView").AddComponent<UIScrollView>();
		// The gem and shop grids are stored in no field; they can be reached only as children of
		// their scroll views.
		Child(shop.gemScrollView.transform, "GemGrid").AddComponent<UIGrid>();
		shop.shopScrollView = Child(shop.shop.transform, "ShopScrollView").AddComponent<UIScrollView>();
		Child(shop.shopScrollView.transform, "ShopGrid").AddComponent<UIGrid>();

		Child(ui, "Test").AddComponent<TestCtrl>();

		// Activation comes last, so every manager wakes with all of its fields already wired.
		root.SetActive(true);
	}
}
