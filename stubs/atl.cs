// Stand-in for ATL's AtlWinModuleExtractCreateWndData (the atl library function): the x64
// _ATL_WIN_MODULE70 holds cbSize @0, m_csWindowCreate @8 (40 bytes) and m_pCreateWndList @48, a
// list of _AtlCreateWndData { m_pThis @0, m_dwThreadID @8, m_pNext @16 }.
internal partial class Module1
{
    /// <summary>
    /// Under the module's lock, unlinks the current thread's first entry and returns its m_pThis;
    /// null when the thread has none.
    /// </summary>
    internal static unsafe void* AtlWinModuleExtractCreateWndData(ATL._ATL_WIN_MODULE70* pWinModule)
    {
        if (pWinModule == null) return null;
        var section = (_RTL_CRITICAL_SECTION*)((byte*)pWinModule + 8);
        EnterCriticalSection(section);
        try
        {
            uint thread = GetCurrentThreadId();
            for (var link = (long*)((byte*)pWinModule + 48); *link != 0; link = (long*)(*link + 16))
            {
                if (*(uint*)(*link + 8) != thread) continue;
                void* pThis = *(void**)*link;
                *link = *(long*)(*link + 16);
                return pThis;
            }
            return null;
        }
        finally
        {
            LeaveCriticalSection(section);
        }
    }
}
