/*
 * Looks up one research record by type and level. The type is escaped before it goes into a quoted
 * literal.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 開発マスタテーブル
/// </summary>
public class MResearchTable : BaseTable
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MResearchTable(SqliteDatabase db)
		: base(db, "m_researches")
	{
	}
	
	public MResearchTable.Value GetItem(string research_type, int level)
	{
		// Returns the first match, or null when this type has no row at this level.
		List<DataRow> l = Select(string.Format("research_type = '{0}' and level = {1}", Escape(research_type), level));
		
		foreach (DataRow row in l)
		{
			return new MResearchTable.Value(row);
		}
		
		return null;
	}
	
	/// <summary>
	/// レコードの値
	/// </summary>
	public class Value
	{
		public Value(DataRow msg)
		{
			research_type = msg.GetString("research_type", null);
			level = msg.GetInt("level", 0);
			point = msg.GetInt("point", 0);
		}
		
		/// <summary>
		/// Unlike the other master Value classes, these properties have public setters, so callers
		/// can change a returned record.
		/// </summary>
		public string research_type { get; set; }
		public int level { get; set; }
		public int point { get; set; }
		
		public override string ToString()
		{
			return string.Format("[Value: research_type={0}, level={1}, point={2}]", research_type, level, point);
		}
	}
}
