// Stand-in for comsupp's _com_issue_error: raises the HRESULT as a COMException, which carries it
// in ErrorCode as _com_error does.
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static void _com_issue_error(int hr)
    {
        throw new COMException(null, hr);
    }
}
