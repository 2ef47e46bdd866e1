// Stand-in for the engine SQLite plug-in (SqliteDatabase, DataTable, DataRow), over Microsoft.Data.Sqlite:
// one open connection per database file, so BEGIN / COMMIT / ROLLBACK hold across calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// A database file, opened (or created) once and kept open.
/// </summary>
public class SqliteDatabase
{
	private SqliteConnection connection;
	private Dictionary<IntPtr, SqliteCommand> statements = new Dictionary<IntPtr, SqliteCommand>();
	private long lastHandle;

	public SqliteDatabase(string path)
	{
		connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
		connection.Open();
	}

	/// <summary>
	/// Runs a query and returns its rows.
	/// </summary>
	public DataTable ExecuteQuery(string sql)
	{
		DataTable table = new DataTable();
		using (SqliteCommand command = new SqliteCommand(sql, connection))
		using (SqliteDataReader reader = command.ExecuteReader())
		{
			while (reader.Read())
			{
				DataRow row = new DataRow();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					row.values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
				}
				table.Rows.Add(row);
			}
		}
		return table;
	}

	/// <summary>
	/// Runs one or more statements that return no rows.
	/// </summary>
	public void ExecuteNonQuery(string sql)
	{
		using (SqliteCommand command = new SqliteCommand(sql, connection))
		{
			command.ExecuteNonQuery();
		}
	}

	/// <summary>
	/// Prepares a statement with `?` placeholders and returns its handle.
	/// Microsoft.Data.Sqlite binds by name only, so each bare `?` becomes `?N` (N counted from 1, as SQLite numbers them).
	/// </summary>
	public IntPtr Prepare(string query)
	{
		IntPtr handle = new IntPtr(++lastHandle);
		statements[handle] = new SqliteCommand(NumberPlaceholders(query), connection);
		return handle;
	}

	/// <summary>
	/// Each Step runs the command afresh, so there is nothing to rewind; bound values stay, as after sqlite3_reset.
	/// </summary>
	public void Reset(IntPtr stmHandle)
	{
	}

	public void BindInt(IntPtr stmHandle, int index, int value)
	{
		Bind(stmHandle, index, value);
	}

	public void BindFloat(IntPtr stmHandle, int index, float value)
	{
		Bind(stmHandle, index, (double)value);
	}

	public void BindString(IntPtr stmHandle, int index, string value)
	{
		Bind(stmHandle, index, (object)value ?? DBNull.Value);
	}

	/// <summary>
	/// Executes the statement with its bound values.
	/// </summary>
	public void Step(IntPtr stmHandle)
	{
		statements[stmHandle].ExecuteNonQuery();
	}

	/// <summary>
	/// Releases the statement; its handle is no longer valid.
	/// </summary>
	public void Finalize(IntPtr stmHandle)
	{
		statements[stmHandle].Dispose();
		statements.Remove(stmHandle);
	}

	private void Bind(IntPtr stmHandle, int index, object value)
	{
		SqliteCommand command = statements[stmHandle];
		string name = "?" + index;
		if (command.Parameters.Contains(name))
		{
			command.Parameters[name].Value = value;
		}
		else
		{
			command.Parameters.AddWithValue(name, value);
		}
	}

	/// <summary>
	/// Numbers the bare `?` placeholders outside quoted text.
	/// </summary>
	private static string NumberPlaceholders(string query)
	{
		StringBuilder sb = new StringBuilder();
		int count = 0;
		char quote = '\0';
		for (int i = 0; i < query.Length; i++)
		{
			char c = query[i];
			sb.Append(c);
			if (quote != '\0')
			{
				if (c == quote) quote = '\0';
			}
			else if (c == '\'' || c == '"')
			{
				quote = c;
			}
			else if (c == '?')
			{
				if (i + 1 < query.Length && char.IsDigit(query[i + 1]))
				{
					continue;
				}
				sb.Append(++count);
			}
		}
		return sb.ToString();
	}
}

/// <summary>
/// The rows of a query.
/// </summary>
public class DataTable
{
	public List<DataRow> Rows { get; private set; }

	public DataTable()
	{
		Rows = new List<DataRow>();
	}
}

/// <summary>
/// One row: column name to value (Int64, double, string, byte[], or null for NULL).
/// </summary>
public class DataRow
{
	internal Dictionary<string, object> values = new Dictionary<string, object>();

	/// <summary>
	/// The column's value; null when it is NULL or missing.
	/// </summary>
	public object this[string column]
	{
		get
		{
			object value;
			return values.TryGetValue(column, out value) ? value : null;
		}
	}

	public int GetInt(string column, int defaultValue)
	{
		object value = this[column];
		return value == null ? defaultValue : Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}

	public long GetLong(string column, long defaultValue)
	{
		object value = this[column];
		return value == null ? defaultValue : Convert.ToInt64(value, CultureInfo.InvariantCulture);
	}

	public string GetString(string column, string defaultValue)
	{
		object value = this[column];
		return value == null ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The `column_jp` value when the system language is Japanese and it is not empty, else the column's value.
	/// </summary>
	public string GetLocalizedString(string column)
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			string jp = GetString(column + "_jp", null);
			if (!string.IsNullOrEmpty(jp))
			{
				return jp;
			}
		}
		return GetString(column, null);
	}
}
