/*
 * Enums for scenes, modes, combine materials, and combine and dispatch states; only SceneType and
 * ModeType set explicit numbers, the others count from zero.
 */
using UnityEngine;

public enum SceneType {
	Title = 0,
	Home = 1,
	Tutorial = 2,
}

public enum ModeType {
	Home = 0,
	Research = 1,
	Combine = 2,
	Dispatch = 3,
	Menu = 4,
	Gem = 5,
	Shop = 6,
	Library = 7,
	Info = 8,
	Help = 9,
	ChangeClothes = 10,
	Photo = 11,
	CombineResult = 12,
	None = 13,
}

public enum CombineMaterialType {
	Fruit,
	Cloth,
	Water,
}

public enum CombineType {
	Wait,
	Process,
	Finish
}
public enum DispatchType {
	Empty,
	Wait,
	Search,
	Finish
}
