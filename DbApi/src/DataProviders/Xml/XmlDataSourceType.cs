namespace DbApi.DataProviders.Xml
{
    /// <summary>
    /// Which importer an XML file goes through: the program's own Print format, or a DAZzle file
    /// (translated by dazzle-to-daltedor.xslt; its postback goes out through daltedor-to-dazzle.xslt).
    /// </summary>
    [System.Serializable()]
    public enum XmlDataSourceType : int
    {
        Stamps = 0,
        Quatalix = 1
    }

    /// <summary>
    /// What XmlProvider.ValidateXmlFile found.
    /// </summary>
    public enum XmlValidationResult
    {
        Valid,
        InvalidXml,
        UnknownFormat,
        InvalidFilename,
        FileNotFound,
        FileReadError,
        AccessError,
        UnknownError
    }
}
