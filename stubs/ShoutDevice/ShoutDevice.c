/*
 * Stand-in for the Shout device on its USB HID link, as EvmeVia.ShoutInterface's USBInterface and
 * Shout speak to it. It plays the device's side of a pseudo-terminal: the host opens the slave
 * (raw mode, so each read is one 65-byte report) through a link whose path holds the
 * vendor/product string of 005's resources, and this program reads and answers the reports.
 *
 * Usage: ShoutDevice <serial number> [<folder for the link>]
 * The first line printed is the link's path (give it to the host as HIDSTUB_DEVICE); then each
 * command ("> ...") and its reply ("< ...") is printed.
 *
 * Reports: byte 1 = type (0x00 flow control, ignored; 0x05 data, length in byte 2, payload from
 * byte 3; 0x04 read request). Data accumulates to a CR and is one command; "+++" alone answers
 * COMMAND MODE. A read request is answered with one 0x05 report of up to 62 pending reply bytes
 * and waits while nothing is pending.
 * Each connection gets a pseudo-terminal of its own: when the host's first report comes on the one
 * the link points to, the link moves to a fresh one and the previous one is closed, which ends a
 * read the host left pending there (Mono's Close does not end it as Windows' does).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <signal.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>
#include <fcntl.h>
#include <poll.h>

#define VENDOR_ID "1e5a"   /* ShoutVendorId of 005's resources */
#define PRODUCT_ID "5a01"  /* ShoutDeviceId of 005's resources */
#define REPORT 65
#define PAYLOAD 62

/* State */
typedef struct { int index, number; char *field[4]; } Entry;
typedef struct { Entry *items; int count; } Table;

static const char *sSerial;
static Table sAddressBook, sCannedMessages;

/* Settings: name as sent, form ('=' value after '=', 'n' digits right after the name, 'f' flag), value. */
typedef struct { const char *name; char form, string; char value[128]; } Setting;
static Setting sSettings[] = {
    { "^ERF", '=', 0 }, { "^IGPS", 'n', 0 }, { "^TBR", '=', 0 }, { "^TBRA", '=', 0 },
    { "^MUSNM", '=', 1 }, { "^MUSPN", '=', 1 }, { "^MUSACI", '=', 1 }, { "*S", 'n', 0 }, { "^EMRCLR", 'f', 0 },
};
#define SETTINGS (int)(sizeof sSettings / sizeof sSettings[0])
static char sProfiles[2][SETTINGS][128];

/* Link */
typedef struct { int master, slave; size_t have; unsigned char report[REPORT]; } Pty;
static Pty sCurrent = { -1, -1 }, sNext = { -1, -1 };
static int sRequests;
static char sLink[4096];
static char *sPending;
static size_t sPendingLength;
static char sLine[4096];
static size_t sLineLength;
static char sReply[65536];

static void reply(const char *format, ...)
{
    size_t used = strlen(sReply);
    va_list args;
    va_start(args, format);
    vsnprintf(sReply + used, sizeof sReply - used, format, args);
    va_end(args);
}

static void clear_table(Table *table)
{
    for (int i = 0; i < table->count; i++)
        for (int f = 0; f < 4; f++)
            free(table->items[i].field[f]);
    free(table->items);
    table->items = NULL;
    table->count = 0;
}

static void reset_state(void)
{
    clear_table(&sAddressBook);
    clear_table(&sCannedMessages);
    for (int i = 0; i < SETTINGS; i++)
        sSettings[i].value[0] = 0;
    memset(sProfiles, 0, sizeof sProfiles);
}

/* Parses "spec"-shaped fields: 'i' an integer, 's' a double-quoted string; commas between. */
static int parse_fields(const char *arg, const char *spec, int *numbers, char **strings)
{
    const char *p = arg;
    for (int n = 0; spec[n]; n++) {
        if (n > 0 && *p++ != ',')
            return 0;
        if (spec[n] == 'i') {
            char *end;
            if (!isdigit((unsigned char)*p))
                return 0;
            *numbers++ = (int)strtol(p, &end, 10);
            p = end;
        } else {
            const char *close;
            if (*p != '"' || !(close = strchr(p + 1, '"')))
                return 0;
            *strings++ = strndup(p + 1, close - p - 1);
            p = close + 1;
        }
    }
    return *p == 0;
}

/* Adds an entry, replacing one of the same index, keeping the table sorted by index. */
static int add_entry(Table *table, const char *arg, const char *spec)
{
    Entry entry = { 0 };
    int numbers[2] = { 0 };
    if (!parse_fields(arg, spec, numbers, entry.field)) {
        for (int f = 0; f < 4; f++)
            free(entry.field[f]);
        return 0;
    }
    entry.index = numbers[0];
    entry.number = numbers[1];
    int at = 0;
    while (at < table->count && table->items[at].index < entry.index)
        at++;
    if (at < table->count && table->items[at].index == entry.index) {
        for (int f = 0; f < 4; f++)
            free(table->items[at].field[f]);
    } else {
        table->items = realloc(table->items, (table->count + 1) * sizeof(Entry));
        memmove(table->items + at + 1, table->items + at, (table->count - at) * sizeof(Entry));
        table->count++;
    }
    table->items[at] = entry;
    return 1;
}

static void list_entries(const char *name, Table *table, int withNumber, int strings)
{
    for (int i = 0; i < table->count; i++) {
        Entry *e = &table->items[i];
        reply("\r\n%s: %d", name, e->index);
        if (withNumber)
            reply(",%d", e->number);
        for (int f = 0; f < strings; f++)
            reply(",\"%s\"", e->field[f]);
        reply("\r\n");
    }
}

/* Runs one command of a line: name with its prefix, form ('?', '=', 'n' digits, 0 none), argument. */
static int run_command(const char *name, char form, const char *arg)
{
    if (!strcmp(name, "^MABM") && form == '=')
        return add_entry(&sAddressBook, arg, "issss");
    if (!strcmp(name, "^MCMM") && form == '=')
        return add_entry(&sCannedMessages, arg, "iiss");
    if (!strcmp(name, "^MABE") && !form)
        return clear_table(&sAddressBook), 1;
    if (!strcmp(name, "^MCME") && !form)
        return clear_table(&sCannedMessages), 1;
    if (!strcmp(name, "^MABR") && form == '?')
        return reply("\r\n^MABR: %d\r\n", sAddressBook.count), 1;
    if (!strcmp(name, "^MCMR") && form == '?')
        return reply("\r\n^MCMR: %d\r\n", sCannedMessages.count), 1;
    if (!strcmp(name, "^MABR") && !form)
        return list_entries("^MABR", &sAddressBook, 0, 4), 1;
    if (!strcmp(name, "^MCMR") && !form)
        return list_entries("^MCMR", &sCannedMessages, 1, 2), 1;
    if (!strcmp(name, "+GSN") && !form)
        return reply("\r\n%s\r\n", sSerial), 1;
    if (!strcmp(name, "+CGMI") && !form)
        return reply("\r\nShoutDevice stand-in\r\n"), 1;
    if (!strcmp(name, "+CGMM") && !form)
        return reply("\r\nShout\r\n"), 1;
    if (!strcmp(name, "+CGMR") && !form)
        return reply("\r\n1.0\r\n"), 1;
    if (!strcmp(name, "&F") && !form)
        return reset_state(), 1;
    if (!strcmp(name, "&W") && form == 'n' && (!strcmp(arg, "0") || !strcmp(arg, "1"))) {
        for (int i = 0; i < SETTINGS; i++)
            strcpy(sProfiles[atoi(arg)][i], sSettings[i].value);
        return 1;
    }
    for (int i = 0; i < SETTINGS; i++) {
        Setting *s = &sSettings[i];
        if (strcmp(name, s->name))
            continue;
        if (form == '?')
            return reply("\r\n%s: %s\r\n", name, s->value), 1;
        if (s->form == 'f' && !form)
            return strcpy(s->value, "1"), 1;
        if (form != s->form || !*arg || strlen(arg) >= sizeof s->value)
            return 0;
        if (s->string) {
            size_t length = strlen(arg);
            if (length < 2 || arg[0] != '"' || arg[length - 1] != '"' || memchr(arg + 1, '"', length - 2))
                return 0;
            snprintf(s->value, sizeof s->value, "%.*s", (int)length - 2, arg + 1);
        } else {
            for (const char *p = arg; *p; p++)
                if (!isdigit((unsigned char)*p))
                    return 0;
            strcpy(s->value, arg);
        }
        return 1;
    }
    return 0;
}

/* Splits an AT line into its commands (^NAME, +NAME, &X, *X, each with ?, =value or digits) and runs them. */
static void run_line(const char *line)
{
    sReply[0] = 0;
    int ok = (line[0] == 'A' || line[0] == 'a') && (line[1] == 'T' || line[1] == 't');
    const char *p = line + 2;
    while (ok && *p) {
        char name[32], form = 0, arg[4096];
        size_t n = 0, a = 0;
        if (!strchr("^+&*", *p))
            break;
        name[n++] = *p++;
        while (isalpha((unsigned char)*p) && n < sizeof name - 1)
            name[n++] = (char)toupper((unsigned char)*p++);
        name[n] = 0;
        if (*p == '?') {
            form = '?';
            p++;
        } else if (*p == '=') {
            int quoted = 0;
            form = '=';
            for (p++; *p && (quoted || *p != '&') && a < sizeof arg - 1; p++) {
                quoted ^= *p == '"';
                arg[a++] = *p;
            }
        } else if (isdigit((unsigned char)*p)) {
            form = 'n';
            while (isdigit((unsigned char)*p) && a < sizeof arg - 1)
                arg[a++] = *p++;
        }
        arg[a] = 0;
        ok = n > 1 && run_command(name, form, arg);
    }
    ok = ok && !*p;
    reply(ok ? "\r\nOK\r\n" : "\r\nERROR\r\n");
}

/* Sends pending reply bytes, one report per outstanding read request. */
static void send_pending(void)
{
    while (sRequests > 0 && sPendingLength > 0) {
        unsigned char report[REPORT] = { 0 };
        size_t n = sPendingLength < PAYLOAD ? sPendingLength : PAYLOAD;
        report[1] = 0x05;
        report[2] = (unsigned char)n;
        memcpy(report + 3, sPending, n);
        if (write(sCurrent.master, report, REPORT) != REPORT)
            perror("write");
        memmove(sPending, sPending + n, sPendingLength - n);
        sPendingLength -= n;
        sRequests--;
    }
}

static void queue_reply(const char *command, const char *text)
{
    printf("> %s\n", command);
    char *copy = strdup(text);
    for (char *l = strtok(copy, "\r\n"); l; l = strtok(NULL, "\r\n"))
        printf("< %s\n", l);
    free(copy);
    fflush(stdout);
    size_t length = strlen(text);
    sPending = realloc(sPending, sPendingLength + length);
    memcpy(sPending + sPendingLength, text, length);
    sPendingLength += length;
}

static void handle_report(const unsigned char *report)
{
    if (report[1] == 0x04) {
        sRequests++;
    } else if (report[1] == 0x05) {
        for (int i = 0; i < report[2] && i < PAYLOAD; i++) {
            char c = (char)report[3 + i];
            if (c == '\r') {
                sLine[sLineLength] = 0;
                run_line(sLine);
                queue_reply(sLine, sReply);
                sLineLength = 0;
            } else if (c != '\n' && sLineLength < sizeof sLine - 1) {
                sLine[sLineLength++] = c;
            }
        }
        if (sLineLength == 3 && !memcmp(sLine, "+++", 3)) {
            queue_reply("+++", "\r\nCOMMAND MODE\r\n");
            sLineLength = 0;
        }
    }
    send_pending();
}

/* Opens a pseudo-terminal, its slave raw with one report a read, and points the link at it. */
static int open_pty(Pty *pty)
{
    char temp[4200];
    struct termios tio;
    pty->master = posix_openpt(O_RDWR | O_NOCTTY);
    pty->have = 0;
    if (pty->master < 0 || grantpt(pty->master) || unlockpt(pty->master)
        || (pty->slave = open(ptsname(pty->master), O_RDWR | O_NOCTTY)) < 0) {
        perror("posix_openpt");
        return 1;
    }
    tcgetattr(pty->slave, &tio);
    cfmakeraw(&tio);
    /* Linux reads a tty 64 bytes at a time and ends the read there when VMIN is above 64; with 64,
       the 65th byte, written with the rest, comes in the same read. */
    tio.c_cc[VMIN] = REPORT - 1;
    tio.c_cc[VTIME] = 0;
    tcsetattr(pty->slave, TCSANOW, &tio);
    snprintf(temp, sizeof temp, "%s.new", sLink);
    unlink(temp);
    if (symlink(ptsname(pty->master), temp) || rename(temp, sLink)) {
        perror("symlink");
        return 1;
    }
    return 0;
}

static void quit(int signal)
{
    unlink(sLink);
    _exit(signal ? 0 : 1);
}

int main(int argc, char **argv)
{
    if (argc < 2) {
        fprintf(stderr, "usage: %s <serial number> [<folder for the link>]\n", argv[0]);
        return 2;
    }
    sSerial = argv[1];

    char folder[4096];
    if (argc > 2) {
        snprintf(folder, sizeof folder, "%s", argv[2]);
    } else {
        strcpy(folder, "/tmp/ShoutDevice.XXXXXX");
        if (!mkdtemp(folder)) {
            perror("mkdtemp");
            return 1;
        }
    }
    snprintf(sLink, sizeof sLink, "%s/hid#vid_%s&pid_%s#%s", folder, VENDOR_ID, PRODUCT_ID, sSerial);
    if (open_pty(&sNext))
        return 1;
    signal(SIGTERM, quit);
    signal(SIGINT, quit);
    signal(SIGHUP, quit);
    printf("%s\n", sLink);
    fflush(stdout);

    for (;;) {
        struct pollfd fds[2] = { { sNext.master, POLLIN }, { sCurrent.master, POLLIN } };
        if (poll(fds, sCurrent.master < 0 ? 1 : 2, -1) < 0)
            continue;
        if (fds[0].revents) {
            /* A new connection: the previous one's terminal goes, and the link moves on. */
            if (sCurrent.master >= 0) {
                close(sCurrent.master);
                close(sCurrent.slave);
            }
            sCurrent = sNext;
            sRequests = 0;
            sPendingLength = 0;
            sLineLength = 0;
            printf("- new connection\n");
            fflush(stdout);
            if (open_pty(&sNext))
                quit(0);
        }
        ssize_t n = read(sCurrent.master, sCurrent.report + sCurrent.have, REPORT - sCurrent.have);
        if (n <= 0) {
            perror("read");
            quit(0);
        }
        sCurrent.have += (size_t)n;
        if (sCurrent.have == REPORT) {
            handle_report(sCurrent.report);
            sCurrent.have = 0;
        }
    }
}
