// Stands in for the SQLite wrapper the save database uses (namespace CAGE4137: SQLiteDB and
// SQLiteQuery); hands on to Microsoft.Data.Sqlite. The key call (Key) is accepted and ignored:
// the plain SQLite build has no encryption, so the database file is not encrypted.
using System.Text;
using Microsoft.Data.Sqlite;

namespace CAGE4137
{
	public class SQLiteDB
	{
		internal SqliteConnection m_Connection;

		public void Open(string path)
		{
			m_Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
			m_Connection.Open();
		}

		// Accepted and ignored: the plain SQLite build does not encrypt.
		public void Key(string key)
		{
		}

		public void Close()
		{
			if (m_Connection != null)
			{
				m_Connection.Close();
				m_Connection.Dispose();
				m_Connection = null;
			}
		}
	}

	/// <summary>
	/// One statement: Bind fills its ? parameters in order, Step runs it and moves to the next row
	/// (true while there is a row), GetBlob reads a column of the current row.
	/// </summary>
	public class SQLiteQuery
	{
		SqliteCommand m_Command;
		SqliteDataReader m_Reader;
		int m_BindCount;

		public SQLiteQuery(SQLiteDB db, string query)
		{
			m_Command = db.m_Connection.CreateCommand();
			m_Command.CommandText = NumberParameters(query);
		}

		// Microsoft.Data.Sqlite binds by name, so each bare ? (outside quotes) becomes ?1, ?2, ...,
		// which SQLite reads as the same positions.
		static string NumberParameters(string sql)
		{
			StringBuilder sb = new StringBuilder();
			char quote = '\0';
			int n = 0;
			for (int i = 0; i < sql.Length; ++i)
			{
				char c = sql[i];
				sb.Append(c);
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
				}
				else if (c == '\'' || c == '"' || c == '`')
					quote = c;
				else if (c == '[')
					quote = ']';
				else if (c == '?' && (i + 1 >= sql.Length || !char.IsDigit(sql[i + 1])))
					sb.Append(++n);
			}
			return sb.ToString();
		}

		void BindValue(object value)
		{
			m_Command.Parameters.AddWithValue("?" + (++m_BindCount), value);
		}

		public void Bind(string value)
		{
			BindValue(value == null ? (object)System.DBNull.Value : value);
		}

		public void Bind(byte[] value)
		{
			BindValue(value == null ? (object)System.DBNull.Value : value);
		}

		public void Bind(int value)
		{
			BindValue(value);
		}

		public bool Step()
		{
			if (m_Reader == null)
				m_Reader = m_Command.ExecuteReader();
			return m_Reader.Read();
		}

		public byte[] GetBlob(string column)
		{
			object v = m_Reader[column];
			return v is byte[] ? (byte[])v : new byte[0];
		}

		public void Release()
		{
			if (m_Reader != null)
			{
				m_Reader.Dispose();
				m_Reader = null;
			}
			if (m_Command != null)
			{
				m_Command.Dispose();
				m_Command = null;
			}
		}
	}
}
