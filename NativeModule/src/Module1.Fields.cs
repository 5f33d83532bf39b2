// The static fields of Module1 that both halves of the module use.
internal unsafe partial class Module1
{
    internal static BugSlayerClient* bem;
    internal static bool bgm;
    internal static bool bgn;
    internal static bool bgo;
    internal static double OneSecondInDays;
    internal static double dvw;
    internal static uint ann;
    internal static long ano;
    internal static bool aqe;
    internal static bool aqf;
}
