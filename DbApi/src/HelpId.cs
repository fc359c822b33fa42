namespace DbApi
{
    /// <summary>
    /// Help IDs for Windows Forms that are used by DbApi. C++ ATL Wizards now use a hard coded WizardHelpSetup
    /// object to map their UI to the same HelpId numbers...so these numbers are somewhat established now.
    /// HelpIDs that fall in this range are associated with 
    ///  * UI panes that have a context sensitive help available,
    ///  * UI panes that are associated with the WizardFormController's NextForm method,
    ///  * And any pane UpdateNavButtons
    ///  
    ///  They are laid out for easy indexed calls by Add-Ins.
    /// </summary>
    public enum HelpId
    {
        None = 0,  // In a few places in ProShipper we specifically set the HelpId to None.  Don't delete this (easily).
		/// <summary>
		/// Members without an initializer count up by one from here, 399 through 422. Inserting a
		/// member shifts every id after it.
		/// </summary>
		Pro_Shipper_Wiz_Confirm_Connection = 399,
		Pro_Shipper_Wiz_Create_New_Odbc_DataSource,
		Pro_Shipper_Wiz_Define_Date_Time_Format,
		Pro_Shipper_Wiz_Define_Date_Time_Format_LearnMore,
        Pro_Shipper_Wiz_Mail_Class_Codes,
		Pro_Shipper_Wiz_Mail_Piece_Codes,
		Pro_Shipper_Wiz_Define_Tracking_Codes,
		Pro_Shipper_Wiz_Define_Weight_Unit,
		Pro_Shipper_Wiz_Done,
		Pro_Shipper_Wiz_Edit_Profile,
		Pro_Shipper_Wiz_Locate_Odbc_DataSource,
		Pro_Shipper_Wiz_Manage_Profile,
		Pro_Shipper_Wiz_Map_Fields,
		Pro_Shipper_Wiz_New_Profile,
		Pro_Shipper_Wiz_Order_Id_Options,
		Pro_Shipper_Wiz_Postback_Data,
		Pro_Shipper_Wiz_Postback_DataSource,
		Pro_Shipper_Wiz_Remove_Confirmation,
		Pro_Shipper_Wiz_Rename_Profile,
		Pro_Shipper_Wiz_Return_Address,
		Pro_Shipper_Wiz_Return_Address_Graphic,
		Pro_Shipper_Wiz_Profile_Options,
		Pro_Shipper_Wiz_Select_Existing_Odbc,
		Pro_Shipper_Wiz_Set_Odbc_DataSource,
		/// <summary>
		/// Numbering restarts at 433, so the implicit members after it take 434 through 440.
		/// </summary>
		Pro_Shipper_XML_File_Monitoring = 433,
		Pro_Shipper_Wiz_Status_Codes,
        Pro_Shipper_Wiz_Auto_Matching_Done,
        Pro_Shipper_Wiz_Choose_Profile_Source,
        Pro_Shipper_Wiz_Edit_Xml_Profile,
        Pro_Shipper_Wiz_Select_WebStore_Type,
        Pro_Shipper_Wiz_Select_Xml_File,
        Pro_Shipper_Wiz_Recommended_for_Batch,
		/// <summary>
		/// These values are explicit and listed out of numeric order, so their position here does
		/// not give their value.
		/// </summary>
		Pro_Shipper_Wiz_AddShipMethod = 489,
		Pro_Shipper_Wiz_CustomQueryStatus = 488,
		HELP_ID_MISSING_ODBC_DRIVER = 7196,
	}
}
