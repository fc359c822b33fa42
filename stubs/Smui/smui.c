/*
 * Stand-in for the desktop program's native Smui.dll (built by gcc into libSmui.so, which Mono finds
 * beside DbApi.dll through the dllmap in DbApi.dll.config). It answers every call that
 * SmuiOrig.SmuiApi imports, as the desktop program would, with plain values:
 * - the user (customer 1001) is signed in, with a batch-shipping token, until told otherwise
 *   (SmuiStandInSetSignedIn, which the start calls);
 * - the branding is Unspecified, or the number in SMUI_BRANDING;
 * - the plan check CanCreateUnlimitedStores answers unpaid; only a test's own call to
 *   SmuiStandInSetUnlimitedStores changes that;
 * - every profile and provider type that DbApi handles is offered; USPS is the only carrier;
 * - the restricted debug registry is empty (every read gets its default back);
 * - logging, help, progress, upgrade-page and timer calls append what they are asked to the file
 *   named by SMUI_LOG, if set;
 * - the results of an asynchronous import are kept for the host (SmuiStandInAsyncResult*).
 * The numbers are those of DbApi's enums (MailClass, InternationalService, mail_piece_form_factor,
 * TrackingService, CarrierType, ProfileType, ProviderType).
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <pthread.h>

typedef int32_t BOOL; /* a DllImport bool is a 4-byte Win32 BOOL */

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Appends one line to the file named by SMUI_LOG, if set. */
static void log_line(const char *format, ...)
{
    const char *path = getenv("SMUI_LOG");
    if (path == NULL || *path == '\0')
        return;
    pthread_mutex_lock(&lock);
    FILE *f = fopen(path, "a");
    if (f != NULL) {
        va_list args;
        va_start(args, format);
        vfprintf(f, format, args);
        va_end(args);
        fputc('\n', f);
        fclose(f);
    }
    pthread_mutex_unlock(&lock);
}

static const char *text(const char *s) { return s != NULL ? s : ""; }

/* ---- the host's state ---------------------------------------------------------------------- */

#define CUSTOMER_ID 1001

static BOOL signed_in = 1;
static BOOL unlimited_stores = 0; /* unpaid plan */
static BOOL privacy_act_auto_checked = 0;
static int32_t timer_log_level = 0;

/* Signs the user in or out (the start's --signed-out). */
BOOL SmuiStandInSetSignedIn(BOOL value) { signed_in = value != 0; return signed_in; }

/* Changes the plan answer: for tests only. */
BOOL SmuiStandInSetUnlimitedStores(BOOL value) { unlimited_stores = value != 0; return unlimited_stores; }

/* ---- branding, bitness, logging, windows, help ----------------------------------------------- */

/* Branding.Type: SMUI_BRANDING if set, else 0 = Unspecified, which uses the Stamps resources. */
int32_t ShipperGetBranding(void)
{
    const char *branding = getenv("SMUI_BRANDING");
    return branding != NULL ? atoi(branding) : 0;
}

BOOL ShipperIs32BitProcess(void) { return sizeof(void *) == 4; }

BOOL ShipperIs64BitProcess(void) { return sizeof(void *) == 8; }

/* 0 is LogReturnValue.LoggingSuccess. */
int32_t ShipperLogMessage(const char *msg, int32_t level)
{
    log_line("%d %s", level, text(msg));
    return 0;
}

/* No main window: dialogs that DbApi shows are owned by the desktop. */
void *ShipperGetMainHwnd(void) { return NULL; }

void ShipperDisplayHelp(int32_t helpId) { log_line("help %d", helpId); }

void ShowAccountUpgradepage(void) { log_line("upgrade page"); }

/* The user agrees to post back. */
BOOL ShipperPostbackWarningNag(void *hWndParent)
{
    log_line("postback warning %p", hWndParent);
    return 1;
}

const char *ShipperGetClientVersion(void) { return "1.0.0.0"; }

/* ---- XML preprocessing: the stand-in has no entities to replace, the text comes back as is ---- */

static char *preprocessed = NULL;

const char *ShipperPreprocessXml(const char *xml)
{
    pthread_mutex_lock(&lock);
    free(preprocessed);
    preprocessed = strdup(text(xml));
    pthread_mutex_unlock(&lock);
    return preprocessed;
}

/* ---- sign-in ---------------------------------------------------------------------------------- */

BOOL ShipperIsConnected(void) { return signed_in; }

int32_t ShipperGetCustomerID(void) { return CUSTOMER_ID; }

const char *ShipperGetBatchShippingAuthenticator(void)
{
    return signed_in ? "user=standin&custid=1001&token=batch-standin-token" : "";
}

/* Writes the transfer authenticator into the caller's buffer (3000 bytes) and returns its length. */
int32_t GetTransferAuthFromAltalix(char *buffer)
{
    const char *auth = signed_in ? "transfer-standin-token" : "";
    strcpy(buffer, auth);
    return (int32_t)strlen(auth);
}

void ShipperSetOldAndNewCustomerIDs(int32_t oldCustomerID, int32_t newCustomerID)
{
    log_line("customer %d -> %d", oldCustomerID, newCustomerID);
}

/* ---- capabilities ----------------------------------------------------------------------------- */

/* No caller in DbApi reads the word itself; the checks below answer one by one. */
uint64_t ShipperGetAppCaps(void) { return 0; }

/* ProfileType: SingleScan (1) through WebStoreEtsy (16); None (0) is no profile type. */
BOOL IsShipperProfileTypeAppCapEnabled(int32_t type) { return type >= 1 && type <= 16; }

/* ProviderType: Odbc (1) through WebStoreV2 (5). */
BOOL IsShipperProviderTypeAppCapEnabled(int32_t type) { return type >= 1 && type <= 5; }

BOOL IsShipperEmailNotificationAppCapEnabled(void) { return 1; }
BOOL IsShipperBestRateAppCapEnabled(void) { return 1; }
BOOL IsShipperUSPSReturnsAppCapEnabled(void) { return 1; }
BOOL IsShipperETOEEligible(void) { return 0; }

/* USPS is the only carrier this account prints. */
BOOL IsShipperCanPrintGPAppCapEnabled(void) { return 0; }
BOOL IsShipperCanPrintGPSmartSaverAppCapEnabled(void) { return 0; }
BOOL IsShipperCanPrintGPSmartSaverPlusAppCapEnabled(void) { return 0; }
BOOL IsShipperCanPrintGPPlusAppCapEnabled(void) { return 0; }
BOOL IsShipperCanPrintGPDomesticAppCapEnabled(void) { return 0; }
BOOL ShipperCanPrintGP(void) { return 0; }
BOOL ShipperCanPrintUPS(void) { return 0; }
BOOL ShipperCanPrintFedEx(void) { return 0; }
BOOL ShipperCanPrintDHL(void) { return 0; }

BOOL ShipperCanCreateUnlimitedStores(void) { return unlimited_stores; }

BOOL ShipperIsSpecialRatingRuleAfterJuly2013(void) { return 1; }
BOOL ShipperIsSpecialRatingRuleAfterJan2016(void) { return 1; }

BOOL ShipperGetPrivacyActAutoChecked(void) { return privacy_act_auto_checked; }
void ShipperSetPrivacyActAutoChecked(BOOL isChecked) { privacy_act_auto_checked = isChecked != 0; }

/* ---- the restricted debug registry: empty ----------------------------------------------------- */

const char *ShipperGetRestrictedDebugRegString(const char *name, const char *defaultValue)
{
    (void)name;
    return defaultValue;
}

BOOL ShipperGetRestrictedDebugRegBool(const char *name, BOOL defaultValue)
{
    (void)name;
    return defaultValue;
}

int32_t ShipperGetRestrictedDebugRegInt(const char *name, int32_t defaultValue)
{
    (void)name;
    return defaultValue;
}

/* The debug registry does not ask for the old postback. */
BOOL ShipperDebugRegistryIsPostbackOptimized(void) { return 1; }

/* ---- progress ------------------------------------------------------------------------------- */

void ShipperProgressSetTotal(void *hWndProgress, int32_t total)
{
    log_line("progress %p total %d", hWndProgress, total);
}

void ShipperProgressUpdateStatus(void *hWndParent, const char *message, int32_t done)
{
    log_line("progress %p %d %s", hWndParent, done, text(message));
}

BOOL ShipperProgressIsCancelRequested(void *hWndParent)
{
    log_line("progress %p cancel?", hWndParent);
    return 0;
}

static BOOL async_cancelled = 0;
static int32_t async_count = -1;
static char *async_xml = NULL;
static int64_t async_owner = 0;

BOOL ShipperOrderImportAsyncResults(BOOL cancelled, int32_t orderCount, const char *xml, int64_t progressPtr)
{
    log_line("import results owner %lld count %d cancelled %d", (long long)progressPtr, orderCount, cancelled);
    pthread_mutex_lock(&lock);
    async_cancelled = cancelled != 0;
    async_count = orderCount;
    free(async_xml);
    async_xml = strdup(text(xml));
    async_owner = progressPtr;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* What the last asynchronous import handed back, for the host (count -1: none yet). */
int32_t SmuiStandInAsyncResultCount(void) { return async_count; }
BOOL SmuiStandInAsyncResultCancelled(void) { return async_cancelled; }
int64_t SmuiStandInAsyncResultOwner(void) { return async_owner; }
const char *SmuiStandInAsyncResultXml(void) { return text(async_xml); }

/* ---- timers ---------------------------------------------------------------------------------- */

BOOL ShipperTimerEnabled(void) { return 0; }
void ShipperTimerStats(void) { log_line("timer stats"); }
void ShipperTimerEnterScope(const char *title, const char *key, int32_t logOption)
{
    (void)key;
    (void)logOption;
    log_line("timer enter %s", text(title));
}
void ShipperTimerExitScope(void) { log_line("timer exit"); }
void ShipperTimerLog(const char *msg) { log_line("timer %s", text(msg)); }
int32_t ShipperTimerGetLogLevel(void) { return timer_log_level; }
void ShipperTimerSetLogLevel(int32_t level) { timer_log_level = level; }

/* ---- carriers, mail classes, mailpieces --------------------------------------------------------- */

/* CarrierType is a bit each: USPS 1, GP 2, UPS 4, FedEx 8, DHL 16. */
const char *ShipperGetCarrierName(int32_t carrierType)
{
    switch (carrierType) {
    case 0x01: return "USPS";
    case 0x02: return "GlobalPost";
    case 0x04: return "UPS";
    case 0x08: return "FedEx";
    case 0x10: return "DHL";
    default: return "None";
    }
}

struct named { int32_t id; const char *name; };

/* MailClass and the name an order file gives it. */
static const struct named mail_classes[] = {
    { 0, "first class" }, { 1, "priority" }, { 2, "express" }, { 3, "parcel post" },
    { 4, "media mail" }, { 5, "bound printed matter" }, { 16, "matter for the blind" },
    { 17, "regular standard mail" }, { 18, "presort standard mail" }, { 19, "presort first class" },
    { 20, "library mail" }, { 21, "international express" }, { 22, "international priority" },
    { 23, "international first class" }, { 27, "critical mail" }, { 28, "parcel select" },
    { 74, "retail ground" },
    { 59, "globalpost economy" }, { 60, "globalpost standard" }, { 75, "globalpost plus" },
    { 61, "globalpost economy smartsaver" }, { 62, "globalpost standard smartsaver" },
    { 73, "globalpost plus smartsaver" }, { 88, "globalpost first class" },
    { 89, "globalpost first class smartsaver" }, { 90, "globalpost priority" },
    { 91, "globalpost priority smartsaver" }, { 92, "globalpost priority express" },
    { 93, "globalpost priority express smartsaver" }, { 94, "globalpost domestic first class smartsaver" },
    { 95, "globalpost domestic parcel select smartsaver" },
};

/* InternationalService, its name in an order file, and the mail class and mailpiece it is. */
struct service { int32_t id; const char *name; int32_t mailClass; int32_t mailpiece; };
static const struct service services[] = {
    { 1, "express", 21, 6 },
    { 2, "priority", 22, 6 },
    { 8, "priority flat rate envelope", 22, 4 },
    { 9, "priority flat rate box", 22, 12 },
    { 10, "express flat rate envelope", 21, 4 },
    { 11, "priority large flat rate box", 22, 13 },
    { 13, "first class letter", 23, 1 },
    { 14, "first class flat", 23, 10 },
    { 15, "first class parcel", 23, 6 },
    { 16, "priority small flat rate box", 22, 14 },
    { 17, "priority legal flat rate envelope", 22, 19 },
    { 18, "express legal flat rate envelope", 21, 19 },
    { 19, "express flat rate box", 21, 12 },
    { 21, "first class postcard", 23, 5 },
    { 22, "priority flat rate padded envelope", 22, 15 },
    { 23, "express flat rate padded envelope", 21, 15 },
    { 24, "priority mail regional rate box a", 22, 16 },
    { 25, "priority mail regional rate box b", 22, 17 },
    { 26, "priority mail regional rate box c", 22, 20 },
};

/* TrackingService and its name in an order file. */
static const struct named tracking_services[] = {
    { 1, "tracking" }, { 2, "signature required" }, { 3, "adult signature required" },
    { 4, "adult signature restricted" }, { 5, "none" },
};

#define COUNT(a) ((int)(sizeof(a) / sizeof((a)[0])))

static const char *name_of(const struct named *table, int count, int32_t id)
{
    for (int i = 0; i < count; i++)
        if (table[i].id == id)
            return table[i].name;
    return "";
}

static int32_t id_of(const struct named *table, int count, const char *name, int32_t unknown)
{
    for (int i = 0; name != NULL && i < count; i++)
        if (strcasecmp(table[i].name, name) == 0)
            return table[i].id;
    return unknown;
}

const char *ShipperGetXmlNameFromMailClass(int32_t id) { return name_of(mail_classes, COUNT(mail_classes), id); }

int32_t ShipperGetMailClassFromXmlName(const char *name) { return id_of(mail_classes, COUNT(mail_classes), name, 255); }

const char *ShipperGetXmlNameFromTrackingService(int32_t id) { return name_of(tracking_services, COUNT(tracking_services), id); }

int32_t ShipperGetTrackingServiceFromXmlName(const char *name) { return id_of(tracking_services, COUNT(tracking_services), name, 0); }

const char *ShipperGetIntlServiceXmlNameFromId(int32_t id)
{
    for (int i = 0; i < COUNT(services); i++)
        if (services[i].id == id)
            return services[i].name;
    return "";
}

int32_t ShipperGetIntlServiceIdFromXmlName(const char *name)
{
    for (int i = 0; name != NULL && i < COUNT(services); i++)
        if (strcasecmp(services[i].name, name) == 0)
            return services[i].id;
    return 0;
}

void ShipperInternationalServiceToMailClassMailpiece(int32_t ins, int32_t *mailClass, int32_t *mailpiece)
{
    *mailClass = 255; /* MAIL_CLASS_UNKNOWN */
    *mailpiece = 0;   /* FORM_FACTOR_UNKNOWN */
    for (int i = 0; i < COUNT(services); i++)
        if (services[i].id == ins) {
            *mailClass = services[i].mailClass;
            *mailpiece = services[i].mailpiece;
        }
}

int32_t ShipperGetInternationalService(int32_t mailClass, int32_t mailpiece)
{
    /* the first-class parcel and flat classes are first class with that mailpiece */
    if (mailClass == 25 || mailClass == 26) {
        mailpiece = mailClass == 25 ? 6 : 10;
        mailClass = 23;
    }
    for (int i = 0; i < COUNT(services); i++)
        if (services[i].mailClass == mailClass && services[i].mailpiece == mailpiece)
            return services[i].id;
    return 0; /* service_intl_unknown */
}

/* mail_piece_form_factor: the mailpieces offered for a mail class, comma-separated. */
const char *ShipperGetEnabledMailpieces(int32_t mailClass)
{
    switch (mailClass) {
    case 0: case 23: return "1,10,6";              /* letter, large envelope, package */
    case 1: case 22: return "6,7,4,15,19,12,13,14,16,17,20";
    case 2: case 21: return "6,4,15,19,12";
    case 3: case 4: case 5: case 20: case 28: case 74: return "6,7,8";
    default: return "6";
    }
}

static const struct named mailpiece_names[] = {
    { 1, "Letter" }, { 4, "Flat Rate Envelope" }, { 5, "Postcard" }, { 6, "Package" },
    { 7, "Large Package" }, { 8, "Oversized Package" }, { 10, "Large Envelope or Flat" },
    { 12, "Flat Rate Box" }, { 13, "Large Flat Rate Box" }, { 14, "Small Flat Rate Box" },
    { 15, "Flat Rate Padded Envelope" }, { 16, "Regional Rate Box A" }, { 17, "Regional Rate Box B" },
    { 19, "Legal Flat Rate Envelope" }, { 20, "Regional Rate Box C" },
};

/* "<mail class> <mailpiece>", e.g. "priority Flat Rate Box". */
const char *ShipperGetMailServiceName(int32_t mailClass, int32_t mailpiece)
{
    static __thread char name[128];
    snprintf(name, sizeof name, "%s %s", name_of(mail_classes, COUNT(mail_classes), mailClass),
             name_of(mailpiece_names, COUNT(mailpiece_names), mailpiece));
    return name;
}

BOOL ShipperIsMailpieceFlatRate(int32_t mp) { return mp == 4 || mp == 12 || mp == 13 || mp == 14 || mp == 15 || mp == 19; }
BOOL ShipperIsMailpieceLarge(int32_t mp) { return mp == 7 || mp == 8 || mp == 13; }
BOOL ShipperIsMailpieceSmall(int32_t mp) { return mp == 14; }
BOOL ShipperIsMailpieceLegalSize(int32_t mp) { return mp == 19; }

/* The ship methods the host has seen in this profile's orders (through its batch controller). */
const char *ShipperGetProfileShipMethods(const char *profileId, void *controller)
{
    log_line("ship methods of %s (controller %p)", text(profileId), controller);
    return controller != NULL ? "\"Standard\",\"Expedited\"" : "";
}

/* ---- countries --------------------------------------------------------------------------------- */

static const struct named countries[] = {
    { 1, "United States" }, { 2, "Canada" }, { 3, "Mexico" }, { 4, "United Kingdom" },
    { 5, "Germany" }, { 6, "France" }, { 7, "Norway" }, { 8, "Japan" }, { 9, "Australia" },
    { 10, "China" },
};

int32_t ShipperGetCountryIdCount(void) { return COUNT(countries); }

int32_t ShipperGetCountryId(int32_t index) { return index >= 0 && index < COUNT(countries) ? countries[index].id : 0; }

const char *ShipperGetCountryName(int32_t id) { return name_of(countries, COUNT(countries), id); }

BOOL ShipperIsValidCountryId(int32_t id) { return *ShipperGetCountryName(id) != '\0'; }

int32_t ShipperGetCountryIdUsa(void) { return 1; }

int32_t ShipperGetCountryIdNone(void) { return 0; }

const char *ShipperGetCountryNameUsa(void) { return "United States"; }

BOOL ShipperIsCountryNameUsa(const char *name)
{
    static const char *usa[] = { "United States", "United States of America", "USA", "US", "U.S.A.", "U.S." };
    for (int i = 0; name != NULL && i < COUNT(usa); i++)
        if (strcasecmp(name, usa[i]) == 0)
            return 1;
    return 0;
}

/* States whose mail needs customs forms: military post offices and the freely associated areas. */
BOOL ShipperIsUspsRestricted(const char *state)
{
    static const char *restricted[] = { "AA", "AE", "AP", "AS", "FM", "GU", "MH", "MP", "PW", "VI" };
    for (int i = 0; state != NULL && i < COUNT(restricted); i++)
        if (strcasecmp(state, restricted[i]) == 0)
            return 1;
    return 0;
}
