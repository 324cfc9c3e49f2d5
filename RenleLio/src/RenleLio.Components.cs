/*
 * Pulls tool component records out of an XML-formatted string by plain substring search, without
 * an XML parser, and fills the form's ToolData array with one entry per <Components> block. A
 * first pass counts closing tags to size the array. A second pass walks each opening and closing
 * pair and copies the text between child tags into string fields. A parse exception is shown in a
 * message box and latched in m_LoadError, which callers read back through GetLoadError.
 */
using System;
using System.Windows.Forms;

namespace RenleLio
{
    public partial class RenleLio : Form
    {
        #region COMMAND_ENUM

        /// <summary>
        /// Members take the default values 0, 1 and 2 in declaration order; the parsing method
        /// below does not use them.
        /// </summary>
        private enum VelbetorConfigParam
        {
            Velbetor_Num_Axis_Config_Param,
            Velbetor_Indexed_Axis_String,
            Velbetor_Indexed_Axis_Channel
        }
        #endregion

        public bool LoadComponentsFromXML(string XmlString)
        {
            // An empty string returns before any state is touched, so ToolData and
            // numToolComponents keep their earlier values.
            if (XmlString.Equals(""))
            {
                return false;
            }

            int index = 0;
            int currentIndex = -1;
            int endIndex = -1;

            try
            {
                index = 0;
                // Both passes start from the first opening tag, so text before it is ignored.
                currentIndex = XmlString.IndexOf("<Components>", index, (XmlString.Length - index));

                endIndex = XmlString.Length;


                //find the number of ToolComponents first
                if (currentIndex != -1 && endIndex != -1)
                {
                    numToolComponents = 0;
                    //start searching for the component strings if they are in the string
                    int tempIndex = currentIndex;
                    while (tempIndex != -1)
                    {
                        // The count comes from closing tags, and moving tempIndex one past each
                        // hit keeps the same tag from being found twice. For two blocks the loop
                        // finds two tags and then -1, leaving numToolComponents at 2.
                        tempIndex = XmlString.IndexOf("</Components>", tempIndex, (endIndex - tempIndex));
                        if (tempIndex != -1)
                        {
                            tempIndex++;
                            numToolComponents++;
                        }//</Components>
                    }//begin while loop for counting Components
                    if (numToolComponents > 0)
                    {
                        // The array is reallocated on each call that counts at least one block, so
                        // earlier entries are dropped.
                        ToolData = new DorlaTix.VelbetorToolComponentData[numToolComponents];

                        int ndx = 0;
                        int endndx = 0;
                        tempIndex = currentIndex;

                        if (tempIndex != -1)
                        {
                            while (tempIndex != -1)
                            {
                                tempIndex = XmlString.IndexOf("<Components>", tempIndex, (endIndex - tempIndex));
                                if (tempIndex != -1)
                                {
                                    // Each child tag search below runs only from this opening tag
                                    // up to its closing tag, so values from a sibling block are
                                    // not picked up.
                                    endndx = XmlString.IndexOf("</Components>", tempIndex, (endIndex - tempIndex));
                                    if (tempIndex != -1 && endndx != -1)
                                    {
                                        ToolData[ndx] = new DorlaTix.VelbetorToolComponentData();

                                        int startNdx = XmlString.IndexOf("<FriendlyName>", tempIndex, (endndx - tempIndex));
                                        int endNdx = XmlString.IndexOf("</FriendlyName>", tempIndex, (endndx - tempIndex));
                                        // 14 is the length of "<FriendlyName>", so the value
                                        // starts right after the opening tag.
                                        ToolData[ndx].FriendlyName = XmlString.Substring(startNdx + 14, (endNdx - startNdx - 14));

                                        startNdx = XmlString.IndexOf("<Length>", tempIndex, (endndx - tempIndex));
                                        endNdx = XmlString.IndexOf("</Length>", tempIndex, (endndx - tempIndex));
                                        if (startNdx != -1 && endNdx != -1)
                                        {
                                            // For "<Length>12</Length>" starting at position s,
                                            // the value begins at s+8 with length (s+10)-s-8 = 2,
                                            // giving "12". If either tag is absent, the field is
                                            // left unset.
                                            ToolData[ndx].Length = XmlString.Substring(startNdx + 8, (endNdx - startNdx - 8));
                                        }

                                        startNdx = XmlString.IndexOf("<Diameter>", tempIndex, (endndx - tempIndex));
                                        endNdx = XmlString.IndexOf("</Diameter>", tempIndex, (endndx - tempIndex));
                                        if (startNdx != -1 && endNdx != -1)
                                        {
                                            ToolData[ndx].Diameter = XmlString.Substring(startNdx + 10, (endNdx - startNdx - 10));
                                        }

                                        startNdx = XmlString.IndexOf("<UpperConnectionType>", tempIndex, (endndx - tempIndex));
                                        endNdx = XmlString.IndexOf("</UpperConnectionType>", tempIndex, (endndx - tempIndex));
                                        // 21 is the length of "<UpperConnectionType>", and also of
                                        // "<LowerConnectionType>" below.
                                        ToolData[ndx].UpperConnectionType = XmlString.Substring(startNdx + 21, (endNdx - startNdx - 21));

                                        startNdx = XmlString.IndexOf("<LowerConnectionType>", tempIndex, (endndx - tempIndex));
                                        endNdx = XmlString.IndexOf("</LowerConnectionType>", tempIndex, (endndx - tempIndex));
                                        ToolData[ndx].LowerConnectionType = XmlString.Substring(startNdx + 21, (endNdx - startNdx - 21));

                                        startNdx = XmlString.IndexOf("<ProbeEnableDelay>", tempIndex, (endndx - tempIndex));
                                        endNdx = XmlString.IndexOf("</ProbeEnableDelay>", tempIndex, (endndx - tempIndex));
                                        if (startNdx != -1 && endNdx != -1)
                                        {
                                            // 18 is the length of "<ProbeEnableDelay>", and also
                                            // of "<CalibrationReset>" below.
                                            ToolData[ndx].ProbeEnableDelay = XmlString.Substring(startNdx + 18, (endNdx - startNdx - 18));
                                        }

                                        startNdx = XmlString.IndexOf("<CalibrationReset>", tempIndex, (endndx - tempIndex));
                                        endNdx = XmlString.IndexOf("</CalibrationReset>", tempIndex, (endndx - tempIndex));
                                        if (startNdx != -1 && endNdx != -1)
                                        {
                                            ToolData[ndx].CalibrationReset = XmlString.Substring(startNdx + 18, (endNdx - startNdx - 18));
                                        }


                                        // ndx advances only when a full opening and closing pair
                                        // has been read.
                                        ndx++;
                                    }//</Components> must be in the statement to add a new Component
                                }
                                if (tempIndex != -1)
                                {
                                    // Stepping one past the matched opening tag makes the next
                                    // IndexOf find the following block instead of this one.
                                    tempIndex++;
                                }
                            }//end while loop for extracting Components
                        }//end if statement setting the tempIndex to the currentIndex of the "<Components>" string
                    }
                }
            }//end of try
            catch (Exception ex)
            {
                // An exception stops parsing at the current block, and entries already filled stay
                // in ToolData.
                MessageBox.Show(ex.Message, "Error Parsing Xml Data");
                m_LoadError = true;
            }

            return false;
        }


        /// <summary>
        /// Reports the flag set by the catch above. Nothing here clears it, so it stays true after
        /// a failed load.
        /// </summary>
        public bool GetLoadError()
        {
            return m_LoadError;
        }

        /// <summary>
        /// Returns the stored text. The parser above sets only the flag, not this string.
        /// </summary>
        public string GetLoadErrorString()
        {
            return m_LoadErrorString;
        }
    }
}
