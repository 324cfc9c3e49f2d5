/*
 * Builds and maintains the per-tab list of registry-backed properties on the form, and keeps the
 * selected row and its Edit and Clear buttons in step with it. A tab switch saves the old tab's
 * top visible row and moves m_CurrentTabIndex to the new tab. It then rebuilds that tab's rows,
 * restores the scroll position and re-selects a row. A rebuild walks RegData for entries on the
 * current tab, hides conditional entries whose match test fails, and reloads values that aren't
 * marked Changed. Each shown entry's row index is written into RegData[i].ListBoxIndex, which is
 * the only link from a list row back to its entry. The remaining helpers build number format
 * patterns and convert decimal text between the current and invariant cultures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelbetorRegEntryData;
using System.Globalization;
using Microsoft.Win32;

namespace RenleLio
{
	public partial class RenleLio : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs when the selected tab changes, while m_CurrentTabIndex still names the tab being
		/// left. When it is -1 (no tab shown yet), the scroll state is read from the newly selected
		/// tab instead.
		/// </summary>
		private void OnTabIndexChanged(object sender, System.EventArgs e) 
		{
			// prevScroll and selectedItemText hold the top visible row of the tab being left, so
			// the new tab can open at the same row.
			int prevScroll;
			string selectedItemText;
			bool movingBetweenPerAxis = false;
			bool prevWasPerAxis = false;
			int previousM_CurrentTabIndex = -1;

			if( m_CurrentTabIndex != -1 )
			{
				if( gTabPages[m_CurrentTabIndex].lPropertyView.TopItem != null )
				{
					prevScroll = gTabPages[m_CurrentTabIndex].lPropertyView.TopItem.Index;
					selectedItemText = gTabPages[m_CurrentTabIndex].lPropertyView.TopItem.Text;
					// A null text becomes "" so the later text search treats it as "no text" and
					// falls back to the row index.
					if( selectedItemText == null )
						selectedItemText = "";
				}
				else
				{
					prevScroll = 0;
					selectedItemText = "";
				}
			}
			else
			{
				if( gTabPages[tabControls.SelectedIndex].lPropertyView.TopItem != null )
				{
					prevScroll = gTabPages[tabControls.SelectedIndex].lPropertyView.TopItem.Index;
					selectedItemText = gTabPages[tabControls.SelectedIndex].lPropertyView.TopItem.Text;
					if( selectedItemText == null )
						selectedItemText = "";
				}
				else
				{
					prevScroll = 0;
					selectedItemText = "";
				}
			}

			// Per-axis tabs fill indices m_nTabAxisBase up to m_nTabAxisBase + m_nNumAxis - 1;
			// with base 2 and 3 axes that is tabs 2, 3 and 4. This test must run before
			// m_CurrentTabIndex is overwritten.
			if( m_CurrentTabIndex >= m_nTabAxisBase &&
				m_CurrentTabIndex < (m_nTabAxisBase + m_nNumAxis ) )
			{
				prevWasPerAxis = true;
			}

			// The old index is kept so a per-axis selection can be copied across below.
			previousM_CurrentTabIndex = m_CurrentTabIndex;
			m_CurrentTabIndex = (int)tabControls.SelectedIndex;

			// This flag is set whenever the new tab lies in the per-axis range, whatever the
			// previous tab was.
			if( m_CurrentTabIndex >= m_nTabAxisBase &&
				m_CurrentTabIndex < (m_nTabAxisBase + m_nNumAxis ) )
			{
				movingBetweenPerAxis = true;
			}

			if( gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty != -1 )
			{
				GetPropertyView(m_CurrentTabIndex).Items[gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty].Selected = true;
			}

			// m_CurrentTabIndex already points at the new tab, so the rebuild fills the new tab's
			// list.
			RefreshPropertySelect();

			if( m_CurrentTabIndex != -1 )
			{
				// Scroll restore: with an old top index of 5 and 12 rows on the new tab, row 5
				// goes to the top. With only 4 rows, the else branch puts the last row (index 3)
				// at the top instead.
				if ( gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count > prevScroll ) 
				{
					int found = 0;

					if ( selectedItemText != null && selectedItemText != "" )
					{
						for ( int i = 0; i < gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count; i++ ) 
						{
							if ( selectedItemText == gTabPages[m_CurrentTabIndex].lPropertyView.Items[i].Text ) 
							{
								gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[i];
							}
						}
					}
			
					if ( found == 0 )
					{
						gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[(int)prevScroll];
						// The same row is assigned again if the control reports a different top
						// index after the first assignment.
						if ( gTabPages[m_CurrentTabIndex].lPropertyView.TopItem.Index != prevScroll ) 
						{
							gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[(int)prevScroll];
						}
					}

				}
				else
				{
					// An empty list leaves TopItem alone, since there is no row to scroll to.
					if ( gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count > 0 ) 
					{
						gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[
							gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count - 1 ];
					}
				}
			
				// The three clauses together mean that the tab has its own saved selection and the
				// previous and new tabs are not both per-axis. That row is then selected, focused
				// and scrolled into view, and the method ends.
				if ( ( gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty != -1 &&
					!prevWasPerAxis && !movingBetweenPerAxis ) ||
					( gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty != -1 &&
					!prevWasPerAxis && movingBetweenPerAxis  ) ||
					( gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty != -1 &&
					prevWasPerAxis && !movingBetweenPerAxis ) )
				{
					GetPropertyView(m_CurrentTabIndex).Items[gTabPages[m_CurrentTabIndex].
						m_CurrentSelectedProperty].Selected = true;
					GetPropertyView(m_CurrentTabIndex).Select();
					GetPropertyView(m_CurrentTabIndex).EnsureVisible(gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty);
					GetPropertyView(m_CurrentTabIndex).Items[gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty].Focused = true;
					return;
				}
				else
				{
					// When moving from one per-axis tab to another, the previous tab's row index
					// replaces the new tab's own selection, so the same row stays selected across
					// axes. The index is used as-is, so it must be within the new tab's row count.
					if ( previousM_CurrentTabIndex != -1 )
					{
						if ( gTabPages[previousM_CurrentTabIndex].m_CurrentSelectedProperty != -1 )
						{
							if ( prevWasPerAxis && movingBetweenPerAxis )
							{
								gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty = 
									gTabPages[previousM_CurrentTabIndex].m_CurrentSelectedProperty;
								GetPropertyView(m_CurrentTabIndex).Items[gTabPages[m_CurrentTabIndex].
									m_CurrentSelectedProperty].Selected = true;
								GetPropertyView(m_CurrentTabIndex).Select();
								GetPropertyView(m_CurrentTabIndex).EnsureVisible(gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty);
								GetPropertyView(m_CurrentTabIndex).Items[gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty].Focused = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the selected row index for the current tab; with several rows selected, the last
		/// one in the collection wins. With none selected, the stored index is left unchanged.
		/// ShowSelection then updates the row text and the buttons.
		/// </summary>
		private void OnSelectionChanged(object sender, System.EventArgs e) 
		{
			ListView.SelectedListViewItemCollection indexes = GetPropertyView(m_CurrentTabIndex).SelectedItems;

			foreach(ListViewItem lvi in indexes) 
			{
				if( m_CurrentTabIndex != -1 )
				{
					gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty = lvi.Index;
				}
			}
			ShowSelection();
		}

		/// <summary>
		/// Rebuilds the current tab's list from RegData. Every entry on the tab first gets
		/// ListBoxIndex -1, so entries that end up hidden have no row, and ShowSelection skips
		/// them.
		/// </summary>
		public void RefreshPropertySelect() 
		{
			int i;

			if ( m_CurrentTabIndex == -1 )
			{
				return;
			}

			GetPropertyView(m_CurrentTabIndex).Items.Clear();
			
			for ( i = 0; i < numRegKeys; i++ ) 
			{
				if ( RegData[i].TabIndex == m_CurrentTabIndex ) 
				{
					RegData[i].ListBoxIndex = -1;
					// Entries with both MatchWithField and MatchWithValue set are conditional and
					// appear only when TestMatches passes; if either is null, the entry is always
					// listed.
					if ( RegData[i].MatchWithField != null && RegData[i].MatchWithValue != null ) 
					{
						bool bMatchResult;

						bMatchResult = TestMatches(i);
						if ( bMatchResult == true ) 
						{

							// Only unchanged entries are reloaded from the registry, so pending
							// edits marked Changed are not overwritten by the rebuild.
							if ( !RegData[i].Changed )
							{
								GetCurrentRegValue( RegData[i], -1 );
							}

							// The label is KeyTitle, plus " (RegKey)" when AppendRegKey is set.
							// Entries with Dynamic == 0 also get the reload prompt appended; for
							// example, title "Speed" with key "Spd" gives "Speed (Spd)" followed
							// by the reload text.
							ListViewItem it = GetPropertyView(m_CurrentTabIndex).Items.Add(RegData[i].Dynamic != 0 ? RegData[i].KeyTitle + 
								(RegData[i].AppendRegKey ? " (" + RegData[i].RegKey + ")" : "" ) : 
								RegData[i].KeyTitle + (RegData[i].AppendRegKey ? " (" + RegData[i].RegKey + ")" : "" ) +
								GetPrompt(ID_RELOAD_TEXT, "[Reload]"));

							it.SubItems.Add(ShowCurrent(i));
							// The row index is recorded so that selection and value refreshes can
							// find this entry from its row.
							RegData[i].ListBoxIndex = it.Index;
							// Rows above the user's security level are greyed; ShowSelection
							// deselects them and disables editing.
							if ( RegData[i].SecurityLevel > m_nSecurityLevel )
							{
								it.ForeColor = SystemColors.GrayText;
							}
						}
					}
					else
					{
						if ( !RegData[i].Changed )
						{
							GetCurrentRegValue( RegData[i], -1 );
						}

						ListViewItem it = GetPropertyView(m_CurrentTabIndex).Items.Add(RegData[i].Dynamic != 0 ? RegData[i].KeyTitle + 
							(RegData[i].AppendRegKey ? " (" + RegData[i].RegKey + ")" : "" ) : 
							RegData[i].KeyTitle + (RegData[i].AppendRegKey ? " (" + RegData[i].RegKey + ")" : "" ) +
							GetPrompt(ID_RELOAD_TEXT, "[Reload]"));
						it.SubItems.Add(ShowCurrent(i));
						RegData[i].ListBoxIndex = it.Index;
						if ( RegData[i].SecurityLevel > m_nSecurityLevel )
						{
							it.ForeColor = SystemColors.GrayText;
						}
					}
				}
			}

			ShowSelection();
		}
		
		/// <summary>
		/// Returns true when conditional entry nMatch should be shown. It scans entries on the
		/// current tab whose RegKey equals MatchWithField and compares each one's value
		/// (ValueInReg, or Data[DefaultIndex] when that is empty) with MatchWithValue. A
		/// MatchCommand of "!=" inverts the test; null or anything else means equality. When
		/// PerAxisMatchWithValue is set, the tested entry must also share nMatch's AxisIndex, and
		/// its PerAxis text must equal (or, with "!=", differ from) that value.
		/// </summary>
		public bool TestMatches( int nMatch )
		{
			int i;
			
			if ( RegData[nMatch].MatchWithField2 == null ) 
			{

				for ( i = 0; i < numRegKeys; i++ ) 
				{
					if ( RegData[i].TabIndex == m_CurrentTabIndex &&
						RegData[nMatch].MatchWithField == RegData[i].RegKey ) 
					{
						// The tested entry's current value is reloaded unless it was edited, so
						// the condition sees fresh registry data.
						if ( !RegData[i].Changed )
						{
							GetCurrentRegValue( RegData[i], -1 );
						}
						if ( RegData[i].ValueInReg != null && RegData[i].ValueInReg != "" ) 
						{
							if ( RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=" )
							{
								if ( RegData[nMatch].MatchWithValue != RegData[i].ValueInReg ) 
								{
									// A failed per-axis check does not return false; the loop goes
									// on to other entries with the same key.
									if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
									{
										if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
										{
											// PerAxis is formatted with the invariant culture so
											// the comparison with the stored text does not depend
											// on the user's locale.
											string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
											if ( RegData[nMatch].PerAxisMatchCommand != null && 
												RegData[nMatch].PerAxisMatchCommand == "!=" )
											{
												if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal ) 
												{
													return( true );
												}
											}
											else
											{
												if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal ) 
												{
													return( true );
												}
											}
										}
									}
									else 
									{
										return( true );
									}
								}
							}
							else
							{
								if ( RegData[nMatch].MatchWithValue == RegData[i].ValueInReg ) 
								{
									if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
									{
										if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
										{
											string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
											if ( RegData[nMatch].PerAxisMatchCommand != null && 
												RegData[nMatch].PerAxisMatchCommand == "!=" )
											{
												if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
												{
													return( true );
												}
											}
											else
											{
												if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
												{
													return( true );
												}
											}
										}
									}
									else 
									{
										return( true );
									}
								}
							}
						}
						else
						{
							// With an empty value the entry's default option is compared instead;
							// an empty value with DefaultIndex -1 can never match.
							if ( RegData[i].DefaultIndex != -1 )
							{
								if ( RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=" )
								{
									if ( RegData[nMatch].MatchWithValue != RegData[i].Data[RegData[i].DefaultIndex] ) 
									{
										if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
										{
											if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
											{
												string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
												if ( RegData[nMatch].PerAxisMatchCommand != null && 
													RegData[nMatch].PerAxisMatchCommand == "!=" )
												{
													if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
													{
														return( true );
													}
												}
												else
												{
													if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
													{
														return( true );
													}
												}
											}
										}
										else 
										{
											return( true );
										}
									}
								}
								else
								{
									if ( RegData[nMatch].MatchWithValue == RegData[i].Data[RegData[i].DefaultIndex] ) 
									{
										if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
										{
											if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
											{
												string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
												if ( RegData[nMatch].PerAxisMatchCommand != null && 
													RegData[nMatch].PerAxisMatchCommand == "!=" )
												{
													if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
													{
														return( true );
													}
												}
												else
												{
													if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
													{
														return( true );
													}
												}
											}
										}
										else 
										{
											return( true );
										}
									}
								}
							}
						}
					}
				}
			}
			else 
			{
				// Two-condition form: the first loop only sets bInnerMatch1 from MatchWithField,
				// MatchWithValue and MatchCommand, with no per-axis check. Once set, it stays true
				// for later entries with the same key.
				bool bInnerMatch1;
				bInnerMatch1 = false;
				for ( i = 0; i < numRegKeys; i++ ) 
				{
					if ( RegData[i].TabIndex == m_CurrentTabIndex &&
						RegData[nMatch].MatchWithField == RegData[i].RegKey ) 
					{
						if ( !RegData[i].Changed )
						{
							GetCurrentRegValue( RegData[i], -1 );
						}

						if ( RegData[i].ValueInReg != null && RegData[i].ValueInReg != "" ) 
						{
							if ( RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=" )
							{
								if ( RegData[nMatch].MatchWithValue != RegData[i].ValueInReg ) 
								{
									bInnerMatch1 = true;
								}
							}
							else
							{
								if ( RegData[nMatch].MatchWithValue == RegData[i].ValueInReg ) 
								{
									bInnerMatch1 = true;
								}
							}
						}
						else
						{
							if ( RegData[i].DefaultIndex != -1 )
							{
								if ( RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=" )
								{
									if ( RegData[nMatch].MatchWithValue != RegData[i].Data[RegData[i].DefaultIndex] ) 
									{
										bInnerMatch1 = true;
									}								
								}
								else
								{
									if ( RegData[nMatch].MatchWithValue == RegData[i].Data[RegData[i].DefaultIndex] ) 
									{
										bInnerMatch1 = true;
									}
								}
							}
						}

						// With MatchCombineCommand null or "&&", a failed first condition returns
						// false at once. Any other value lets the second loop decide on its own.
						if ( RegData[nMatch].MatchCombineCommand == null || 
							RegData[nMatch].MatchCombineCommand == "&&" ) 
						{
							if ( bInnerMatch1 == false )
							{
								return ( false );
							}
						}	
					}
				}

				// The second condition uses MatchWithField2, MatchWithValue2 and MatchCommand2
				// together with the same per-axis rules, and returns true on the first entry that
				// passes.
				for ( i = 0; i < numRegKeys; i++ ) 
				{
					if ( RegData[i].TabIndex == m_CurrentTabIndex &&
						RegData[nMatch].MatchWithField2 == RegData[i].RegKey ) 
					{
						if ( !RegData[i].Changed )
						{
							GetCurrentRegValue( RegData[i], -1 );
						}

						if ( RegData[i].ValueInReg != null && RegData[i].ValueInReg != "" ) 
						{
							if ( RegData[nMatch].MatchCommand2 != null && RegData[nMatch].MatchCommand2 == "!=" )
							{
								if ( RegData[nMatch].MatchWithValue2 != RegData[i].ValueInReg ) 
								{
									if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
									{
										if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
										{
											string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
											if ( RegData[nMatch].PerAxisMatchCommand != null && 
												RegData[nMatch].PerAxisMatchCommand == "!=" )
											{
												if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
												{
													return( true );
												}
											}
											else
											{
												if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
												{
													return( true );
												}
											}

										}
									}
									else 
									{
										return( true );
									}
								}
							}
							else
							{
								if ( RegData[nMatch].MatchWithValue2 == RegData[i].ValueInReg ) 
								{
									if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
									{
										if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
										{
											string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
											if ( RegData[nMatch].PerAxisMatchCommand != null && 
												RegData[nMatch].PerAxisMatchCommand == "!=" )
											{
												if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
												{
													return( true );
												}
											}
											else
											{
												if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
												{
													return( true );
												}
											}
										}
									}
									else 
									{
										return( true );
									}
								}
							}
						}
						else
						{
							if ( RegData[i].DefaultIndex != -1 )
							{
								if ( RegData[nMatch].MatchCommand2 != null && RegData[nMatch].MatchCommand2 == "!=" )
								{
									if ( RegData[nMatch].MatchWithValue2 != RegData[i].Data[RegData[i].DefaultIndex] ) 
									{
										if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
										{
											if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
											{
												string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
												if ( RegData[nMatch].PerAxisMatchCommand != null && 
													RegData[nMatch].PerAxisMatchCommand == "!=" )
												{
													if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
													{
														return( true );
													}
												}
												else
												{
													if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
													{
														return( true );
													}
												}
											}
										}
										else 
										{
											return( true );
										}
									}
								}
								else
								{
									if ( RegData[nMatch].MatchWithValue2 == RegData[i].Data[RegData[i].DefaultIndex] ) 
									{
										if ( RegData[nMatch].PerAxisMatchWithValue != null ) 
										{
											if ( RegData[nMatch].AxisIndex == RegData[i].AxisIndex ) 
											{
												string perAxisVal = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
												if ( RegData[nMatch].PerAxisMatchCommand != null && 
													RegData[nMatch].PerAxisMatchCommand == "!=" )
												{
													if ( RegData[nMatch].PerAxisMatchWithValue != perAxisVal )
													{
														return( true );
													}
												}
												else
												{
													if ( RegData[nMatch].PerAxisMatchWithValue == perAxisVal )
													{
														return( true );
													}
												}
											}
										}
										else 
										{
											return( true );
										}
									}
								}
							}
						}
					}
				}
			}

			// Reached when no entry passed, which includes the case where the field's key is not
			// on the current tab.
			return( false );
		}

		/// <summary>
		/// Finds the entry whose row is the tab's selected row, rewrites that row's value text,
		/// then sets the Edit and Clear buttons. j ends as that entry's index, or -1 if none
		/// matched.
		/// </summary>
		private void ShowSelection() 
		{
			int i, j;

			j = -1;
			for ( i = 0; i < numRegKeys; i++ ) 
			{
				// When the selection is -1, the first hidden entry on the tab (ListBoxIndex -1)
				// matches here. The ListBoxIndex == -1 breaks below stop such an entry from
				// touching any row.
				if ( RegData[i].TabIndex == m_CurrentTabIndex &&
					RegData[i].ListBoxIndex == gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty ) 
				{
					j = i;
					// For an empty value the text depends on KeyType: 13 shows the action count
					// plus the entries prompt, 11 shows the none prompt, 7 and 8 show blank, and
					// every other type shows m_NotSetString. A "*" is added when Changed is set.
					if ( RegData[i].ValueInReg == "" ) 
					{
						if ( RegData[i].KeyType == 13 )
						{
							int nActions;
							if ( RegData[i].ListBoxIndex == -1 ) 
							{
								break;
							}
							ListViewItem item = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
							nActions = CountActions(RegData[i]);
							item.SubItems[1].Text = nActions.ToString(CultureInfo.CurrentCulture) + String.Concat(" ", GetPrompt(ID_ENTRIES_TEXT, "Entries"));
							if ( RegData[i].Changed )
							{
								item.SubItems[1].Text = item.SubItems[1].Text + "*";
							}
						}
						else
						{
							if ( RegData[i].KeyType == 11 )
							{
								if ( RegData[i].ListBoxIndex == -1 ) 
								{
									break;
								}
								ListViewItem item = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
								item.SubItems[1].Text = GetPrompt(ID_IO_NONE_TEXT, "None");
								if ( RegData[i].Changed )
								{
									item.SubItems[1].Text = item.SubItems[1].Text + "*";
								}
							}
							else
							{
								if ( RegData[i].KeyType == 0 )
								{
									if ( RegData[i].ListBoxIndex == -1 ) 
									{
										break;
									}
									ListViewItem item = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
									item.SubItems[1].Text = m_NotSetString;
									if ( RegData[i].Changed )
									{
										item.SubItems[1].Text = item.SubItems[1].Text + "*";
									}
								}
								else
								{
									if ( RegData[i].KeyType == 8 || RegData[i].KeyType == 7 )
									{
										if ( RegData[i].ListBoxIndex == -1 ) 
										{
											break;
										}
										ListViewItem item = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
										item.SubItems[1].Text = "";
										if ( RegData[i].Changed )
										{
											item.SubItems[1].Text = item.SubItems[1].Text + "*";
										}
									}
									else
									{

										if ( RegData[i].ListBoxIndex == -1 ) 
										{
											break;
										}
										ListViewItem item = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
										item.SubItems[1].Text = m_NotSetString;
										if ( RegData[i].Changed )
										{
											item.SubItems[1].Text = item.SubItems[1].Text + "*";
										}
									}
								}
							}
						}
					}
					else
					{
						// For a non-empty value, types 0, 1 and 6 show the prompt of the option
						// whose data equals the value, and 2, 3, 10, 12 and 14 show the raw value.
						// Types 4, 5, 11, 13, 15 and 16 take their text from ShowCurrent, which
						// adds its own "*".
						switch ( RegData[i].KeyType ) 
						{
							case 0: case 1: case 6:
								if ( RegData[i].NumberOfOptions > 0 ) 
								{
									for ( int k = 0; k < RegData[i].NumberOfOptions; k++ ) 
									{
										if ( RegData[i].ValueInReg == RegData[i].Data[k] ) 
										{
											// We've found the match in the list, so switch from
											// displaying the value to the prompt text; later, the
											// display of the changed character will also be added
											// if necessary.

											if ( RegData[i].ListBoxIndex == -1 ) 
											{
												break;
											}
											ListViewItem item = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
											item.SubItems[1].Text = RegData[i].Prompts[k];
											if ( RegData[i].Changed )
											{
												item.SubItems[1].Text = item.SubItems[1].Text + "*";
											}
										}
									}
								}
								break;
							case 2: case 3: case 10: case 12: case 14:
								if ( RegData[i].ListBoxIndex == -1 ) 
								{
									break;
								}
								ListViewItem item2 = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
								item2.SubItems[1].Text = RegData[i].ValueInReg;
								if ( RegData[i].Changed )
								{
									item2.SubItems[1].Text = item2.SubItems[1].Text + "*";
								}
								break;
							case 4: case 5: case 11: case 13: case 15: case 16:

								if ( RegData[i].ListBoxIndex == -1 ) 
								{
									break;
								}
								ListViewItem item1 = GetPropertyView(m_CurrentTabIndex).Items[RegData[i].ListBoxIndex];
								item1.SubItems[1].Text = ShowCurrent(i);
								break;
						} //end switch
					}		
					// Only the first entry matching the selected row is processed.
					break;
				} // end if
			}
			// Edit is enabled when the entry's SecurityLevel is at most m_nSecurityLevel, and
			// Clear is enabled only for KeyType 3. An entry above the level is deselected and both
			// buttons are disabled. If a row is selected but no entry matched (j == -1), the
			// buttons keep their state.
			if( m_CurrentTabIndex != -1 )
			{
				if( gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty != -1 )
				{
					if( j != -1 ) 
					{
						if( RegData[j].SecurityLevel <= m_nSecurityLevel )
						{
							GetEditButton(m_CurrentTabIndex).Enabled = true;
							switch( RegData[j].KeyType )
							{
								case 3:
										GetClearButton(m_CurrentTabIndex).Enabled = true;
									break;
								default:
										GetClearButton(m_CurrentTabIndex).Enabled = false;
									break;
							}
						}
						else
						{
							GetPropertyView(m_CurrentTabIndex).Items[RegData[j].ListBoxIndex].Selected = false;
							GetEditButton(m_CurrentTabIndex).Enabled = false;
							GetClearButton(m_CurrentTabIndex).Enabled = false;
						}
					}
				}
				else
				{
						GetEditButton(m_CurrentTabIndex).Enabled = false;
						GetClearButton(m_CurrentTabIndex).Enabled = false;
				}
			}
		}

		/// <summary>
		/// Returns the value-column text for entry j, with "*" appended when Changed is set. An
		/// entry not on the current tab yields only "" or "*".
		/// </summary>
		private String ShowCurrent(int j) 
		{
			String tempSelectValue = "";
			int i, n;

			if ( RegData[j].TabIndex == m_CurrentTabIndex ) 
			{
				// Empty values map by KeyType in the same way ShowSelection does.
				if ( RegData[j].ValueInReg == "" ) 
				{
					if ( RegData[j].KeyType == 13 )
					{
						int nActions;
						nActions = CountActions(RegData[j]);
						tempSelectValue = nActions.ToString(CultureInfo.CurrentCulture) + String.Concat(" ", GetPrompt(ID_ENTRIES_TEXT, "Entries"));
					}
					else
					{
						if ( RegData[j].KeyType == 11 )
						{
							tempSelectValue = GetPrompt(ID_IO_NONE_TEXT, "None");
						}
						else
						{
							if ( RegData[j].KeyType == 0 )
							{
								tempSelectValue = m_NotSetString;
							}
							else
							{
								if ( RegData[j].KeyType == 8 || RegData[j].KeyType == 7 )
								{
									tempSelectValue = "";
								}
								else
								{
									tempSelectValue = m_NotSetString;
								}
							}
						}
					}
				}
				else
				{
					switch ( RegData[j].KeyType ) 
					{
						case 0: case 1: case 6:
							if ( RegData[j].NumberOfOptions > 0 ) 
							{
								for ( i = 0; i < RegData[j].NumberOfOptions; i++ ) 
								{
									if ( RegData[j].ValueInReg == RegData[j].Data[i] ) 
									{
										tempSelectValue = RegData[j].Prompts[i];
										break;
									}
								}
							}
							break;
						// Unlike ShowSelection, type 11 shows its raw value here.
						case 2: case 3: case 10: case 11: case 12: case 14:
							tempSelectValue = RegData[j].ValueInReg;
							break;
						case 4: case 16:
							if ( !RegData[j].bNumericDefaultApplied )
							{
								// ValueInReg must be invariant integer text at this point, or
								// Parse throws. It is reformatted for the current culture;
								// bNumericDefaultApplied shows the not-set text instead of the
								// number.
								n = int.Parse(RegData[j].ValueInReg, NumberFormatInfo.InvariantInfo);
								tempSelectValue = n.ToString( IntFormatString( RegData[j], n ), CultureInfo.CurrentCulture);
							}
							else
							{
								tempSelectValue = m_NotSetString;
							}
							break;
						case 5: case 15:
							if ( !RegData[j].bNumericDefaultApplied )
							{
								// Same as the integer case, but with double text and the pattern
								// from FloatFormatString.
								double dn = double.Parse(RegData[j].ValueInReg, NumberFormatInfo.InvariantInfo);
								tempSelectValue = dn.ToString( FloatFormatString( RegData[j], dn ), CultureInfo.CurrentCulture);
							}
							else
							{
								tempSelectValue = m_NotSetString;
							}
							break;
						case 13:
							tempSelectValue = CountActions(RegData[j]).ToString(CultureInfo.CurrentCulture) + " " +
								GetPrompt(ID_ENTRIES_TEXT, "None");
							break;

					}
				}
			}
			if ( RegData[j].Changed )
			{
				tempSelectValue = tempSelectValue + "*";
			}

			return( tempSelectValue );

		}

		/// <summary>
		/// Builds a pattern of "#0" plus one "0" for each digit beyond the first. For 1234, nDig
		/// becomes 123, 12, 1 and then 0, giving "#0000". Values from 0 to 9, and negative values,
		/// stop the loop at once and give "#0".
		/// </summary>
		public string IntFormatString( RegEntryData RegData, Int32 nData )
		{
			string lFormat;

			Int32 nDig;

			nDig = nData;
			lFormat = "#0";
			while ( (nDig = nDig / 10) > 0 )
			{
				lFormat = lFormat + "0";
			}

			return( lFormat );
		}

		/// <summary>
		/// Builds an integer pattern as above, then picks the number of decimals. The value is
		/// formatted with NumDecimals places (3 when NumDecimals is 0 or less), trailing zeros are
		/// dropped, and at least one place is kept. For 12.5 with NumDecimals 3, "12.500" has two
		/// trailing zeros, so the result is "#00.0".
		/// </summary>
		public string FloatFormatString( RegEntryData RegData, double dData )
		{
			string lFormat;
			string lScratch;
			int lScratchSize;

			Int32 nDig, i;

			// The cast truncates toward zero, so for negative values the digit loop ends
			// immediately and the integer part stays "#0".
			nDig = (Int32)dData;
			lFormat = "#0";
			while ( (nDig = nDig / 10) > 0 )
			{
				lFormat = lFormat + "0";
			}

			string lFormatWithTrimmedDecimals;

			lFormatWithTrimmedDecimals = lFormat;
			
			if( (Int32)RegData.NumDecimals > 0 )
			{
				lFormat = lFormat + ".";
				for ( i = 0; i < (Int32)RegData.NumDecimals; i++ )
				{
					lFormat = lFormat + "0";
				};	
				lScratchSize = (Int32)RegData.NumDecimals;
			}
			else
			{
				lFormat = lFormat + ".000";
				lScratchSize = 3;
			}

			// Formatting uses the current culture, so the decimal separator may be a comma. The
			// zero count below stops at any character that is not '0', whatever the separator is.
			lScratch = dData.ToString( lFormat, CultureInfo.CurrentCulture);

			char []lFormatCharArray;
			int lZeroCount;

			lFormatCharArray = lScratch.ToCharArray();
			lZeroCount = 0;

			// Counts trailing '0' characters up to, but not including, index 0. For 7 with the
			// default 3 places, "7.000" gives a count of 3.
			for( i = lFormatCharArray.Length - 1; i > 0; i-- )
			{
				if (lFormatCharArray[i] != (char)'0')
					break;
				lZeroCount++;
			}

			lScratchSize = lScratchSize - lZeroCount;

			// In the 7 example, 3 - 3 leaves 0, which is raised to 1, so the pattern is "#0.0" and
			// at least one decimal always shows.
			if (lScratchSize < 1) { lScratchSize = 1; };

			// The trimmed decimals are appended to the saved integer-part pattern.
			lFormat = lFormatWithTrimmedDecimals;

			lFormat = lFormat + ".";
			for ( i = 0; i < lScratchSize; i++ )
			{
				lFormat = lFormat + "0";
			};

			return( lFormat );
		}

		/// <summary>
		/// Parses text written in the current culture, optionally negates it, and returns invariant
		/// text. For example, "1,5" under a comma-decimal culture with negate set gives "-1.5".
		/// Text that cannot be parsed makes double.Parse throw.
		/// </summary>
		public string DoubleLocalToInvariant( string Local, bool negate )
		{
			double ret;
			ret = double.Parse(Local, CultureInfo.CurrentCulture);
			ret = (negate) ? -ret : ret;
			return( ret.ToString( CultureInfo.InvariantCulture ));
		}

		/// <summary>
		/// The reverse of DoubleLocalToInvariant: invariant text in, optionally negated,
		/// current-culture text out.
		/// </summary>
		public string DoubleInvariantToLocal( string Invariant, bool negate )
		{
			double ret;
			ret = double.Parse(Invariant, CultureInfo.InvariantCulture);
			ret = (negate) ? -ret : ret;
			return( ret.ToString( CultureInfo.CurrentCulture ));
		}
	}
}
