/*
 * Loads an older encrypted mission record file into a MissionRecord, and wraps the SQLite handle
 * m_DB with helpers that create, query, insert, update and delete rows in a single-table layout of
 * id, text and blob columns. ConvertToDB2 ties the helpers together. It decrypts the newest
 * decryptable encrypted file into memory and stores its bytes as a row's blob. It inserts when
 * IsExistTable finds no row and otherwise updates id 1. Every database helper returns early or
 * reports failure when m_DB is null, and each table name goes through QuoteIdentifier before it is
 * put into SQL text.
 */
using UnityEngine;
using System.IO;
using CAGE4137;

using System.Security.Cryptography;
using System;


//アーカイブ処理

public partial class GameDataStorage
{
	/// <summary>
	/// Returns false when the encrypted file is missing. It deletes the file and returns false when
	/// decryption yields no stream, and otherwise returns true after parsing.
	/// </summary>
	public bool	ReadMyMissionRecordDataOld( out MissionRecord RecordData ) {


		RecordData = null;

		if ( EncryptSteam.FindEncryptFile( m_MyMissionRecordDataFile ) ) {


			MemoryStream mem = EncryptSteam.Decrypt2MemStream( m_MyMissionRecordDataFile );
			
			if(mem == null)
			{
				DeleteMyMissionRecordData();
				return false;
			}

			mem.Seek( 0, SeekOrigin.Begin );
			BinaryReader br = new BinaryReader( mem );


			// Every value is a length-prefixed string read by BinaryReader and parsed as a number,
			// so a non-numeric entry throws out of this method.
			uint	File_Ver = uint.Parse( br.ReadString() );
			if ( File_Ver >= 0 ) {

				RecordData = new MissionRecord();

				// Version 0 layout holds the first 35 record types, each with three values in the
				// order collect, emblem-single, daily, and the read order must match that.
				for ( int i = 0 ; i < 35 ; i++ ) {

					RecordData.SetCollectRecord( (MISSION_RECORD_TYPE)i, int.Parse( br.ReadString() ) );
					RecordData.SetEmblemSingleRecord( (MISSION_RECORD_TYPE)i, int.Parse( br.ReadString() ) );
					RecordData.SetDailyRecord( (MISSION_RECORD_TYPE)i, int.Parse( br.ReadString() ) );
					RecordData.SetSingleRecord( (MISSION_RECORD_TYPE)i, 0 );	//読み込むと１プレイ中という情報は存在しないので、強制的に消去
				}

				// Version 1 or later appends one more record type, index 35, with the same three
				// values.
				if ( File_Ver >= 1 ) {

					for ( int i = 35 ; i < 36 ; i++ ) {

						RecordData.SetCollectRecord( (MISSION_RECORD_TYPE)i, int.Parse( br.ReadString() ) );
						RecordData.SetEmblemSingleRecord( (MISSION_RECORD_TYPE)i, int.Parse( br.ReadString() ) );
						RecordData.SetDailyRecord( (MISSION_RECORD_TYPE)i, int.Parse( br.ReadString() ) );
						RecordData.SetSingleRecord( (MISSION_RECORD_TYPE)i, 0 );	//読み込むと１プレイ中という情報は存在しないので、強制的に消去
					}
				}


			}

			br.Close();
			mem.Close();

			return ( true );
		}

		return ( false );
	}

	public void	SetLeagueDataFile_Ver( uint ver ) {
		m_LeagueDataFile_Ver = ver;
	}


	public uint GetLeagueDataFile_Ver() {
		return m_LeagueDataFile_Ver;
	}


	//テーブル名をSQLの識別子として引用する
	private static string QuoteIdentifier(string name)
	{
		if( name == null )
		{
			return name;
		}
		// Embedded quotes are doubled, so my"tbl becomes "my""tbl" and the name stays one
		// identifier; a null name comes back unchanged.
		return "\"" + name.Replace( "\"", "\"\"" ) + "\"";
	}


	private bool IsExistTable(string tableName)
	{
		if( m_DB == null )
		{
			return false;
		}
		
		SQLiteQuery execQuery = null;
		string queryStr = string.Format( "SELECT * FROM {0};", QuoteIdentifier( tableName ) );
		execQuery = new SQLiteQuery( m_DB, queryStr );
		// Returns true as soon as one row is stepped, so this reports whether the table holds at
		// least one row; the query is released on both paths.
		while( execQuery.Step() ){ execQuery.Release(); execQuery = null; return true; }
		
		execQuery.Release(); execQuery = null; return false;
	}
	
	//テーブルの作成
	private bool	CreateDBTable(string tableName)
	{
		bool bRet = false;
		if( m_DB == null )
		{
			return false;
		}

		SQLiteQuery execQuery = null;
		// IF NOT EXISTS makes repeat calls harmless, and the INTEGER PRIMARY KEY id is assigned by
		// SQLite when inserts leave it out.
		string queryStr = string.Format("CREATE TABLE IF NOT EXISTS {0} (id INTEGER PRIMARY KEY, str_field TEXT, blob_field BLOB);",QuoteIdentifier( tableName ));
		execQuery = new SQLiteQuery( m_DB, queryStr );
		bRet = execQuery.Step();
		execQuery.Release(); execQuery=null;
		return bRet;
	}


	//DBにインサートする
	private void	InsertTableData(string tableName, string str_field, byte[] blob_field)
	{
		if( m_DB == null )
		{
			return;
		}

		SQLiteQuery execQuery = null;
		string queryStr = string.Format("INSERT INTO {0} (str_field,blob_field) VALUES(?,?);", QuoteIdentifier( tableName ) );
		execQuery = new SQLiteQuery( m_DB, queryStr ) ;
		// Bind calls fill the ? placeholders left to right, so their order must match the column
		// list.
		execQuery.Bind( str_field)  ;
		execQuery.Bind( blob_field ) ;
		execQuery.Step();
		execQuery.Release(); execQuery =null;
	}

	//DBをアップデート
	private void	UpdateTable(string tableName, string str_field, byte[] blob_field,int nID)
	{
		if( m_DB == null )
		{
			return;
		}
		
		SQLiteQuery execQuery = null;
		string queryStr = string.Format("UPDATE {0} SET str_field=?,blob_field=? WHERE id=?;",QuoteIdentifier( tableName ));
		execQuery = new SQLiteQuery( m_DB, queryStr );
		execQuery.Bind( str_field )  ;
		execQuery.Bind( blob_field  )  ;
		// nID fills the third placeholder in the WHERE clause; an id with no row changes nothing.
		execQuery.Bind( nID   )  ;
		execQuery.Step();
		execQuery.Release(); execQuery =null;

	}


	//DBを消去
	private void	DeleteStatements(string tableName, int nID)
	{
		if( m_DB == null )
		{
			return;
		}
		
		SQLiteQuery execQuery = null;
		string queryStr =string.Format("DELETE FROM {0} WHERE id=?;", QuoteIdentifier( tableName ) );
		execQuery =new SQLiteQuery( m_DB, queryStr ) ;
		execQuery.Bind( nID   )  ;
		execQuery.Step();
		execQuery.Release(); execQuery =null;
	}


	//データようの暗号をつける
	private void	SetKey()
	{
		if( m_DB == null )
		{
			return;
		}
		
		SQLiteQuery execQuery = null;
		string queryStr = "PRAGMA hexkey=\"0x0102030405060708090a0b0c0d0e0f10\";" ;
		execQuery =new SQLiteQuery( m_DB, queryStr );
		execQuery.Step();
		execQuery.Release(); execQuery =null;
	}

	//指定のテーブルを読む込む
	private void	ReadTableData(string tableName,out byte[] data)
	{
		data =null;

		if( m_DB == null )
		{
			return;
		}
		
		SQLiteQuery execQuery = null;
		string queryStr = string.Format("SELECT * FROM {0}",QuoteIdentifier( tableName ));
		execQuery =new SQLiteQuery( m_DB, queryStr );
		// Each row overwrites data, so the last row returned wins; with no rows data stays null.
		while( execQuery.Step() ){
			byte[] byteData = execQuery.GetBlob( "blob_field" );
			data = new byte[byteData.Length];
			for(int i=0; i<byteData.Length; i++)
			{
				data[i] = byteData[i];
			}
		}
		
		execQuery.Release(); execQuery =null;
	}

	//暗号化ファイル(GLOBAL_PDサフィックス)をデータベース形式に変換する
	//filename : 暗号化ファイルの名前
	//tablename : 暗号化ファイル名から変える新しいテーブルの名前
	public void ConvertToDB(string fileName , string tblName)
	{
		// Forwards unchanged to ConvertToDB2.
		ConvertToDB2(fileName,tblName);
	}
	
	

	public void ConvertToDB2(string fileName , string tblName)
	{
		string encryptPureFileName = EncryptSteam.FindLatestDecryptableFile( fileName );

                if (encryptPureFileName != null)
                {
				MemoryStream mem = EncryptSteam.Decrypt2MemStream2(encryptPureFileName);
				if( mem != null)
				{
					// In an empty table the inserted row gets id 1, which is the id the update
					// branch targets on later calls.
					if(!IsExistTable(tblName))
					{
						//データの新規登録
						InsertTableData(tblName,"data",mem.ToArray());
					}
					else
					{
						//データのアップデート
						UpdateTable(tblName,"data",mem.ToArray(),1);
					}

					// The stream is closed only after ToArray has copied its bytes.
					mem.Close();
				}
		}


	}
	
}
