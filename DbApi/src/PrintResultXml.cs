/*
 * Reads the fields of one print result out of a LordezoDocument by fixed paths under "Print/Item",
 * exposing each field as a string property. Every property queries the document again when it is
 * read, so nothing is cached. Most reads go through GetNodeValue, which logs each value it finds.
 * A missing node yields null except where a property substitutes a fallback. GetMailClassMailpiece
 * merges international class and piece into the hyphenated key form used by PrintResultMapping,
 * and AssembleAddressLines orders the recipient lines that the two address properties pick from.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DbApi
{
    public class PrintResultXml
    {
        /// <summary>
        /// The document being read. It is held as given and only queried, never changed here.
        /// </summary>
        LordezoDocument bp;

        public PrintResultXml(LordezoDocument doc)
        {
            this.bp = doc;
        }

        /// <summary>
        /// A null result from GetPathNode is treated by every caller as a node that is absent.
        /// </summary>
        private XmlNode GetNode(string xpath)
        {
            return bp.GetPathNode(xpath);
        }

        /// <summary>
        /// Returns null only when the node is absent. A present but empty node returns "" instead.
        /// Each value found is logged as "path = text".
        /// </summary>
        private string GetNodeValue(string path)
        {
            XmlNode node = this.GetNode(path);

            if (node != null)
            {
                SmuiOrig.SmuiApi.LogMessage(String.Format("{0} = {1}", path, node.InnerText));
                return node.InnerText;
            }

            return null;
        }
   
        /// <summary>
        /// Uses a case-sensitive substring search, so "ups worldwide saver" counts because it
        /// contains "worldwide", while "International" with a capital letter does not. The argument
        /// must not be null, which is why the caller checks it first.
        /// </summary>
        private bool is_international(string mailclass)
        {
			return ((mailclass.IndexOf("international") >= 0) || (mailclass.IndexOf("worldwide") >= 0) || (mailclass.IndexOf("globalpost") >= 0));
        }

        /// <summary>
        /// For domestic classes both values are returned as read. Either may be null when its node
        /// is absent.
        /// </summary>
        public void GetMailClassMailpiece(out string mailclass, out string mailpiece)
        {
            mailclass = GetNodeValue("Print/Item/MailClass");
            mailpiece = GetNodeValue("Print/Item/Mailpiece");

            // The null check must come first because is_international calls IndexOf on the value.
            if ((mailclass != null) && (is_international(mailclass)))
            {
                // For example, "international priority" and "flat rate envelope" become
                // "international priority-flat rate envelope". A null mailpiece formats as empty,
                // giving "international priority-".
                mailclass = String.Format("{0}-{1}", mailclass, mailpiece);
                // The piece is now part of the class key, so it is blanked to keep it from being
                // looked up a second time.
                mailpiece = string.Empty;
            }
        }

        public string TrackingNumber
        {
            get
            {
                return GetNodeValue("Print/Item/TrackingNumber");
            }
        }
        public string MailDate
        {
            get
            {
                // Falls back to ActualMailingDate only when the MailingDate node is absent. A
                // present but empty MailingDate returns "".
                string ret = GetNodeValue("Print/Item/MailingDate");
                if (ret == null)
                {
                    ret = GetNodeValue("Print/Item/ActualMailingDate");
                }
                return ret;
            }
        }

        public string PrintDate
        {
            get
            {
                return GetNodeValue("Print/Item/PrintDateTime");
            }
        }

        public string PostageAmount
        {
            get
            {
                return GetNodeValue("Print/Item/PostageCost/Total");
            }
        }

        public string CostCode
        {
            get
            {
                return GetNodeValue("Print/Item/RefCode");
            }
        }

        /// <summary>
        /// The USPSInsurance node wins whenever it exists, even if empty. StampsInsurance is read
        /// only when that node is missing.
        /// </summary>
        public string InsuredValue
        {
            get
            {
                string path_usps = "Print/Item/Services/USPSInsurance";
                string path_stamps = "Print/Item/Services/StampsInsurance";

                if (GetNode(path_usps) != null)
                {
                    return GetNodeValue(path_usps);
                }
                else if (GetNode(path_stamps) != null)
                {
                    return GetNodeValue(path_stamps);
                }

                return null;
            }   
        }

        /// <summary>
        /// Reads InnerText directly rather than through GetNodeValue, so these values are not
        /// logged.
        /// </summary>
        public string InsuranceFee
        {
            get
            {
                string fee_path = "Print/Item/PostageCost/Services/USPSInsurance";
                string stamps_fee_path = "Print/Item/DALTEDORCost/DALTEDORInsurance";
                if (GetNode(fee_path) != null)
                {
                    return GetNode(fee_path).InnerText;
                }
                else if (GetNode(stamps_fee_path) != null)
                {
                    return GetNode(stamps_fee_path).InnerText;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Prefers a Status child. Otherwise it returns the InnerText of the whole PrintResult
        /// node, which joins the text of all its descendants.
        /// </summary>
        public string Status
        {
            get
            {
                if (GetNode("Print/Item/PrintResult/Status") != null)
                {
                    return GetNodeValue("Print/Item/PrintResult/Status");
                }

                return GetNodeValue("Print/Item/PrintResult");
            }
        }

        public string WeightOz
        {
            get
            {
                return GetNodeValue("Print/Item/WeightOz");
            }
        }

        /// <summary>
        /// Returns "" rather than null when the memo is absent, unlike most properties here.
        /// </summary>
        public string PrintedMessage
        {
            get
            {
                if (GetNodeValue("Print/Item/PrintedMemo") != null)
                {
                    return GetNodeValue("Print/Item/PrintedMemo");
                }
                return "";
            }
        }

        /// <summary>
        /// A missing name part becomes empty, and Trim removes the spare space. A last name alone
        /// gives just that name, and neither part gives "".
        /// </summary>
        public string RecipientFullName
        {
            get
            {
                string junk1;
                string fname_path = "Print/Item/Recipient/AddressFields/FirstName";
                if (GetNode(fname_path) != null)
                {
                    junk1 = GetNodeValue(fname_path);
                }
                else
                {
                    junk1 = string.Empty;
                }

                string junk2;
                string lname_path = "Print/Item/Recipient/AddressFields/LastName";
                if (GetNode(lname_path) != null)
                {
                    junk2 = GetNodeValue(lname_path);
                }
                else
                {
                    junk2 = string.Empty;
                }
                string fullname = (junk1 + " " + junk2).Trim();

                return fullname;
            }
        }

        public string RecipientFirstName
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/FirstName");
            }
        }

        public string RecipientLastName
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/LastName");
            }
        }

        public string RecipientCompany
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/Company");
            }
        }

        /// <summary>
        /// Builds the list from the non-empty MultilineAddress children in document order, then
        /// inserts Department and then Title at the front. With Title T, Department D and lines L1
        /// and L2, the result is [T, D, L1, L2].
        /// </summary>
        private List<string> AssembleAddressLines()
        {
            List<string> list = new List<string>();
            string temp;
            XmlNode xa = this.GetNode("Print/Item/Recipient/AddressFields/MultilineAddress");
            if (xa != null)
            {
                XmlNodeList xa2 = xa.ChildNodes;
                foreach (XmlNode x in xa2)
                {
                    temp = x.InnerText;
                    if (!String.IsNullOrEmpty(temp))
                    {
                        list.Add(temp);
                    }
                }
            }

            temp = this.GetNodeValue("Print/Item/Recipient/AddressFields/Department");
            if (!String.IsNullOrEmpty(temp))
            {
                list.Insert(0, temp);
            }
            temp = this.GetNodeValue("Print/Item/Recipient/AddressFields/Title");
            if (!String.IsNullOrEmpty(temp))
            {
                list.Insert(0, temp);
            }

            return list;
        }

        /// <summary>
        /// Uses the only entry when there is one and the second-to-last entry when there are more.
        /// For [T, D, L1, L2] it returns L1, and earlier entries are not exposed by either address
        /// property. It returns null for an empty list.
        /// </summary>
        public string RecipientAddress1
        {
            get
            {
                string address1 = null;

                List<string> list = this.AssembleAddressLines();
                switch (list.Count)
                {
                    case 1:
                        address1 = list[0];
                        break;
                    case 0:
                        break;
                    default:
                        address1 = list[list.Count - 2];
                        break;
                }

                return address1;
            }
        }

        /// <summary>
        /// Returns the last entry only when there are at least two. For [T, D, L1, L2] it returns
        /// L2, and for a single line it returns null.
        /// </summary>
        public string RecipientAddress2
        {
        	get 
            {
                string address2 = null;            
                List<string> list = this.AssembleAddressLines();
                if (list.Count > 1)
                {
                    address2 = list[list.Count - 1];
                }

            	return address2;
            }
        }

        public string RecipientCity
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/City");
            }
        }

        public string RecipientState
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/State");
            }
        }

        public string RecipientZip
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/ZIP");
            }
        }

        public string RecipientCountry
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/Country");
            }
        }

        public string RecipientEmail
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/OrderedEmailAddresses/Address");
            }
        }

        public string RecipientPhone
        {
            get
            {
                return GetNodeValue("Print/Item/Recipient/AddressFields/OrderedPhoneNumbers/Number");
            }

        }

        public string TransactionId
        {
            get
            {
                return GetNodeValue("Print/Item/PrintID");
            }
        }
    }
}
