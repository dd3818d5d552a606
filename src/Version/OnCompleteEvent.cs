namespace Version
{
    // The end of a version check: whether files were hot-updated and whether the check succeeded.
    public delegate void OnCompleteEvent(bool isHotres, bool isSuccess);
}
