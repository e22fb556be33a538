/*
 * Stand-in for the Windows DLLs the program imports, for Mono on Linux (mapped by <dllmap> in
 * <Assembly>.dll.config):
 *   Netapi32.dll  DsGetDcName, NetApiBufferFree      (a configured domain, this machine as its controller)
 *   advapi32.dll  LogonUser, DuplicateToken          (plain sign-in stand-in, tokens are this process's uid)
 *   kernel32.dll  CloseHandle, FormatMessage, GetTimeZoneInformation, LCMapString (LCMAP_HALFWIDTH)
 *   mpr.dll       WNetGetUniversalNameW              (no network drives here)
 *   Enigmadll.dll ASMLockKeyUse, ASMDecodeKey, ASMEnumerateKeys, ASMGetHelpAbout (a licence server that
 *                 always refuses: no key, setting or date passes it)
 * Signatures follow the [DllImport] declarations in the tree. Mono takes the last error from errno.
 * Settings: IXVEVO_AD_DOMAIN (DNS name, default example.local), IXVEVO_AD_NETBIOS (default EXAMPLE).
 */
#define _GNU_SOURCE
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t wchar16;

#define ERROR_INVALID_PARAMETER   87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_MR_MID_NOT_FOUND    317
#define ERROR_LOGON_FAILURE       1326
#define ERROR_NO_SUCH_DOMAIN      1355
#define ERROR_NOT_CONNECTED       2250

/* ---------- Netapi32 ---------- */

typedef struct {
	uint32_t Data1; uint16_t Data2; uint16_t Data3; uint8_t Data4[8];
} GUID;

/* DOMAIN_CONTROLLER_INFO as the caller marshals it (strings as Mono marshals LPTStr here: UTF-8). */
typedef struct {
	char *DomainControllerName;
	char *DomainControllerAddress;
	uint32_t DomainControllerAddressType;
	GUID DomainGuid;
	char *DomainName;
	char *DnsForestName;
	uint32_t Flags;
	char *DcSiteName;
	char *ClientSiteName;
} DOMAIN_CONTROLLER_INFO;

#define DS_INET_ADDRESS 1
#define DS_RETURN_FLAT_NAME 0x80000000u

static const char *setting(const char *name, const char *dflt)
{
	const char *v = getenv(name);
	return (v && *v) ? v : dflt;
}

int DsGetDcName(const char *computer, const char *domain, const GUID *guid, const char *site,
		uint32_t flags, DOMAIN_CONTROLLER_INFO **info)
{
	const char *dns = setting("IXVEVO_AD_DOMAIN", "example.local");
	const char *netbios = setting("IXVEVO_AD_NETBIOS", "EXAMPLE");
	const char *dot = strchr(dns, '.');
	size_t label = dot ? (size_t)(dot - dns) : strlen(dns);
	char host[256];
	(void)computer; (void)guid; (void)site;

	if (!info)
		return ERROR_INVALID_PARAMETER;
	*info = NULL;
	if (domain && *domain && strcasecmp(domain, dns) != 0 && strcasecmp(domain, netbios) != 0
	    && !(strlen(domain) == label && strncasecmp(domain, dns, label) == 0))
		return ERROR_NO_SUCH_DOMAIN;
	if (gethostname(host, sizeof host) != 0)
		strcpy(host, "localhost");
	host[sizeof host - 1] = 0;
	if (strchr(host, '.'))
		*strchr(host, '.') = 0;

	const char *dname = (flags & DS_RETURN_FLAT_NAME) ? netbios : dns;
	size_t need = sizeof(DOMAIN_CONTROLLER_INFO) + strlen(host) + strlen(dns) + 4
		+ 16 + strlen(dname) + strlen(dns) + 2 * 24 + 16;
	DOMAIN_CONTROLLER_INFO *d = calloc(1, need);
	if (!d)
		return 8; /* ERROR_NOT_ENOUGH_MEMORY */
	char *p = (char *)(d + 1);
#define PUT(field, ...) do { field = p; p += sprintf(p, __VA_ARGS__) + 1; } while (0)
	PUT(d->DomainControllerName, "\\\\%s.%s", host, dns);
	PUT(d->DomainControllerAddress, "\\\\127.0.0.1");
	PUT(d->DomainName, "%s", dname);
	PUT(d->DnsForestName, "%s", dns);
	PUT(d->DcSiteName, "Default-First-Site-Name");
	PUT(d->ClientSiteName, "Default-First-Site-Name");
#undef PUT
	d->DomainControllerAddressType = DS_INET_ADDRESS;
	/* PDC, GC, LDAP, DS, KDC, TIMESERV, WRITABLE; DNS controller, domain and forest names */
	d->Flags = 0x1 | 0x4 | 0x8 | 0x10 | 0x20 | 0x40 | 0x100 | 0x20000000 | 0x40000000 | 0x80000000u;
	*info = d;
	return 0;
}

int NetApiBufferFree(void *buffer)
{
	free(buffer);
	return 0;
}

/* ---------- advapi32 / kernel32 handles ---------- */

/* A token is the uid of this process: Mono's WindowsIdentity(IntPtr) on Unix takes a token as a uid,
 * and impersonating it changes nothing. The token is written as 32 bits: callers pass `out int`
 * as well as a zeroed `ref IntPtr`. */
int LogonUser(const char *user, const char *domain, const char *password, int type, int provider, int32_t *token)
{
	(void)domain; (void)type; (void)provider;
	if (!user || !*user || !password || !*password) {
		errno = ERROR_LOGON_FAILURE;
		return 0;
	}
	if (token)
		*token = (int32_t)getuid();
	errno = 0;
	return 1;
}

int DuplicateToken(intptr_t existing, int level, intptr_t *duplicate)
{
	(void)level;
	if (!duplicate) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	*duplicate = existing;
	return 1;
}

int CloseHandle(intptr_t handle)
{
	(void)handle;
	return 1;
}

/* ---------- FormatMessage (text as UTF-16, buffer from malloc: the caller frees it with FreeHGlobal) ---------- */

#define FORMAT_MESSAGE_ALLOCATE_BUFFER 0x00000100

static const struct { int code; const char *text; } messages[] = {
	{ 0, "The operation completed successfully." },
	{ 2, "The system cannot find the file specified." },
	{ 5, "Access is denied." },
	{ 8, "Not enough memory resources are available to process this command." },
	{ 87, "The parameter is incorrect." },
	{ 122, "The data area passed to a system call is too small." },
	{ 1326, "The user name or password is incorrect." },
	{ 1327, "Account restrictions are preventing this user from signing in." },
	{ 1330, "The password for this account has expired." },
	{ 1331, "This user can't sign in because this account is currently disabled." },
	{ 1355, "The specified domain either does not exist or could not be contacted." },
	{ 1722, "The RPC server is unavailable." },
	{ 1793, "The user's account has expired." },
	{ 1909, "The referenced account is currently locked out and may not be logged on to." },
	{ 2250, "This network connection does not exist." },
};

int FormatMessage(int flags, void *source, int id, int lang, wchar16 **buffer, int size, void *args)
{
	const char *text = NULL;
	char unknown[64];
	(void)source; (void)lang; (void)args;
	for (size_t i = 0; i < sizeof messages / sizeof messages[0]; i++)
		if (messages[i].code == id)
			text = messages[i].text;
	if (!text) {
		snprintf(unknown, sizeof unknown, "Unknown error %d.", id);
		text = unknown;
	}
	size_t n = strlen(text) + 2; /* ASCII texts, ending in CR LF as Windows gives them */
	wchar16 *out;
	if (flags & FORMAT_MESSAGE_ALLOCATE_BUFFER) {
		out = malloc((n + 1) * sizeof(wchar16));
		if (!out) {
			errno = 8;
			return 0;
		}
		*buffer = out;
	} else {
		if ((size_t)size < n + 1) {
			errno = ERROR_INSUFFICIENT_BUFFER;
			return 0;
		}
		out = (wchar16 *)buffer;
	}
	for (size_t i = 0; i < n - 2; i++)
		out[i] = (unsigned char)text[i];
	out[n - 2] = '\r';
	out[n - 1] = '\n';
	out[n] = 0;
	return (int)n;
}

/* ---------- GetTimeZoneInformation (this machine's zone) ---------- */

#pragma pack(push, 2)
typedef struct {
	uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;
typedef struct {
	int32_t Bias;
	wchar16 StandardName[32];
	SYSTEMTIME StandardDate;
	int32_t StandardBias;
	wchar16 DaylightName[32];
	SYSTEMTIME DaylightDate;
	int32_t DaylightBias;
} TIME_ZONE_INFORMATION;
#pragma pack(pop)

static void put_name(wchar16 *dst, const char *src)
{
	int i = 0;
	for (; src && src[i] && i < 31; i++)
		dst[i] = (unsigned char)src[i];
	dst[i] = 0;
}

/* The transition as Windows states a yearly rule: month, weekday, n-th (5 = last) occurrence, and the
 * local wall-clock time just before it (the second before it, plus one second). */
static void put_transition(SYSTEMTIME *st, time_t t)
{
	struct tm before;
	time_t b = t - 1;
	localtime_r(&b, &before);
	int mdays[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
	int y = before.tm_year + 1900;
	if ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0)
		mdays[1] = 29;
	int sec = before.tm_hour * 3600 + before.tm_min * 60 + before.tm_sec + 1;
	st->wYear = 0;
	st->wMonth = before.tm_mon + 1;
	st->wDayOfWeek = before.tm_wday;
	st->wDay = before.tm_mday + 7 > mdays[before.tm_mon] ? 5 : (before.tm_mday - 1) / 7 + 1;
	if (sec >= 86400) {
		st->wHour = 23; st->wMinute = 59; st->wSecond = 59; st->wMilliseconds = 999;
	} else {
		st->wHour = sec / 3600; st->wMinute = sec / 60 % 60; st->wSecond = sec % 60; st->wMilliseconds = 0;
	}
}

/* first time in (lo, hi] whose isdst differs from lo's */
static time_t find_change(time_t lo, time_t hi)
{
	struct tm a, m;
	localtime_r(&lo, &a);
	while (hi - lo > 1) {
		time_t mid = lo + (hi - lo) / 2;
		localtime_r(&mid, &m);
		if (m.tm_isdst == a.tm_isdst)
			lo = mid;
		else
			hi = mid;
	}
	return hi;
}

int GetTimeZoneInformation(TIME_ZONE_INFORMATION *tz)
{
	time_t now = time(NULL), start, t;
	struct tm tm, jan, cur;
	memset(tz, 0, sizeof *tz);
	tzset();
	localtime_r(&now, &cur);
	memset(&tm, 0, sizeof tm);
	tm.tm_year = cur.tm_year; tm.tm_mday = 1; tm.tm_isdst = -1;
	start = mktime(&tm);
	localtime_r(&start, &jan);

	time_t to_dst = 0, to_std = 0;
	long std_off = jan.tm_isdst ? 0 : jan.tm_gmtoff, dst_off = jan.tm_isdst ? jan.tm_gmtoff : 0;
	struct tm prev = jan, x;
	for (t = start + 86400; t < start + 367 * 86400; t += 86400) {
		localtime_r(&t, &x);
		if (x.tm_isdst != prev.tm_isdst) {
			time_t c = find_change(t - 86400, t);
			localtime_r(&c, &x);
			if (x.tm_isdst > 0) { to_dst = c; dst_off = x.tm_gmtoff; }
			else { to_std = c; std_off = x.tm_gmtoff; }
		}
		prev = x;
	}
	if (!to_dst && !to_std)
		std_off = cur.tm_gmtoff;
	tz->Bias = (int32_t)(-std_off / 60);
	put_name(tz->StandardName, tzname[0]);
	put_name(tz->DaylightName, tzname[1]);
	tz->StandardBias = 0;
	if (to_dst && to_std) {
		put_transition(&tz->DaylightDate, to_dst);
		put_transition(&tz->StandardDate, to_std);
		tz->DaylightBias = (int32_t)(-(dst_off - std_off) / 60);
		return cur.tm_isdst > 0 ? 2 : 1; /* TIME_ZONE_ID_DAYLIGHT : TIME_ZONE_ID_STANDARD */
	}
	return 0; /* TIME_ZONE_ID_UNKNOWN: no daylight saving time */
}

/* ---------- LCMapString (LCMAP_HALFWIDTH: full-width forms to half-width) ---------- */

#define LCMAP_HALFWIDTH 0x00400000u

/* full-width katakana and punctuation -> half-width forms U+FF61..U+FF9F */
static const wchar16 kana_full[] = {
	0x3002, 0x300C, 0x300D, 0x3001, 0x30FB, 0x30F2, 0x30A1, 0x30A3, 0x30A5, 0x30A7, 0x30A9, 0x30E3,
	0x30E5, 0x30E7, 0x30C3, 0x30FC, 0x30A2, 0x30A4, 0x30A6, 0x30A8, 0x30AA, 0x30AB, 0x30AD, 0x30AF,
	0x30B1, 0x30B3, 0x30B5, 0x30B7, 0x30B9, 0x30BB, 0x30BD, 0x30BF, 0x30C1, 0x30C4, 0x30C6, 0x30C8,
	0x30CA, 0x30CB, 0x30CC, 0x30CD, 0x30CE, 0x30CF, 0x30D2, 0x30D5, 0x30D8, 0x30DB, 0x30DE, 0x30DF,
	0x30E0, 0x30E1, 0x30E2, 0x30E4, 0x30E6, 0x30E8, 0x30E9, 0x30EA, 0x30EB, 0x30EC, 0x30ED, 0x30EF,
	0x30F3, 0x309B, 0x309C
};

static int kana_half(wchar16 c)
{
	for (size_t i = 0; i < sizeof kana_full / sizeof kana_full[0]; i++)
		if (kana_full[i] == c)
			return 0xFF61 + (int)i;
	return 0;
}

/* maps one character to one or two half-width characters; returns the count */
static int halfwidth(wchar16 c, wchar16 out[2])
{
	static const wchar16 signs[][2] = {
		{ 0xFFE0, 0x00A2 }, { 0xFFE1, 0x00A3 }, { 0xFFE2, 0x00AC }, { 0xFFE3, 0x00AF },
		{ 0xFFE4, 0x00A6 }, { 0xFFE5, 0x00A5 }, { 0xFFE6, 0x20A9 }
	};
	int h;
	if (c >= 0xFF01 && c <= 0xFF5E) { out[0] = c - 0xFEE0; return 1; }
	if (c == 0x3000) { out[0] = 0x20; return 1; }
	for (size_t i = 0; i < sizeof signs / sizeof signs[0]; i++)
		if (signs[i][0] == c) { out[0] = signs[i][1]; return 1; }
	if ((h = kana_half(c))) { out[0] = h; return 1; }
	if (c == 0x30F4) { out[0] = 0xFF73; out[1] = 0xFF9E; return 2; }           /* VU */
	if (c == 0x30F7) { out[0] = 0xFF9C; out[1] = 0xFF9E; return 2; }           /* VA */
	if (c == 0x30FA) { out[0] = 0xFF66; out[1] = 0xFF9E; return 2; }           /* VO */
	if (c >= 0x30AC && c <= 0x30DD) {
		int p = (c >= 0x30CF) ? (c - 0x30CF) % 3 : -1; /* HA row: base, voiced, semi-voiced */
		if (p == 1 && (h = kana_half(c - 1))) { out[0] = h; out[1] = 0xFF9E; return 2; }
		if (p == 2 && (h = kana_half(c - 2))) { out[0] = h; out[1] = 0xFF9F; return 2; }
		if (p < 0 && (h = kana_half(c - 1))) { out[0] = h; out[1] = 0xFF9E; return 2; }
	}
	out[0] = c;
	return 1;
}

int LCMapStringW(uint32_t locale, uint32_t flags, const wchar16 *src, int cchSrc, wchar16 *dst, int cchDest)
{
	(void)locale;
	if (!src || cchDest < 0 || (cchDest > 0 && !dst)) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	if (cchSrc < 0)
		for (cchSrc = 0; src[cchSrc]; cchSrc++)
			;
	int n = 0;
	for (int i = 0; i < cchSrc; i++) {
		wchar16 m[2];
		int k = (flags & LCMAP_HALFWIDTH) ? halfwidth(src[i], m) : (m[0] = src[i], 1);
		for (int j = 0; j < k; j++, n++) {
			if (cchDest) {
				if (n >= cchDest) {
					errno = ERROR_INSUFFICIENT_BUFFER;
					return 0;
				}
				dst[n] = m[j];
			}
		}
	}
	if (cchDest && n < cchDest)
		dst[n] = 0;
	return n;
}

/* ---------- mpr ---------- */

int WNetGetUniversalNameW(const wchar16 *localPath, int level, void *buffer, int *size)
{
	(void)localPath; (void)level; (void)buffer; (void)size;
	return ERROR_NOT_CONNECTED;
}

/* ---------- Enigmadll.dll: the licence server, which always refuses ---------- */

#define LICENCE_REFUSED 1 /* non-zero: no licence key found / key not accepted */

int ASMLockKeyUse(int lock, int freeKey, char *key, int keySize, int *keyVersion, int productId, int productVer,
		  int *userCount, int *rtr, char *productName, char *productVersion)
{
	(void)lock; (void)freeKey; (void)keySize; (void)keyVersion; (void)productId; (void)productVer;
	(void)productName; (void)productVersion; (void)key;
	if (userCount) *userCount = 0;
	if (rtr) *rtr = 0;
	errno = ERROR_MR_MID_NOT_FOUND;
	return LICENCE_REFUSED;
}

int ASMDecodeKey(char *key, int keySize, int *keyVersion, void *keyData, int *seats, int *dur)
{
	(void)key; (void)keySize; (void)keyVersion;
	if (keyData) memset(keyData, 0, 13 * sizeof(int32_t)); /* KEYDATA: 13 ints, all zero */
	if (seats) *seats = 0;
	if (dur) *dur = 0;
	errno = ERROR_MR_MID_NOT_FOUND;
	return LICENCE_REFUSED;
}

int ASMEnumerateKeys(char *key, int keySize, int *keyVersion, int productId, int productVer, int keyIndex,
		     int *keyType, int *seats, int *dur, int *rtr, char *keyDate, char *certDate, int *lock)
{
	(void)key; (void)keySize; (void)keyVersion; (void)productId; (void)productVer; (void)keyIndex;
	(void)keyDate; (void)certDate;
	if (keyType) *keyType = -1;
	if (seats) *seats = 0;
	if (dur) *dur = 0;
	if (rtr) *rtr = 0;
	if (lock) *lock = 0;
	errno = ERROR_MR_MID_NOT_FOUND;
	return LICENCE_REFUSED;
}

int ASMGetHelpAbout(void *about, char *key, int keySize, int *keyVersion, int productId, int productVer, int *rtr)
{
	(void)key; (void)keySize; (void)keyVersion; (void)productId; (void)productVer;
	if (about) memset(about, 0, 772); /* ABOUT: six 128-byte text fields and Seats, all empty */
	if (rtr) *rtr = 0;
	errno = ERROR_MR_MID_NOT_FOUND;
	return LICENCE_REFUSED;
}
