/*
 * Stand-in for hidapi (libhidapi.so; Mono loads it for "hidapi.dll" from beside the exe or from
 * LD_LIBRARY_PATH) with one HID gauge attached: 0483:5710, manufacturer "Zenderen", product
 * "Zenderen K6C", present while the file named by $HIDAPI_DUMP can be read. Each hid_write (the
 * program's request) has the gauge answer with the file's reports, which hid_read_timeout returns
 * one by one as 64-byte reports: [0] = 0, [1] = payload length, payload from [2]; once they are
 * used up a read waits its timeout and returns 0. The file is text: one report a line, the
 * payload as hex bytes, "-" for a zero-length report, "~" for a read that the gauge leaves
 * unanswered (it times out), '#' starts a comment. Only the 12 functions
 * Connection/HIDAPI.cs declares are here, with its argument types.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <wchar.h>

#define REPORT_SIZE 64
#define MAX_REPORTS 1024

struct hid_device_info {
    char *path;
    unsigned short vendor_id;
    unsigned short product_id;
    wchar_t *serial_number;
    unsigned short release_number;
    wchar_t *manufacturer_string;
    wchar_t *product_string;
    unsigned short usage_page;
    unsigned short usage;
    int interface_number;
    struct hid_device_info *next;
};

static char device_path[] = "stand-in";
static int device;
static unsigned char reports[MAX_REPORTS][REPORT_SIZE];
static char silent[MAX_REPORTS];
static int report_count, next_report;

/* Reads the dump into reports; returns 0 when there is no gauge (no readable file). */
static int load_reports(void)
{
    const char *name = getenv("HIDAPI_DUMP");
    FILE *f = name ? fopen(name, "r") : NULL;
    char line[1024], *token;

    if (!f)
        return 0;
    report_count = 0;
    while (fgets(line, sizeof line, f) && report_count < MAX_REPORTS) {
        unsigned char *report = reports[report_count];
        int any = 0;

        line[strcspn(line, "#")] = 0;
        memset(report, 0, REPORT_SIZE);
        silent[report_count] = 0;
        for (token = strtok(line, " \t\r\n"); token; token = strtok(NULL, " \t\r\n")) {
            any = 1;
            if (strcmp(token, "~") == 0)
                silent[report_count] = 1;
            else if (strcmp(token, "-") != 0 && report[1] < REPORT_SIZE - 2)
                report[2 + report[1]++] = (unsigned char)strtoul(token, NULL, 16);
        }
        report_count += any;
    }
    fclose(f);
    return 1;
}

static int matches(unsigned short vendor_id, unsigned short product_id)
{
    return (vendor_id == 0 || vendor_id == 0x0483) && (product_id == 0 || product_id == 0x5710);
}

int hid_init(void)
{
    return 0;
}

int hid_exit(void)
{
    return 0;
}

struct hid_device_info *hid_enumerate(unsigned short vendor_id, unsigned short product_id)
{
    struct hid_device_info *info;

    if (!matches(vendor_id, product_id) || !load_reports())
        return NULL;
    info = calloc(1, sizeof *info);
    info->path = device_path;
    info->vendor_id = 0x0483;
    info->product_id = 0x5710;
    return info;
}

void hid_free_enumeration(struct hid_device_info *devs)
{
    while (devs) {
        struct hid_device_info *next = devs->next;
        free(devs);
        devs = next;
    }
}

void *hid_open(unsigned short vendor_id, unsigned short product_id, const wchar_t *serial_number)
{
    return matches(vendor_id, product_id) && load_reports() ? &device : NULL;
}

void *hid_open_path(const char *path)
{
    return path && strcmp(path, device_path) == 0 && load_reports() ? &device : NULL;
}

void hid_close(void *dev)
{
}

/* The strings are written as UTF-8, which Mono's PtrToStringAuto reads on Linux. */
int hid_get_manufacturer_string(void *dev, char *string, unsigned int maxlen)
{
    snprintf(string, maxlen, "%s", "Zenderen");
    return 0;
}

int hid_get_product_string(void *dev, char *string, unsigned int maxlen)
{
    snprintf(string, maxlen, "%s", "Zenderen K6C");
    return 0;
}

int hid_set_nonblocking(void *dev, int nonblock)
{
    return 0;
}

int hid_write(void *dev, const unsigned char *data, unsigned int length)
{
    if (!load_reports())
        return -1;
    next_report = 0;
    return (int)length;
}

int hid_read_timeout(void *dev, unsigned char *data, unsigned int length, int milliseconds)
{
    if (next_report >= report_count || silent[next_report]) {
        next_report += next_report < report_count;
        usleep(milliseconds > 0 ? milliseconds * 1000 : 0);
        return 0;
    }
    memcpy(data, reports[next_report++], length < REPORT_SIZE ? length : REPORT_SIZE);
    return REPORT_SIZE;
}
