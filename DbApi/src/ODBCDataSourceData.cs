namespace DbApi
{
    /// <summary>
    /// This class is used by the ODBCWizard to allow the Api to pass interesting state back to the Shell.
    /// </summary>
    public class ODBCDataSourceData
    {
        /// <summary>
        /// The newly-created DSN.
        /// </summary>
        public string DSNName { get; set; }

        /// <summary>
        /// The name of the driver to use for the DSN.
        /// </summary>
        public string DriverName { get; set; }

    }
}
