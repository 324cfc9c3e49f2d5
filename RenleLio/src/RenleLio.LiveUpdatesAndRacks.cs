/*
 * Handles several chores of the form. It writes an auto-backup through CreateBackupFile and prunes
 * old backups, applies live registry-change records passed up from native code, handles keyboard
 * and clear actions on the property tabs, and loads rack and tool component descriptions from XML
 * under the shared application-data folder. Most methods work on shared form state: RegData with
 * numRegKeys, gTabPages with m_CurrentTabIndex, and RackData with numRacks. Rack loading flows
 * from LoadRacks to LoadXmlRacks for each matching file, then to LoadRacksFromXML for each XML
 * fragment, which hands nested sections to ParseRackMoves and ParsePortOffsetMoves; failures along
 * that chain surface through m_LoadError. Live updates flow from OnMainFormTimer to ProcessUpdate
 * for each record, then to FindEntryToUpdate.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Globalization;
using DorlaTix;
using Microsoft.Win32;

namespace RenleLio
{
	public partial class RenleLio : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes a new backup named from the current local time into the Velbetor folder under
		/// common application data, then keeps at most the ten newest auto-backups whose names
		/// parse back to a time. If listing the folder fails, a message is shown and pruning is
		/// skipped; if a delete fails, pruning stops at that file.
		/// </summary>
		private void AutoBackup()
		{
			string[] fileNames = null;
			DateTime[] fileDates = null;
			int nFileCount = 0;
			// The time is read once, so every field of the file name comes from the same instant.
			DateTime backupTime = System.DateTime.Now;
			// The name is AutoBackup followed by day-month-year-hour-minute-second separated by
			// dashes, with no zero padding, so plain name order does not follow time order; the
			// pruning below parses the fields back into a DateTime instead.
			string strBackupNamePattern = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData )
										+ "\\Velbetor\\AutoBackup"
										+ backupTime.Day.ToString( CultureInfo.InvariantCulture ) 
										+ "-"
										+ backupTime.Month.ToString( CultureInfo.InvariantCulture ) 
										+ "-"
										+ backupTime.Year.ToString( CultureInfo.InvariantCulture ) 
										+ "-"
										+ backupTime.TimeOfDay.Hours.ToString( CultureInfo.InvariantCulture )
										+ "-"
										+ backupTime.TimeOfDay.Minutes.ToString( CultureInfo.InvariantCulture ) 
										+ "-"
										+ backupTime.TimeOfDay.Seconds.ToString( CultureInfo.InvariantCulture ) 
										+ ".xml";

			// This builds a list of distinct ids that always ends in a -1 slot, and numVelbetorIds
			// counts that slot too. For example, entries with ids 3, 3 and 7 give [3, 7, -1] and a
			// count of 3.
			int		numVelbetorIds = 1;
			int[]	allVelbetorIds = new int[ numVelbetorIds ];
			allVelbetorIds[ 0 ] = -1;
			for ( int index = 0 ; index < numRegKeys ; index++ )
			{
				bool bFound = false;

				int devaid = RegData[ index ].VelbetorId;
				// All entries under a VelbetorCmm location are grouped under id 0, whatever id
				// they carry.
				if ( RegData[ index ].RegLocation.Contains( "VelbetorCmm" ) )
				{
					devaid = 0;
				}

				// The search covers the trailing -1 slot as well, so an entry whose id is itself
				// -1 counts as already present and adds nothing.
				for ( int velbetorIndex = 0 ; velbetorIndex < numVelbetorIds ; velbetorIndex++ )
				{
					if ( allVelbetorIds[ velbetorIndex ] == devaid )
					{
						bFound = true;
						break;
					}
				}

				if ( !bFound )
				{
					// The new id takes over the -1 slot, then the array grows by one and a fresh
					// -1 goes at the end, so the last slot is always the sentinel.
					allVelbetorIds[ numVelbetorIds - 1 ] = devaid;
					int[] pAllVelbetorIds = new int [ numVelbetorIds + 1 ];
					for ( int nIndex = 0 ; nIndex < numVelbetorIds ; nIndex++ )
					{
						pAllVelbetorIds[ nIndex ] = allVelbetorIds[ nIndex ];
					}
					pAllVelbetorIds[ numVelbetorIds ] = -1;
					allVelbetorIds = pAllVelbetorIds;
					numVelbetorIds++;
				}
			}

			// numVelbetorIds includes the sentinel slot, so the count passed is one more than the
			// number of distinct ids.
			CreateBackupFile( numVelbetorIds, allVelbetorIds, allVelbetorIds, strBackupNamePattern );

			// count the number we have now - and delete the oldest if we are over the limit
			DirectoryInfo directoryInfo = new DirectoryInfo( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) 
															+ "\\Velbetor\\" );
			FileInfo[] fileInfo = null;
			try
			{
				// The pattern matches every AutoBackup*.xml in the folder, including the file just
				// written and any other file with that prefix.
				fileInfo = directoryInfo.GetFiles( "AutoBackup*.xml" );
			}
			catch ( Exception Ex )
			{
				string strError = "Error Enumerating Files : "
								+ Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + "\\Velbetor\\ " + Ex.Message;
				MessageBox.Show( strError, "Directory Parse Error" );
				return;
			}

			// Parsing and pruning run only when there are more than ten files; otherwise
			// nFileCount stays 0 and the delete step below is skipped.
			if ( fileInfo.Length > 10 )
			{
				fileNames = new string[ fileInfo.Length ];
				fileDates = new DateTime[ fileInfo.Length ];
				nFileCount = 0;
				foreach ( FileInfo file in fileInfo )
				{
					try
					{
						// The name is stored in the next free slot before parsing. If parsing
						// fails or stops early, nFileCount is not advanced and the next file
						// overwrites this slot, so only fully parsed names stay paired with dates.
						fileNames[ nFileCount ] = file.Name;
						int nYear = 0;
						int nMonth = 0;
						int nDay = 0;
						int nHour = 0;
						int nMinute = 0;
						int nSecond = 0;

						// Fields are read left to right: day, month, year, hour and minute each
						// end at a dash, and seconds end at the .xml suffix. Each step starts just
						// past the previous separator.
						int nPos = file.Name.IndexOf( "AutoBackup", 0 );
						if ( nPos >= 0 )
						{
							nPos += "AutoBackup".Length;
							int nDashPos = file.Name.IndexOf( "-", nPos );

							if ( nDashPos > 0 )
							{
								string strDay = file.Name.Substring( nPos, nDashPos - nPos );
								// Int32.Parse throws on a non-numeric field, and the catch below
								// turns that into skipping this file.
								nDay = Int32.Parse( strDay );
								nPos = nDashPos + 1;
								nDashPos = file.Name.IndexOf( "-", nPos );
								if ( nDashPos > 0 )
								{
									string strMonth = file.Name.Substring( nPos, nDashPos - nPos );
									nMonth = Int32.Parse( strMonth );
									nPos = nDashPos + 1;
									nDashPos = file.Name.IndexOf( "-", nPos );
									if ( nDashPos > 0 )
									{
										string strYear = file.Name.Substring( nPos, nDashPos - nPos );
										nYear = Int32.Parse( strYear );
										nPos = nDashPos + 1;
										nDashPos = file.Name.IndexOf( "-", nPos );
										string strHour = file.Name.Substring( nPos, nDashPos - nPos );
										if ( nDashPos > 0 )
										{
											nHour = Int32.Parse( strHour );
											nPos = nDashPos + 1;
											nDashPos = file.Name.IndexOf( "-", nPos );
											if ( nDashPos > 0 )
											{
												string strMinute = file.Name.Substring( nPos, nDashPos - nPos );
												nMinute = Int32.Parse( strMinute );
												nPos = nDashPos + 1;
												nDashPos = file.Name.IndexOf( ".xml", nPos );
												string strSecond = file.Name.Substring( nPos, nDashPos - nPos );
												if ( nDashPos > 0 )
												{
													nSecond = Int32.Parse( strSecond );
													// The DateTime constructor throws on impossible
													// values such as month 13, which also just skips the
													// file.
													fileDates[ nFileCount ] = new DateTime( nYear, nMonth, nDay, nHour, nMinute, nSecond );
													nFileCount++;
												}
											}
										}
									}
								}
							}
						}
					}
					catch ( Exception )
					{
						// just skip this puppy
					}
				}

				// sort by date - only the entries that were parsed
				Array.Sort( fileDates, fileNames, 0, nFileCount );
			}

			// fileDates and fileNames were sorted together over the first nFileCount slots, so
			// index 0 holds the oldest parsed backup. With 13 parsed files, 13 - 10 = 3 deletions
			// remove indexes 0 to 2 and keep the newest 10. Files that failed to parse are neither
			// counted nor deleted.
			if ( nFileCount > 10 )
			{
				int nIndex = 0;

				try
				{
					// delete the nFileCount - 10 oldest files
					for ( nIndex = 0 ; nIndex < nFileCount - 10 ; nIndex++ )
					{
						File.Delete( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData )
									+ "\\Velbetor\\" 
									+ fileNames[ nIndex ] );
					}
				}
				catch ( Exception Ex )
				{
					// nIndex still holds the failing position, so the message names the file that
					// could not be deleted; the older files after it in the loop are left in
					// place.
					string strError = "Error Deleting " + fileNames[ nIndex ] + " : " + Ex.Message;
					MessageBox.Show( strError, "File Delete Error" );
				}
			}
		}

		public double GetUpperDistanceRange()
		{
			return m_dUpperDistanceRange;
		}

		public double GetLowerDistanceRange()
		{
			return m_dLowerDistanceRange;
		}

		public double GetUpperSpeedRange()
		{
			return m_dUpperSpeedRange;
		}

		public double GetLowerSpeedRange()
		{
			return m_dLowerSpeedRange;
		}

		public	int	GetDistanceDecimals()
		{
			return m_nDistanceDecimals;
		}

		public int	GetSpeedDecimals()
		{
			return m_nSpeedDecimals;
		}

		/// <summary>
		/// Builds a 16-slot channel table from the VelbetorCmm axis entries, looked up by
		/// VelbetorChannelString and the slot index. A slot is -1 when no entry matches, when its
		/// value is empty, or when the value is not an integer in invariant culture; for example, a
		/// value of "5" for slot 2 gives ChannelList[2] = 5.
		/// </summary>
		public int[] GetVelbetorCmmChannelList()
		{
			int[] ChannelList = new int[ 16 ];
			for ( int i = 0 ; i < 16 ; i++ )
			{
				ChannelList[ i ] = -1;
			}
			for ( int nIndex = 0 ; nIndex < ChannelList.Length ; nIndex++ )
			{
				VelbetorRegEntryData.RegEntryData regEntry = FindMatchingVelbetorCmmAxisOffsetString( VelbetorChannelString, nIndex );
				if ( regEntry != null && regEntry.ValueInReg != "" )
				{	
					try
					{
						ChannelList[ nIndex ] = Int32.Parse( regEntry.ValueInReg, System.Globalization.CultureInfo.InvariantCulture );
					}
					catch ( Exception )
					{
						ChannelList[ nIndex ] = -1;
					}
				}
				else
				{
					ChannelList[ nIndex ] = -1;
				}
			}
			return ChannelList;
		}

        /// <summary>
        /// Clears the value of the property selected on the current tab. The first RegData entry
        /// whose tab and list position match is emptied, flagged both Changed and DoDelete, then
        /// redrawn and saved at once. An entry whose security level is above the user's is left as
        /// it is, and the method returns without any message.
        /// </summary>
        private void OnClearClicked( object sender, EventArgs e )
		{
			for ( int nIndex = 0 ; nIndex < numRegKeys ; nIndex++ )
			{
				if ( RegData[ nIndex ].TabIndex == m_CurrentTabIndex && RegData[ nIndex ].ListBoxIndex == 
																		gTabPages[ m_CurrentTabIndex ].m_CurrentSelectedProperty )
				{
					if ( RegData[ nIndex ].SecurityLevel > m_nSecurityLevel )
					{
						return;
					}

					RegData[ nIndex ].ValueInReg = "";
					RegData[ nIndex ].Changed = true;
					RegData[ nIndex ].DoDelete = true;

					ShowSelection();
					SaveChangedEntry( nIndex );

					// Entries flagged RefreshTabOnChange can alter what the tab lists, so the tab
					// is rebuilt. The index of the top visible row is captured first and restored
					// afterwards to keep the scroll position.
					if ( RegData[ nIndex ].RefreshTabOnChange != 0 )
					{
						int nStartIndex = 0;
						if ( m_CurrentTabIndex != -1 )
						{
							nStartIndex = gTabPages[ m_CurrentTabIndex ].lPropertyView.TopItem.Index;
						}
						else
						{
							nStartIndex = gTabPages[ tabControls.SelectedIndex ].lPropertyView.TopItem.Index;
						}
						RefreshPropertySelect();

						if ( m_CurrentTabIndex != -1 )
						{
							// If the rebuilt list still has that row, it becomes the top row
							// again, and the assignment is repeated when the first attempt did not
							// take. If the list has shrunk below that row, the last row is
							// scrolled to the top instead, and an empty list is left alone.
							if ( gTabPages[ m_CurrentTabIndex ].lPropertyView.Items.Count > nStartIndex )
							{
								gTabPages[ m_CurrentTabIndex ].lPropertyView.TopItem = 
												gTabPages[ m_CurrentTabIndex ].lPropertyView.Items[ nStartIndex ];
								if ( gTabPages[ m_CurrentTabIndex ].lPropertyView.TopItem.Index != nStartIndex )
								{
									gTabPages[ m_CurrentTabIndex ].lPropertyView.TopItem = 
												gTabPages[ m_CurrentTabIndex ].lPropertyView.Items[ nStartIndex ];
								}
							}
							else if ( gTabPages[ m_CurrentTabIndex ].lPropertyView.Items.Count > 0 )
							{
								gTabPages[ m_CurrentTabIndex ].lPropertyView.TopItem = 
												gTabPages[ m_CurrentTabIndex ].lPropertyView.Items[ 
													gTabPages[ m_CurrentTabIndex ].lPropertyView.Items.Count - 1 ];
							}
						}
					}
					return;
				}
			}
		}

		/// <summary>
		/// Marks Return as an input key so it reaches OnTabKeyDown as a KeyDown, instead of being
		/// handled by the form as a dialog key.
		/// </summary>
		private void OnPreviewKeyPress( object sender, PreviewKeyDownEventArgs e )
		{
			if ( e.KeyCode == Keys.Return )
			{
				e.IsInputKey = true;
			}
		}

		/// <summary>
		/// Return opens the editor for the selection. Left and Right move between adjacent axis
		/// tabs, which occupy tab indexes m_nTabAxisBase to m_nTabAxisBase + m_nNumAxis - 1, and
		/// only while a property is selected; with base 3 and 4 axes, Right works on tabs 3 to 5
		/// and Left on tabs 4 to 6. Handled is set only when a move or edit happens.
		/// </summary>
		private void OnTabKeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Return )
			{
				OnEditClicked( sender, e );
				e.Handled = true;
			}
			if ( e.KeyCode == Keys.Right )
			{
				if ( m_CurrentTabIndex != -1 && m_CurrentTabIndex >= m_nTabAxisBase && m_CurrentTabIndex < m_nTabAxisBase + m_nNumAxis )
				{
					int nTabPageIndex = m_CurrentTabIndex - m_nTabAxisBase;
					if ( nTabPageIndex < m_nNumAxis - 1 )
					{
						if ( gTabPages[ m_CurrentTabIndex ].m_CurrentSelectedProperty != -1 )
						{
							// The tab control moves by one position, which relies on the axis tabs
							// sitting next to each other in tabControls.
							tabControls.SelectedIndex = tabControls.SelectedIndex + 1;
							e.Handled = true;
						}
					}
				}
			}
			if ( e.KeyCode == Keys.Left )
			{
				if ( m_CurrentTabIndex != -1 && m_CurrentTabIndex >= m_nTabAxisBase && m_CurrentTabIndex < m_nTabAxisBase + m_nNumAxis )
				{
					int nTabPageIndex = m_CurrentTabIndex - m_nTabAxisBase;
					if ( nTabPageIndex > 0 )
					{
						if ( gTabPages[ m_CurrentTabIndex ].m_CurrentSelectedProperty != -1 )
						{
							tabControls.SelectedIndex = tabControls.SelectedIndex - 1;
							e.Handled = true;
						}
					}
				}
			}
		}

        /////////////////////////////////////////////////////////////////////
		// for high dpi stuff
		/////////////////////////////////////////////////////////////////////
		protected override void ScaleControl( SizeF factor, System.Windows.Forms.BoundsSpecified specified )
		{
			// Each factor multiplies into ScaleFactor, so repeated scaling compounds; for example,
			// 1.25 followed by 1.2 gives 1.5. GetMasterScaleFactor returns the accumulated value.
			ScaleFactor.Width *= factor.Width;
			ScaleFactor.Height *= factor.Height;
		}

		public SizeF GetMasterScaleFactor()
		{
			return ScaleFactor;
		}
        /////////////////////////////////////////////////////////////////////
		// for handling app state updates
		/////////////////////////////////////////////////////////////////////
		private void OnMainFormTimer( object sender, EventArgs e )
		{
			// WaitOne(0) tests the event without blocking, so the timer tick returns at once when
			// no update has been signaled.
			if ( m_bCanUseAppUpdates && m_arEvent != null && m_arEvent.WaitOne( 0 ) == true )
			{
				uint count = 0;
				// The native call sets count to the number of records and returns a buffer in
				// which each record takes REG_DATA_SIZE bytes. The whole buffer is copied into
				// managed memory before parsing.
				IntPtr ptrs = GetRenleLioUpdates( ref count );
				if ( count != 0 )
				{
					// need a big buffer for the data
					byte[]	bytes = new byte[ count * REG_DATA_SIZE ];
					
					Marshal.Copy( ptrs, bytes, 0, (int)count * REG_DATA_SIZE );
					// go through the list and try to apply updates that match - saves another read from the registry?
					int nIndex = 0;
					for ( int nChangeIndex = 0 ; nChangeIndex < count ; nChangeIndex++ )
					{
						// ProcessUpdate returns the offset just past the record it read, so
						// records are walked back to back starting at offset 0.
						nIndex = ProcessUpdate( bytes, nIndex );
					}
				}

				// The native buffer is released with HeapFree on the process heap after copying,
				// and this also happens when count is 0.
				IntPtr pHeap = GetProcessHeap();
				HeapFree( pHeap, 0, ptrs ); 
			}
		}

		/// <summary>
		/// Decodes one record at nIndex and refreshes the matching RegData entry. As read here, a
		/// record holds a 32-bit type, a 32-bit id, a string area of REG_DATA_STRING_LENGTH bytes
		/// starting at offset 8, and then three 32-bit lengths. Each integer is built little-endian
		/// byte by byte; for example, bytes 01 02 00 00 give 0x0201 = 513.
		/// </summary>
		private int ProcessUpdate( byte[] pBytes, int nIndex )
		{
			uint nTypeOfValue = ((uint)pBytes[ nIndex ]) +
						( ( (uint)pBytes[ nIndex + 1 ] ) << 8 ) +
						( ( (uint)pBytes[ nIndex + 2 ] ) << 16 ) +
						( ( (uint)pBytes[ nIndex + 3 ] ) << 24 );

			uint nVelbetorId = ((uint)pBytes[ nIndex + 4 ]) +
						( ( (uint)pBytes[ nIndex + 5 ] ) << 8 ) +
						( ( (uint)pBytes[ nIndex + 6 ] ) << 16 ) +
						( ( (uint)pBytes[ nIndex + 7 ] ) << 24 );

			uint nKeyLen = 	( (uint)pBytes[ nIndex + 8 + REG_DATA_STRING_LENGTH ] ) +
						( ( (uint)pBytes[ nIndex + 9 + REG_DATA_STRING_LENGTH ] ) << 8 ) +
						( ( (uint)pBytes[ nIndex + 10 + REG_DATA_STRING_LENGTH ] ) << 16 ) +
						( ( (uint)pBytes[ nIndex + 11 + REG_DATA_STRING_LENGTH ] ) << 24 );

			uint nSubKeyLen = (uint)pBytes[ nIndex + 12 + REG_DATA_STRING_LENGTH ] +
						( ( (uint)pBytes[ nIndex + 13 + REG_DATA_STRING_LENGTH ] ) << 8 ) +
						( ( (uint)pBytes[ nIndex + 14 + REG_DATA_STRING_LENGTH ] ) << 16 ) +
						( ( (uint)pBytes[ nIndex + 15 + REG_DATA_STRING_LENGTH ] ) << 24 );

			uint nDataLen = ( (uint)pBytes[ nIndex + 16 + REG_DATA_STRING_LENGTH ] ) +
						( ( (uint)pBytes[ nIndex + 17 + REG_DATA_STRING_LENGTH ] ) << 8 ) +
						( ( (uint)pBytes[ nIndex + 18 + REG_DATA_STRING_LENGTH ] ) << 16 ) +
						( ( (uint)pBytes[ nIndex + 19 + REG_DATA_STRING_LENGTH ] ) << 24 );

			StringBuilder sbKey = new StringBuilder();
			StringBuilder sbSubKey = new StringBuilder();
			sbKey.Capacity = 512;
			sbSubKey.Capacity = 512;
			bool bDoneKey = false;
			bool bDoneSubKey = false;
			// Both strings are read as 16-bit characters, taking only the low byte at each even
			// offset among 512 bytes and stopping at the first zero, so each holds up to 256
			// characters; for example, bytes 41 00 42 00 00 00 give "AB". The second string starts
			// REG_DATA_SIZE_STRING_SIZE bytes after the first.
			for ( int nLetterIndex = 0 ; nLetterIndex < 512 ; nLetterIndex++ )
			{
				if ( bDoneKey == false && ( nLetterIndex & 0x01 ) == 0 )
				{
					if ( pBytes[ nIndex + 8 + nLetterIndex ] != 0 )
					{
						sbKey.Append( (char)pBytes[ nIndex + 8 + nLetterIndex ] );
					}
					else
					{
						bDoneKey = true;
					}
				}
				if ( bDoneSubKey == false && ( nLetterIndex & 0x01 ) == 0 )
				{
					if ( pBytes[ nIndex + 8 + nLetterIndex + REG_DATA_SIZE_STRING_SIZE ] != 0 )
					{
						sbSubKey.Append( (char)pBytes[ nIndex + 8 + nLetterIndex + REG_DATA_SIZE_STRING_SIZE ] );
					}
					else
					{
						bDoneSubKey = true;
					}
				}
			}

			// The text of the first string becomes strSubKey and is matched against RegLocation;
			// the second becomes strKey and is matched against RegKey.
			string strSubKey = sbKey.ToString();
			string strKey = sbSubKey.ToString();

			int nRegIndex = FindEntryToUpdate( nVelbetorId, strSubKey, strKey );
			if ( nRegIndex > -1 )
			{
				// The entry's value is reloaded through GetCurrentRegValue rather than taken from
				// the record's bytes.
				GetCurrentRegValue( RegData[ nRegIndex ], -1 );
				RegData[ nRegIndex ].Changed = false;				// turns off red

				if ( m_CurrentTabIndex == RegData[ nRegIndex ].TabIndex )
				{
					// ShowSelection draws the selected property, so the updated entry is made the
					// selection just long enough to redraw it, and then the user's previous
					// selection is put back.
					int nPrevSelected = gTabPages[ m_CurrentTabIndex ].m_CurrentSelectedProperty;
					gTabPages[ m_CurrentTabIndex ].m_CurrentSelectedProperty = RegData[ nRegIndex ].ListBoxIndex;
					ShowSelection();
					gTabPages[ m_CurrentTabIndex ].m_CurrentSelectedProperty = nPrevSelected;
				}
			}

			// The next record begins 20 + REG_DATA_STRING_LENGTH bytes after this one: 8 header
			// bytes, the string area, and 12 bytes of lengths.
			return nIndex + 20 + REG_DATA_STRING_LENGTH;
		}

		/// <summary>
		/// Scans RegData linearly and returns the first index whose key name, location and id all
		/// match, or -1 if none does. The string comparisons are exact and case-sensitive.
		/// </summary>
		private int	FindEntryToUpdate( uint dwVelbetorId, string SubKey, string KeyName )
		{
			int nRegIndex = -1;

			for ( nRegIndex = 0 ; nRegIndex < numRegKeys ; nRegIndex++ )
			{
				if ( ( RegData[ nRegIndex ].RegKey == KeyName )  
					&& ( RegData[ nRegIndex ].RegLocation == SubKey )
					&& ( RegData[ nRegIndex ].VelbetorId == dwVelbetorId ) )
				{
					return nRegIndex;
				}
			}
			return -1;
		}

		/// <summary>
		/// Lists the .xml files directly inside Velbetor\ConfigEditor under common application data
		/// and loads each one whose path contains VelbetorRackConfig.xml. It returns an empty
		/// string on success and an error message otherwise. A folder with no .xml files at all is
		/// an error, while .xml files with no match return an empty string with no racks loaded.
		/// Exceptions, such as a missing folder, come back as message text.
		/// </summary>
		public string LoadRacks()
		{
			// the old Racks were loaded from the registry - now we just load from the XML files
			try
			{
				string StrPathName = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );
				string[] toolsFiles = Directory.GetFiles( StrPathName + "\\Velbetor\\ConfigEditor\\", "*.xml", SearchOption.TopDirectoryOnly );
				if ( StrPathName != "" )
				{
					if ( toolsFiles.Length > 0 )
					{
						for ( int nIndex = 0 ; nIndex < toolsFiles.Length ; nIndex++ )
						{
							if( toolsFiles[ nIndex ].Contains( "VelbetorRackConfig.xml" ) == true && LoadXmlRacks( toolsFiles[ nIndex ] ) == false )
							{
								return "Error Loading " + toolsFiles[ nIndex ];
							}
						}
					}
					else
					{
						return "Error Loading VelbetorRackConfig.xml";
					}
				}
				else
				{
					return "Error Cannot find Shared Appdata Directory";
				}
			}
			catch ( Exception Ex )
			{
				return "Error Loading XML Racks Desription " + Ex.Message;
			}

			return "";
		}

		/// <summary>
		/// Reads the file through a schema-validating reader with DTDs prohibited, sending
		/// validation events to valHandler. Each element the reader stops on is taken whole and
		/// parsed by LoadRacksFromXML, and a set m_LoadError ends the loop with false. Any
		/// exception shows a message, sets m_LoadError and returns false.
		/// </summary>
		private bool LoadXmlRacks( string FileName )
		{
			try 
			{
				// Create an XmlTextReader to parse the file.
				StreamReader sr = new StreamReader( FileName );
				XmlTextReader reader = new XmlTextReader( sr );
				reader.DtdProcessing = DtdProcessing.Prohibit;
				
				// Create an XmlValidatingReader. The XmlValidatingReader wraps
				// the XmlTextReader and overrides its methods with those defined
				// in the XmlValidatingReader, allowing the XmlValidatingReader
				// to return validation information. Additionally, the
				// XmlValidatingReader can be included with other readers, like
				// the XmlNodeReader, to validate the XML document/fragments
				// represented by those readers.
				XmlValidatingReader validator = new XmlValidatingReader( reader );
				// Provide the XmlValidatingReader with the event handler.
				validator.ValidationEventHandler += new ValidationEventHandler( valHandler );

				// Set the validation type to Schema.
				validator.ValidationType = ValidationType.Schema;

				reader.MoveToContent();
				while (validator.Read())
				{
					// ReadOuterXml returns the element with all its children as one string and
					// moves the underlying XmlTextReader past it.
					string strRacks = reader.ReadOuterXml();

					LoadRacksFromXML( strRacks );

					if ( m_LoadError )
					{
						validator.Close();
						reader.Close();
						sr.Close();

						return false;
					}
				}

				validator.Close();
				reader.Close();
				sr.Close();
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message, "Error in Load Xml Components" );
				m_LoadError = true;
				return false;
			}

			return true;
		}

		public	int GetRackCount()
		{
			return numRacks;
		}

		/// <summary>
		/// Returns null when RackData has not been loaded or when nIndex is at or past numRacks.
		/// </summary>
		public VelbetorRackData GetRackEntry( int nIndex )
		{
			if ( RackData != null && nIndex < numRacks )
			{
				return RackData[ nIndex ];
			}
			return null;
		}

		public	int GetToolComponentCount()
		{
			return numToolComponents;
		}

		/// <summary>
		/// Returns null when ToolData has not been loaded or when nIndex is at or past
		/// numToolComponents.
		/// </summary>
		public VelbetorToolComponentData GetToolComponentEntry( int nIndex )
		{
			if ( ToolData != null && nIndex < numToolComponents )
			{
				return ToolData[ nIndex ];
			}
			return null;
		}

		/// <summary>
		/// Extracts racks by plain text search rather than an XML parser: every
		/// &lt;Racks&gt;...&lt;/Racks&gt; span from the first &lt;Racks&gt; onward becomes one
		/// VelbetorRackData. It returns false on every path, and LoadXmlRacks judges failure by
		/// m_LoadError instead. A fragment without &lt;Racks&gt; leaves numRacks and RackData
		/// unchanged.
		/// </summary>
		public bool LoadRacksFromXML( string XmlString )
		{
			bool bReturn = false;
			if ( XmlString.Equals("") )
			{
				return false;
			}

			int nStart = 0;
			int nArrayEntryStart = 0;
			int nArrayEntryEnd = 0;

			try
			{
				nStart = 0;
				
				// get the begin and end points of the "Racks" array
				nArrayEntryStart = XmlString.IndexOf( "<Racks>", nStart, XmlString.Length - nStart );
				nArrayEntryEnd = XmlString.Length;
				if ( nArrayEntryStart != -1 && nArrayEntryEnd != -1 )
				{
					// The rack count is the number of </Racks> tags between the first <Racks> and
					// the end of the string; each hit moves the search one character on so the
					// same tag is not counted twice.
					numRacks = 0;
					int nRackIndex = nArrayEntryStart;
					while ( nRackIndex != -1 )
					{
						nRackIndex = XmlString.IndexOf( "</Racks>", nRackIndex, nArrayEntryEnd - nRackIndex );
						if ( nRackIndex != -1 )
						{
							nRackIndex++;
							numRacks++;
						}
					}

					// If no closing tag was counted, numRacks is 0 while RackData keeps its
					// previous array.
					if ( numRacks > 0 )
					{
						RackData = new VelbetorRackData[ numRacks ];
						int nIndex = 0;
						int nRackEnd = 0;
						nRackIndex = nArrayEntryStart;

						if ( nRackIndex != -1 )
						{
							// loop through each entry - populate the values
							while ( nRackIndex != -1 )
							{
								// Each pass finds the next <Racks> and its closing tag, and every
								// tag below is searched only inside that span, taking the first
								// occurrence. Because of this, a rack's own <PortType> must come
								// before any <PortType> inside its PortTypeOffsets.
								nRackIndex = XmlString.IndexOf( "<Racks>", nRackIndex, nArrayEntryEnd - nRackIndex );
								if ( nRackIndex != -1 )
								{
									nRackEnd = XmlString.IndexOf( "</Racks>", nRackIndex, nArrayEntryEnd - nRackIndex );
									if ( nRackIndex != -1 && nRackEnd != -1 )
									{
										// get entry here
										RackData[ nIndex ] = new VelbetorRackData();

										// FriendlyName
										int nFriendlyStart = XmlString.IndexOf( "<FriendlyName>", nRackIndex, nRackEnd - nRackIndex );
										int nFriendlyEnd = XmlString.IndexOf( "</FriendlyName>", nRackIndex, nRackEnd - nRackIndex );
										// Each offset skips the opening tag: 14 characters for
										// <FriendlyName>, 4 for <Id>, 9 for <Spacing>, 11 for
										// <PortCount> and 10 for <PortType>; for example,
										// <Id>12</Id> yields "12". All five tags are required: a
										// missing one gives -1, Substring throws, and the catch
										// turns that into a message and sets m_LoadError.
										RackData[ nIndex ].FriendlyName = XmlString.Substring( nFriendlyStart + 14, nFriendlyEnd - nFriendlyStart - 14 );

										// Id
										int nIdStart = XmlString.IndexOf( "<Id>", nRackIndex, nRackEnd - nRackIndex );
										int nIdEnd = XmlString.IndexOf( "</Id>", nRackIndex, nRackEnd - nRackIndex );
										// Int32.Parse here uses the current culture and throws on
										// non-numeric text.
										RackData[ nIndex ].Id = Int32.Parse( XmlString.Substring( nIdStart + 4, nIdEnd - nIdStart - 4 ) );

										// Spacing
										nIdStart = XmlString.IndexOf( "<Spacing>", nRackIndex, nRackEnd - nRackIndex );
										nIdEnd = XmlString.IndexOf( "</Spacing>", nRackIndex, nRackEnd - nRackIndex );
										RackData[ nIndex ].Spacing = XmlString.Substring( nIdStart + 9, nIdEnd - nIdStart - 9 );

										// PortCount
										nIdStart = XmlString.IndexOf( "<PortCount>", nRackIndex, nRackEnd - nRackIndex );
										nIdEnd = XmlString.IndexOf( "</PortCount>", nRackIndex, nRackEnd - nRackIndex );
										RackData[ nIndex ].PortCount = Int32.Parse( XmlString.Substring( nIdStart + 11, nIdEnd - nIdStart - 11 ) );

										// PortType
										nIdStart = XmlString.IndexOf( "<PortType>", nRackIndex, nRackEnd - nRackIndex );
										nIdEnd = XmlString.IndexOf( "</PortType>", nRackIndex, nRackEnd - nRackIndex );
										RackData[ nIndex ].PortType = XmlString.Substring( nIdStart + 10, nIdEnd - nIdStart - 10 );

										// LoadMoves
										int nMoveStart = XmlString.IndexOf( "<LoadMoves>", nRackIndex, nRackEnd - nRackIndex );
										int nMoveEnd = XmlString.IndexOf( "</LoadMoves>", nRackIndex, nRackEnd - nRackIndex );
										// LoadMoves, StoreMoves and PortTypeOffsets are optional;
										// when a section is absent, the matching rack members are
										// not set here.
										if ( nMoveStart != -1 && nMoveEnd != -1 )
										{
											ParseRackMoves( XmlString, RackData[ nIndex ], nMoveStart, nMoveEnd, false );
										}

										// StoreMoves
										nMoveStart = XmlString.IndexOf( "<StoreMoves>", nRackIndex, nRackEnd - nRackIndex );
										nMoveEnd = XmlString.IndexOf( "</StoreMoves>", nRackIndex, nRackEnd - nRackIndex );
										if ( nMoveStart != -1 && nMoveEnd != -1 )
										{
											ParseRackMoves( XmlString, RackData[ nIndex ], nMoveStart, nMoveEnd, true );
										}

										// PortTypeOffsets
										nMoveStart = XmlString.IndexOf( "<PortTypeOffsets>", nRackIndex, nRackEnd - nRackIndex );
										nMoveEnd = XmlString.IndexOf( "</PortTypeOffsets>", nRackIndex, nRackEnd - nRackIndex );
										if ( nMoveStart != -1 && nMoveEnd != -1 )
										{
											// Parse Port Offsets Call
											ParsePortOffsetMoves( XmlString, RackData[ nIndex ], nMoveStart, nMoveEnd, true );
										}
									}
									nIndex++;
								}
								if ( nRackIndex != -1 )
								{
									// Stepping one character past the tag just found makes the
									// next search move on to the following rack.
									nRackIndex++;
								}
							}
						}
					}
					return bReturn;
				}
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message, "Error Parsing Xml Data" );
				m_LoadError = true;
			}

			return false;
		}

		/// <summary>
		/// Fills LoadMoves or StoreMoves, chosen by bIsStoreMove, from the &lt;Move&gt; elements
		/// between nMoveStartIndex and nMoveEndIndex, which are the positions of the section's
		/// opening and closing tags. When no &lt;Move&gt; lies in range, neither the array nor its
		/// count is touched.
		/// </summary>
		public void ParseRackMoves( string XmlString, VelbetorRackData RackEntry, int nMoveStartIndex, int nMoveEndIndex, bool bIsStoreMove )
		{
			int nMoveArrayCount = 0;
			int	nMoveSearchIndex;

			// count the moves
			int nMoveArrayEntryStart = nMoveStartIndex;
			int nMoveArrayEntryEnd = XmlString.IndexOf( "<Move>", nMoveArrayEntryStart, nMoveEndIndex - nMoveArrayEntryStart );
			int	nMoveArrayEntryRangeEnd = nMoveEndIndex;
			if ( nMoveArrayEntryEnd != -1 && nMoveArrayEntryRangeEnd != -1 )
			{
				nMoveArrayCount = 0;
				nMoveSearchIndex = nMoveArrayEntryEnd;
				while ( nMoveSearchIndex != -1 )
				{
					// Counts the </Move> tags from the first <Move> up to the end of the section
					// to size the array.
					nMoveSearchIndex = XmlString.IndexOf( "</Move>", nMoveSearchIndex, nMoveArrayEntryRangeEnd - nMoveSearchIndex );
					if ( nMoveSearchIndex != -1 )
					{
						nMoveSearchIndex++;
						nMoveArrayCount++;
					}
				}
			}

			if ( nMoveArrayCount > 0 )
			{
				if ( bIsStoreMove == false )
				{
					RackEntry.LoadMoves = new VelbetorRackMoveData[ nMoveArrayCount ];
					// null it out
					for ( int nIndex = 0 ; nIndex < nMoveArrayCount ; nIndex++ )
					{
						RackEntry.LoadMoves[ nIndex ] = null;
					}
				}
				else
				{
					RackEntry.StoreMoves = new VelbetorRackMoveData[ nMoveArrayCount ];
					// null it out
					for ( int nIndex = 0 ; nIndex < nMoveArrayCount ; nIndex++ )
					{
						RackEntry.StoreMoves[ nIndex ] = null;
					}
				}

				int nIndex1 = 0;
				int	nMoveSearchEnd;
				nMoveSearchIndex = nMoveArrayEntryEnd;
				if ( nMoveSearchIndex != -1 )
				{
					while ( nMoveSearchIndex != -1 )
					{
						nMoveSearchIndex = XmlString.IndexOf( "<Move>", nMoveSearchIndex, nMoveArrayEntryRangeEnd - nMoveSearchIndex );
						if ( nMoveSearchIndex != -1 )
						{
							nMoveSearchEnd = XmlString.IndexOf( "</Move>", nMoveSearchIndex, nMoveArrayEntryRangeEnd - nMoveSearchIndex );
							if ( nMoveSearchIndex != -1 && nMoveSearchEnd != -1 )
							{
								// X, Y and Z are kept as raw text after skipping the 3-character
								// opening tag. These three and ProbeOn (9-character tag) are
								// required; a missing one makes Substring or Int32.Parse throw out
								// of this method to the catch in LoadRacksFromXML.
								int nXStart = XmlString.IndexOf( "<X>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nXEnd = XmlString.IndexOf( "</X>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								string strXDest = XmlString.Substring( nXStart + 3, nXEnd - nXStart - 3 );

								int nYStart = XmlString.IndexOf( "<Y>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nYEnd = XmlString.IndexOf( "</Y>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								string strYDest = XmlString.Substring( nYStart + 3, nYEnd - nYStart - 3 );

								int nZStart = XmlString.IndexOf( "<Z>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nZEnd = XmlString.IndexOf( "</Z>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								string strZDest = XmlString.Substring( nZStart + 3, nZEnd - nZStart - 3 );

								int nProbeStart = XmlString.IndexOf( "<ProbeOn>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nProbeEnd = XmlString.IndexOf( "</ProbeOn>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nProbeOn = Int32.Parse( XmlString.Substring( nProbeStart + 9, nProbeEnd - nProbeStart - 9 ) );

								// ComponentDone (15-character tag) is optional and defaults to 0.
								// Speed (7-character tag) is optional too, and when it is absent
								// or empty the move's Speed is not assigned.
								int nCompleteStart = XmlString.IndexOf( "<ComponentDone>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nCompleteEnd = XmlString.IndexOf( "</ComponentDone>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nComponentComplete = 0;	// default case
								if ( nCompleteStart != -1 && nCompleteEnd != -1 )
								{
									nComponentComplete = Int32.Parse( XmlString.Substring( nCompleteStart + 15, nCompleteEnd - nCompleteStart - 15 ) );
								}

								int nSpeedStart = XmlString.IndexOf( "<Speed>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								int nSpeedEnd = XmlString.IndexOf( "</Speed>", nMoveSearchIndex, nMoveSearchEnd - nMoveSearchIndex );
								string strSpeed = "";
								if ( nSpeedStart != -1 && nSpeedEnd != -1 )
								{
									strSpeed = XmlString.Substring( nSpeedStart + 7, nSpeedEnd - nSpeedStart - 7 );
								}

								if ( bIsStoreMove == false )
								{
									RackEntry.LoadMoves[ nIndex1 ] = new VelbetorRackMoveData();

									RackEntry.LoadMoves[ nIndex1 ].XDest = strXDest;
									RackEntry.LoadMoves[ nIndex1 ].YDest = strYDest;
									RackEntry.LoadMoves[ nIndex1 ].ZDest = strZDest;
									RackEntry.LoadMoves[ nIndex1 ].ProbeOn = nProbeOn;
									RackEntry.LoadMoves[ nIndex1 ].ComponentDone = nComponentComplete;
									if ( strSpeed != "" )
									{
										RackEntry.LoadMoves[ nIndex1 ].Speed = strSpeed;
									}
								}
								else
								{
									RackEntry.StoreMoves[ nIndex1 ] = new VelbetorRackMoveData();

									RackEntry.StoreMoves[ nIndex1 ].XDest = strXDest;
									RackEntry.StoreMoves[ nIndex1 ].YDest = strYDest;
									RackEntry.StoreMoves[ nIndex1 ].ZDest = strZDest;
									RackEntry.StoreMoves[ nIndex1 ].ProbeOn = nProbeOn;
									RackEntry.StoreMoves[ nIndex1 ].ComponentDone = nComponentComplete;
									if ( strSpeed != "" )
									{
										RackEntry.StoreMoves[ nIndex1 ].Speed = strSpeed;
									}
								}
							}
							// nIndex1 counts every <Move> found and becomes LoadMoveCount or
							// StoreMoveCount below.
							nIndex1++;
						}
						if ( nMoveSearchIndex != -1 )
						{
							nMoveSearchIndex++;
						}
					}
				}

				if ( bIsStoreMove == false )
				{
					RackEntry.LoadMoveCount = nIndex1;
				}
				else
				{
					RackEntry.StoreMoveCount = nIndex1;
				}
			}
		}

		/// <summary>
		/// Runs the same two-pass scan as ParseRackMoves over &lt;PortTypeOffset&gt; elements. Each
		/// one yields a RackPortOffsets holding the PortType text (10-character tag skipped) and
		/// the PortOffset parsed as a double in the current culture (12-character tag skipped). For
		/// example, &lt;PortOffset&gt;1.5&lt;/PortOffset&gt; gives 1.5 where the culture uses a dot
		/// as its decimal separator. PortTypeOffsetCount is set to the number of elements found.
		/// </summary>
		public void ParsePortOffsetMoves( string XmlString, VelbetorRackData RackEntry, int nMoveStartIndex, int nMoveEndIndex, 
																					bool bIsStoreMove )
		{
			int nMoveArrayCount = 0;
			int	nMoveSearchIndex;
			int	nMoveArrayEntryRangeEnd;

			// count the moves
			int nMoveArrayEntryStart = nMoveStartIndex;
			int nMoveArrayEntryEnd = XmlString.IndexOf( "<PortTypeOffset>", nMoveArrayEntryStart, nMoveEndIndex - nMoveArrayEntryStart );
			nMoveArrayEntryRangeEnd = nMoveEndIndex;
			if ( nMoveArrayEntryEnd != -1 && nMoveArrayEntryRangeEnd != -1 )
			{
				nMoveArrayCount = 0;
				nMoveSearchIndex = nMoveArrayEntryEnd;
				while ( nMoveSearchIndex != -1 )
				{
					nMoveSearchIndex = XmlString.IndexOf( "</PortTypeOffset>", nMoveSearchIndex, nMoveArrayEntryRangeEnd - nMoveSearchIndex );
					if ( nMoveSearchIndex != -1 )
					{
						nMoveSearchIndex++;
						nMoveArrayCount++;
					}
				}
			}

			if ( nMoveArrayCount > 0 )
			{
				RackEntry.PortTypeOffsets = new RackPortOffsets[ nMoveArrayCount ];
				// null it out
				for ( int nIndex = 0 ; nIndex < nMoveArrayCount ; nIndex++ )
				{
					RackEntry.PortTypeOffsets[ nIndex ] = null;
				}

				int nPortOffsetIndex = 0;
				int	nPortOffsetSearchEnd;
				nMoveSearchIndex = nMoveArrayEntryEnd;
				if ( nMoveSearchIndex != -1 )
				{
					while ( nMoveSearchIndex != -1 )
					{
						nMoveSearchIndex = XmlString.IndexOf( "<PortTypeOffset>", nMoveSearchIndex, nMoveArrayEntryRangeEnd - nMoveSearchIndex );
						if ( nMoveSearchIndex != -1 )
						{
							nPortOffsetSearchEnd = XmlString.IndexOf( "</PortTypeOffset>", nMoveSearchIndex, nMoveArrayEntryRangeEnd - nMoveSearchIndex );
							if ( nMoveSearchIndex != -1 && nPortOffsetSearchEnd != -1 )
							{
								int nPortTypeStart = XmlString.IndexOf( "<PortType>", nMoveSearchIndex, nPortOffsetSearchEnd - nMoveSearchIndex );
								int nPortTypeEnd = XmlString.IndexOf( "</PortType>", nMoveSearchIndex, nPortOffsetSearchEnd - nMoveSearchIndex );
								string strPortType = XmlString.Substring( nPortTypeStart + 10, nPortTypeEnd - nPortTypeStart - 10 );

								int nPortOffsetStart = XmlString.IndexOf( "<PortOffset>", nMoveSearchIndex, nPortOffsetSearchEnd - nMoveSearchIndex );
								int nPortOffsetEnd = XmlString.IndexOf( "</PortOffset>", nMoveSearchIndex, nPortOffsetSearchEnd - nMoveSearchIndex );
								double dOffset = double.Parse( XmlString.Substring( nPortOffsetStart + 12, nPortOffsetEnd - nPortOffsetStart - 12 ) );

								RackEntry.PortTypeOffsets[ nPortOffsetIndex ] = new RackPortOffsets();
								RackEntry.PortTypeOffsets[ nPortOffsetIndex ].PortType = strPortType;
								RackEntry.PortTypeOffsets[ nPortOffsetIndex ].dOffset = dOffset;
							}
							nPortOffsetIndex++;
						}
						if ( nMoveSearchIndex != -1 )
						{
							nMoveSearchIndex++;
						}
					}
				}
				RackEntry.PortTypeOffsetCount = nPortOffsetIndex;
			}
		}

		/// <summary>
		/// Searches the same way as LoadRacks, but for files whose path contains
		/// VelbetorToolComponents.xml, loading each one through LoadXmlComponents; an empty string
		/// means success.
		/// </summary>
		public string LoadComponents()
		{
			try
			{
				string StrPathName = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );
				string[] toolsFiles = Directory.GetFiles( StrPathName + "\\Velbetor\\ConfigEditor\\", "*.xml", SearchOption.TopDirectoryOnly );
				if ( StrPathName != "" )
				{
					if ( toolsFiles.Length > 0 )
					{
						for ( int nIndex = 0 ; nIndex < toolsFiles.Length ; nIndex++ )
						{
							if ( toolsFiles[ nIndex ].Contains( "VelbetorToolComponents.xml" ) == true && LoadXmlComponents( toolsFiles[ nIndex ] ) == false )
							{
								return "Error Loading " + toolsFiles[ nIndex ];
							}
						}
					}
					else
					{
						return "Error Loading VelbetorToolComponents.xml";
					}
				}
				else
				{
					return "Error Cannot find Shared Appdata Directory";
				}
			}
			catch ( Exception Ex )
			{
				return "Error Loading XML Componnets Desription " + Ex.Message;
			}

			return "";
		}

		/// <summary>
		/// Mirrors LoadXmlRacks, but passes each element's outer XML to LoadComponentsFromXML, and
		/// stops with false once m_LoadError is set.
		/// </summary>
		private bool LoadXmlComponents( string FileName )
		{
			try 
			{
				// Create an XmlTextReader to parse the file.
				StreamReader sr = new StreamReader( FileName );
				XmlTextReader reader = new XmlTextReader( sr );
				reader.DtdProcessing = DtdProcessing.Prohibit;
				
				// Create an XmlValidatingReader. The XmlValidatingReader wraps
				// the XmlTextReader and overrides its methods with those defined
				// in the XmlValidatingReader, allowing the XmlValidatingReader
				// to return validation information. Additionally, the
				// XmlValidatingReader can be included with other readers, like
				// the XmlNodeReader, to validate the XML document/fragments
				// represented by those readers.
				XmlValidatingReader validator = new XmlValidatingReader( reader );
				// Provide the XmlValidatingReader with the event handler.
				validator.ValidationEventHandler += new ValidationEventHandler( valHandler );

				// Set the validation type to Schema.
				validator.ValidationType = ValidationType.Schema;

				reader.MoveToContent();
				while (validator.Read())
				{
					string strMachineInfo = reader.ReadOuterXml();

					LoadComponentsFromXML( strMachineInfo );

					if ( m_LoadError )
					{
						validator.Close();
						reader.Close();
						sr.Close();

						return false;
					}
				}

				validator.Close();
				reader.Close();
				sr.Close();
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message, "Error in Load Xml Components" );
				m_LoadError = true;
				return false;
			}

			return true;
		}
	}
}
