// Stand-in for uxtheme's IsAppThemed: whether visual styles are on, as Windows Forms sees it.
internal partial class Module1
{
    internal static int IsAppThemed()
    {
        return System.Windows.Forms.VisualStyles.VisualStyleInformation.IsEnabledByUser ? 1 : 0;
    }
}
