/* Stand-in for user32.dll's LockWindowUpdate, which Mono lacks on Linux. Holding back repaints only
 * changes how the view looks while it updates, so this returns TRUE and does nothing else. */
int LockWindowUpdate(void *hWndLock)
{
	(void)hWndLock;
	return 1;
}
