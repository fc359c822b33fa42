/*
 * Converts an international favorite item from the lordezo document into a PILD XML document of
 * print data. ToXml writes an optional FreeFormReturnAddress, then a ManualAddress for the
 * recipient, the email and phone values, the display weight and finally a Print element. Children
 * are appended in the order the calls run, so that order is the order of the output.
 * AddPrintElement fills Print with the indicium, declared value, sender, weight, mail class,
 * insurance, non-delivery option, a Rate element and customs info. Values are read from the item
 * through GetLordezoItemNode or lordezo's child helpers, and a missing node usually leaves its
 * element out.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using static DbApi.MailServices;
using SmuiOrig;
using System.Runtime.CompilerServices;


namespace DbApi.Favorites {
	class InternationalFavorite : Favorite {
		public InternationalFavorite(LordezoDocument lordezo, XmlNode item)
			: base(lordezo, item) {
			}

		public override XmlDocument ToXml() {
			XmlDocument doc = new XmlDocument();
			XmlNode pild = CreateRootAndTypeElements(doc, "PILD");

			// The first ordered email address drives both email values: when it exists, emails are
			// switched on and its text becomes the manual address. Otherwise the flag stays false
			// and the address stays empty.
			bool sendRecipientEmails=false;
			string manualEmailAddress=string.Empty;
			string recipientPhone = string.Empty;

			XmlNode node=GetLordezoItemNode("Recipient/AddressFields/OrderedEmailAddresses/Address");
			if (node!=null) {
				sendRecipientEmails=true;
				manualEmailAddress=node.InnerText;
			}

			// Only the first ordered phone number is used; with none, the phone element is still
			// written, empty.
			node = GetLordezoItemNode("Recipient/AddressFields/OrderedPhoneNumbers/Number");
			if (node!=null) {
				recipientPhone=node.InnerText;
			}

			// Free-form return address (goes out before recipient)
			if (UseFreeFormReturnAddressElement(lordezoItem)) {
				// An empty array, from a missing Sender or one with no text, means no
				// FreeFormReturnAddress element is written at all.
				string [] sender=GetFreeFormReturnAddress(lordezoItem);
				if (sender.Length>0) {
					XmlNode ffra=AddChild(pild, "FreeFormReturnAddress");
					foreach (string s in sender) {
						AddChildValue(ffra, "AddressLine", s);
					}
				}
			}

			AddIntlAddressFromLordezo(pild); // international recipients are different.
			// Here the flag is written as 1 or 0 rather than as a boolean.
			AddChildValue(pild, "SendRecipientEmails", sendRecipientEmails ? 1 : 0);
			AddChildValue(pild, "ManuallyEnteredRecipientEmail", manualEmailAddress);
			AddChildValue(pild, "ManuallyEnteredRecipientPhone", recipientPhone);

			AddDisplayWeightInTenths(pild);

			AddPrintElement(pild);

			return doc;
		}

		/// <summary>
		/// Construct the free-form return address from all the various locations that might
		/// be used.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private string [] GetFreeFormReturnAddress(XmlNode item) {
			// Builds the lines in print order: name, company, street lines, then one
			// city/state/ZIP line, each added through AddIfNotEmpty. FullName wins over FirstName
			// and LastName. For example, only LastName "Lee" gives "Lee" with no leading space.
			// Without a Sender node the result is an empty array.
			List<string> sender = new List<string>();
			XmlNode node;
			node=GetLordezoItemNode("Sender");
			if (node!=null) {
				StringBuilder sb=new StringBuilder();
				string full = lordezo.GetChildString(node, "FullName");
				if (!string.IsNullOrEmpty(full)) {
					sb.Append(full);
				} else {
					AppendIfNotEmpty(sb, lordezo.GetChildString(node, "FirstName"));
					AppendIfNotEmpty(sb, lordezo.GetChildString(node, "LastName"), " ");
				}
				
				AddIfNotEmpty(sender, sb.ToString());
				AddIfNotEmpty(sender, lordezo.GetChildString(node, "Company"));

				// MultilineAddress replaces Address1 and Address2 entirely; each non-null Line is
				// added as its own entry.
				XmlNode multiline=lordezo.GetChildNode(node, "MultilineAddress");
				if (multiline!=null) {
					XmlNode [] linenodes = lordezo.GetChildNodes(multiline, "Line");
					foreach (XmlNode lineNode in linenodes) {
						if (lineNode!=null) {
							AddIfNotEmpty(sender, lineNode.InnerText);
						}
					}
				} else {
					AddIfNotEmpty(sender, lordezo.GetChildString(node, "Address1"));
					AddIfNotEmpty(sender, lordezo.GetChildString(node, "Address2"));
				}
				{
					// "Austin", "TX" and "78701" give "Austin, TX 78701". With no City the line is
					// "TX 78701", because a delimiter is only added after existing text.
					StringBuilder csz = new StringBuilder();
					AppendIfNotEmpty(csz, lordezo.GetChildString(node, "City"));
					AppendIfNotEmpty(csz, lordezo.GetChildString(node, "State"), ", ");
					AppendIfNotEmpty(csz, lordezo.GetChildString(node, "ZIP"), " ");
					AddIfNotEmpty(sender, csz.ToString());

				}
			}
			return sender.ToArray();
		}

		private StringBuilder AppendIfNotEmpty(StringBuilder sb, string text) {
			return AppendIfNotEmpty(sb, text, null);
		}
		/// <summary>
		/// The delimiter is written only when the builder already holds text and the delimiter is
		/// non-empty, so the first piece never starts with it. Empty text leaves the builder
		/// unchanged.
		/// </summary>
		private StringBuilder AppendIfNotEmpty(StringBuilder sb, string text, string delim) {
			if (!string.IsNullOrEmpty(text)) {
				if (sb.Length>0 && !string.IsNullOrEmpty(delim)) {
					sb.Append(delim);
				}
				sb.Append(text);
			}
			return sb;
		}

		/// <summary>
		/// FullName becomes Name; without it, FirstName and LastName are written separately. State
		/// falls back to Province and ZIP falls back to PostalCode, so either spelling fills the
		/// same output element.
		/// </summary>
		private void AddIntlAddressFromLordezo(XmlNode pild) {
			XmlNode lordezoRecipient = GetLordezoItemNode("Recipient/AddressFields");
			XmlNode node;
			// <Recipient>
			XmlNode recipient = AddChild(pild, "ManualAddress");
			// <Recipient>
			//	<Name> vs <FirstName>/<LastName>
			//	<MultiLineAddress>
			//	<Company>
			//	<City>
			//	<PostalCode>
			//	<Province>
			XmlNode name = lordezo.GetChildNode(lordezoRecipient, "FullName");
			if (name != null) {
				// Write Name as single element        NAME
				AddChildValue(recipient, "Name", name.InnerText);
			} else {
				name = lordezo.GetChildNode(lordezoRecipient, "FirstName");
				if (name != null) {
					AddChildValue(recipient, "FirstName", name.InnerText); // FIRSTNAME
				}

				name = lordezo.GetChildNode(lordezoRecipient, "LastName");
				if (name != null) {
					AddChildValue(recipient, "LastName", name.InnerText);   // LASTNAME
				}
			}

			node = lordezo.GetChildNode(lordezoRecipient, "Company");
			if (node != null) {
				AddChildValue(recipient, "Company", node.InnerText);        // COMPANY
			}

			XmlNode multiline = lordezo.GetChildNode(lordezoRecipient, "MultilineAddress");
			if (multiline != null) {
				// Lines are joined with CRLF in document order and written as CDATA, so "1 Main
				// St" and "Apt 4" become "1 Main St\r\nApt 4".
				XmlNode[] lines = lordezo.GetChildNodes(multiline, "Line");
				StringBuilder sb = new StringBuilder();
				foreach (XmlNode line in lines) {
					if (sb.Length > 0) {
						sb.Append("\r\n");
					}
					sb.Append(line.InnerText);
				}
				string mlStr = sb.ToString();
				AddChildCData(recipient, "MultiLineAddress", mlStr);
			}
			{
				// Address1 and Address2 are always joined here but are only written when there was
				// no MultilineAddress, so street lines never appear twice. With only Address2
				// there is no leading CRLF.
				StringBuilder sbLines = new StringBuilder();
				XmlNode addr1 = lordezo.GetChildNode(lordezoRecipient, "Address1");
				XmlNode addr2 = lordezo.GetChildNode(lordezoRecipient, "Address2");
				if (addr1 != null) { sbLines.Append(addr1.InnerText); }
				if (addr2 != null) {
					if (sbLines.Length > 0) { sbLines.Append("\r\n"); }
					sbLines.Append(addr2.InnerText);
				}
				if (multiline == null && sbLines.Length > 0) {
					AddChildCData(recipient, "MultiLineAddress", sbLines.ToString());
				}

				node = lordezo.GetChildNode(lordezoRecipient, "City");
				if (node != null) {
					AddChildValue(recipient, "City", node.InnerText);       //CITY
				}
				node = lordezo.GetChildNode(lordezoRecipient, "State");
				if (node == null) { node=lordezo.GetChildNode(lordezoRecipient, "Province"); }
				if (node != null) {
					AddChildValue(recipient, "Province", node.InnerText);   //PROVINCE
				}
				node = lordezo.GetChildNode(lordezoRecipient, "ZIP");
				if (node==null) { node=lordezo.GetChildNode(lordezoRecipient, "PostalCode"); }
				if (node!=null) {
					AddChildValue(recipient, "PostalCode", node.InnerText); //POSTALCODE
				}
				node = lordezo.GetChildNode(lordezoRecipient, "Country");
				if (node!=null) {
					AddChildValue(recipient, "Country", node.InnerText);    //COUNTRY
				}
			}
		}

		private XmlNode AddPrintElement(XmlNode pild) {

			XmlNode print = AddChild(pild, "Print");
			SingleScan.AddToNode(print);

			// Only the presence of HidePostageAmount counts, not its text.
			bool hidePostageAmount = (GetLordezoItemNode("HidePostageAmount") != null);

			AddChildValue(print, "IndiciumType",
				(int) (hidePostageAmount ? StampsWebService.IndiciumType.DelayedPostageNarrow
										 : StampsWebService.IndiciumType.RegularPostage));

			// The declared value is copied as unparsed text, defaulting to "0.00", and the same
			// string fills both DeclaredValue and DeclaredContentValue.
			string declaredValue = "0.00";
			XmlNode node=GetLordezoItemNode("CustomsInfo/DeclaredValue");
			if (node!=null) {
				declaredValue = node.InnerText; // "DOLLARS.CENTS"
			}
			AddChildValue(print, "DeclaredValue", declaredValue);
			AddChildValue(print, "DeclaredContentValue", declaredValue);

			AddChildValue(print, "IsAddressFreeForm", true);

			AddMailedFrom(print);
			AddSenderElement(print);
			AddWeightElements(print);
			AddMailClass(print);

			decimal amount;
			// Written only when GetDecimalAmount reports an amount; that amount also switches on
			// DALTEDORInsuredMail.
			node = GetLordezoItemNode("Services/DALTEDORInsurance");	// SC
			if (GetDecimalAmount(node, out amount)) {
				AddChildValue(print, "InsuredAmount", amount);
				AddChildValue(print, "DALTEDORInsuredMail", true);
			}
			// Only the exact, case-sensitive texts "return to sender" (0) and "abandon" (2) are
			// mapped; any other text leaves NonDeliveryOption out.
			node = GetLordezoItemNode("NonDeliveryOption");
			if (node != null) {
				int? val=null;
				if (node.InnerText=="return to sender") {
					val=0;
				} else if (node.InnerText=="abandon") {
					val=2;
				}
				if (val.HasValue) {
					AddChildValue(print, "NonDeliveryOption", val.Value);
				}
			}

			// AddRateElement calls AddMailClass again on its own node, so Rate repeats the mail
			// class elements already on Print.
			AddRateElement(print);
			AddCustomsInfo(print);

			return print;
		}

		/// <summary>
		/// For Intl
		/// </summary>
		/// <param name="print"></param>
		private void AddMailClass(XmlNode print) {
			// An unknown mail class writes nothing, not even the flat-rate or size flags.
			// FormFactor and Mailpiece get the same enum value. IsLegalSize appears only when
			// true, while IsLarge and IsSmall are always written once a class is known.
			MailClass mailClass;
			Mailpiece mailPiece;
			bool isFlatRate, isLarge, isSmall, isLegalSize;
			MailClassFromLordezo(out mailClass, out mailPiece, out isFlatRate, out isLarge,
				out isSmall, out isLegalSize);
			if (mailClass == MailClass.MAIL_CLASS_UNKNOWN) {
				return;
			}

			AddChildValue(print, "MailClass", (int) mailClass);
			AddChildValue(print, "FlatRate", isFlatRate);

			AddChildValue(print, "FormFactor", mailPiece.EnumValue);
			AddChildValue(print, "Mailpiece", mailPiece.EnumValue);

			AddChildValue(print, "IsLarge", isLarge);
			AddChildValue(print, "IsSmall", isSmall);
			if (isLegalSize) {
				AddChildValue(print, "IsLegalSize", isLegalSize);
			}

		}
		/// <summary>
		/// GlobalMailService takes priority: its text is mapped to an international service and
		/// then, through SmuiApi, to a mail class and mailpiece. Without it, MailClass and
		/// Mailpiece are each read if present, and the class stays MAIL_CLASS_UNKNOWN when
		/// MailClass is missing. The four flags always come from the resulting mailpiece.
		/// </summary>
		private void MailClassFromLordezo(out MailClass mailClass, out Mailpiece mailpiece,
			out bool isFlatRate, out bool isLarge, out bool isSmall, out bool isLegalSize) {

			mailClass = MailClass.MAIL_CLASS_UNKNOWN;
			mailpiece = new Mailpiece();

			XmlNode node = GetLordezoItemNode("GlobalMailService");
			if (node != null) {
				// Intl
				InternationalService service = LordezoDocument.GetInternationalService(node.InnerText);
				SmuiOrig.SmuiApi.InternationalServiceToMailClassMailpiece(service, out mailClass,
					out mailpiece);
			} else {
				// Dom rate
				node = GetLordezoItemNode("MailClass");
				if (node != null) {
					mailClass = LordezoDocument.GetMailClass(node.InnerText);
				}

				node = GetLordezoItemNode("Mailpiece");
				if (node != null) {
					LordezoMailpieces.TryGetEnumValueForExternalName(node.InnerText, out mailpiece);
				}

			}

			isFlatRate = mailpiece.IsFlatRate();
			isLarge = mailpiece.IsLarge();
			isSmall = mailpiece.IsSmall();
			isLegalSize = mailpiece.IsLegalSize();
		}

		/// <summary>
		/// A Services child is created only when the DDP value is not Unspecified.
		/// </summary>
		private void AddRateElement(XmlNode print) {
			XmlNode rate = AddChild(print, "Rate");

			AddMailClass(rate);
			AddDimensions(rate);

			DDP ddp = GetLordezoDDP();
			if (ddp!=DDP.Unspecified) {
				XmlNode services=AddChild(rate, "Services");
				AddDDP(services, ddp);
			}
		}

		/// <summary>
		/// Returns true when Sender/MultilineAddress has content, and false when it lacks that but
		/// the separate return address fields exist. It also returns true when neither exists;
		/// ToXml then writes nothing if no lines result.
		/// </summary>
		private bool UseFreeFormReturnAddressElement(XmlNode item) {
			if (HasContent(item, "Sender/MultilineAddress")) {
				return true;
			}
			if (HasReturnAddressFields(item)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the Sender element of the print data.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		private XmlNode AddSenderElement(XmlNode parent) {
			// Each field starts empty, so a missing Sender still produces a Sender element whose
			// nine children are all present and empty.
			string full=string.Empty;
			string first=string.Empty;
			string last=string.Empty;
			string company=string.Empty;
			string address1=string.Empty;
			string address2=string.Empty;
			string city=string.Empty;
			string state=string.Empty;
			string zip=string.Empty;
			string phone=string.Empty;

			XmlNode node = GetLordezoItemNode("Sender");
			if (node!=null) {
				full = lordezo.GetChildString(node, "FullName");
				first = lordezo.GetChildString(node, "FirstName");
				last = lordezo.GetChildString(node, "LastName");
				company = lordezo.GetChildString(node, "Company");
				address1 = lordezo.GetChildString(node, "Address1");
				address2 = lordezo.GetChildString(node, "Address2");
				city = lordezo.GetChildString(node, "City");
				state = lordezo.GetChildString(node, "State");
				zip = lordezo.GetChildString(node, "ZIP");
				phone = lordezo.GetChildString(node, "OrderedPhoneNumbers/Number");
			}
			XmlNode sender=AddChild(parent, "Sender");
			// FullName is split only when FirstName and LastName are both empty.
			if (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(last) && !string.IsNullOrEmpty(full)) {
				SplitName(full, out first, out last);
			}
			AddChildValue(sender, "FirstName", first);
			AddChildValue(sender, "LastName", last);
			AddChildValue(sender, "Company", company);
			AddChildValue(sender, "Street1", address1);
			AddChildValue(sender, "Street2", address2);
			AddChildValue(sender, "City", city);
			AddChildValue(sender, "State", state);
			AddChildValue(sender, "ZIP", zip);
			AddChildValue(sender, "Phone", phone);

			return sender;
		}

	}

}
