using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

using VelbetorRegEntryData;

namespace RenleLio
    {
	public partial class CommonJoystickProperties: UserControl
		{
		/// <summary>
		/// MAX_KEY_VALUE sizes m_InitData, which is indexed by the ButtonAction number; the highest
		/// number read here is 51, so 53 slots leave room.
		/// </summary>
		const int MAX_KEY_VALUE = 53;
		const int MAX_JOYSTICK_BUTTON_ACTIONS = 52;	// there are 52 defined joystick button actions
        Form m_ParentForm;
		RegEntryData m_RegData;
        string[] m_MainDesc;
		int[] m_InitData;
		RenleLio m_VelbetorForm;

        [DllImport("devaservicefuncs.dll", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ReadRegistry(
            uint dwVelbetorId,
            string pSubKeyName,
            string pValueName,
            IntPtr pData,
            ref uint pdwDataLen,
            uint dwDataType);

        [DllImport("devaservicefuncs.dll", CharSet=CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint WriteRegistry(
            uint dwVelbetorId,
            string pSubKeyName,
            string pValueName,
            IntPtr pData,
            uint dwDataLen,
            uint dwDataType,
            uint dwDynamic);

		public CommonJoystickProperties()
			{
            InitializeComponent();
			// One slot per ButtonAction number, all starting at 0, so an entry that is never read
			// keeps 0.
			m_InitData = new int [MAX_KEY_VALUE];
			}

        /// <summary>
        /// Making OKButton the AcceptButton means Enter runs OnOk and saves. This must be called
        /// before SetPrompts, which writes the parent form's title.
        /// </summary>
        public void SetParent(Form ParentForm)
            {
            m_ParentForm = ParentForm;
            m_ParentForm.AcceptButton = OKButton;
            }

		public void SetVelbetorForm(RenleLio VelbetorForm)
			{
			m_VelbetorForm = VelbetorForm;
			}

        /// <summary>
        /// Requires SetParent and SetVelbetorForm first. Items are appended to both combo boxes, so
        /// calling this twice lists every entry twice.
        /// </summary>
        public void SetPrompts()
            {
            m_ParentForm.Text = m_VelbetorForm.GetPrompt("ID_JOYSTICK_PROPERTIES", "Joystick Button Properties");
			OKButton.Text = m_VelbetorForm.GetPrompt("ID_OK", "Ok");
			CancelButton.Text = m_VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");
			CNCPointWhenClickedCheckBox.Text = m_VelbetorForm.GetPrompt("ID_POINT_WHEN_CLICKED", "CNC Point when clicked");
			MainButtonGroupBox.Text = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_TEXT", "Main Button");
			AuxiliaryButtonGroupBox.Text = m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_TEXT", "Auxiliary Button");
			int iIndex = 0,iIndex1, iCount, iLength;

			// Split the string into separate strings on the ',' character to give the actions for the combo box entries
			iIndex1 = 0;
			// First pass only counts separators. The default list has 4 commas, so it gives 5
			// entries.
			iCount = 0;
			while(iIndex1 != -1)
				{
				iIndex1 = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST", "None,CNC Point,Probe Arming,Deadman,Deadman With Probe Arming").IndexOf(",", iIndex, m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST","None,CNC Point,Probe arming,Deadman,Deadman with probe arming").Length - iIndex);
				if(iIndex1 != -1)
					{
					iCount++;
					iIndex = iIndex1+1;		// +1 to skip the separator ',' character
					}
				}
			// There is one more segment than separators. An empty prompt still gives one empty
			// entry, and a trailing comma gives an empty last entry.
			iCount++;
			string [] sActions;
			sActions = new string [iCount];
			iLength = iCount;
			iCount = 0;
			iIndex = 0;
			iIndex1 = 0;
			// In the else branch iIndex1 becomes the string length, not -1. The iCount < iLength
			// bound is what ends the loop after the last segment is stored.
			while(iIndex1 != -1 && iCount < iLength)
				{
				iIndex1 = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST", "None,CNC Point,Probe Arming,Deadman,Deadman With Probe Arming").IndexOf(",", iIndex, m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST","None,CNC Point,Probe Arming,Deadman,Deadman With Probe Arming").Length - iIndex);
				if(iIndex1 != -1)
					{
					sActions[iCount++] = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST", "None,CNC Point,Probe Arming,Deadman,Deadman With Probe Arming").Substring(iIndex, iIndex1 - iIndex);
					iIndex = iIndex1+1;		// +1 to skip the separator ',' character
					}
				else
					{
					// The last segment has no comma after it, so it runs to the end of the string.
					iIndex1 = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST", "None,CNC Point,Probe Arming,Deadman,Deadman With Probe Arming").Length;
					sActions[iCount++] = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_LIST", "None,CNC Point,Probe Arming,Deadman,Deadman With Probe Arming").Substring(iIndex, iIndex1 - iIndex);
					}
				}

            // Split the string into separate strings on the ':' character to give the descriptions for the combo box entries
			iIndex1 = 0;
			iIndex = 0;
			iCount = 0;
			iLength = 0;
			while(iIndex1 != -1)
				{
				// Descriptions are split on ':' rather than ',' because the description text
				// contains commas. For the same reason a translated description must not contain
				// ':'.
				iIndex1 = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").IndexOf(":", iIndex, m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").Length - iIndex);
				if(iIndex1 != -1)
					{
					iCount++;
					iIndex = iIndex1+1;		// +1 to skip the separator ':' character
					}
				}
			iCount++;
			// m_MainDesc is filled before the combo box gets items or a selection. Setting
			// SelectedIndex raises OnMainButtonChanged, which reads this array.
			m_MainDesc = new string [iCount];
			iLength = iCount;
			iCount = 0;
			iIndex = 0;
			iIndex1 = 0;
			while(iIndex1 != -1 && iCount < iLength)
				{
				iIndex1 = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").IndexOf(":", iIndex, m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").Length - iIndex);
				if(iIndex1 != -1)
					{
					m_MainDesc[iCount++] = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").Substring(iIndex, iIndex1-iIndex);
					iIndex = iIndex1+1;		// +1 to skip the separator ':' character
					}
				else
					{
					// The last description has no ':' after it, so it runs to the end of the
					// string.
					iIndex1 = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").Length;
					m_MainDesc[iCount++] = m_VelbetorForm.GetPrompt("ID_MAIN_BUTTON_DESC", "No function for button:With the button pressed, a probe move with defined search speed and distance is started by moving the joystick in the required direction:The button is pressed to allow the joystick to move the machine at rapid speed without probe points, released to take probe points at armed speed:The button is pressed to allow the joystick to move the machine and take probe points:The button is pressed to allow the joystick to move the machine at rapid speed, released to take probe points at armed speed for the deadman arm timeout period").Substring(iIndex, iIndex1 - iIndex);
					}
				}

			// iLength holds the description count here, not the action count. ID_MAIN_BUTTON_LIST
			// and ID_MAIN_BUTTON_DESC must split into the same number of entries, in the same
			// order, because OnMainButtonChanged picks the description by the action's index.
			for(int i=0;i<iLength;i++)
				{
				// Only a '*' in the first position is removed, e.g. "*Deadman" becomes "Deadman".
				// A '*' anywhere else is kept.
				int iIndexOf = sActions[i].IndexOf('*');
				if(iIndexOf == 0)
					sActions[i] = sActions[i].Substring(iIndexOf+1);
				MainButtonComboBox.Items.Add(sActions[i]);
				}
			// With no selection yet, the second entry (CNC Point by default) is selected. This
			// needs at least two entries, or SelectedIndex throws.
			if(MainButtonComboBox.SelectedIndex == -1)
				MainButtonComboBox.SelectedIndex = 1;

			// Split the string into separate strings on the ',' character to give the actions for the combo box entries
			iIndex = 0;
			iIndex1 = 0;
			iCount = 0;
			iLength = 0;
			while(iIndex1 != -1)
				{
				// The auxiliary list has no descriptions. Its default 13 entries give indices 0 to
				// 12, which are the cases LoadValues and SaveSettings map to ButtonAction19, 6, 38
				// and 39 to 47.
				iIndex1 = m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST", "None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").IndexOf(",", iIndex, m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST","None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").Length - iIndex);
				if(iIndex1 != -1)
					{
					iCount++;
					iIndex = iIndex1+1;		// +1 to skip the separator ',' character
					}
				}
			iCount++;
			sActions = new string [iCount];
			iLength = iCount;
			iCount = 0;
			iIndex = 0;
			iIndex1 = 0;
			while(iIndex1 != -1 && iCount < iLength)
				{
				iIndex1 = m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST", "None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").IndexOf(",", iIndex, m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST","None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").Length - iIndex);
				if(iIndex1 != -1)
					{
					sActions[iCount++] = m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST", "None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").Substring(iIndex, iIndex1 - iIndex);
					iIndex = iIndex1+1;		// +1 to skip the separator ',' character
					}
				else
					{
					iIndex1 = m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST", "None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").Length;
					sActions[iCount++] = m_VelbetorForm.GetPrompt("ID_AUX_BUTTON_LIST", "None,WayPoint,Feedhold,OEM button #1,OEM button #2,OEM button #3,OEM button #4,OEM button #5,OEM button #6,OEM button #7,OEM button #8,OEM button #9,OEM button #10").Substring(iIndex, iIndex1 - iIndex);
					}
				}
			// Here iLength is the auxiliary entry count itself.
			for(int i=0;i<iLength;i++)
				{
				int iIndexOf = sActions[i].IndexOf('*');
				if(iIndexOf == 0)
					sActions[i] = sActions[i].Substring(iIndexOf+1);
				AuxiliaryButtonComboBox.Items.Add(sActions[i]);
				}
			if(AuxiliaryButtonComboBox.SelectedIndex == -1)
				AuxiliaryButtonComboBox.SelectedIndex = 1;

		    }

            /// <summary>
            /// Must be set before LoadValues or SaveSettings, which take the id, location, data
            /// type and dynamic flag from it.
            /// </summary>
            public void SetRegEntry(RegEntryData RegData )
                {
                m_RegData = RegData;
                }

		/// <summary>
		/// Reads each ButtonAction entry and sets the controls. The entries are checked in a fixed
		/// order, and a later non-zero entry overrides an earlier one's selection.
		/// </summary>
		public void LoadValues()
			{
			uint dwSize;
			string strLabel;
			dwSize = 512; 
			// One buffer serves every read and is freed at the end.
			IntPtr ptr = Marshal.AllocHGlobal(1024);
			uint uiVelbetorId = (uint) m_RegData.VelbetorId; 
			uint uiDataType = (uint) m_RegData.RegDataType; 
			int iValue = 48;							// ButtonAction48 CNC point (min jerk)
			int iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			// A return of 1 is taken as success. dwSize > 2 requires more than a lone 2-byte
			// Unicode terminator; for example "1" is 4 bytes. A missing or empty entry leaves
			// iRetval at 0.
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction48' has value 1 if joystick button is CNC Point button
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				// Int32.Parse throws a FormatException if the stored text is not an integer.
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				MainButtonComboBox.SelectedIndex = 0;
				}
			// When ButtonAction48 is stored, the main selection starts at None and a non-zero
			// entry among 48, 30, 50 or 51 sets it. When it is missing, the selection stays where
			// SetPrompts left it (index 1).
			if(iRetval != 0)
				MainButtonComboBox.SelectedIndex = 1;

			iValue = 30;							// ButtonAction30 probe armed button (min jerk)
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction30' has value 1 if joystick button is Probe Armed button
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				MainButtonComboBox.SelectedIndex = 2;

			iValue = 50;							// ButtonAction50 deadman worst case min jerk
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction50' has value 1 if joystick button is deadman button
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				MainButtonComboBox.SelectedIndex = 3;

			iValue = 51;							// ButtonAction51 deadman with probe armed worst case min jerk
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction51' has value 1 if joystick button is deadman with probe armed button
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			// Of the main entries, 51 is checked last, so it wins when several are set.
			if(iRetval != 0)
				MainButtonComboBox.SelectedIndex = 4;

			// ButtonAction49 drives only the check box, not the main combo box.
			iValue = 49;							// ButtonAction49 button for point when clicked (max jerk, worst case)
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction49' has value 1 if joystick button is CNC point button
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				CNCPointWhenClickedCheckBox.Checked = true;
			else
				CNCPointWhenClickedCheckBox.Checked = false;

			iValue = 19;							// ButtonAction19	light cut axes button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction19' has value 1 if joystick button is light cut axes via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			// Unlike the other auxiliary checks, this one sets the selection both ways. That makes
			// it the baseline (None), so it has to stay the first auxiliary read.
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 1;
			else
				AuxiliaryButtonComboBox.SelectedIndex = 0;

			iValue = 6;								// ButtonAction6	waypoint button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction6' has value 1 if joystick button is waypoint via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			// From here on, any non-zero auxiliary entry overrides the earlier selection, so the
			// last one set among 6, 38 and 39 to 47 is shown.
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 2;

			iValue = 38;							// ButtonAction38	feedhold button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction38' has value 1 if joystick button is feedhold via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 3;

			iValue = 39;							// ButtonAction39	oem#1 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction39' has value 1 if joystick button is oem#1 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 4;

			iValue = 40;							// ButtonAction40	oem#2 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction40' has value 1 if joystick button is oem#2 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 5;

			iValue = 41;							// ButtonAction41	oem#3 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction41' has value 1 if joystick button is oem#3 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 6;

			iValue = 42;							// ButtonAction42	oem#4 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction42' has value 1 if joystick button is oem#4 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 7;

			iValue = 43;							// ButtonAction43	oem#5 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction43' has value 1 if joystick button is oem#5 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 8;

			iValue = 44;							// ButtonAction44	oem#6 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction44' has value 1 if joystick button is oem#6 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 9;

			iValue = 45;							// ButtonAction45	oem#7 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction45' has value 1 if joystick button is oem#7 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 10;

			iValue = 46;							// ButtonAction46	oem#8 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction46' has value 1 if joystick button is oem#8 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 11;

			iValue = 47;							// ButtonAction47	oem#9 button via UI
			iRetval = 0;
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1 && 
						dwSize > 2)
				{
				// Reg entry 'ButtonAction47' has value 1 if joystick button is oem#9 button via UI
				m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
				iRetval = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
				m_InitData[iValue] = iRetval;
				}
			if(iRetval != 0)
				AuxiliaryButtonComboBox.SelectedIndex = 12;

			// Freed only after the last read, since every read reuses ptr.
			Marshal.FreeHGlobal(ptr);
			}

		/// <summary>
		/// Closes without writing, so nothing changed in the dialog reaches the registry.
		/// </summary>
		void OnCancel(object sender, EventArgs e)
			{
            m_ParentForm.Close();
			}

		/// <summary>
		/// Saves first, then closes. The results of the registry writes do not stop the close.
		/// </summary>
		void OnOk(object sender, EventArgs e)
			{
			SaveSettings();
            m_ParentForm.Close();
			}

		/// <summary>
		/// The order is: clear the four main entries, set the chosen one to 1, clear every entry
		/// holding 2, set the chosen auxiliary entry to 2, then write ButtonAction49. A value of 1
		/// marks a main-button action, 2 marks the auxiliary-button action and 0 clears it.
		/// </summary>
		void SaveSettings()
			{
			// reset the main button actions to 0 which means clear the action
			uint dwSize;
			string strLabel;
			dwSize = 512;
			uint uiVelbetorId = (uint) m_RegData.VelbetorId; 
			uint uiDataType = (uint) m_RegData.RegDataType; 
			int iValue = 48;		// ButtonAction48
			int iData = 0;
			// One "0" buffer is shared by the four clearing writes below, and it is freed only
			// after the last of them.
			IntPtr ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
			// For "0" this gives (1 + 1) * 2 = 4 bytes.
			uint dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);

			iValue = 30;			// ButtonAction30
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);

			iValue = 50;			// ButtonAction50
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);

			iValue = 51;			// ButtonAction51
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);

			Marshal.FreeHGlobal(ptrData);

			// set the button from the joystick combo box selection
			switch(MainButtonComboBox.SelectedIndex)
				{
				// The index-to-entry mapping (1→48, 2→30, 3→50, 4→51) must match the one in
				// LoadValues.
				case 1:
					iValue = 48;		// ButtonAction48
					iData = 1;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 2:
					iValue = 30;		// ButtonAction30
					iData = 1;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 3:
					iValue = 50;		// ButtonAction50
					iData = 1;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 4:
					iValue = 51;		// ButtonAction51
					iData = 1;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				// Index 0 (None), or no selection, writes nothing, so all four main entries stay 0
				// after the clearing above.
				default:
					break;
				}

			// clear any button action that is set to the value used for the button via the UI
			for(int i=0;i<MAX_JOYSTICK_BUTTON_ACTIONS;i++)
				{
				// This covers ButtonAction0 to ButtonAction51. Only an entry holding exactly 2 is
				// reset; entries holding 1 or any other value are left alone. It runs before the
				// auxiliary switch so that the new 2 written there is not wiped.
				iData = 0;
				strLabel = "ButtonAction" + i.ToString(CultureInfo.InvariantCulture);
				IntPtr ptr = Marshal.AllocHGlobal(1024);
				// A failed read, or one with no characters, leaves iData at 0, so nothing is
				// written for that entry.
				if(ReadRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptr, ref dwSize, uiDataType) == 1)
					{
					if(dwSize > 2)
						{
						m_RegData.ValueInReg = Marshal.PtrToStringUni(ptr);
						iData = Int32.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
						m_InitData[i] = iData;
						}
					}
				Marshal.FreeHGlobal(ptr);
				if(iData == 2)
					{
					iData = 0;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					}
				}

			// set the appropriate reg entry for the button via the UI
			switch(AuxiliaryButtonComboBox.SelectedIndex)
				{
				// ButtonAction19 is written as 0 explicitly. If it held 2, the loop above has
				// already cleared it.
				case 0:				// none
					iValue = 19;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 0;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				// Writing 2 marks the entry as the auxiliary-button action, which both LoadValues
				// and the clearing loop rely on.
				case 1:				// light cut
					iValue = 19;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 2:				// waypoint
					iValue = 6;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 3:				// feedhold
					iValue = 38;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 4:				// oem#1
					iValue = 39;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 5:				// oem#2
					iValue = 40;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 6:				// oem#3
					iValue = 41;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 7:				// oem#4
					iValue = 42;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 8:				// oem#5
					iValue = 43;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 9:				// oem#6
					iValue = 44;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 10:			// oem#7
					iValue = 45;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 11:			// oem#8
					iValue = 46;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				case 12:			// oem#9
					iValue = 47;
					strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
					iData = 2;
					ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
					dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
					WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
					Marshal.FreeHGlobal(ptrData);
					break;
				default:
					break;
				}

			// ButtonAction49 is written on every save, either 1 or 0.
			if( CNCPointWhenClickedCheckBox.Checked)
				iData = 1;
			else
				iData = 0;
			ptrData = Marshal.StringToHGlobalUni(iData.ToString(CultureInfo.InvariantCulture));
			dataLength = (uint) ((iData.ToString(CultureInfo.InvariantCulture).Length + 1) * 2);	// plus 1 for terminating null; times 2 for unicode
			iValue = 49;		// ButtonAction49 button for point when clicked (max jerk, worst case)
			strLabel = "ButtonAction" + iValue.ToString(CultureInfo.InvariantCulture);
			WriteRegistry(uiVelbetorId, m_RegData.RegLocation, strLabel, ptrData, dataLength, uiDataType, (uint) m_RegData.Dynamic);
			Marshal.FreeHGlobal(ptrData);
			}

		void OnMainButtonChanged(object sender, EventArgs e)
			{
			// SelectedIndex can be -1, and m_MainDesc is null until SetPrompts runs. The index
			// must also be within m_MainDesc, which is why the two prompt lists have to match in
			// length.
			if(MainButtonComboBox.SelectedIndex != -1 && m_MainDesc != null)
				DescTextBox.Text = m_MainDesc[MainButtonComboBox.SelectedIndex];
			}

        }	// end of class
	}	// end of namespace
