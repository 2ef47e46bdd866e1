/*
 * Opens the game's SQLite databases under persistentDataPath through one shared DB object and
 * caches one connection per file path. The indexer rebuilds the master database from its
 * StreamingAssets SQL script whenever the stored version is older or the file is missing. It
 * builds the user database from its script only when that file is missing, and otherwise opens the
 * existing file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// DB管理
/// </summary>
public class DB
{
	/// <summary>
	/// 作成済みマスタDBのバージョン (PlayerPrefs)
	/// </summary>
	private const string PP_DB_MASTER_VERSION = "PP_DB_MASTER_VERSION";

	private static DB instance;

	/// <summary>
	/// 開いたDB; persistentDataPathが変わると作り直す
	/// </summary>
	private Dictionary<string, SqliteDatabase> map = new Dictionary<string, SqliteDatabase>();
	private string dataPath;

	public static DB Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DB();
			}

			return instance;
		}
	}

	/// <summary>
	/// persistentDataPath内のDBファイル
	/// </summary>
	public SqliteDatabase this[string name]
	{
		get
		{
			// When persistentDataPath changes, the cache is replaced, so later lookups open their
			// files in the new directory.
			if (dataPath != Application.persistentDataPath)
			{
				dataPath = Application.persistentDataPath;
				map = new Dictionary<string, SqliteDatabase>();
			}

			string path = Path.Combine(dataPath, name);
			SqliteDatabase db;
			if (map.TryGetValue(path, out db))
			{
				return db;
			}

			if (name == C.DB_MASTER)
			{
				// マスタはバージョンが古ければ作り直す
				if (PlayerPrefs.GetInt(PP_DB_MASTER_VERSION, 0) < C.DB_MASTER_VERSION || !File.Exists(path))
				{
					File.Delete(path);
					db = Create(path, "db-m.sql");
					// The version is recorded only after Create returns, so a failed build leaves
					// the old number and the next lookup rebuilds the file.
					PlayerPrefs.SetInt(PP_DB_MASTER_VERSION, C.DB_MASTER_VERSION);
				}
			}
			else if (name == C.DB_USER && !File.Exists(path))
			{
				db = Create(path, "db-u.sql");
			}

			if (db == null)
			{
				db = new SqliteDatabase(path);
			}

			map.Add(path, db);
			return db;
		}
	}

	/// <summary>
	/// StreamingAssetsのSQLでDBを作成
	/// </summary>
	private SqliteDatabase Create(string path, string sqlName)
	{
		SqliteDatabase db = new SqliteDatabase(path);
		db.ExecuteNonQuery(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, sqlName)));
		return db;
	}
}
