// The static fields of Module1 that its partial files share.
internal unsafe partial class Module1
{
    internal static BugSlayerClient* CurrentBugSlayerClient;
    internal static bool bgm;
    internal static bool bgn;
    internal static bool bgo;
    internal static double OneSecondInDays;
    internal static double dvw;
    internal static uint PerformanceFrequencyInitFlags;
    internal static long PerformanceFrequency;
    internal static bool aqe;
    internal static bool aqf;
}
