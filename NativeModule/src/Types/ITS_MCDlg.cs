// ITS_MCDlg: the empty native structs (reached by raw offsets) that Module1 names.
namespace ITS_MCDlg
{
    internal struct IQtyCalculatorWnd { }
}
