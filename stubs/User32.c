/*
 * Stand-in for the one User32 function the controls call (ApplicationArea asks how many window
 * handles the process uses before it shows a view). There is no Windows window manager here:
 * Mono draws its windows through X11, so the process holds no Windows USER objects and the
 * count is 0. Built into libUser32.so by User32.targets; Mono finds it through LD_LIBRARY_PATH.
 */
int GetGuiResources(void *process, int flags)
{
    (void)process;
    (void)flags;
    return 0;
}
