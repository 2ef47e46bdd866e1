using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Cyberix;
using Cyberix.Libs;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

/// <summary>
/// The server stand-in on 127.0.0.1 (free port) over a temp folder of reply files, with what it prints captured.
/// </summary>
public sealed class TestServer : IDisposable
{
	/// <summary>
	/// A Guid in the folder name gives each server its own reply files, and Dispose removes the
	/// folder.
	/// </summary>
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "game-server-" + Guid.NewGuid().ToString("N"));
	public readonly string Url;
	/// <summary>
	/// Read during field initialization, before the constructor redirects the console, so this is
	/// the writer Dispose must put back.
	/// </summary>
	private readonly TextWriter stdout = Console.Out;
	private readonly StringWriter printed = new StringWriter();
	private readonly WebApplication app;

	/// <summary>Writes the replies (path, text pairs) and starts the server.</summary>
	public TestServer(params string[] replies)
	{
		Directory.CreateDirectory(Dir);
		// Arguments come in path, text pairs: ("api/v2/a.json", "{}") writes one file. An odd
		// count throws at replies[i + 1].
		for (int i = 0; i < replies.Length; i += 2) Write(replies[i], Encoding.UTF8.GetBytes(replies[i + 1]));
		// Redirected before the server starts, so every line printed in the process lands in
		// printed until Dispose, server request lines included.
		Console.SetOut(printed);
		app = StubServer.Start(Dir, 0);
		// Port 0 was passed, so the real address is read back from app.Urls; tests build their API
		// base from it.
		Url = app.Urls.First();
	}

	public void Write(string path, byte[] bytes)
	{
		string file = Path.Combine(Dir, path);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, bytes);
	}

	/// <summary>What was printed so far (the console's writer is synchronized on itself).</summary>
	public string Printed
	{
		// Server threads may be printing while a test reads, so the read takes the same lock as
		// the writes.
		get { lock (Console.Out) return printed.ToString(); }
	}

	/// <summary>How many requests the server printed for this method and path.</summary>
	public int Count(string methodAndPath)
	{
		// A line counts if it is the method and path alone or followed by a space. "GET /a" thus
		// counts "GET /a q=1" and "GET /a" but not "GET /ab". TrimEnd drops a trailing "\r".
		return Printed.Split('\n').Count(line => line.StartsWith(methodAndPath + " ") || line.TrimEnd() == methodAndPath);
	}

	public void Dispose()
	{
		// The server is stopped before the console is restored and the folder deleted, so no
		// request is printed to the wrong writer or served from a vanished file.
		app.StopAsync().Wait();
		app.DisposeAsync().AsTask().Wait();
		Console.SetOut(stdout);
		Directory.Delete(Dir, true);
	}
}

public class CyberixApiTests
{
	/// <summary>
	/// Static, set by OnError inside Request and read by a test right after Request returns, so
	/// each Request resets it.
	/// </summary>
	private static bool failed;

	/// <summary>Requests the condition made with Url.API set to api, as a program does, and waits for OnFinished or OnError.</summary>
	private static T Request<T>(string api, Func<AbstractCondition> make) where T : AbstractResult
	{
		// Runs on every Request, so the second request in one test also starts from a fresh
		// engine.
		TestEnv.Fresh();
		string saved = Cyberix.Utils.Url.API;
		Cyberix.Utils.Url.API = api;
		AbstractCondition condition = make();
		// The saved address is back before the request is sent, so the test relies on the
		// condition having taken Url.API when it was constructed.
		Cyberix.Utils.Url.API = saved;
		CyberixApi cyberix = new GameObject("CyberixApi").AddComponent<CyberixApi>();
		bool done = false;
		failed = false;
		cyberix.OnFinished += c => done = true;
		// Sets both flags, so the wait below ends on failure as well as on success.
		cyberix.OnError += c => done = failed = true;
		cyberix.Request(condition);
		// RunUntil returning false fails the test here instead of handing back an unfinished
		// result.
		Assert.True(Engine.RunUntil(() => done));
		// The result is read even after OnError; the error test depends on this to inspect Error
		// and ErrorMessage.
		return condition.GetResult<T>();
	}

	/// <summary>Serves one reply under api/v2 and requests the condition from it.</summary>
	private static T Reply<T>(string path, string json, Func<AbstractCondition> make) where T : AbstractResult
	{
		// "user/private_detail" becomes the file api/v2/user/private_detail.json, requested as
		// server.Url + "/api/v2". The server is disposed only after the reply has been read.
		using (var server = new TestServer("api/v2/" + path + ".json", json))
		{
			return Request<T>(server.Url + "/api/v2", make);
		}
	}

	[Fact]
	public void UserPrivateDetailIsParsed()
	{
		var r = Reply<UserPrivateDetailCondition.Result>("user/private_detail",
			"{\"user_uuid\":\"u1\",\"gem\":12,\"point\":340,\"name\":\"Aki\",\"inventory_max\":50,\"select_stage_key\":\"s2\"}",
			() => new UserPrivateDetailCondition("u1"));
		Assert.False(failed);
		Assert.Equal(new object[] { "u1", 12, 340, "Aki", 50, "s2" }, new object[] { r.user_uuid, r.gem, r.point, r.name, r.inventory_max, r.select_stage_key });
		// Neither story_level nor game_id is in the reply, so they show the defaults 1 and null.
		Assert.Equal(1, r.story_level);
		Assert.Null(r.game_id);
	}

	[Fact]
	public void InventoryItemsListDropsItemsWithoutInventoryId()
	{
		var r = Reply<InventoryItemsListCondition.Result>("inventory/items_list",
			"{\"list\":[{\"inventory_uuid\":\"i1\",\"product_id\":\"shirt_1\",\"item_type\":\"clothes\",\"use\":false},{\"inventory_uuid\":\"i2\",\"product_id\":\"hat_1\"},{\"product_id\":\"lost_1\"}]}",
			() => new InventoryItemsListCondition("u1"));
		Assert.Equal(new[] { "shirt_1", "hat_1" }, r.itemList.Select(i => i.product_id));
		Assert.Equal("clothes", r.itemList[0].item_type);
		Assert.False(r.itemList[0].use);
		// The second item has no use field, which reads as true. The third has no inventory_uuid
		// and is dropped.
		Assert.True(r.itemList[1].use);
	}

	[Fact]
	public void UserInteriorsReadExtraOffsetsAndAnimations()
	{
		var r = Reply<UserInteriorsCondition.Result>("user/interior",
			"{\"interiors\":[{\"inventory_uuid\":\"i1\",\"product_id\":\"lamp_1\",\"x\":3,\"w\":2,\"extra\":{\"ow\":0.5,\"uv_animes\":[{\"name\":\"glow\",\"frame\":4}]}},{\"product_id\":\"lost_1\"}]}",
			() => new UserInteriorsCondition("u1"));
		UserInteriorsCondition.InteriorInfo lamp = Assert.Single(r.mInteriorList);
		// l and h are missing and default to 1. Inside extra, oh and ol default to 0.
		Assert.Equal(new object[] { "lamp_1", 3, 2, 1, 1 }, new object[] { lamp.product_id, lamp.x, lamp.w, lamp.l, lamp.h });
		Assert.Equal(new[] { 0.5f, 0f, 0f }, new[] { lamp.ow, lamp.oh, lamp.ol });
		UserInteriorsCondition.UVAnimationInfo glow = Assert.Single(lamp.uv_animes);
		// The animation gives no rate, which defaults to 1.
		Assert.Equal(new object[] { "glow", 4, 1 }, new object[] { glow.name, glow.frame, glow.rate });
	}

	[Fact]
	public void FriendBookmarkListDropsEntriesWithoutBookmarkId()
	{
		var r = Reply<FriendBookmarkListCondition.Result>("friend/bookmark_list",
			"{\"list\":[{\"bookmark_uuid\":\"b1\",\"user_uuid\":\"u2\",\"name\":\"Ren\"},{\"user_uuid\":\"u3\",\"name\":\"no bookmark\"}]}",
			() => new FriendBookmarkListCondition("u1"));
		FriendBookmarkListCondition.BookmarkInfo ren = Assert.Single(r.bookmarkList);
		// The second entry lacks bookmark_uuid and is dropped; the missing introduction stays
		// null.
		Assert.Equal(new[] { "b1", "u2", "Ren", null }, new[] { ren.bookmark_uuid, ren.user_uuid, ren.name, ren.introduction });
	}

	[Fact]
	public void ReceivedMessagesKeepReadFlagAndDropEntriesWithoutId()
	{
		var r = Reply<MessageReceivedMessagesListCondition.Result>("message/received_messages_list",
			"{\"list\":[{\"message_uuid\":\"m1\",\"user_name\":\"Ren\",\"message\":\"hi\",\"mark_as_read\":true,\"created_at\":\"2014-05-01 10:00\"},{\"message_uuid\":\"m2\",\"message\":\"new\"},{\"message\":\"lost\"}]}",
			() => new MessageReceivedMessagesListCondition("u1"));
		Assert.Equal(new[] { "hi", "new" }, r.messageList.Select(m => m.message));
		// m2 has no mark_as_read and reads false. The third entry has no message_uuid and is
		// dropped.
		Assert.Equal(new[] { true, false }, r.messageList.Select(m => m.mark_as_read));
		Assert.Equal(new[] { "Ren", "2014-05-01 10:00" }, new[] { r.messageList[0].user_name, r.messageList[0].created_at });
	}

	[Fact]
	public void GiftsListDropsGiftIdZeroAndMissing()
	{
		var r = Reply<GiftGiftsListCondition.Result>("gift/gifts_list",
			"{\"list\":[{\"gift_id\":4,\"type\":\"gem\",\"title\":\"Gem\"},{\"gift_id\":0,\"title\":\"zero\"},{\"title\":\"none\"}]}",
			() => new GiftGiftsListCondition("u1"));
		GiftGiftsListCondition.GiftInfo gem = Assert.Single(r.giftList);
		// A gift_id of 0 is dropped just as a missing one is.
		Assert.Equal(new object[] { 4, "Gem", "gem" }, new object[] { gem.gift_id, gem.title, gem.type });
	}

	[Fact]
	public void LotReadsWonItemsAndRestCounts()
	{
		var r = Reply<LotLotCondition.Result>("lot/lot",
			"{\"items\":[{\"product_id\":\"a_1\",\"title\":\"A\"},{\"title\":\"blank\"}],\"rank\":2,\"rest_gem\":3,\"rest_point\":40}",
			() => new LotLotCondition(LotLotCondition.LotType.Free, "u1"));
		// The second item lacks product_id and is dropped. rank, rest_gem and rest_point are read
		// from the top level.
		Assert.Equal("A", Assert.Single(r.itemList).title);
		Assert.Equal(new[] { 2, 3, 40 }, new[] { r.rank, r.rest_gem, r.rest_point });
	}

	[Fact]
	public void ShopItemsDropItemsWithoutProductIdAndFillDefaults()
	{
		var r = Reply<ShopItemsCondition.Result>("shop/items",
			"{\"list\":[{\"product_id\":\"shirt_1\",\"title\":\"Shirt\",\"price\":120,\"w\":2,\"market_id\":\"gem_1\",\"extra\":{\"c\":7}},{\"title\":\"no id\"},{\"product_id\":\"hat_1\"}]}",
			() => new ShopItemsCondition("clothes"));
		Assert.Equal(new[] { "shirt_1", "hat_1" }, r.itemList.Select(i => i.product_id));
		ShopItemsCondition.ItemInfo shirt = r.itemList[0], hat = r.itemList[1];
		Assert.Equal(new object[] { "Shirt", 120, 2, 1, "gem_1", 7 }, new object[] { shirt.title, shirt.price, shirt.w, shirt.l, shirt.market_id, shirt.extra.GetInt("c") });
		// The hat gives only product_id: the title becomes "Title", price 0, w 1 and event_type
		// null. The shirt's missing l is also 1.
		Assert.Equal(new object[] { "Title", 0, 1, null }, new object[] { hat.title, hat.price, hat.w, hat.event_type });
	}

	[Fact]
	public void StoryStagesKeepClearFlagAndDropEntriesWithoutKey()
	{
		var r = Reply<StoryStoryStagesListCondition.Result>("story/story_stages_list",
			"{\"list\":[{\"stage_key\":\"s1\",\"clear\":true,\"title\":\"First\"},{\"stage_key\":\"s2\"},{\"title\":\"no key\"}]}",
			() => new StoryStoryStagesListCondition("u1", "st1"));
		Assert.Equal(new[] { "s1", "s2" }, r.stageList.Select(s => s.stage_key));
		// s2 has no clear field and reads false; the entry without stage_key is dropped.
		Assert.Equal(new[] { true, false }, r.stageList.Select(s => s.clear));
		Assert.Equal("First", r.stageList[0].title);
	}

	[Fact]
	public void AppSettingsAndItemDetailFallBackToTheirDefaults()
	{
		using (var server = new TestServer("api/v2/public/app_settings.json", "{\"sell_rate\":0.25,\"max_locker\":300}",
			"api/v2/item/detail.json", "{\"product_id\":\"sofa_1\",\"price\":500,\"w\":2,\"extra\":{\"color\":\"red\"}}"))
		{
			var settings = Request<PublicAppSettingsCondition.Result>(server.Url + "/api/v2", () => new PublicAppSettingsCondition());
			Assert.Equal(0.25f, settings.sell_rate);
			// Only sell_rate and max_locker are served; locker_cost 1, max_bookmark 100 and
			// story_increase_power_seconds 600 are the defaults.
			Assert.Equal(new[] { 300, 1, 100, 600 }, new[] { settings.max_locker, settings.locker_cost, settings.max_bookmark, settings.story_increase_power_seconds });
			var item = Request<ItemDetailCondition.Result>(server.Url + "/api/v2", () => new ItemDetailCondition("sofa_1"));
			// title and h are missing from the reply and fall back to "Title" and 1.
			Assert.Equal(new object[] { "sofa_1", "Title", 500, 2, 1, "red" }, new object[] { item.product_id, item.title, item.price, item.w, item.h, item.extra.GetString("color") });
		}
	}

	[Fact]
	public void GetSendsQueryWithTokenAndPostSendsFormOrMultipart()
	{
		using (var server = new TestServer("api/v2/user/detail.json", "{}", "api/v2/build/put_interior.json", "{}", "api/v2/user/upload_image.json", "{}"))
		{
			string api = server.Url + "/api/v2";
			Request<UserDetailCondition.Result>(api, () => new UserDetailCondition("u1"));
			Request<BuildPutInteriorCondition.Result>(api, () => new BuildPutInteriorCondition("u1", "sofa_1"));
			Request<UserUploadImageCondition.Result>(api, () => new UserUploadImageCondition("u1", new byte[] { 1, 2, 3, 4, 5 }));

			JsonElement setting = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "CyberixSetting.json"))).RootElement;
			string uuid = setting.GetProperty("appUuid").GetString();
			// The expected token is appUuid + "$" + the lowercase hex MD5 of appUuid followed by
			// appSecret, both read from the built Resources/CyberixSetting.json.
			string token = uuid + "$" + Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(uuid + setting.GetProperty("appSecret").GetString())));
			string common = " platform=LinuxPlayer lang=en v=(\\d+) token=" + Regex.Escape(token);
			Match get = Regex.Match(server.Printed, "GET /api/v2/user/detail user_uuid=u1" + common + "\n");
			Assert.True(get.Success, server.Printed);
			// v must be a Unix time in seconds from the last 30 seconds.
			Assert.InRange(long.Parse(get.Groups[1].Value), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 30, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
			Assert.Matches("POST /api/v2/build/put_interior user_uuid=u1 product_id=sofa_1" + common + "\n", server.Printed);
			// The uploaded bytes appear as file=u1 with their length, 5 here.
			Assert.Matches("POST /api/v2/user/upload_image user_uuid=u1" + common + " file=u1 \\(5 bytes\\)\n", server.Printed);
		}
	}

	[Fact]
	public void ServerErrorAndUnreachableServerReachOnErrorUnparsed()
	{
		// The body carries error 15000, so OnError fires. Error is 15000 and Success is true,
		// while user_uuid and name stay null because the body is not parsed.
		var refused = Reply<UserDetailCondition.Result>("user/detail", "{\"error\":15000,\"user_uuid\":\"u1\",\"name\":\"Aki\"}", () => new UserDetailCondition("u1"));
		Assert.True(failed);
		Assert.Equal(new object[] { 15000, true, null, null }, new object[] { refused.Error, refused.Success, refused.user_uuid, refused.name });

		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		// The listener takes a free port and is closed at once, so the request goes to a port with
		// nothing listening and the connection fails.
		listener.Stop();
		var lost = Request<UserDetailCondition.Result>("http://127.0.0.1:" + port + "/api/v2", () => new UserDetailCondition("u1"));
		Assert.True(failed);
		// A failed connection gives Error 10, Success false and a message.
		Assert.Equal(new object[] { 10, false, null }, new object[] { lost.Error, lost.Success, lost.user_uuid });
		Assert.NotNull(lost.ErrorMessage);
	}

	[Fact]
	public void JsonReaderGivesDefaultsForMissingAndNullFields()
	{
		var o = new JsonReader("{\"n\":5,\"z\":null,\"s\":\"x\",\"o\":{\"b\":true},\"l\":[1,2]}");
		Assert.Null(o.GetString("missing"));
		Assert.Equal("d", o.GetString("z", "d"));
		// A number read as a string comes back as its text, "5".
		Assert.Equal("5", o.GetString("n"));
		Assert.Equal(7, o.GetInt("z", 7));
		// A field whose value is null counts as absent.
		Assert.False(o.HasField("z"));
		Assert.True(o.GetField("o").GetBool("b"));
		// GetField on a missing key returns a reader that gives defaults at any depth, so 3 comes
		// back.
		Assert.Equal(3, o.GetField("missing").GetField("deeper").GetInt("i", 3));
		Assert.Equal(2, o.GetList("l").Count);
		Assert.Null(o.GetList("s"));
		// GetList gives null for a non-array value but throws for a missing key.
		Assert.Throws<KeyNotFoundException>(() => o.GetList("missing"));
		// GetField on a string value gives null, so calling a method on it throws.
		Assert.Throws<NullReferenceException>(() => o.GetField("s").GetString("x"));
	}
}
