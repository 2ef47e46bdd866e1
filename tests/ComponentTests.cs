using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	/// <summary>What the action prints.</summary>
	static string Out(Action a)
	{
		TextWriter old = Console.Out;
		var sw = new StringWriter();
		Console.SetOut(sw);
		// The finally restores the previous writer even when the action throws, so later output is
		// not lost into the discarded StringWriter.
		try { a(); } finally { Console.SetOut(old); }
		return sw.ToString();
	}

	/// <summary>An item whose renderer is on a child, as on a character model.</summary>
	static UnitItem Item(string type, Dictionary<string, Texture2D> faces, out Material material)
	{
		var go = new GameObject();
		var child = new GameObject();
		child.transform.parent = go.transform;
		// The renderer sits on the child, so the test keeps this material to see what ChangeFace
		// on the parent's UnitItem sets.
		material = child.AddComponent<SkinnedMeshRenderer>().material;
		UnitItem item = go.AddComponent<UnitItem>();
		item.Set(type, faces, null);
		return item;
	}

	[Fact]
	public void OnlyFaceItemsChangeTextureByFace()
	{
		TestEnv.Fresh();
		Texture2D normal = new Texture2D(1, 1), smile = new Texture2D(1, 1);
		var faces = new Dictionary<string, Texture2D> { { FaceType.Normal, normal }, { FaceType.Smile, smile } };
		UnitItem face = Item(ItemType.Face, faces, out Material faceMat), top = Item(ItemType.Top, faces, out Material topMat);
		face.ChangeFace(FaceType.Smile);
		Assert.Same(smile, faceMat.mainTexture);
		// Anger has no entry in faces, so the smile texture set just before must stay.
		face.ChangeFace(FaceType.Anger);
		Assert.Same(smile, faceMat.mainTexture);
		// A null face must print a warning and fall back to the Normal texture, as the next assert
		// checks.
		Assert.Contains("Warning", Out(() => face.ChangeFace(null)));
		Assert.Same(normal, faceMat.mainTexture);
		// A Top item ignores face changes, so its material keeps no texture.
		top.ChangeFace(FaceType.Smile);
		Assert.Null(topMat.mainTexture);
	}

	[Fact]
	public void UnitItemRaycastsAgainstItsSphere()
	{
		TestEnv.Fresh();
		var go = new GameObject();
		go.transform.position = new Vector3(0, 0, 5);
		var sc = go.AddComponent<SphereCollider>();
		sc.radius = 1;
		UnitItem item = go.AddComponent<UnitItem>();
		var ray = new Ray(Vector3.zero, new Vector3(0, 0, 1));
		item.Set(ItemType.Top, null, sc);
		item.Raycast(ray, out RaycastHit hit, 100);
		Assert.Same(sc, hit.collider);
		// The sphere's centre is at z=5 with radius 1, and the ray starts at the origin along +z,
		// so it meets the near surface at z=4 and the distance is 4 (to 3 decimals).
		Assert.Equal(4, hit.distance, 3);
		// With no collider set, Raycast must leave hit at its default: a null collider and
		// distance 0.
		item.Set(ItemType.Top, null, null);
		item.Raycast(ray, out hit, 100);
		Assert.Null(hit.collider);
		Assert.Equal(0, hit.distance);
	}

	[Fact]
	public void CharaColliderFollowsBoundsAndUndoesParentYawEachFrame()
	{
		TestEnv.Fresh();
		var parent = new GameObject();
		parent.transform.position = new Vector3(10, 0, 0);
		parent.transform.localRotation = Quaternion.AngleAxis(90, Vector3.up);
		var chara = new GameObject();
		chara.transform.parent = parent.transform;
		var r = chara.AddComponent<Renderer>();
		r.bounds = new Bounds(new Vector3(11, 1, 0), new Vector3(2, 3, 4));
		var boxGo = new GameObject();
		boxGo.transform.parent = chara.transform;
		var box = boxGo.AddComponent<BoxCollider>();
		chara.AddComponent<CharaAdjustCollider>();
		Engine.Frame();
		// The centre is the bounds centre less the character's world position: (11,1,0) − (10,0,0)
		// = (1,1,0). It is not rotated by the parent's 90° yaw. The box takes the bounds size
		// unchanged.
		Assert.Equal((new Vector3(1, 1, 0), new Vector3(2, 3, 4)), (box.center, box.size));
		// 270° is −90°, which cancels the parent's 90° yaw. After the next frame, 330° cancels 30°
		// in the same way.
		Assert.Equal(270, boxGo.transform.localRotation.eulerAngles.y, 2);
		parent.transform.localRotation = Quaternion.AngleAxis(30, Vector3.up);
		r.bounds = new Bounds(new Vector3(10, 2, 0), Vector3.one);
		Engine.Frame();
		// (10,2,0) − (10,0,0) gives (0,2,0); the new bounds are read again on this frame.
		Assert.Equal((new Vector3(0, 2, 0), Vector3.one), (box.center, box.size));
		Assert.Equal(330, boxGo.transform.localRotation.eulerAngles.y, 2);
	}

	[Fact]
	public void BadgeHidesAtZeroAndNamesCounts()
	{
		TestEnv.Fresh();
		var go = new GameObject();
		var s = go.AddComponent<UISprite>();
		var badge = go.AddComponent<UIBadge>();
		badge.Set(0);
		Assert.False(s.enabled);
		badge.Set(9);
		Assert.True(s.enabled);
		Assert.Equal("badge-9", s.spriteName);
		badge.Set(10);
		// Ten is already shown with the shared badge-n sprite, while nine still has its own.
		Assert.Equal("badge-n", s.spriteName);
	}

	[Fact]
	public void CategoryTapCallsBackWithItemTypeAndPlaysSound()
	{
		TestEnv.Fresh();
		new GameObject("Sound").AddComponent<Sound>();
		var go = new GameObject();
		var s = go.AddComponent<UISprite>();
		var btn = go.AddComponent<CategoryBtn>();
		string got = null;
		btn.Set("cat-top", ItemType.Top, t => got = t);
		Assert.Equal("cat-top", s.spriteName);
		// "Sound: " is what the stub's AudioSource.PlayClipAtPoint prints, so this checks that the
		// tap played se-btn.
		Assert.Contains("Sound: se-btn", Out(() => TestEnv.Tap(go)));
		Assert.Equal(ItemType.Top, got);
		// Without a callback the sound still plays.
		btn.Set("cat-top", ItemType.Top, null);
		Assert.Contains("Sound: se-btn", Out(() => TestEnv.Tap(go)));
	}
}
