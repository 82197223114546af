/*
 * Stand-in for CompressTest3, the native DVD shrinking library behind Core.NativeMethods, which is
 * not to be had. It does not re-encode: Shrink copies the files of the input folder into the output
 * folder, GetProgress gives the share of bytes copied in percent, and CancelShrink stops the copy.
 * Built by the project's build into libCompressTest3.so beside TORBENIX_Compress.exe.
 */
#include <dirent.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

static volatile int progress;
static volatile int cancel;

/* The mode (whole disc or one title set) and the input path; the copy needs neither. */
void Setup(int mode, const char *path)
{
    (void)mode;
    (void)path;
    progress = 0;
    cancel = 0;
}

/* The size a title set should shrink to; a copy keeps every title set at its size. */
void SetVtsSize(int titleSet, int size)
{
    (void)titleSet;
    (void)size;
}

int GetProgress(void)
{
    return progress;
}

void CancelShrink(void)
{
    cancel = 1;
}

static long long folder_size(const char *input)
{
    char name[4096];
    struct stat st;
    struct dirent *entry;
    long long total = 0;
    DIR *dir = opendir(input);
    if (!dir)
        return 0;
    while ((entry = readdir(dir)) != NULL)
    {
        snprintf(name, sizeof name, "%s/%s", input, entry->d_name);
        if (stat(name, &st) == 0 && S_ISREG(st.st_mode))
            total += st.st_size;
    }
    closedir(dir);
    return total;
}

void Shrink(const char *input, const char *output)
{
    static char buffer[1 << 20];
    char from[4096], to[4096];
    struct stat st;
    struct dirent *entry;
    long long total = folder_size(input), copied = 0;
    DIR *dir = opendir(input);
    if (!dir)
        return;
    mkdir(output, 0777);
    while (!cancel && (entry = readdir(dir)) != NULL)
    {
        snprintf(from, sizeof from, "%s/%s", input, entry->d_name);
        snprintf(to, sizeof to, "%s/%s", output, entry->d_name);
        if (stat(from, &st) != 0 || !S_ISREG(st.st_mode))
            continue;
        FILE *in = fopen(from, "rb"), *out = fopen(to, "wb");
        size_t count;
        while (in && out && !cancel && (count = fread(buffer, 1, sizeof buffer, in)) > 0)
        {
            fwrite(buffer, 1, count, out);
            copied += count;
            progress = (int)(copied * 100 / total);
        }
        if (in)
            fclose(in);
        if (out)
            fclose(out);
    }
    closedir(dir);
}
