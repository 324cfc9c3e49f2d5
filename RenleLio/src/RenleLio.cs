/*
 * Restores, writes and rolls back device registry settings held in the form's RegData array.
 * LoadDataFromBackupXML scans a backup XML string for ArchiveEntries blocks and calls
 * DeleteRegistry once per device id. It then matches each block to RegData entries and hands them
 * to RestoreEntry, which, like UpdateChangedEntries and SaveChangedEntry, turns the text value
 * into a UTF-16 string or a 4-byte integer in unmanaged memory and passes it to WriteRegistry.
 * Per-axis entries get an "AxisN\" prefix on their location only while they are written. The
 * Changed flag, InitialData and the initial axis bit mask tie the methods together: Apply takes
 * the current values as the new baseline, RestoreChangedEntries writes that baseline back, and
 * closing saves an automatic backup after an Apply.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace RenleLio
{
    public partial class RenleLio : Form
    {
        /*********************************************** * 
         *                                             *
         *           region loadsave registry          *
         *                                             *
        *************************************************/
        /// <summary>
        /// Parses the XML data passed to it and restores the registry entries it holds.
        /// </summary>
        /// <param name="XmlString"> The XML backup file</param>
        /// <remarks>
        /// Note: this doesn't fully validate the data; deeper validation using XML Schema needs
        /// to be done here to verify additional characteristics.
        /// </remarks>
        /// <returns>Returns true on success.</returns>
        private bool LoadDataFromBackupXML(string XmlString)
        {
            // An empty backup returns false before any search, so neither the registry nor RegData
            // is touched.
            if(XmlString.Equals(""))
            {
                return(false);
            }//something is wrong, the backup file is empty; none of the xml elements will parse.
            
            int SearchStart = 0, FirstArchive = -1, XmlLength = -1;
            int i;
            // DevaIdArray lists the device ids whose registry has already been deleted during this
            // load, with every VelbetorCmm location sharing one "VelbetorCmm" slot. nIndex is its
            // length. The array starts null and grows by one element for each new id.
            string []DevaIdArray = null;
            int nIndex = 0;

            try
            {
                //Get the position of the ArchiveEntries start token and the end of the string.
                FirstArchive = XmlString.IndexOf("<" + "ArchiveEntries" + ">", SearchStart, XmlString.Length - SearchStart);
                XmlLength = XmlString.Length;


                // XmlLength is always set by this point, so the test depends only on FirstArchive.
                // With no "<ArchiveEntries>" tag in the string, control skips to return true and
                // nothing is restored.
                if(FirstArchive != -1 && XmlLength != -1)// luckily we found both, so continue
                {
                    int NumberofArchives = 0; // number of ArchiveEntries items in the xml file.
                    // The count starts at the first opening tag, so closing tags that come before
                    // it are not counted.
                    int position = FirstArchive; // the string start position in number of chars from beginning of XmlString

                    string EndOfArchString = "<" + "/ArchiveEntries" + ">"; // the token we're looking for!

                    // this is the loop to find the number of ArchiveEntry elements in the XML format file
                    while(position != -1)
                    {
                        // The three-argument IndexOf searches XmlLength - position characters
                        // starting at position, which is exactly the rest of the string, so start
                        // plus count never passes the end.
                        position = XmlString.IndexOf(EndOfArchString, position, XmlLength - position);
                        if(position != -1) //did we find anything?
                        {
                            // Without the +1 the same closing tag would be found again and the
                            // loop would never end. For example, a tag found at 120 starts the
                            // next search at 121.
                            position++;//start the next search at 1 character past where this one was found.
                            NumberofArchives++; // count this archive entry against our total
                        }
                    }

                    // NumberofArchives is used only as this gate, because the load loop below
                    // finds every block again on its own. A file that has opening tags but no
                    // closing tag therefore restores nothing.
                    if(NumberofArchives > 0) //Once we have a few archives entries, lets do the loop for loading them.
                    {
                        int ArchiveStart = FirstArchive;
                        int ArchiveEnd = 0;

                        // Set when the axis mask key has just been restored, so that the axis tabs
                        // are regenerated right after that one write, inside the loop, and the
                        // flag is then reset for later blocks.
                        bool FoundNewAxisEntry = false;

                        while(ArchiveStart != -1) //( while it was found )
                        {
                            // Each pass searches from the previous block's start plus one. This
                            // skips the opening tag just handled and lands on the next block.
                            ArchiveStart = XmlString.IndexOf("<" + "ArchiveEntries" + ">", ArchiveStart, XmlLength - ArchiveStart);

                            if(ArchiveStart != -1)
                            {
                                // The closing tag is searched from this block's opening tag, so
                                // ArchiveEnd is the first "</ArchiveEntries>" after it. Every
                                // element search below is limited to ArchiveStart..ArchiveEnd,
                                // which keeps one block from reading a neighbour's elements.
                                ArchiveEnd = XmlString.IndexOf(EndOfArchString, ArchiveStart, XmlLength - ArchiveStart);

                                // An opening tag with no closing tag after it is skipped. The
                                // outer loop still advances past it.
                                if((ArchiveStart != -1) && (ArchiveEnd != -1)) // in case the user modified the file!
                                {
                                    // first, find the RegKey element and take its contents.
                                    string CurrentRegistryKey =  null;
                                    // Optional elements keep these defaults when absent: a missing
                                    // RegLocation leaves null, a missing RegDataType leaves 0 and
                                    // a missing Value leaves null. CurrentTabIndex is always
                                    // replaced by the Index element.
                                    string CurrentRegistryLocation = null;
                                    string CurrentDataValue = null;
                                    int CurrentKeyType = 0;
                                    int CurrentRegDataType = 0;
                                    int CurrentDevaId = 0;
                                    int CurrentTabIndex = -1;

                                    // RegKey has no missing-element check. If either tag is absent
                                    // the position is -1 and Substring throws, which ends the
                                    // whole load through the catch below. Blocks restored before
                                    // that point stay written.
                                    int RegKeyPos = XmlString.IndexOf("<RegKey>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    int RegKeyPosEnd = XmlString.IndexOf("</RegKey>", ArchiveStart, ArchiveEnd - ArchiveStart);

                                    // 8 is the length of "<RegKey>". For "<RegKey>Gain</RegKey>"
                                    // starting at 50, the closing tag is at 62, so the substring
                                    // starts at 58 with length 62 - 50 - 8 = 4, giving "Gain".
                                    CurrentRegistryKey = XmlString.Substring(RegKeyPos + 8, RegKeyPosEnd - RegKeyPos - 8);
                                    
                                    // do the same for the RegLocation registry element
                                    RegKeyPos = XmlString.IndexOf("<RegLocation>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    RegKeyPosEnd = XmlString.IndexOf("</RegLocation>", ArchiveStart, ArchiveEnd - ArchiveStart);

                                    if(RegKeyPos != -1 && RegKeyPosEnd != -1)
                                        CurrentRegistryLocation = XmlString.Substring(RegKeyPos + 13, RegKeyPosEnd - RegKeyPos - 13);
                                    
                                    //Ok. so we have RegKey and RegLocation. let's find the KeyType value, should be an INT in string format
                                    RegKeyPos = XmlString.IndexOf("<KeyType>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    // KeyType is required. A missing tag or non-numeric text makes
                                    // the next line throw, and the catch then reports the error
                                    // and returns false.
                                    RegKeyPosEnd = XmlString.IndexOf("</KeyType>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    
                                    // 9 is the length of "<KeyType>". The parsed number is
                                    // compared with RegData KeyType values and selects the write
                                    // path in RestoreEntry.
                                    CurrentKeyType = int.Parse(XmlString.Substring(RegKeyPos + 9, RegKeyPosEnd - RegKeyPos - 9));
                                    
                                    //let's find the RegDataType value, should be an INT in string format
                                    RegKeyPos = XmlString.IndexOf("<RegDataType>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    RegKeyPosEnd = XmlString.IndexOf("</RegDataType>", ArchiveStart, ArchiveEnd - ArchiveStart);

                                    if(RegKeyPos != -1 && RegKeyPosEnd != -1)
                                    {
                                        // 13 is the length of "<RegDataType>". When the element is
                                        // absent, the type stays 0.
                                        CurrentRegDataType = int.Parse(XmlString.Substring(RegKeyPos + 13, RegKeyPosEnd - RegKeyPos - 13));
                                    }
                                    
                                    //let's find the VelbetorId value, should be an INT in string format
                                    RegKeyPos = XmlString.IndexOf("<VelbetorId>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    // VelbetorId is required in the same way as KeyType. The
                                    // parsed value is the device id used both for DeleteRegistry
                                    // and for matching RegData entries.
                                    RegKeyPosEnd = XmlString.IndexOf("</VelbetorId>", ArchiveStart, ArchiveEnd - ArchiveStart);

                                    // 12 is the length of "<VelbetorId>".
                                    CurrentDevaId = int.Parse(XmlString.Substring(RegKeyPos + 12, RegKeyPosEnd - RegKeyPos - 12));

                                    // This flag is set when this device id, or the shared
                                    // "VelbetorCmm" location, is already in DevaIdArray, that is, when
                                    // its registry was already cleared during this load.
                                    bool AxisClearRequired = false;

                                    // check whether the registry of this device id has already been cleared
                                    for(i = 0; i < nIndex; i++)
                                    {
                                        // nIndex is 0 while DevaIdArray is still null, so this
                                        // loop body only runs once the array holds at least one
                                        // id.
                                        if(DevaIdArray != null)
                                        {
                                            // All VelbetorCmm locations share one "VelbetorCmm" slot in
                                            // the array, whatever their device id.
                                            if(CurrentRegistryLocation.Contains("VelbetorCmm"))
                                            {
                                                if(DevaIdArray[i] == "VelbetorCmm")
                                                    AxisClearRequired = true;

                                            }else if(DevaIdArray[i] == CurrentDevaId.ToString(CultureInfo.InvariantCulture))
                                                AxisClearRequired = true;
                                        }
                                    }

                                    // if this device ID was found in the array, it has already been cleared, so we don't have to delete it.
                                    if(!AxisClearRequired)
                                    {
                                        // Worked trace: blocks for device id 1, then id 1 again,
                                        // then a VelbetorCmm location with id 2. The first calls
                                        // DeleteRegistry(1, null), the second is skipped, and the
                                        // third calls DeleteRegistry(2, "VelbetorCmm"), leaving
                                        // DevaIdArray as {"1", "VelbetorCmm"}. The delete runs
                                        // before this block's own value is restored, so later
                                        // blocks for the same id are not wiped.
                                        if(CurrentRegistryLocation.Contains("VelbetorCmm"))
                                            DeleteRegistry((uint)CurrentDevaId, "VelbetorCmm");
                                        else
                                            DeleteRegistry((uint)CurrentDevaId, null);

                                        // The array grows by one element: the old array is kept in
                                        // dummycopyarray, a new array one element longer is made,
                                        // the first nIndex - 1 ids are copied over, and the new id
                                        // goes in the last slot.
                                        string []dummycopyarray = DevaIdArray;
                                    
                                        nIndex++;

                                        DevaIdArray = new string[nIndex];

                                        if(dummycopyarray != null)
                                        {
                                            for(i = 0; i < nIndex - 1; i++)
                                            {
                                                DevaIdArray[i] = dummycopyarray[i];
                                            }
                                        }

                                        // Storing the id as invariant-culture text keeps it in the
                                        // same form as the comparison above, so a repeated id is
                                        // recognised.
                                        if(CurrentRegistryLocation.Contains("VelbetorCmm"))
                                            DevaIdArray[nIndex - 1] = "VelbetorCmm";
                                        else
                                            DevaIdArray[nIndex - 1] = CurrentDevaId.ToString(CultureInfo.InvariantCulture);
                                    }

                                    // the Index element holds the axis sheet index of this entry
                                    RegKeyPos = XmlString.IndexOf("<Index>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    // The value read here is compared with AxisTabIndex. The write
                                    // routines add an axis path prefix only when it is not -1.
                                    RegKeyPosEnd = XmlString.IndexOf("</Index>", ArchiveStart, ArchiveEnd - ArchiveStart);

                                    // 7 is the length of "<Index>". This element is required, and
                                    // a missing or non-numeric index throws into the catch.
                                    CurrentTabIndex = int.Parse(XmlString.Substring(RegKeyPos + 7, RegKeyPosEnd - RegKeyPos - 7));

                                    RegKeyPos = XmlString.IndexOf("<Value>", ArchiveStart, ArchiveEnd - ArchiveStart);
                                    RegKeyPosEnd = XmlString.IndexOf("</Value>", ArchiveStart, ArchiveEnd - ArchiveStart);

                                    // 7 is the length of "<Value>". A missing Value element leaves
                                    // CurrentDataValue null.
                                    if(RegKeyPos != -1 && RegKeyPosEnd != -1)
                                        CurrentDataValue = XmlString.Substring(RegKeyPos + 7, RegKeyPosEnd - RegKeyPos - 7);

                                    // SearchAgain records whether any RegData entry matched. The
                                    // loop does not stop at the first match, so every entry whose
                                    // fields all match is restored.
                                    bool SearchAgain = false;

                                    //now have everything we need; need to find the regkey with the appropriate deva id and axis sheet index, and value.
                                    for(int searchindex = 0; searchindex < numRegKeys; searchindex++)
                                    {
                                        // Entries with a non-empty RegLocation must match all six
                                        // fields, location included. Entries with a null or empty
                                        // location ignore the location and match on the other
                                        // five.
                                        if(RegData[searchindex].RegLocation != null && RegData[searchindex].RegLocation != "")
                                        {
                                            if( RegData[searchindex].RegKey == CurrentRegistryKey &&
                                                RegData[searchindex].RegLocation == CurrentRegistryLocation &&
                                                RegData[searchindex].KeyType == CurrentKeyType &&
                                                RegData[searchindex].RegDataType == CurrentRegDataType &&
                                                RegData[searchindex].DevaId == CurrentDevaId &&
                                                RegData[searchindex].AxisTabIndex == CurrentTabIndex)
                                            {
                                                RegData[searchindex].ValueInReg = CurrentDataValue;
                                                // Changed must be true here, because RestoreEntry
                                                // writes nothing otherwise. RestoreEntry clears the
                                                // flag again after writing, so later batch writes do
                                                // not repeat this one.
                                                RegData[searchindex].Changed = true;
                                                RegData[searchindex].bNumericDefaultApplied = false;
                                                RestoreEntry(RegData[searchindex]);
                                                SearchAgain = true;
                                            }
                                        }else //globals, no axis index
                                        {
                                            // Global entries have no stored location, so the
                                            // block's RegLocation plays no part in matching them.
                                            if( RegData[searchindex].RegKey == CurrentRegistryKey &&
                                                RegData[searchindex].KeyType == CurrentKeyType &&
                                                RegData[searchindex].RegDataType == CurrentRegDataType &&
                                                RegData[searchindex].DevaId == CurrentDevaId &&
                                                RegData[searchindex].AxisTabIndex == CurrentTabIndex)
                                            {
                                                RegData[searchindex].ValueInReg = CurrentDataValue;
                                                RegData[searchindex].Changed = true;
                                                // When the restored key is the axis mask, the axis
                                                // count is recomputed from this entry before it is
                                                // written.
                                                if(CurrentRegistryKey == AxesMaskString)
                                                {
                                                    m_nNumAxis = CountAxes(RegData[searchindex]);
                                                    FoundNewAxisEntry = true;
                                                }
                                                RegData[searchindex].bNumericDefaultApplied = false;
                                                RestoreEntry(RegData[searchindex]);
                                                if(FoundNewAxisEntry)
                                                {
                                                    // Making the current mask the initial one means
                                                    // RestoreChangedEntries, which compares the two
                                                    // masks, will not treat the restored mask as a
                                                    // change to undo. The tabs are then rebuilt at once,
                                                    // inside the block loop.
                                                    m_nInitialAxisBitMask = m_nAxisBitMask;
                                                    RegenerateAxisTabs();
                                                    FoundNewAxisEntry = false;
                                                }
                                                SearchAgain = true;
                                            }
                                        }
                                    }


                                    // With no matching RegData entry, a standalone entry is built
                                    // from the block and written. It is not added to RegData, so
                                    // later loops over RegData never see it.
                                    if(!SearchAgain)
                                    {
                                        DevaRegEntryData.RegEntryData ResegEntry = new DevaRegEntryData.RegEntryData();

                                        ResegEntry.RegKey = CurrentRegistryKey;
                                        ResegEntry.RegLocation = CurrentRegistryLocation;
                                        ResegEntry.KeyType = CurrentKeyType;
                                        ResegEntry.RegDataType = CurrentRegDataType;
                                        ResegEntry.DevaId = CurrentDevaId;

                                        ResegEntry.ValueInReg = CurrentDataValue;
                                        ResegEntry.Changed = true;
                                        // If the block's index is not -1, RestoreEntry prefixes
                                        // the location with the axis path. Fields not set here,
                                        // such as Multiplier, NumQBits and Dynamic, keep their
                                        // freshly constructed values.
                                        ResegEntry.AxisTabIndex = CurrentTabIndex;

                                        ResegEntry.bNumericDefaultApplied = false;
                                        RestoreEntry(ResegEntry);
                                    }
                                }
                            }

                            // Advancing past the opening tag just handled is what moves the scan
                            // forward. Once no further tag is found, ArchiveStart is -1 and the
                            // loop ends.
                            if(ArchiveStart != -1) ArchiveStart += 1;//continue searching where we left off (+1), that way we can be sure to find more.

                        }// after we've read in all of the backup entries (the ArchiveEntries tokens)

                        // Both refresh calls run once, after every block has been processed,
                        // rather than once per block.
                        ReloadAxisStrings();

                        RegeneratePerAxisEntries();
                    }
                }

                // True is also returned when the string held no ArchiveEntries blocks and nothing
                // was restored.
                return(true);
            }
            catch(Exception errorResult)
            {
                // An exception from any step, such as a missing required element, non-numeric text
                // or a failing restore call, shows its message and leads to the false return
                // below. Writes done before the failure are not undone.
                MessageBox.Show(errorResult.Message, "Error Parsing Xml Data");
            }

            return(false);
        }

        /// <summary>
        /// Writes the value of a given registry entry.
        /// </summary>
        /// <param name="RegData">Contains the entry data to write to the registry.</param>
        /// <returns>True on success</returns>
        private bool RestoreEntry(DevaRegEntryData.RegEntryData RegData)
        {
            // Only an entry with Changed set is written, and callers set the flag just before
            // calling. An unchanged entry returns true with no write.
            if(RegData.Changed)
            {
                // speclength is the byte size of the UTF-16 text plus its terminator. For "1500"
                // it is (4 + 1) * 2 = 10. It is used only for string writes, while integer writes
                // pass 4.
                UInt32 speclength = (UInt32)((RegData.ValueInReg.Length + 1) * 2);
					
                UInt32 databaseid = (UInt32)RegData.DevaId;
                UInt32 typeofreg = (UInt32)RegData.RegDataType;
                UInt32 dynamic = (UInt32)RegData.Dynamic;
                IntPtr saveptr;
                string prevRegLoc = null;
                // A tab index other than -1 marks a per-axis entry. Its location becomes "Axis",
                // then FindAxisIndex of the tab, a backslash and the stored location. For example,
                // location "Tune" with FindAxisIndex returning 2 gives "Axis2\Tune". prevRegLoc
                // keeps the original so it can be put back after the write.
                if(RegData.AxisTabIndex != -1)
                {
                    prevRegLoc = RegData.RegLocation;
                    RegData.RegLocation = "Axis" + FindAxisIndex(RegData.AxisTabIndex).ToString(CultureInfo.InvariantCulture) + "\\" + prevRegLoc;
                }

                switch(RegData.KeyType)
                {
                    case (int)KeyTypeRegister.DevaValueRegister: //we're doing a regular value, no array since all are unique.
                    {
                        // The shown text is saved so that scaling by the multiplier changes only
                        // what is written, not the value the entry keeps.
                        string shownvalue = RegData.ValueInReg;

                        // A multiplier turns the shown value into the stored one by division.
                        // Shown "250" with Multiplier "0.5" writes "500". A parse failure leaves
                        // temp or temp1 at 0, and a 0 on either side writes the shown text
                        // unchanged.
                        if(RegData.Multiplier != null && RegData.Multiplier != "")
                        {
                            double temp = 0;
                            double temp1 = 0;
                            if(RegData.ValueInReg != "")//avoid an error if the text box is empty!
                            {
                                try
                                {
                                    temp = Double.Parse(RegData.ValueInReg, CultureInfo.InvariantCulture);
                                }
                                catch(Exception)
                                {
                                }

                                try
                                {
                                    temp1 = Double.Parse(RegData.Multiplier, CultureInfo.InvariantCulture);
                                }
                                catch(Exception)
                                {
                                }

                                if(temp != 0 && temp1 != 0)
                                {
                                    temp /= temp1;
                                    RegData.ValueInReg = temp.ToString(CultureInfo.InvariantCulture);
                                    // The length is recomputed because the divided value's text
                                    // can differ in length. "500" needs (3 + 1) * 2 = 8 bytes.
                                    speclength = (UInt32)((RegData.ValueInReg.Length + 1) * 2);
                                }
                            }

                        }

                        // StringToHGlobalUni copies the text into unmanaged memory for
                        // WriteRegistry. The block is freed as soon as the write returns.
                        saveptr = Marshal.StringToHGlobalUni(RegData.ValueInReg);

                        WriteRegistry(databaseid, RegData.RegLocation, RegData.RegKey, saveptr, speclength, typeofreg, dynamic);
                        Marshal.FreeHGlobal(saveptr);

                        // Putting the shown value back keeps ValueInReg in display units after the
                        // scaled value has been written.
                        RegData.ValueInReg = shownvalue;
				        
                        break;
                    }
                    default:
                    {
                        // Every key type other than DevaValueRegister is written by its registry
                        // data type: DWord as a 4-byte integer, and String or any other kind as
                        // UTF-16 text.
                        switch((RegistryValueKind)typeofreg)
                        {
                            case RegistryValueKind.String:
                            default: // other registry types are written as a string as well
                            {
                                saveptr = Marshal.StringToHGlobalUni(RegData.ValueInReg);
                                WriteRegistry(databaseid, RegData.RegLocation, RegData.RegKey, saveptr, speclength, typeofreg, dynamic);
                                Marshal.FreeHGlobal(saveptr);
                                break;
                            }
                            case RegistryValueKind.DWord:
                            {
                                switch(RegData.KeyType)
                                {
                                    case (int)KeyTypeRegister.DevaFixedpointDecimalRegister:
                                    {
                                        // Fixed-point conversion multiplies by 2^NumQBits and
                                        // truncates toward zero. 1.5 with 16 bits gives 98304, and
                                        // -0.3 with 8 bits gives -76.8, stored as -76. Empty or
                                        // non-numeric text makes the parse throw, and the
                                        // exception reaches the caller.
                                        double fixedpointdecimalcalc = double.Parse(RegData.ValueInReg, CultureInfo.InvariantCulture);
                                        // convert the decimal value to its fixed point representation
                                        saveptr = Marshal.AllocHGlobal(4);
                                        Int32 fixedpointdecimalmultiple = (int)(fixedpointdecimalcalc * (1 << RegData.NumQBits));

                                        Marshal.WriteInt32(saveptr, fixedpointdecimalmultiple);

                                        WriteRegistry(databaseid, RegData.RegLocation, RegData.RegKey, saveptr, 4,
                                                        typeofreg, dynamic);
                                        Marshal.FreeHGlobal(saveptr);
                                        break;
                                    }

                                    case (int)KeyTypeRegister.DevaFixedpointRegister:
                                    {
                                        // A fixed-point register already holds its raw integer
                                        // text, so it is parsed and written without scaling. The
                                        // same is true of every other DWord key type below.
                                        Int32 fixedpointmultiple = Int32.Parse(RegData.ValueInReg, CultureInfo.InvariantCulture);
                                        saveptr = Marshal.AllocHGlobal(4);
                                        Marshal.WriteInt32(saveptr, fixedpointmultiple);
                                        WriteRegistry(databaseid, RegData.RegLocation, RegData.RegKey, saveptr, 4,
                                                        typeofreg, dynamic);
                                        Marshal.FreeHGlobal(saveptr);
                                        break;
                                    }
                                    default:
                                    {
                                        Int32 regvalue = Int32.Parse(RegData.ValueInReg, CultureInfo.InvariantCulture);

                                        saveptr = Marshal.AllocHGlobal(4);
                                        Marshal.WriteInt32(saveptr, regvalue);
                                        WriteRegistry(databaseid, RegData.RegLocation, RegData.RegKey, saveptr, 4,
                                                        typeofreg, dynamic);
                                        Marshal.FreeHGlobal(saveptr);
                                        break;
                                    }

                                }
                                break;
                            }
                        }
                        break;
                    }
                }

                // Restoring the relative location keeps the entry's stored path free of the axis
                // prefix, so the next write does not prefix it twice.
                if(RegData.AxisTabIndex != -1)
                {
                    RegData.RegLocation = prevRegLoc;
                }

                // Clearing Changed stops UpdateChangedEntries from writing this entry a second
                // time.
                RegData.Changed = false;
            }

            // Every path that does not throw returns true.
            return true;
        }

        /*********************************************** * 
         *                                             *
         *            end loadsave registry            *
         *                                             *
        *************************************************/

        /// <summary>
        /// Shows a message when the validation of an XML file fails.
        /// </summary>
        private static void valHandler(Object sender, ValidationEventArgs e)
        {
            // The message, owned by the sending form, is shown only when the sender's runtime type
            // name equals this text. Any other sender is ignored silently.
            if(sender.GetType().ToString() == ("RenleLio"))
                MessageBox.Show(((Form)sender), "XML file Validation failed: " + e.Message);
        }
        
        /********************************* * 
         *	 Save/Restore Registry		 *
         *								 *
        *********************************/

        /// <summary>
        /// Writes all changed registry entries and clears their changed flags.
        /// </summary>
        /// <returns>True</returns>
        private bool UpdateChangedEntries()
        {
            // Walks the first numRegKeys entries and, for each changed one, writes it and clears
            // Changed.
            for(int i = 0; i < numRegKeys; i++)
            {
                if(RegData[i].Changed)
                {
                    // The byte size of the text plus its terminator. When ValueInReg is "", this
                    // is (0 + 1) * 2 = 2.
                    UInt32 speclength = (UInt32)((RegData[i].ValueInReg.Length + 1) * 2);
					
                    UInt32 databaseid = (UInt32)RegData[i].DevaId;
                    UInt32 typeofreg = (UInt32)RegData[i].RegDataType;
                    UInt32 dynamic = (UInt32)RegData[i].Dynamic;
                    IntPtr saveptr;
                    string prevRegLoc = null;
                    // Same temporary axis prefix as in RestoreEntry. It is undone after the
                    // switch.
                    if(RegData[i].AxisTabIndex != -1)
                    {
                        prevRegLoc = RegData[i].RegLocation;
                        RegData[i].RegLocation = "Axis" + FindAxisIndex(RegData[i].AxisTabIndex).ToString(CultureInfo.InvariantCulture) + "\\" + prevRegLoc;
                    }

                    switch(RegData[i].KeyType)
                    {
                        case (int)KeyTypeRegister.DevaTypeArrayRegister: //"StringArray":
                        {
                            // An array entry writes one registry value per parsed field pair,
                            // named RegKey plus the column number and holding the value as text.
                            // RegKey "Tap" with columns {0, 3} and values {10, -2} writes "Tap0" =
                            // "10" and "Tap3" = "-2". With zero fields, or when parsing fails,
                            // nothing is written, yet Changed is still cleared below.
                            int numType6Entries = GetNumberType6Fields(RegData[i].ValueInReg);
                            if(numType6Entries > 0)
                            {
                                int[] csvcols = new int[numType6Entries];
                                int[] csvvalues = new int[numType6Entries];
                                if(ParseType6Fields(RegData[i].ValueInReg, csvcols, csvvalues, numType6Entries))
                                {
                                    for(int j = 0; j < numType6Entries; j++)
                                    {
                                        string regkeynumber = RegData[i].RegKey + csvcols[j].ToString(CultureInfo.InvariantCulture);//subindex

                                        // A new array is made on each pass, and only slot j is
                                        // filled and used.
                                        String[] type6Values = new String[numType6Entries];
                                        type6Values[j] = csvvalues[j].ToString(CultureInfo.InvariantCulture);
                                        saveptr = Marshal.StringToHGlobalUni(type6Values[j]);

                                        // The byte length comes from each element's own text, not
                                        // from speclength, which was computed from the whole field
                                        // string.
                                        WriteRegistry(databaseid, RegData[i].RegLocation, regkeynumber, saveptr, (UInt32)((type6Values[j].Length + 1) * 2), typeofreg, dynamic);
                                        Marshal.FreeHGlobal(saveptr);

                                    }
                                }
                            }


                            break;
                        }
                        case ((int)KeyTypeRegister.DevaValueRegister): //we're doing a regular value, no array since all are unique.
                        {
                            string shownvalue = RegData[i].ValueInReg;

                            // Same multiplier scaling as in RestoreEntry. ValueInReg is restored
                            // to the shown text after the write.
                            if(RegData[i].Multiplier != null && RegData[i].Multiplier != "")
                            {
                                double temp = 0;
                                double temp1 = 0;
                                if(RegData[i].ValueInReg != "")//avoid an error if the text box is empty!
                                {
                                    try
                                    {
                                        temp = Double.Parse(RegData[i].ValueInReg, CultureInfo.InvariantCulture);
                                    }
                                    catch(Exception)
                                    {
                                    }

                                    try
                                    {
                                        temp1 = Double.Parse(RegData[i].Multiplier, CultureInfo.InvariantCulture);
                                    }
                                    catch(Exception)
                                    {
                                    }

                                    if(temp != 0 && temp1 != 0)
                                    {
                                        temp /= temp1;
                                        RegData[i].ValueInReg = temp.ToString(CultureInfo.InvariantCulture);
                                        speclength = (UInt32)((RegData[i].ValueInReg.Length + 1) * 2);
                                    }
                                }
                            }

                            saveptr = Marshal.StringToHGlobalUni(RegData[i].ValueInReg);

                            WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, speclength, typeofreg, dynamic);

                            Marshal.FreeHGlobal(saveptr);

                            RegData[i].ValueInReg = shownvalue;
				        
                            break;
                        }
                        // These four key types are not written here. Their Changed flag is still
                        // cleared at the end of the loop body.
                        case (int)KeyTypeRegister.StreamAXT:
                        {
                            break; //nothing do to!
                        }
                        case (int)KeyTypeRegister.StreamAXT_DSPFE2:
                        {
                            break; //nothing to do!
                        }

                        case (int)KeyTypeRegister.StreamAXT_DSPFE3:
                        {
                            break; //nothing to do!
                        }

                        case (int)KeyTypeRegister.AudioGain:
                        {
                            break; //nothing to do!
                        }
                        default:
                        {
                            switch((RegistryValueKind)typeofreg)
                            {
                                case RegistryValueKind.String:
                                default: // other registry types are written as a string as well
                                {
                                    saveptr = Marshal.StringToHGlobalUni(RegData[i].ValueInReg);

                                    WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, speclength, typeofreg, dynamic);


                                    Marshal.FreeHGlobal(saveptr);
                                    break;
                                }
                                case RegistryValueKind.DWord:
                                {
                                    switch(RegData[i].KeyType)
                                    {
                                        case (int)KeyTypeRegister.DevaFixedpointDecimalRegister:
                                        {
                                            // An empty or null value is checked before parsing, so
                                            // an empty text box does not throw. It is written as
                                            // an empty string of speclength bytes, which is 2 for
                                            // "".
                                            if(RegData[i].ValueInReg != null && RegData[i].ValueInReg != "")
                                            {
                                                double fixedpointdecimalcalc = double.Parse(RegData[i].ValueInReg, CultureInfo.InvariantCulture);
                                                // convert the decimal value to its fixed point representation
                                                saveptr = Marshal.AllocHGlobal(4);
                                                // 1 << NumQBits is an int shift, so NumQBits from 0
                                                // to 30 gives positive scale factors from 1 to 2^30.
                                                Int32 fixedpointdecimalmultiple = (int)(fixedpointdecimalcalc * (1 << RegData[i].NumQBits));

                                                Marshal.WriteInt32(saveptr, fixedpointdecimalmultiple);

                                                WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, 4,
                                                                typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                            }
                                            else // an empty value is written as an empty string
                                            {
                                                saveptr = Marshal.StringToHGlobalUni("");
                                                WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, speclength, typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                            }
                                            break;
                                        }

                                        case (int)KeyTypeRegister.DevaFixedpointRegister:
                                        {
                                            if(RegData[i].ValueInReg != null && RegData[i].ValueInReg != "")
                                            {
                                                // Fixed-point raw text is parsed and written
                                                // unscaled. The empty-value branch below writes an
                                                // empty string instead.
                                                Int32 fixedpointmultiple = Int32.Parse(RegData[i].ValueInReg, CultureInfo.InvariantCulture);
                                                saveptr = Marshal.AllocHGlobal(4);
                                                Marshal.WriteInt32(saveptr, fixedpointmultiple);
                                                WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, 4,
                                                                typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                            }
                                            else // an empty value is written as an empty string
                                            {
                                                saveptr = Marshal.StringToHGlobalUni("");
                                                WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, speclength, typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                            }
                                            break;
                                        }
                                        default:
                                        {
                                            if(RegData[i].ValueInReg != null && RegData[i].ValueInReg != "")
                                            {
                                                // Any other DWord key type is parsed as a plain
                                                // integer and written as 4 bytes.
                                                Int32 regvalue = Int32.Parse(RegData[i].ValueInReg, CultureInfo.InvariantCulture);

                                                saveptr = Marshal.AllocHGlobal(4);
                                                Marshal.WriteInt32(saveptr, regvalue);
                                                WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, 4,
                                                                typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                            }
                                            else // an empty value is written as an empty string
                                            {
                                                saveptr = Marshal.StringToHGlobalUni("");
                                                WriteRegistry(databaseid, RegData[i].RegLocation, RegData[i].RegKey, saveptr, speclength, typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                            }
                                            break;
                                        }

                                    }
                                    break;
                                }
                            }

                            break;
                        }

                    }
                    if(RegData[i].AxisTabIndex != -1)
                    {
                        RegData[i].RegLocation = prevRegLoc;
                    }
                    // Each entry visited with Changed set ends with Changed cleared, whether or
                    // not anything was written for it.
                    RegData[i].Changed = false;
                }
            }
            return true;
        }


        /// <summary>
        /// Restores registry entries for entries that were changed to their previous value.
        /// </summary>
        /// <remarks>
        /// This utilizes the InitialData value in RegData array entries to reload RegData entries with the value they had when the program was initialized.
        /// </remarks>
        /// <returns>True when nothing was changed, otherwise the result of writing the changed entries.</returns>
        private bool RestoreChangedEntries()
        {
            // bModified records whether any entry was reverted, and so whether a batch write is
            // needed.
            bool bModified = false;
            for(int i = 0; i < numRegKeys ; i++)
            {
                if(RegData[i].Changed)
                {
                    // Changed stays true on reverted entries, so the UpdateChangedEntries call at
                    // the end writes the initial values back and then clears the flags.
                    RegData[i].ValueInReg = RegData[i].InitialData;
                    bModified = true;
                }
            }

            // check if AxesMask was changed, and restore its data
            if(m_nAxisBitMask != m_nInitialAxisBitMask)
            {
                DevaRegEntryData.RegEntryData AxesMaskStruct = new DevaRegEntryData.RegEntryData();
                if(AxesMaskStruct != null)
                {
                    AxesMaskStruct.RegKey = AxesMaskString;
                    // The standalone mask entry targets device id 4 as a string-typed enable
                    // register, holding the initial mask as invariant-culture text, and is passed
                    // to UpdateEntry with -1.
                    AxesMaskStruct.DevaId = 4;
                    AxesMaskStruct.RegDataType = (int)Microsoft.Win32.RegistryValueKind.String; //REG_SZ;
                    AxesMaskStruct.KeyType = (int)KeyTypeRegister.DevaEnableRegister;//DEVA_ENABLE_REGISTER;
                    // save back to the value the axis mask was at when we initialized this instance of the program
                    AxesMaskStruct.ValueInReg = m_nInitialAxisBitMask.ToString(CultureInfo.InvariantCulture);
                    UpdateEntry(AxesMaskStruct, -1);
                }


            }

            // UpdateChangedEntries returns true on every path, so this method returns true unless
            // a write throws.
            if(bModified)
                return(UpdateChangedEntries()); // update the registry to reflect the restored values

            return(true);
        }

        /// <summary>
        /// Saves an entry that has been changed based on the RegData structure.
        /// </summary>
        /// <param name="j">The index of the entry in the RegData array.</param>
        /// <remarks>
        /// Entries that are marked for deletion are emptied in the registry instead.
        /// </remarks>
        /// <returns>True</returns>
        private bool SaveChangedEntry(int j)
        {
            // Only a changed entry is written, and Changed is not cleared here. A later
            // UpdateAllChanged still sees the entry and takes its value as the new initial data.
            if(RegData[j].Changed)
            {

                // Byte size of the UTF-16 text plus its terminator, used by the string writes
                // below.
                UInt32 speclength = (UInt32)((RegData[j].ValueInReg.Length + 1) * 2);
					
                UInt32 databaseid = (UInt32)RegData[j].DevaId;
                UInt32 typeofreg = (UInt32)RegData[j].RegDataType;
                UInt32 dynamic = (UInt32)RegData[j].Dynamic;
                IntPtr saveptr;
                string prevRegLoc = null;
                // The axis prefix is applied before both the write and the delete branch, so
                // RemoveRegistryValue receives the prefixed location. The relative location is
                // restored afterwards.
                if(RegData[j].AxisTabIndex != -1)
                {
                    prevRegLoc = RegData[j].RegLocation;
                    RegData[j].RegLocation = "Axis" + FindAxisIndex(RegData[j].AxisTabIndex).ToString(CultureInfo.InvariantCulture) + "\\" + prevRegLoc;
                }

                // An entry marked DoDelete is emptied in the registry instead of being written.
                if(!RegData[j].DoDelete)
                {
                    switch(RegData[j].KeyType)
                    {
                        case (int)KeyTypeRegister.DevaTypeArrayRegister: //"StringArray":
                        {
                            // The array key type writes each parsed field pair as RegKey plus the
                            // column number, the same way as in UpdateChangedEntries.
                            int numType6Entries = GetNumberType6Fields(RegData[j].ValueInReg);
                            if(numType6Entries > 0)
                            {
                                int[] csvcols = new int[numType6Entries];
                                int[] csvvalues = new int[numType6Entries];
                                if(ParseType6Fields(RegData[j].ValueInReg, csvcols, csvvalues, numType6Entries))
                                {
                                    for(int i = 0; i < numType6Entries; i++)
                                    {
                                        string regkeynumber = RegData[j].RegKey + csvcols[i].ToString(CultureInfo.InvariantCulture);//subindex

                                        String[] type6Values = new String[numType6Entries];
                                        type6Values[i] = csvvalues[i].ToString(CultureInfo.InvariantCulture);

                                        saveptr = Marshal.StringToHGlobalUni(type6Values[i]);

                                        WriteRegistry(databaseid, RegData[j].RegLocation, regkeynumber, saveptr, (UInt32)((type6Values[i].Length + 1) * 2), typeofreg, dynamic);
                                        Marshal.FreeHGlobal(saveptr);

                                    }
                                }
                            }
                            break;
                        }
                        case ((int)KeyTypeRegister.DevaValueRegister): //we're doing a regular value, no array since all are unique.
                        {
                            string shownvalue = RegData[j].ValueInReg;

                            // Same multiplier scaling as in RestoreEntry: the shown value divided
                            // by the multiplier is written, and the shown text is kept afterwards.
                            if(RegData[j].Multiplier != null && RegData[j].Multiplier != "")
                            {
                                double temp = 0;
                                double temp1 = 0;
                                if(RegData[j].ValueInReg != "")//avoid an error if the text box is empty!
                                {
                                    try
                                    {
                                        temp = Double.Parse(RegData[j].ValueInReg, CultureInfo.InvariantCulture);
                                    }
                                    catch(Exception)
                                    {
                                    }

                                    try
                                    {
                                        temp1 = Double.Parse(RegData[j].Multiplier, CultureInfo.InvariantCulture);
                                    }
                                    catch(Exception)
                                    {
                                    }

                                    if(temp != 0 && temp1 != 0)
                                    {
                                        temp /= temp1;
                                        RegData[j].ValueInReg = temp.ToString(CultureInfo.InvariantCulture);
                                        speclength = (UInt32)((RegData[j].ValueInReg.Length + 1) * 2);
                                    }
                                }

                            }

                            saveptr = Marshal.StringToHGlobalUni(RegData[j].ValueInReg);

                            WriteRegistry(databaseid, RegData[j].RegLocation, RegData[j].RegKey, saveptr, speclength, typeofreg, dynamic);

                            Marshal.FreeHGlobal(saveptr);

                            RegData[j].ValueInReg = shownvalue;
				        
                            break;
                        }
                        // No write is done for the stream and audio gain key types.
                        case (int)KeyTypeRegister.StreamAXT:
                        {
                            break; //nothing do to!
                        }
                        case (int)KeyTypeRegister.StreamAXT_DSPFE2:
                        {
                            break; //nothing to do!
                        }
                        case (int)KeyTypeRegister.StreamAXT_DSPFE3:
                        {
                            break; //nothing to do!
                        }
                        case (int)KeyTypeRegister.AudioGain:
                        {
                            break; //nothing to do!
                        }
                        default:
                        {
                            switch((RegistryValueKind)typeofreg)
                            {
                                case RegistryValueKind.String:
                                default: // other registry types are written as a string as well
                                {
                                    saveptr = Marshal.StringToHGlobalUni(RegData[j].ValueInReg);
                                    WriteRegistry(databaseid, RegData[j].RegLocation, RegData[j].RegKey, saveptr, speclength, typeofreg, dynamic);
                                    Marshal.FreeHGlobal(saveptr);
                                    break;
                                }
                                case RegistryValueKind.DWord:
                                {
                                    switch(RegData[j].KeyType)
                                    {
                                        case (int)KeyTypeRegister.DevaFixedpointDecimalRegister:
                                        {
                                            // As in UpdateChangedEntries, an empty value is
                                            // written as an empty string instead of being parsed.
                                            if(RegData[j].ValueInReg == "")
                                            {
                                                saveptr = Marshal.StringToHGlobalUni("");
                                                WriteRegistry(databaseid, RegData[j].RegLocation, RegData[j].RegKey, saveptr, speclength, typeofreg, dynamic);
                                                Marshal.FreeHGlobal(saveptr);
                                                break;
                                            }
                                            // Scaled by 2^NumQBits and truncated toward zero. With
                                            // NumQBits = 4, "2.7" becomes 43.2 and is written as
                                            // 43.
                                            double fixedpointdecimalcalc = double.Parse(RegData[j].ValueInReg, CultureInfo.InvariantCulture);
                                            // convert the decimal value to its fixed point representation
                                            Int32 fixedpointdecimalmultiple = (int)(fixedpointdecimalcalc * (1 << RegData[j].NumQBits));
                                            saveptr = Marshal.AllocHGlobal(4);
                                            Marshal.WriteInt32(saveptr, fixedpointdecimalmultiple);
                                            WriteRegistry(databaseid, RegData[j].RegLocation, RegData[j].RegKey, saveptr, 4,
                                                            typeofreg, dynamic);
                                            Marshal.FreeHGlobal(saveptr);
                                            break;
                                        }

                                        case (int)KeyTypeRegister.DevaFixedpointRegister:
                                        {
                                            // This branch parses without checking for empty text,
                                            // so an empty or non-numeric value throws to the
                                            // caller. The same applies to the default branch
                                            // below.
                                            Int32 fixedpointmultiple = Int32.Parse(RegData[j].ValueInReg, CultureInfo.InvariantCulture);
                                            saveptr = Marshal.AllocHGlobal(4);
                                            Marshal.WriteInt32(saveptr, fixedpointmultiple);
                                            WriteRegistry(databaseid, RegData[j].RegLocation, RegData[j].RegKey, saveptr, 4,
                                                              typeofreg, dynamic);
                                            Marshal.FreeHGlobal(saveptr);
                                            break;
                                        }
                                        default:
                                        {
                                            Int32 regvalue = Int32.Parse(RegData[j].ValueInReg, CultureInfo.InvariantCulture);
                                            saveptr = Marshal.AllocHGlobal(4);
                                            Marshal.WriteInt32(saveptr, regvalue);
                                            WriteRegistry(databaseid, RegData[j].RegLocation, RegData[j].RegKey, saveptr, 4,
                                                            typeofreg, dynamic);
                                            Marshal.FreeHGlobal(saveptr);
                                            break;
                                        }

                                    }
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    RemoveRegistryValue(RegData[j]);
                    // DoDelete is cleared after the empty value has been written, so the next save
                    // writes the entry normally again.
                    RegData[j].DoDelete = false; // now that it has been deleted, clear this register bit
                }
				
                if(RegData[j].AxisTabIndex != -1)
                {
                    RegData[j].RegLocation = prevRegLoc;
                }
            }
            return(true);
        }

        /// <summary>
        /// Empties the contents of a given registry entry.
        /// </summary>
        /// <param name="Data">The entry whose registry value is emptied.</param>
        private void RemoveRegistryValue(DevaRegEntryData.RegEntryData Data)
        {
            // Writes an empty string to the entry's location as given, without adding an axis
            // prefix itself. SaveChangedEntry applies the prefix before calling.
            UInt32 typeofreg = (UInt32)Data.RegDataType;
            UInt32 databaseid = (UInt32)Data.DevaId;
            IntPtr saveptr;
            string prevRegLoc = null;
            // 2 bytes is a single UTF-16 terminator, which is the byte size of an empty string.
            UInt32 speclength = 2; // an empty, null terminated string
            UInt32 dynamic = (UInt32)Data.Dynamic;

            saveptr = Marshal.StringToHGlobalUni("");
            WriteRegistry(databaseid, Data.RegLocation, Data.RegKey, saveptr, speclength, typeofreg, dynamic);
            Marshal.FreeHGlobal(saveptr);

            if(Data.AxisTabIndex != -1)
            {
               Data.RegLocation = prevRegLoc;
            }
        }

        /// <summary>
        /// Takes the current values of all changed entries as their new initial values.
        /// </summary>
        /// <returns>True if any entry was changed.</returns>
        public bool UpdateAllChanged()
        {
            // Sets a new baseline without touching the registry: each changed entry's current
            // value becomes its InitialData, so RestoreChangedEntries has nothing to revert for
            // it.
            bool valueschanged = false;
            for(int i = 0; i < numRegKeys; i++)
            {
                if(RegData[i].Changed)
                {
                    valueschanged = true;
                    RegData[i].Changed = false;
                    // Clearing Changed along with copying the value means later batch writes skip
                    // the entry until it is edited again.
                    RegData[i].InitialData = RegData[i].ValueInReg;
                }
            }
            return(valueschanged);
        }
        /***********************************
         *         Button Handlers         *
         ***********************************/

        /// <summary>
        /// Mapped to Apply button.
        /// </summary>
        /// <remarks>
        /// Commits the changed entries, marks that an automatic backup is required, and refreshes the property view
        /// while keeping its scroll position.
        /// </remarks>
        private void OnApplyClicked(object sender, EventArgs e)
        {
            // The return value is true only if some entry had Changed set, so an automatic backup
            // is requested only when there was something to apply.
            m_bAutoBackupRequired = UpdateAllChanged();
            // Aligning the initial mask with the current one stops RestoreChangedEntries from
            // reverting the applied axis mask.
            m_nInitialAxisBitMask = m_nAxisBitMask;

            int nCurrentTopIndex;
            
            // The top visible row of the current axis sheet is remembered so the view can scroll
            // back to it after the refresh. An empty view gives 0.
            if(m_CurrentTabIndex != -1)
            {
                if(gTabPages[m_CurrentTabIndex].lPropertyView.TopItem != null)
                {
                    nCurrentTopIndex = gTabPages[m_CurrentTabIndex].lPropertyView.TopItem.Index;
                }else
                {
                    nCurrentTopIndex = 0;//top entry in sheet
                }
            }else
            {
                // With no current axis sheet, the selected tab's top item is used, or the top
                // entry when there is none, as in the branch above.
                nCurrentTopIndex = gTabPages[tabControls.SelectedIndex].lPropertyView.TopItem != null ? gTabPages[tabControls.SelectedIndex].lPropertyView.TopItem.Index : 0;
            }
            
            // The property view is rebuilt after the values are committed. The rebuild can reset
            // the scroll position, which the steps below restore.
            RefreshPropertySelect();

            if(m_CurrentTabIndex != -1)
            {
                // Scrolling returns to the remembered row only if the rebuilt list still has that
                // many items.
                if(gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count > nCurrentTopIndex)
                {
                    gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[nCurrentTopIndex];
                    // The assignment is repeated when the top item reported after the first
                    // assignment is not the requested row.
                    if(gTabPages[m_CurrentTabIndex].lPropertyView.TopItem.Index != nCurrentTopIndex)
                    {
                        gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[nCurrentTopIndex];
                    }
                }else if(gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count > 0)
                {
                    // If the list got shorter than the remembered row, the view scrolls to its
                    // last item instead.
                    gTabPages[m_CurrentTabIndex].lPropertyView.TopItem = gTabPages[m_CurrentTabIndex].lPropertyView.Items[gTabPages[m_CurrentTabIndex].lPropertyView.Items.Count - 1];
                }
            }
        }

        /// <summary>
        /// Mapped to exit button.
        /// </summary>
        /// <remarks>
        /// Called by the OnCloseButton event. If changes were applied, an automatic backup is saved before the window is closed.
        /// </remarks>
        private void OnCloseButton(object sender, EventArgs e)
        {
            if(m_bAutoBackupRequired) //if an applied entry was changed, save it as the latest restore point before closeout
            {
                AutoBackup();
                // Clearing the flag means a later close, for instance after this one was cancelled
                // in OnFormClosing, makes no new backup unless Apply sets the flag again.
                m_bAutoBackupRequired = false;
            }
            Close(); // goes through OnFormClosing; allows cancel
        }
    }
}
