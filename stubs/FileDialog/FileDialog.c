/* Stand-in for the system file dialogs of comdlg32.dll (the host OS's UI) that 010's
   WindowsPlugin calls: GetOpenFileName and GetSaveFileName show no window. They answer with the
   path that a host or test last set through FileDialog_SetAnswer; with no answer set, the user
   cancelled. Strings arrive as UTF-8, as .NET marshals CharSet.Auto off Windows. */
#include <string.h>

typedef struct {
    int lStructSize;
    void *hwndOwner;
    void *hInstance;
    const char *lpstrFilter;
    char *lpstrCustomFilter;
    int nMaxCustFilter;
    int nFilterIndex;
    char *lpstrFile;
    int nMaxFile;
    char *lpstrFileTitle;
    int nMaxFileTitle;
    const char *lpstrInitialDir;
    const char *lpstrTitle;
    int Flags;
    short nFileOffset;
    short nFileExtension;
    const char *lpstrDefExt;
    void *lCustData;
    void *lpfnHook;
    const char *lpTemplateName;
    void *pvReserved;
    int dwReserved;
    int FlagsEx;
} OPENFILENAME;

static char answer[4096];
static int answered = 0;

/* The path that the next dialog answers with; NULL makes it a cancel. */
void FileDialog_SetAnswer(const char *path)
{
    answered = path != NULL;
    if (answered) {
        strncpy(answer, path, sizeof answer - 1);
        answer[sizeof answer - 1] = 0;
    }
}

/* Writes the answer into the caller's buffer of nMaxFile chars, as the dialog does. */
static int Answer(OPENFILENAME *ofn)
{
    size_t length = strlen(answer);
    if (!answered || ofn->lpstrFile == NULL || length + 1 > (size_t)ofn->nMaxFile) return 0;
    memcpy(ofn->lpstrFile, answer, length + 1);
    return 1;
}

int GetOpenFileName(OPENFILENAME *ofn) { return Answer(ofn); }

int GetSaveFileName(OPENFILENAME *ofn) { return Answer(ofn); }
