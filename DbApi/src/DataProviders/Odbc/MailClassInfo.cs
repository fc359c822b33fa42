/*
 * Holds a mail class together with its mailpiece form factor and its flat-rate and size flags.
 */
using static DbApi.MailServices;


namespace DbApi.DataProviders.Odbc {
	class MailClassInfo {
		internal MailClass mailClass=MailClass.MAIL_CLASS_UNKNOWN;
		internal Mailpiece formFactor = new Mailpiece();
		internal bool isFlatRate;
		internal bool isLarge; // also long
		internal bool isSmall;
	}
}
