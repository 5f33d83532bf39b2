// Stand-in for comsupp: _com_issue_error raises the HRESULT as a COMException, which carries it in
// ErrorCode as _com_error does; _com_util::ConvertBSTRToString makes the narrow (ANSI) copy of a
// BSTR in a block from operator new, null for a null BSTR.
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
    internal static void _com_issue_error(int hr)
    {
        throw new COMException(null, hr);
    }

    internal static unsafe sbyte* ConvertBSTRToString(char* pSrc)
    {
        if (pSrc == null)
        {
            return null;
        }
        byte[] bytes = Encoding.Default.GetBytes(new string(pSrc, 0, (int)SysStringLen((long)pSrc)));
        var p = (sbyte*)@new((ulong)bytes.Length + 1);
        Marshal.Copy(bytes, 0, (System.IntPtr)p, bytes.Length);
        p[bytes.Length] = 0;
        return p;
    }
}
