using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using System.Xml;
using System.Xml.Xsl;

using DbApi.Profiles;

namespace DbApi.DataProviders.Xml
{
	/// <summary>
	/// A data source that imports XML file data and prints it.
	/// </summary>
	[Serializable]
	public class XmlProvider : DataProvider
	{
		#region Fields

		public string XmlPath = string.Empty;
		public XmlDataSourceType XmlType = new XmlDataSourceType();

		#endregion

		#region Methods

		/// <summary>
		/// Get the type of profile that the SSP should use when communicating this information to DbShipper.
		///
		/// This is the name that other profiles will know it by and also make generation of the key used
		/// to map print request result fields easier.  These names need to remain static unless something
		/// major is going on with the DataProvider classes as a whole (like a rewrite) but ideally this would
		/// be handled at a more internal layer or in a more loosely coupled fashion.
		/// </summary>
		/// <returns></returns>
		public override string GetBridgeProfileType()
		{
			return "StampsXML";
		}

		/// <summary>
		/// Used to handle any deep copy tasks that are required by various cloning methods.
		///
		/// Child classes should call the base method just as constructors would do with reference fields
		/// that differ between instances.  This can be left out only if there are no reference fields, so
		/// child classes should make it a matter of course that all children call the base method.
		/// </summary>
		/// <param name="provider"></param>
		protected override void DeepCopyFrom(DataProvider provider)
		{
			base.DeepCopyFrom(provider);   // Just to be consistent
		}

		/// <summary>
		/// True if the provider currently has all the options it needs to make it capable of running.
		///
		/// Should just be a quick config comparison style call with no validation or cross checking done.
		///
		/// This method should also call the base class to validate base provider level stuff.
		/// </summary>
		/// <returns></returns>
		public override bool IsValid()
		{
			return
				base.IsValid() &&
				Enum.IsDefined(typeof(XmlDataSourceType), this.XmlType) &&
				Validating.HasContent(this.XmlPath);
		}

		/// <summary>
		/// A display friendly name of the data type made by this provider used as a prefix for the standard AddressBook display name
		/// and to help the profile type connection back to this provider alongside the AddressBookDataSourceTable.
		/// </summary>
		/// <returns></returns>
		public override string GetDisplayPrefix()
		{
			return "XML";
		}

		/// <summary>
		/// Checks to see if the file exists using the current XmlPath value.
		/// </summary>
		/// <returns>True if file exists.</returns>
		public bool FileExists()
		{
			return System.IO.File.Exists(this.XmlPath);
		}

		/// <summary>
		/// Returns a deep copy of the provider.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			XmlProvider result = this.MemberwiseClone() as XmlProvider;    // By default only passes copies of primitives (no reference types) so we handle those in DeepCopyFrom

			result.DeepCopyFrom(this);     // Reference types require specialized handling that DeepCopyFrom takes
			return result;
		}


		public override LordezoDocument GetSingleScanOrder(Profile profile, string orderId)
		{
			if (!System.IO.File.Exists(XmlPath))
				throw new ProfileNotFoundException(XmlPath);

			LordezoDocument bp = LordezoDocument.CreateFromFile(this.XmlPath, true);

			this.XmlType = bp.XmlImportType;

			bp.FilterOnOrderId(orderId);
			if (bp.GetItemNodes().Length == 0)
				throw new OrderIdNotFoundException(profile, orderId);

			CleanUpExternalLordezoForImport(bp);
			return bp;
		}

		internal override LordezoDocument GetBatchOrders(Profile profile, DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks, System.Threading.EventWaitHandle cancelMre, bool isSyncRequired)
		{
			if (!System.IO.File.Exists(XmlPath))
				throw new ProfileNotFoundException(XmlPath);

			callbacks.SetTotal(100);
			callbacks.UpdateStatus("Importing Orders...", 0);

			LordezoDocument bp = LordezoDocument.CreateFromFile(this.XmlPath, true);

			callbacks.UpdateStatus("Importing Orders...", 50);

			this.XmlType = bp.XmlImportType;

			if (minDate.HasValue && maxDate.HasValue)
			{	// Only apply date filters if both dates are specified
				bp.FilterOnDates(minDate, maxDate);
				bp.ConvertToLocalTime();
			}

			CleanUpExternalLordezoForImport(bp);

			callbacks.UpdateStatus("Importing Orders...", 100);

			return bp;
		}

		private void CleanUpExternalLordezoForImport(LordezoDocument bp)
		{
			XmlNode[] items = bp.GetItemNodes();
			foreach (XmlNode item in items)
				CleanUpItemForImport(bp, item);
		}

		private void CleanUpItemForImport(LordezoDocument bp, XmlNode item)
		{
			if (item == null)
				return;

			XmlNode shippingProfileNode = bp.GetChildNode(item, "ShippingProfile");
			if (shippingProfileNode != null)
				item.RemoveChild(shippingProfileNode);
		}

		#region Postback

		public static XmlValidationResult ValidateXmlFile(string filename)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			// Try to load the file as a valid XML file.
			try
			{
				doc.Load(filename);

				// Check to see if the file is a valid Lordezo document
				try
				{
					LordezoDocument bpDoc = LordezoDocument.CreateFromFile(filename, true);
					bpDoc.GetItemNodes();
				}
				catch (ArgumentException)
				{
					return XmlValidationResult.UnknownFormat;
				}

				return XmlValidationResult.Valid;
			}
			catch (System.Xml.XmlException) { return XmlValidationResult.InvalidXml; }
			catch (ArgumentNullException) { return XmlValidationResult.InvalidFilename; }
			catch (ArgumentException) { return XmlValidationResult.InvalidFilename; }
			catch (PathTooLongException) { return XmlValidationResult.InvalidFilename; }
			catch (DirectoryNotFoundException) { return XmlValidationResult.FileNotFound; }
			catch (FileNotFoundException) { return XmlValidationResult.FileNotFound; }
			catch (IOException) { return XmlValidationResult.FileReadError; }
			catch (UnauthorizedAccessException) { return XmlValidationResult.AccessError; }  // Probably a missing read privilege.
			catch (NotSupportedException) { return XmlValidationResult.InvalidFilename; }  // Path is in an invalid format.
			catch (System.Security.SecurityException) { return XmlValidationResult.AccessError; }
			catch (Exception) { return XmlValidationResult.UnknownError; }  // Catches ALL exceptions
		}

		public static string GetValidationResultMessage(XmlValidationResult result)
		{
			switch (result)
			{
				case XmlValidationResult.AccessError: return "File could not be accessed";
				case XmlValidationResult.FileNotFound: return "File could not be located";
				case XmlValidationResult.FileReadError:
				case XmlValidationResult.UnknownError: return "File could not be read";
				case XmlValidationResult.InvalidFilename: return "Invalid file name";
				case XmlValidationResult.InvalidXml:
				case XmlValidationResult.UnknownFormat: return "Invalid XML";
				default: return String.Empty;
			}
		}

		public static string GetValidationMessage(string filename)
		{
			return GetValidationResultMessage(XmlProvider.ValidateXmlFile(filename));
		}

		/// <summary>
		/// Imports the provided LordezoDocument to the postback file specified by the XmlPath property.
		/// </summary>
		/// <param name="printResult">An XMLDocument containing the print results from the Smuiship \ Webstamps application to be postback by the XmlProvider</param>
		/// <returns></returns>
		public override void PostbackSingleScanOrder(Profile profile, string orderId, LordezoDocument printResult)
		{
			XmlNode[] infoList = printResult.GetItemsForOrderId(profile, orderId);
			PostbackItems(printResult, profile, infoList);
		}

		public override void PostbackBatchOrders(Profile profile, LordezoDocument printResults)
		{
			XmlNode[] infoList = printResults.GetItemsForProfile(profile);
			PostbackItems(printResults, profile, infoList);
		}

		/// <summary>
		/// Postback items grouped by their translation type.
		/// </summary>
		private void PostbackItems(LordezoDocument printResult, Profile profile, XmlNode[] items)
		{
			using (Timer postbackTimer = new Timer())
			{
				Dictionary<string, List<XmlNode>> infoMap = new Dictionary<string, List<XmlNode>>();

				// Group print results by translation types
				foreach (XmlNode item in items)
				{
					string translation = printResult.GetTranslation(item);
					if (translation == null)
						translation = string.Empty;

					if (!infoMap.ContainsKey(translation))
						infoMap.Add(translation, new List<XmlNode>());

					infoMap[translation].Add(item);
				}

				// Save print results by translation type
				foreach (string key in infoMap.Keys)
				{
					PostbackItemsForTransaction(printResult, profile, key, infoMap[key]);
				}
			}
		}

		/// <summary>
		/// Postback items that use the same translation type.
		/// </summary>
		/// <param name="printResult">The full print request results</param>
		/// <param name="translation">The translation type shared by the items</param>
		/// <param name="items">The list of results for items associated with this Postback</param>
		private void PostbackItemsForTransaction(LordezoDocument printResult, Profile profile, string translation, List<XmlNode> items)
		{
			try
			{
				LordezoDocument postback = LordezoDocument.CreateNewDocument();

				// copy the config
				XmlNode printerConfig = postback.GetConfigNode();
				if (printerConfig != null)
					postback.PrintElement.RemoveChild(printerConfig);
				postback.ImportChild(postback.PrintElement, printResult.GetConfigNode());

				// copy the layout
				XmlNode printLayout = postback.GetLayoutNode();
				if (printLayout != null)
					postback.PrintElement.RemoveChild(printLayout);
				postback.ImportChild(postback.PrintElement, printResult.GetLayoutNode());

				// copy the items
				foreach (XmlNode item in items)
				{
					postback.ImportChild(postback.PrintElement, item);
				}

				if (String.IsNullOrEmpty(translation))
				{
					PostbackLordezoItems(profile, postback);
				}
				else if (translation == "dazzle")
				{
					PostbackDazzleItems(profile, postback);
				}
				else
				{
					throw new ArgumentException("Unknown XML Translation in Postback: " + translation);
				}
			}
			catch (Exception caught)
			{
				SmuiOrig.SmuiApi.LogMessage(caught);
				throw;
			}
		}

		/// <summary>
		/// Postbacks items to an Emerson DAZzle Order Manager XML file.
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="postback">The items being postbacked</param>
		private void PostbackDazzleItems(Profile profile, LordezoDocument postback)
		{
			// Stylesheet cache
			XslCompiledTransform toDazzleTransform = new XslCompiledTransform();
			string stylePath = SmuiOrig.SmuiApi.GetTransformsFolder();

			try
			{
				toDazzleTransform.Load(Path.Combine(stylePath, "daltedor-to-dazzle.xslt"));
			}
			catch (DirectoryNotFoundException)
			{
				string msg = string.Format("Couldn't find directory for stylesheet \"{0}\"", stylePath);
				SmuiOrig.SmuiApi.LogMessage(msg);
				throw new ArgumentException("Failed translating to DAZzle XML file");
			}
			catch (FileNotFoundException)
			{
				string msg = string.Format("Couldn't find DALTEDOR-to-DAZzle stylesheet at \"{0}\"", stylePath);
				SmuiOrig.SmuiApi.LogMessage(msg);
				throw new ArgumentException("Failed translating to DAZzle XML file");
			}
			catch (XmlException ex)
			{
				LogExceptionWithLinePosMessage("DALTEDOR-to-DAZzle stylesheet parse error", ex.LineNumber, ex.LinePosition, ex.Message);
				throw new ArgumentException("Failed translating to DAZzle XML file");
			}
			catch (XsltException ex)
			{
				LogExceptionWithLinePosMessage("DALTEDOR-to-DAZzle stylesheet error", ex.LineNumber, ex.LinePosition, ex.Message);
				throw new ArgumentException("Failed translating to DAZzle XML file");
			}

			// out to string
			System.IO.StringWriter writer = new System.IO.StringWriter();
			try
			{
				toDazzleTransform.Transform(new XmlTextReader(new StringReader(postback.XmlDocument.OuterXml)), new XmlTextWriter(writer));
			}
			catch (XsltException ex)
			{
				LogExceptionWithLinePosMessage("DALTEDOR-to-DAZzle transform failed", ex.LineNumber, ex.LinePosition, ex.Message);
				throw new ArgumentException("Unable to translate to DAZzle XML file");
			}

			try
			{
				// The XSLT strips out the initial XML version attribute
				string output = "<?xml version='1.0'?>\r\n" + writer.ToString();

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(output);

				string postbackFilename = GetPostbackFileName(profile);

				doc.Save(postbackFilename);
			}
			catch (XmlException ex)
			{
				LogExceptionWithLinePosMessage("Saving DAZzle Translation failed", ex.LineNumber, ex.LinePosition, ex.Message);
				throw;
			}
			catch (Exception caught)
			{
				SmuiOrig.SmuiApi.LogMessage(caught);
				throw;
			}
		}

		private static void LogExceptionWithLinePosMessage(String intro, int line, int pos, String message)
		{
			string msg = string.Format("{0} at line {1}, position {2}: {3}", intro, line, pos, message);
			SmuiOrig.SmuiApi.LogMessage(msg);
		}

		/// <summary>
		/// Postbacks items in the standard DALTEDOR XML format.
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="postback">The items being postbacked</param>
		private void PostbackLordezoItems(Profile profile, LordezoDocument postback)
		{
			string postbackFilename = GetPostbackFileName(profile);
			try
			{
				postback.XmlDocument.Save(postbackFilename);
			}
			catch (Exception)
			{
				// if there was a problem, such as reserved names like CON, then
				// we fallback to the default file path...
				postbackFilename = GetDefaultPostbackFilePath();
				postback.XmlDocument.Save(postbackFilename);
			}
		}

		/// <summary>
		/// Gets the postback filename, or the default filename if none is specified.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		private string GetPostbackFileName(Profile profile)
		{
			string postbackFilename = string.Empty;

			string resultFile = GetResultFileFromInputFile();
			if (String.IsNullOrEmpty(resultFile))
				postbackFilename = GetDefaultPostbackFilePath();
			else
				postbackFilename = GetEscapedPostbackFilePath(resultFile);

			return postbackFilename;
		}

		/// <summary>
		/// Gets the default file name for postbacks.
		/// </summary>
		/// <returns></returns>
		private string GetDefaultPostbackFilePath()
		{
			return ProcessEscapes(@"|p\|b_|t.output");
		}

		/// <summary>
		/// Returns the input result path after processing escapes. Absolute paths are
		/// determined by comparing relative paths to the XmlPath variable.
		/// </summary>
		/// <param name="resultFile"></param>
		/// <returns></returns>
		private string GetEscapedPostbackFilePath(string resultFile)
		{
			// Process escaped filename, then if it's still a relative file name, convert it to an absolute file name.
			string resultPath = ProcessEscapes(resultFile);
			return GetAbsoluteFilePath(resultPath, this.XmlPath);
		}


		/// <summary>
		/// Replaces escape sequences in XML Postback Result File location:
		/// |p -> Path part of this.XmlPath.  If no path part, uses the Path root (defaults to "C:\").
		/// |b -> Base name, without extension, of this.XmlPath
		/// |t -> Timestamp, formatted in the ISO order ("yyyy-MM-dd-HH-mm-ss")
		/// || -> '|' (vertical bar)
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private string ProcessEscapes(string input)
		{
			StringBuilder sb = new StringBuilder();

			bool escaping = false;

			foreach (char c in input)
			{
				if (escaping)
				{
					switch (c)
					{
						case '|':
							sb.Append('|');
							break;

						case 'b':
							sb.Append(Path.GetFileNameWithoutExtension(this.XmlPath));
							break;

						case 'p':
							// Use the folder name portion of the original XML import path.
							// In the event that the original XML import file name only contains a file name
							// (relative path to the file is null), then use the root path portion, which defaults to C:\.
							string pathname = Path.GetDirectoryName(this.XmlPath);
							if (pathname == null)
							{
								pathname = Path.GetPathRoot(this.XmlPath);
							}
							sb.Append(pathname);
							break;

						case 't':
							sb.Append(GetTimeStampString());
							break;
					}
					escaping = false;
				}
				else
				{
					if (c == '|')
					{
						escaping = true;
					}
					else
					{
						sb.Append(c);
					}
				}
			}

			// This logic is primarily for cases where the output path is not specified in the input XML file.
			// Without this, the Postback processing will post the Print Result output file to the web servers root folder...which will fail.
			// Separators are made the system's own ('\' on Windows, '/' under Mono on Linux), then doubled ones
			// (other than a leading UNC pair) are collapsed.
			string resultFile = sb.ToString();
			string separator = Path.DirectorySeparatorChar.ToString();
			string otherSeparator = separator == "\\" ? "/" : "\\";
			while (resultFile.Contains(otherSeparator)) { resultFile = resultFile.Replace(otherSeparator, separator); }
			while (resultFile.Contains(separator + separator) && resultFile.IndexOf(separator + separator) > 0) { resultFile = resultFile.Replace(separator + separator, separator); }

			SmuiOrig.SmuiApi.LogMessage(String.Format("XML Postback: Converted '{0}' to '{1}'", input, resultFile));
			return resultFile;
		}

		private string GetTimeStampString()
		{
			// This will generate a string in the ISO order
			// with the preferred sortable format.
			DateTime now = DateTime.Now;
			string result = String.Format("{0:D4}-{1:D2}-{2:D2}-{3:D2}-{4:D2}-{5:D2}",
											now.Year,
											now.Month,
											now.Day,
											now.Hour,
											now.Minute,
											now.Second);

			return result;
		}

		private string GetResultFileFromInputFile()
		{
			string result = string.Empty;

			try
			{
				LordezoDocument bp = LordezoDocument.CreateFromFile(this.XmlPath, DbApiBatch.PrintResultsShouldBePreprocessed);
				result = bp.GetPostbackFilePath();
			}
			catch (Exception)
			{
			}

			return result;
		}

		/// <summary>
		/// Given a relative path, convert it to the full path using the relativeTo value as the base path from which to compute the relation.
		/// </summary>
		/// <param name="relativePath"></param>
		/// <param name="relativeTo"></param>
		/// <returns></returns>
		private string GetAbsoluteFilePath(string relativePath, string relativeTo)
		{
			string result = relativePath;

			string currentDir = Directory.GetCurrentDirectory();
			try
			{
				// Change current dir to where the XML file name is relative to.
				if (File.Exists(relativeTo))
				{
					Directory.SetCurrentDirectory(Path.GetDirectoryName(relativeTo));
				}
                else
                {
                    Directory.SetCurrentDirectory(relativeTo);
                }

				// Compute abosolute path from relative path
				result = Path.GetFullPath(relativePath);
			}
			finally
			{
                // Change current dir back (so anything depending on the current dir isn't affected by this method)
                if (!String.IsNullOrEmpty(currentDir))
                {
                    Directory.SetCurrentDirectory(currentDir);
                }
			}

			return result;
		}

		#endregion Postback

		/// <summary>
		/// Gets the file path of the input file for this Xml type profile.
		/// </summary>
		/// <returns></returns>
		public override string GetXmlImportFilePath()
		{
			return this.XmlPath;
		}

		public override ProfileStatus GetStatus()
		{
			return ProfileStatus.Enabled;
		}

		#endregion // Methods

		#region Properties

		/// <summary>
		/// True if the print request results contain packing slip information.
		/// </summary>
		public override bool SupportsPackingSlips
		{
			get { return true; }
		}

		/// <summary>
		/// True if the provider supports ship methods.
		/// </summary>
		public override bool SupportsShipMethods
		{
			get { return true; }
		}


		#endregion // Properties

		internal override void InitFromXml(XmlNode providerNode, int version)
		{
			base.InitFromXml(providerNode, version);

            XmlProcessing.GetValue(providerNode, "XmlPath/text()", ref this.XmlPath);
			XmlProcessing.GetEnumInt(providerNode, "XmlType/text()", ref this.XmlType);
		}
	}
}
