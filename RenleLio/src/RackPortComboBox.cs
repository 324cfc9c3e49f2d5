/*
 * Drop-down for one rack port that offers Free, Unavailable and each tool component name, then
 * loads and saves its choice through the master racks form. SetMasterForm and SetIndex must be
 * called before LoadProperty, because loading reads components and the stored port key through the
 * master and uses the port index. The stored value has the form "code,name": code 0 is free, 1 is
 * unavailable, and 2 means the name after the comma. LoadValue remembers what was read, and
 * SaveProperty writes only a value that differs from it.
 */
using System;
using System.Windows.Forms;

namespace RenleLio
{
    public class RackPortComboBox : ComboBox
    {
        /// <summary>
        /// Port number passed to the master's LoadPortKey and SavePortKey; -1 until SetIndex is
        /// called.
        /// </summary>
        int m_nIndex;
        RacksForm m_Master;    // master racks form
        CToolComponentCollection myComponents;
        /// <summary>
        /// Key string as read by LoadProperty, or as rewritten there; SaveProperty compares against
        /// it.
        /// </summary>
        string LoadValue;

        public RackPortComboBox()
        {
            m_Master = null;
            m_nIndex = -1;
            LoadValue = "";
        }        

        public void SetMasterForm(RacksForm Master)
        {
            m_Master = Master;
        }

        public void SetIndex(int nIndex)
        {
            m_nIndex = nIndex;
        }

        /// <summary>
        /// Items are added to whatever the list already holds and are not cleared first.
        /// </summary>
        public void LoadProperty()
        {
            myComponents = new CToolComponentCollection();

            m_Master.m_VelbetorForm.LoadComponents();

            if (m_Master.m_VelbetorForm.GetToolComponentCount() > 0)
            {
                for (int i = 0; i < m_Master.m_VelbetorForm.GetToolComponentCount(); i++)
                {
                    // Each component gets the id 50 plus its position, and its Length and Diameter
                    // strings go through double.Parse, which throws on text that is not a number.
                    myComponents.AddComponent((UInt32)(50 + i), System.Double.Parse(m_Master.m_VelbetorForm.GetToolComponentEntry(i).Length), m_Master.m_VelbetorForm.GetToolComponentEntry(i).UpperConnectionType, m_Master.m_VelbetorForm.GetToolComponentEntry(i).LowerConnectionType, m_Master.m_VelbetorForm.GetPrompt("ID_NONE_TEXT", "None"), 0, m_Master.m_VelbetorForm.GetToolComponentEntry(i).FriendlyName, System.Double.Parse(m_Master.m_VelbetorForm.GetToolComponentEntry(i).Diameter));
                }
            }


            // These two fixed entries take positions 0 and 1, so the saved codes 0 and 1 map
            // straight onto SelectedIndex, and component names start at position 2.
            this.Items.Add(m_Master.m_VelbetorForm.GetPrompt("ID_FREE", "Free"));
            this.Items.Add(m_Master.m_VelbetorForm.GetPrompt("ID_UNAVAILABLE", "Unavailable"));

            for (int i = 0; i < myComponents.NumToolsComponents(); i++)
            {
                this.Items.Add(myComponents.GetIndex(i).GetName());
            }

            if (this.Items.Count > 0)
                this.SelectedIndex = 0;

            // When the master has no keys, LoadValue stays empty, so any later SaveProperty writes
            // a value.
            if (m_Master.m_nKeys != 0)
            {
                // See if the string is in an expected format.
                //
                string LoadTypeConfig = m_Master.LoadPortKey(m_nIndex);                
                LoadValue = LoadTypeConfig;
                int iPos = 0;                
                int nLookup = 0;
                string ComponentName = "";
                if (LoadTypeConfig != "")
                {
                    // A string without a comma leaves nLookup at 0 and selects Free, but LoadValue
                    // keeps the raw string, so the next save writes "0,".
                    if (LoadTypeConfig.Contains(","))
                    {
                        iPos = LoadTypeConfig.IndexOf(',');
                        if (iPos > 0)
                        {
                            try
                            {
                                // For "2,Probe" iPos is 1, so nLookup is 2 and ComponentName is
                                // "Probe".
                                nLookup = int.Parse(LoadTypeConfig.Substring(0, iPos));
                            }
                            catch (System.Exception)
                            {
                                nLookup = 0;
                                // A code that does not parse is reset to Free in storage right
                                // away, and LoadValue matches it so that save does not write it
                                // again.
                                m_Master.SavePortKey(m_nIndex, "0,");
                                LoadValue = "0,";
                            }
                            try
                            {
                                ComponentName = LoadTypeConfig.Substring(iPos + 1);
                            }
                            catch (System.Exception)
                            {
                                nLookup = 0;
                                m_Master.SavePortKey(m_nIndex, "0,");
                                LoadValue = "0,";
                            }
                        }
                    }
                }
                else
                {
                    // Default to "Free"
                    LoadValue = "0,";
                }

                // Codes other than 0, 1 and 2 keep the Free selection made above.
                switch (nLookup)
                {
                    case 0:
                        this.SelectedIndex = 0;
                        break;
                    case 1:
                        this.SelectedIndex = 1;
                        break;
                    case 2:
                        int Count = this.Items.Count;
                        // If a name appears more than once, the last matching entry is selected;
                        // if there is no match, Free stays selected.
                        for (int i = 2; i < Count; i++)
                        {
                            if (Items[i].ToString() == ComponentName)
                                this.SelectedIndex = i;
                        }
                        break;
                }
            }
        }

        public void SaveProperty()
        {
            string PropertyValue = "";

            switch (SelectedIndex)
            {
                case 0:
                    PropertyValue = "0,";  // free
                    break;
                case 1:
                    PropertyValue = "1,";  // unavailable
                    break;
                default:
                    // Any position from 2 up is stored with code 2 and the displayed component
                    // name, for example "2,Probe".
                    PropertyValue = "2," + Items[SelectedIndex].ToString();  // add in the component.
                    break;
            }

            if (PropertyValue != LoadValue)
                m_Master.SavePortKey(m_nIndex, PropertyValue);
        }

        /// <summary>
        /// Clearing LoadValue makes the next SaveProperty write, because a composed value is never
        /// empty.
        /// </summary>
        public void ForceChanged()
        {
            LoadValue = "";
        }

    }
}
