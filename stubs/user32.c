/*
 * Stand-in for Windows' User32.dll, which Mono on Linux does not have.
 * Only the five functions that frmMain imports; none of them does anything:
 * there is no Windows system menu to change and no other window to find.
 */
#include <stddef.h>

void *GetSystemMenu(void *hWnd, int bRevert) { return NULL; }

int RemoveMenu(void *hMenu, int nPosition, int wFlags) { return 0; }

void *FindWindow(const char *lpClassName, const char *lpWindowName) { return NULL; }

void *SetWindowPos(void *hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags) { return NULL; }

int IsWindowVisible(void *hWnd) { return 0; }
