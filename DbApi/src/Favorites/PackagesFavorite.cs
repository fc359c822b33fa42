/*
 * Converts a packages favorite item from the lordezo document into a PSLD XML document. ToXml
 * writes the printed memo, the recipient email values and the display weight, then hands off to
 * AddPrintElement. Print gets the indicium, mailed-from data, a Rate element, an optional return
 * address graphic, recipients, return address, hold-for-pickup lines and customs info, in that
 * order. AddRateElement fills in mailpiece, class, destination ZIP, dimensions, machinability and
 * weight. AddServicesElement maps each optional service node to flags and amounts, placing some on
 * Services and others directly on Rate.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using static DbApi.MailServices;
using SmuiOrig;
using System.Runtime.CompilerServices;


namespace DbApi.Favorites {
	class PackagesFavorite : Favorite {
		public PackagesFavorite(LordezoDocument lordezo, XmlNode item)
			: base(lordezo, item) {
		}

		public override XmlDocument ToXml() {
			XmlDocument doc = new XmlDocument();
			XmlNode newItem = CreateRootAndTypeElements(doc, "PSLD");

			// The first ordered email address both enables recipient emails and supplies the
			// manual address; without one, the flag is false and the address is empty.
			bool sendRecipientEmails=false;
			XmlNode manualEmailNode;
			manualEmailNode=GetLordezoItemNode("Recipient/AddressFields/OrderedEmailAddresses/Address");
			string manualEmailAddress="" ;
			if (manualEmailNode != null) {
				manualEmailAddress=manualEmailNode.InnerText;
				sendRecipientEmails=true;
			}
			XmlNode pld=newItem;
			// "Memo" is what gets printed.
			manualEmailNode=GetLordezoItemNode("PrintedMemo");
			// A missing PrintedMemo still writes an empty Memo.
			string printedMemo="";
			if (manualEmailNode != null) {
				printedMemo=manualEmailNode.InnerText;
			}
			AddChildValue(pld, "Memo", printedMemo);

			AddChildValue(pld, "SendRecipientEmails", sendRecipientEmails);
			AddChildValue(pld, "ManuallyEnteredRecipientEmail", manualEmailAddress);
			AddDisplayWeightInTenths(pld);

			// Print
			AddPrintElement(pld);

			return doc;
		}

		/// <summary>
		/// Returns at most one line, the HoldForPickUp text. AddPrintElement and AddServicesElement
		/// both call this, so a single non-empty node produces both the location lines and the
		/// HoldForPickup service.
		/// </summary>
		List<string> GetHoldForPickupLocationLines() {
			List<string> list = new List<string>();
			XmlNode node = GetLordezoItemNode("HoldForPickUp");
			if (node != null) {
				AddIfNotEmpty(list, node.InnerText);
			}
			return list;
		}

		private XmlNode AddPrintElement(XmlNode psld) {

			XmlNode print = AddChild(psld, "Print");
			SingleScan.AddToNode(print);

			bool hidePostageAmount = false;
			string returnAddressGraphic = string.Empty;
			XmlNode node = GetLordezoItemNode("HidePostageAmount");
			if (node != null) {
				hidePostageAmount = true;
			}
			// The item's own LayoutStyle graphic takes precedence; the document-level
			// Layout/Desired/Style value is used only when that node is missing.
			node=GetLordezoItemNode("LayoutStyle/ReturnAddressGraphic");
			if (node != null) {
				returnAddressGraphic = node.InnerText;
			} else {
				node=lordezo.GetChildNode("Layout/Desired/Style/ReturnAddressGraphic");
				if (node != null) {
					returnAddressGraphic = node.InnerText;
				}
			}

			AddChildValue(print, "IndiciumType",
				(int) (hidePostageAmount ? StampsWebService.IndiciumType.DelayedPostageNarrow
										 : StampsWebService.IndiciumType.RegularPostage));

			AddMailedFrom(print);

			// Rate
			AddRateElement(print);

			// Layout is added only for a non-empty graphic and lands after Rate, because children
			// follow call order.
			XmlNode layout = null;
			if (!string.IsNullOrEmpty(returnAddressGraphic)) {
				layout = AddChild(print, "Layout");
				AddChildValue(layout, "ReturnAddressGraphic", returnAddressGraphic);
			}

			// Recipient
			// Return address
			// Customs info

			AddRecipients(print);
			AddReturnAddress(print);
			var holdForPickUpLines = GetHoldForPickupLocationLines();
			if (holdForPickUpLines.Count > 0) {
				AddAddressLines(print, "HoldForPickupLocation", holdForPickUpLines);
			}
			AddCustomsInfo(print);
			
			return print;
		}
		private void AddRateElement(XmlNode print) {
			XmlNode rate = AddChild(print, "Rate");
			XmlNode node = GetLordezoItemNode("Mailpiece");

			Mailpiece mailpiece;
			if (node != null) {
				LordezoMailpieces.TryGetEnumValueForExternalName(node.InnerText, out mailpiece);
				// The mailpiece's enum value is used unless MailpieceExternalValues has an entry
				// for it, in which case that entry replaces it. Without a Mailpiece node, no
				// Mailpiece element is written.
				int mailpieceEnumValue = mailpiece.EnumValue;
				if (MailpieceExternalValues.ContainsKey(mailpiece)) {
					mailpieceEnumValue = MailpieceExternalValues[mailpiece];
				}
				AddChildValue(rate, "Mailpiece", mailpieceEnumValue);
			}

			node = GetLordezoItemNode("MailClass");
			if (node != null) {
				AddChildValue(rate, "MailClass",
					(int) LordezoDocument.GetMailClass(node.InnerText));
			}

			node = GetLordezoItemNode("Sender/ZIP");
			node = GetLordezoItemNode("Recipient/AddressFields/ZIP");
			if (node != null) {
				AddChildValue(rate, "DestinationZIP", node.InnerText);
			}

			AddDimensions(rate);

			// Counts as set when the element is empty or holds any text other than exactly
			// "false". The comparison is case-sensitive, so "False" still writes "true".
			node = GetLordezoItemNode("Nonmachinable");
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(rate, "Nonmachinable", "true");
				}
			}

			AddWeightElements(rate);

			AddServicesElement(rate);
		}
		/// <summary>
		/// Most switches count as on when their node is empty or its text is anything but "false".
		/// ReturnReceipt, NoSaturdayDelivery, ResidentialAddress, SundayHolidayDelivery,
		/// SignatureRequired, TenThirtyDelivery and UPSSaturdayDelivery are written on rate rather
		/// than on Services.
		/// </summary>
		private void AddServicesElement(XmlNode rate) {
			XmlNode services = AddChild(rate, "Services");

			XmlNode node;
			decimal amount;

			// Tracking. Check for DC or SC first, then tracking service. If any of those exist,
			// then assign the appropriate tracking service type based upon what does exist. If none exist,
			// then we don't have tracking data to assign.
			var trackingService = string.Empty;
			// Later checks overwrite earlier ones. If both confirmations are true, the result is
			// SignatureConfirmation, and a non-empty TrackingService text replaces either. The
			// confirmations accept an empty node or text that reads "true" after trimming and
			// lowercasing.
			node = GetLordezoItemNode("Services/DeliveryConfirmation");
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText.ToLower().Trim().Equals("true"))) {
					trackingService = StampsWebService.TrackingServiceType.DeliveryConfirmation.ToString();
				}
			}
			node = GetLordezoItemNode("Services/SignatureConfirmation");
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText.ToLower().Trim().Equals("true"))) {
					trackingService = StampsWebService.TrackingServiceType.SignatureConfirmation.ToString();
				}
			}
			node = GetLordezoItemNode("Services/TrackingService");
			if (node != null && !string.IsNullOrEmpty(node.InnerText)) {
				trackingService = node.InnerText;
			}
			if (trackingService.Length>0) {
				AddChildValue(services, "TrackingService", trackingService);
			}

			node = GetLordezoItemNode("Services/ReturnReceipt");	// RR
			if (node!=null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText!="false")) {
					AddChildValue(rate, "ReturnReceipt", "true");
				}
			}

			// Unlike the other switches, an empty node does not count here; the text must read
			// true, ignoring case and surrounding spaces.
			node = GetLordezoItemNode("Services/ElectronicReturnReceipt"); // RRE
			if (node!=null) {
				if (node.InnerText.ToLower().Trim().Equals("true")) {
					AddChild(services, "ElectronicReturnReceipt");
				}
			}

			// An amount from GetDecimalAmount adds the RegisteredMail flag and writes that amount
			// as DeclaredValue.
			node = GetLordezoItemNode("Services/RegisteredMail");	// RM
			if (GetDecimalAmount(node, out amount)) {
				AddChild(services, "RegisteredMail");
				AddChildValue(services, "DeclaredValue", amount);
			}

			node = GetLordezoItemNode("Services/COD");			// COD
			if (GetDecimalAmount(node, out amount)) {
				AddChildValue(services, "COD", amount);
			}

			// The same amount fills both InsuredAmount and DALTEDORInsuredAmount.
			node = GetLordezoItemNode("Services/DALTEDORInsurance");	// SC
			if (GetDecimalAmount(node, out amount)) {
				AddChild(services, "DALTEDORInsuredMail");
				AddChildValue(services, "InsuredAmount", amount);
				AddChildValue(services, "DALTEDORInsuredAmount", amount);
			}

			node = GetLordezoItemNode("Services/CertifiedMail");	// CM
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText)
					|| (node.InnerText != "false")) {
					AddChildValue(services, "CertifiedMail", "true");
				}
			}

			node = GetLordezoItemNode("Services/NoticeOfNonDelivery"); // NND
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(services, "NoticeOfNonDelivery", "true");
				}
			}

			node = GetLordezoItemNode("Services/RestrictedDelivery"); // RD
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(services, "RestrictedDelivery", "true");
				}
			}

			node = GetLordezoItemNode("Services/ReturnReceiptForMerchandise"); // RRM
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(services, "ReturnReceiptForMerchandise", "true");
				}
			}

			node = GetLordezoItemNode("Services/NoSaturdayDelivery"); // NSD
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(rate, "NoSaturdayDelivery", "true");
				}
			}

			node = GetLordezoItemNode("Services/ResidentialAddress"); // RESI
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(rate, "ResidentialAddress", "true");
				}
			}

			node = GetLordezoItemNode("Services/SundayHolidayDelivery"); // SHD
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(rate, "SundayHolidayDelivery", "true");
				}
			}

			node = GetLordezoItemNode("Services/SignatureRequired"); // ESC
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(rate, "SignatureRequired", "true");
				}
			}

			node = GetLordezoItemNode("Services/TenThirtyDelivery"); // TTD
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(rate, "TenThirtyDelivery", "true");
				}
			}

			// Independent of the DALTEDORInsurance block: a USPSInsurance amount adds its own
			// InsuredMail flag and InsuredAmount.
			node = GetLordezoItemNode("Services/USPSInsurance");
			if (GetDecimalAmount(node, out amount)) {
				AddChild(services, "InsuredMail");
				AddChildValue(services, "InsuredAmount", amount);
			}

			node = GetLordezoItemNode("Services/SpecialHandling");
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || (node.InnerText != "false")) {
					AddChildValue(services, "SpecialHandling", "true");
				}
			}

			// The text is copied as it is and written only when non-empty.
			var specialContents = string.Empty;
			node = GetLordezoItemNode("Services/SpecialContents");
			if (node != null && !string.IsNullOrEmpty(node.InnerText)) {
				specialContents = node.InnerText;
			}
			if (specialContents.Length>0) {
				AddChildValue(services, "SpecialContents", specialContents);
			}

			// Any hold-for-pickup line turns on this service, matching the location lines that
			// AddPrintElement writes.
			List<string> holdForPickupLocationLines = GetHoldForPickupLocationLines();
			if (holdForPickupLocationLines.Count>0) {
				AddChild(services, "HoldForPickup");
			}

			// CarrierInsurance wins, and UPSDeclaredValue is read only when CarrierInsurance
			// yields no amount, so at most one CarrierInsuredMail pair is written.
			node = GetLordezoItemNode("Services/CarrierInsurance");
			if (GetDecimalAmount(node, out amount)) {
				AddChild(services, "CarrierInsuredMail");
				AddChildValue(services, "CarrierInsuredAmount", amount);
			} else {
				node = GetLordezoItemNode("Services/UPSDeclaredValue");
				if (GetDecimalAmount(node, out amount)) {
					AddChild(services, "CarrierInsuredMail");
					AddChildValue(services, "CarrierInsuredAmount", amount);
				}
			}

			node = GetLordezoItemNode("Services/UPSSaturdayDelivery"); // USD
			if (node != null) {
				if (string.IsNullOrEmpty(node.InnerText) || node.InnerText != "false") {
					AddChildValue(rate, "UPSSaturdayDelivery", "true");
				}
			}
			
			AddDDP(services);
		}
	}
}
