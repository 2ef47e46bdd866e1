/*
 * Abstract base for one SQLite table wrapper, holding the database handle and table name given at
 * construction. Each query method builds an SQL string around the table name and a raw clause
 * fragment from the subclass, then runs it through ExecuteQuery for reads or ExecuteNonQuery for
 * writes. Subclasses pass WHERE, SET and VALUES text as written, quoting string literals
 * themselves with Escape. The transaction calls and the prepared-statement methods pass straight
 * through to the shared database object.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

// 基盤クラス
public abstract class BaseTable
{
	// Sqlite
	private SqliteDatabase db;
	// テーブル名
	private string tableName;
	
	// コンストラクタ
	public BaseTable(SqliteDatabase db, string tableName)
	{
		this.db = db;
		this.tableName = tableName;
	}

	/* ===================
	   Get / Set
	   =================== */
	public string TableName
	{
		get
		{
			return this.tableName;
		}
	}

	/* ===================
	   Common Methodss
	   =================== */
	public int Count(string whereString = null)
	{
		String sql;
		
		// A null argument counts every row; otherwise the text is placed after WHERE unchanged, so
		// it must be a complete SQL condition such as "status = 1".
		if (whereString == null)
		{
			sql = string.Format("SELECT COUNT(*) AS count FROM {0};", tableName);
		}
		else
		{
			sql = string.Format("SELECT COUNT(*) AS count FROM {0} where {1};", tableName, whereString);
		}

		DataTable table = db.ExecuteQuery(sql);

		// Only the first row is read, because COUNT(*) yields a single row; the final return 0
		// covers a result with no rows.
		foreach (DataRow row in table.Rows)
		{
			return int.Parse(row["count"].ToString());
		}

		return 0;
	}

	// MEMO: Beginではただトランザクションをスタートさせているのみ。
	// コミットはcommit、ロールバックはrollbackを呼ぶ
	public void Begin()
	{
		// These three statements act on the whole connection, not only this table, so a Begin from
		// any table object must be closed by a Commit or RollBack before another Begin.
		String sql = string.Format("BEGIN;");

		db.ExecuteNonQuery(sql);
	}

	public void Commit()
	{
		String sql = string.Format("COMMIT;");
		
		db.ExecuteNonQuery(sql);
	}

	public void RollBack()
	{
		String sql = string.Format("ROLLBACK;");

		db.ExecuteNonQuery(sql);
	}

	/* ===================
	   SQLite API
	   =================== */
	protected IntPtr Prepare(string query)
	{
		// A handle returned here is passed to the Bind, Step and Reset methods and should end with
		// Finalize.
		return db.Prepare(query);
	}
	
	protected virtual void Reset(IntPtr stmHandle)
	{
		db.Reset(stmHandle);
	}
	
	protected virtual void BindInt(IntPtr stmHandle, int index, int columnValue)
	{
		db.BindInt(stmHandle, index, columnValue);
	}
	
	protected virtual void BindFloat(IntPtr stmHandle, int index, float columnValue)
	{
		db.BindFloat(stmHandle, index, columnValue);
	}
	
	protected virtual void BindString(IntPtr stmHandle, int index, string columnValue)
	{
		db.BindString(stmHandle, index, columnValue);
	}
	
	protected virtual void Step(IntPtr stmHandle)
	{
		db.Step(stmHandle);
	}
	
	protected virtual void Finalize(IntPtr stmHandle)
	{
		db.Finalize(stmHandle);
	}

	// SQL文字列リテラル用のエスケープ
	protected static string Escape(string value)
	{
		// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
		// becomes O''Neil; null stays null.
		return value == null ? null : value.Replace("'", "''");
	}
	
	/* ===================
       Table SQL
	   =================== */

	// Selectのラッパー
	protected virtual List<DataRow> Select(string whereString = null)
	{
		String sql;

		if (whereString == null)
		{
			sql = string.Format("SELECT * FROM {0};", tableName);
		}
		else
		{
			sql = string.Format("SELECT * FROM {0} where {1};", tableName, whereString);
		}

		// The rows come back as the DataTable's own Rows list, with no copy made here.
		DataTable table = db.ExecuteQuery(sql);

		return table.Rows;
	}

	// Insertのラッパー
	protected virtual void Insert(string insertString)
	{
		// insertString carries both the column list and the VALUES clause, e.g. "(combine_id)
		// VALUES (3)".
		String sql = string.Format("INSERT INTO {0} {1};", tableName, insertString);

		db.ExecuteNonQuery(sql);
	}

	// Replaceのラッパー
	protected virtual void Replace(string insertString)
	{
		// With INSERT OR REPLACE, SQLite deletes any row that clashes on a unique or primary key
		// before inserting the new one.
		String sql = string.Format("INSERT OR REPLACE INTO {0} {1};", tableName, insertString);
		
		db.ExecuteNonQuery(sql);
	}

	// Deleteのラッパー
	protected virtual void Delete(string whereString = null)
	{
		String sql;
		
		// A null where clause deletes every row in the table.
		if (whereString == null)
		{
			sql = string.Format("DELETE FROM {0};", tableName);
		}
		else
		{
			sql = string.Format("DELETE FROM {0} where {1};", tableName, whereString);
		}
		
		db.ExecuteNonQuery(sql);
	}

	// Updateのラッパー
	protected virtual void Update(string updateString, string whereString = null)
	{
		String sql;

		// With no where clause the SET applies to every row.
		if (whereString == null)
		{
			sql = string.Format("UPDATE {0} SET {1};", tableName, updateString);
		}
		else
		{
			sql = string.Format("UPDATE {0} SET {1} where {2};", tableName, updateString, whereString);
		}

		db.ExecuteNonQuery(sql);
	}
	
	// Table作成
	protected virtual void CreateTable(string createTableString)
	{
		string primary = "id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL";
		string created = "created_at datetime";
		string updated = "updated_at datetime";

		// For table "t" and "name TEXT" this gives "CREATE TABLE t (id INTEGER PRIMARY KEY
		// AUTOINCREMENT NOT NULL, name TEXT, created_at datetime, updated_at datetime);".
		string sql = string.Format("CREATE TABLE {0} ({1}, {2}, {3}, {4});",
		                           tableName, primary, createTableString, created, updated);

		db.ExecuteNonQuery(sql);
	}

	// TableのDrop
	protected virtual void DropTable()
	{
		string sql = string.Format("DROP TABLE {0};", tableName);

		db.ExecuteNonQuery(sql);
	}
}
