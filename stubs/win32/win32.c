/*
 * Stand-in for the Windows system DLLs that the server imports (user32, kernel32, advapi32,
 * powrprof), for those of Windows CE that the client imports (coredll, aygshell) and for Media
 * Center, whose window FindWindow finds. Each call is appended as one
 * line, the function's name and its arguments, to the file that WIN32_STUB_LOG names, so a run
 * shows which keys reached Media Center and which power action was asked for. Nothing here
 * shuts down, logs off or suspends this machine.
 * Built by the README's build command: gcc -shared -fPIC -o libwin32stub.so win32.c
 */
#include <fcntl.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MEDIA_CENTER_WINDOW 0x4D43

static void logcall(const char *format, ...)
{
    const char *file = getenv("WIN32_STUB_LOG");
    char line[1024];
    va_list args;
    int fd, length;
    if (file == NULL || *file == '\0')
        return;
    va_start(args, format);
    length = vsnprintf(line, sizeof line - 1, format, args);
    va_end(args);
    if (length < 0)
        return;
    if (length > (int)sizeof line - 2)
        length = sizeof line - 2;
    line[length++] = '\n';
    fd = open(file, O_WRONLY | O_CREAT | O_APPEND, 0644);
    if (fd >= 0) {
        if (write(fd, line, length) < 0) { /* a lost line is no failure of the caller */ }
        close(fd);
    }
}

static const char *text(const char *s) { return s ? s : "(null)"; }

/* user32 */
int FindWindow(const char *lpClassName, const char *lpWindowName)
{
    int found = lpClassName != NULL && strcmp(lpClassName, "eHome Render Window") == 0;
    logcall("FindWindow \"%s\" \"%s\" -> %d", text(lpClassName), text(lpWindowName), found ? MEDIA_CENTER_WINDOW : 0);
    return found ? MEDIA_CENTER_WINDOW : 0;
}
int SetForegroundWindow(int hWnd) { logcall("SetForegroundWindow %d", hWnd); return hWnd != 0; }
int SetActiveWindow(int hWnd) { logcall("SetActiveWindow %d", hWnd); return hWnd; }
int SetFocus(int hWnd) { logcall("SetFocus %d", hWnd); return hWnd; }
int ShowWindow(int hWnd, int nCmdShow) { logcall("ShowWindow %d %d", hWnd, nCmdShow); return 1; }
int ShowWindowAsync(void *hWnd, int nCmdShow) { logcall("ShowWindowAsync %p %d", hWnd, nCmdShow); return 1; }
int GetDesktopWindow(void) { logcall("GetDesktopWindow"); return 1; }
int GetWindowThreadProcessId(int hWnd, int lpdwProcessId) { logcall("GetWindowThreadProcessId %d %d", hWnd, lpdwProcessId); return hWnd == MEDIA_CENTER_WINDOW ? 2 : 0; }
int AttachThreadInput(int idAttach, int idAttachTo, int fAttach) { logcall("AttachThreadInput %d %d %d", idAttach, idAttachTo, fAttach); return 1; }
int PostMessage(int hWnd, int Msg, int wParam, int lParam) { logcall("PostMessage %d %d %d %d", hWnd, Msg, wParam, lParam); return hWnd != 0; }
/* Media Center's play (Ctrl+Shift+P), pause (Ctrl+P) and stop (Ctrl+Shift+S) keys, kept for the
 * media player stand-in through which Media Center plays: MediaCenterTransport gives the last one
 * (1 play, 2 pause, 3 stop, 0 none) and clears it. */
static int control_down, shift_down, transport;
int MediaCenterTransport(void) { int key = transport; transport = 0; return key; }

int keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, intptr_t dwExtraInfo)
{
    int down = (dwFlags & 2) == 0;
    logcall("keybd_event %d %d %u %ld", bVk, bScan, dwFlags, (long)dwExtraInfo);
    if (bVk == 0x11)
        control_down = down;
    else if (bVk == 0x10)
        shift_down = down;
    else if (down && control_down && bVk == 'P')
        transport = shift_down ? 1 : 2;
    else if (down && control_down && shift_down && bVk == 'S')
        transport = 3;
    return 1;
}
unsigned int MapVirtualKey(unsigned int uCode, unsigned int uMapType) { logcall("MapVirtualKey %u %u", uCode, uMapType); return 0; }
int EnumChildWindows(int hWndParent, void *lpEnumFunc, int lParam) { logcall("EnumChildWindows %d", hWndParent); return 0; }
int GetWindowTextLength(int hWnd) { logcall("GetWindowTextLength %d", hWnd); return hWnd == MEDIA_CENTER_WINDOW ? 12 : 0; }
int GetWindowText(int hWnd, char *lpString, int nMaxCount)
{
    logcall("GetWindowText %d %d", hWnd, nMaxCount);
    if (lpString == NULL || nMaxCount <= 0)
        return 0;
    snprintf(lpString, nMaxCount, "%s", hWnd == MEDIA_CENTER_WINDOW ? "Media Center" : "");
    return (int)strlen(lpString);
}
int ExitWindowsEx(int uFlags, int dwReserved) { logcall("ExitWindowsEx %d %d", uFlags, dwReserved); return 1; }

/* kernel32 */
int GetCurrentThreadId(void) { logcall("GetCurrentThreadId"); return 1; }
void *GetCurrentProcess(void) { logcall("GetCurrentProcess"); return (void *)-1; }

/* advapi32 */
int OpenProcessToken(void *ProcessHandle, int DesiredAccess, void **TokenHandle)
{
    logcall("OpenProcessToken %p %d", ProcessHandle, DesiredAccess);
    if (TokenHandle)
        *TokenHandle = (void *)4;
    return 1;
}
int LookupPrivilegeValueA(const char *lpSystemName, const char *lpName, int *lpLuid)
{
    logcall("LookupPrivilegeValueA \"%s\" \"%s\"", text(lpSystemName), text(lpName));
    if (lpLuid) {
        lpLuid[0] = 19;
        lpLuid[1] = 0;
    }
    return 1;
}
int AdjustTokenPrivileges(void *TokenHandle, int DisableAllPrivileges, int *NewState, int BufferLength, void *PreviousState, void *ReturnLength)
{
    logcall("AdjustTokenPrivileges %p %d count=%d luid=%d attributes=%d", TokenHandle, DisableAllPrivileges,
            NewState ? NewState[0] : 0, NewState ? NewState[1] : 0, NewState ? NewState[3] : 0);
    return 1;
}

/* powrprof */
int SetSuspendState(int bHibernate, int bForce, int bWakeupEventsDisabled)
{
    logcall("SetSuspendState %d %d %d", bHibernate, bForce, bWakeupEventsDisabled);
    return 1;
}

/* coredll and aygshell (Windows CE) */
int SipShowIM(int dwFlag) { logcall("SipShowIM %d", dwFlag); return 1; }
void *GetCapture(void) { logcall("GetCapture"); return (void *)1; }
int SHFullScreen(void *hwndRequester, unsigned int dwState) { logcall("SHFullScreen %p %u", hwndRequester, dwState); return 1; }
