/*
 * Parses an INI-style text file into an in-memory list of sections, each holding ordered key/value
 * pairs, and writes that list back out. The INI constructor loads the file once through LoadINI.
 * After that, ReadINI and WriteINI work only on the in-memory lists, and the file changes only
 * when Save runs; WriteINI calls Save itself when updateRightAway was set. INI is itself the
 * collection of SectionGroup objects, reached by short index in file order.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;

namespace LANNOTRA
{
	public class Pair
	{
		public string key;
		public string val;
	}

	public class Property: CollectionBase
	{
		public short Add( Pair pI )
		{
			List.Add( pI );
			return ( short )List.Count;
		}

		public short RemoveAt( short index )
		{
			if ( index > List.Count )
				return ( -1 );

			List.RemoveAt( index );
			return ( short )List.Count;
		}

		public Pair this[ short index ]
		{
			get
			{
				return ( Pair )List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}

	public class SectionGroup
	{
		private string sectionID;
		public Property  pairList;

		public SectionGroup( string id )
		{
			sectionID = id;
			pairList  = new Property();
		}

		public void Clear( )
		{
			sectionID = string.Empty;
			pairList.Clear();
		}

		public string Section()
		{
			return ( sectionID );
		}

		public short PairCount()
		{
			return ( short )( pairList.Count );
		}
	}

	public class INI: CollectionBase
	{
		private string iniFile = string.Empty;
		private bool m_bExist = false;
		private bool updateAtOnce = true;

		/// <summary>
		/// A missing file leaves the collection empty, and a later Save creates it. Any exception
		/// while loading is reported through EventCenter rather than thrown, so sections parsed
		/// before the failure remain.
		/// </summary>
		public INI( string strFile, bool updateRightAway )
		{
			updateAtOnce = updateRightAway;
			iniFile = strFile;

			bool exist = false;
            exist = FileUtil.IsFileExist(iniFile);
			if (!exist)
			{
				m_bExist = false;
			}
			else
			{
				m_bExist = true;
				try
				{
					LoadINI( iniFile );
				}
				catch ( Exception e )
				{
					EventCenter.Raise( "Exception at LoadINI ini file " + e.Message, iniFile );
				}
			}
		}

		private bool LoadINI(string file)
		{
			string strTemp = null;		// 讀到的字串
			string group = null;	// 讀到的群組(上一個群組)
			bool endLine = false;		// 群組是否結束
			char[] delimiters = {'='};
			int secCount = -1;
			int keyCount = -1;
			Property properites = new Property();

			if ( m_bExist == false )
				return ( false );

			if ( iniFile.Length == 0 )
				return ( false );

			string tmpKey = string.Empty;
			string tmpVal = string.Empty;

			StreamReader sr = new StreamReader( iniFile, Encoding.Default );
			while( sr.EndOfStream != true )
			{
				// 刪除頭尾空白
				strTemp = sr.ReadLine().Trim();
				strTemp = Regex.Replace(strTemp, "^[ \t]+|[ \t]+$", "");

				// Lines of three or fewer characters, and lines starting with '/', ';' or '*', are
				// skipped, so for example "a=1" is not parsed.
				if((strTemp.Length > 3) && (strTemp.Substring(0,1) != "/") && (strTemp.Substring(0,1) != ";") && (strTemp.Substring(0,1) != "*"))
				{
					// 取完頭尾空白的字串判斷
					if(Regex.IsMatch(strTemp, @"^\[[^\]]*\]"))
					{
						// 讀到為群組
						// 刪除[]及空白、tab等符號
						group = Regex.Replace(strTemp, @"\[|\]| |\t", "");
						// All spaces and tabs are stripped as well, so "[My Sec]" is stored as
						// "MySec" and must be looked up under that name.
						SectionGroup secGpr = new SectionGroup( group );
						Add( secGpr );
						secCount = 2;
					}
					else
					{
						if( strTemp.IndexOf("=") != ( -1 ) )
						{
							// 讀到為群組下得Term
							string[] pair = strTemp.Split( delimiters, 2 );
							// Because the split is limited to two parts, any later '=' stays in
							// the value: "url=a=b" gives key "url" and value "a=b".
							tmpKey = Regex.Replace(pair[0], "^[ \t]+|[ \t]+$", "" );
							tmpVal = Regex.Replace(pair[1], "^[ \t]+|[ \t]+$", "" );

							// An empty value pulls in the following lines, trimmed and joined with
							// nothing between them, until a blank line or end of file. For example
							// "k=" then "ab", "cd", "" yields "abcd", and the blank line is
							// consumed.
							if( tmpVal == "")
							{
								while( sr.EndOfStream != true )
								{
									string t;

									t = sr.ReadLine().Trim();
									if( t.Length  > 0 )
										tmpVal = tmpVal + t;
									else
										break;
								}								
							}

							Pair prop = new Pair();
							prop.key = tmpKey;
							prop.val = tmpVal;
							// The pair goes to the most recently added section, so a section
							// header has to come before any key line.
							Property ppty = ( this[ ( short )( this.Count - 1 ) ] ).pairList;
							ppty.Add( prop );

							keyCount = 3;
						}
					}
				}
			}
			sr.Close();

			return endLine;
		}

		public bool ReadINI( string secStr, string keyStr, string defaultStr, ref string valStr )
		{
			bool retVal = false;

			// Every section and every pair is checked without stopping, so with duplicates the
			// last match wins; comparisons are case-sensitive ordinal string equality.
			for( short i = 0; i < this.Count; i++ )
			{
				SectionGroup sGpr = this[ i ];
				if( sGpr.Section() == secStr )
				{
					Property pProperty = sGpr.pairList;

					for( short j = 0; j < pProperty.Count; j++ )
					{
						if( pProperty[ j ].key == keyStr )
						{
							valStr = pProperty[ j ].val;
							retVal = true;
						}
					}
				}
			}
			if( retVal == false )
				valStr = defaultStr;

			return retVal;
		}

		public bool WriteINI( string secStr, string keyStr, string valStr )
		{
			bool keyExist   = false;
			bool secExist   = false;
			short secNum	= -1;

			// Every matching pair in every section with this name is replaced. secNum ends on the
			// last such section, which is where a new key is appended.
			for( short i = 0; i < this.Count; i++ )
			{
				SectionGroup sGpr = this[ i ];
				if( sGpr.Section() == secStr )
				{
					secExist = true;
					secNum = i;
					Property pProperty = sGpr.pairList;

					for( short j = 0; j < pProperty.Count; j++ )
					{
						if( pProperty[ j ].key == keyStr )
						{
							Pair prop = new Pair();
							prop.key    = keyStr;
							prop.val    = valStr;
							this[ i ].pairList[ j ] = prop;
							keyExist = true;
						}
					}
				}
			}

			if( ! secExist )
			{
				SectionGroup newGrp = new SectionGroup( secStr );
				Pair prop = new Pair();
				prop.key = keyStr;
				prop.val = valStr;
				newGrp.pairList.Add(prop);
				Add(newGrp);
			}
			else
			{
				if( ! keyExist )
				{
					Pair prop = new Pair();
					prop.key    = keyStr;
					prop.val    = valStr;
					this[ secNum ].pairList.Add( prop );
				}
			}

			if (updateAtOnce) Save(iniFile);
			// True only when an existing key was replaced; adding a new key or a new section gives
			// false.
			return (keyExist && secExist);
		}

		public bool RemoveSection( string secStr )
		{
			bool found = false;

			// The loop index steps back after a removal, so a duplicate directly after it is removed
			// too.
			for( short i = 0; i < this.Count; i++ )
			{
				if( this[ i ].Section() == secStr )
				{
					RemoveAt( i-- );
					found = true;
				}
			}

			return found;
		}

		public short Add( SectionGroup pI )
		{
			List.Add( pI );
			return ( short )List.Count;
		}

		public short RemoveAt( short index )
		{
			if ( index > List.Count )
				return ( -1 );

			List.RemoveAt( index );
			return ( short )List.Count;
		}

		public SectionGroup this[ short index ]
		{
			get
			{
				return ( SectionGroup )List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Rewrites the whole file from memory as "[name]" lines followed by key=value lines,
		/// without the original comments, blank lines or continuation lines. A null or empty
		/// argument falls back to the constructor's path.
		/// </summary>
		public bool Save( string file )
		{
			if( string.IsNullOrEmpty( file ) )
				file = iniFile;

			StreamWriter sw = new StreamWriter( file,false, Encoding.Default );

			for( short i = 0; i < this.Count; i++ )
			{
				SectionGroup sec = this[ i ];
				sw.WriteLine("[" + sec.Section() + "]");
				for( short j = 0; j < sec.pairList.Count; j++ )
				{
					Pair pri = sec.pairList[ j ];
					sw.WriteLine( pri.key + "=" + pri.val );
				}
			}
			sw.Close();
			return ( true );
		}

	}
}
