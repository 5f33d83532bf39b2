using System;
using PowerLanguage;

// Does the host's part for the native module: calls a few of Module1's jobs the way the program
// that loads the module would, and prints what they give.
internal static unsafe class Program
{
    private static void Main()
    {
        foreach (var feed in new[] { "Quik", "Free Quotes", "eSignal" })
            Console.WriteLine("{0}: load from the server = {1}", feed, Module1.MustLoadFromServer(new InstrumentDataRequest { DataFeed = feed }));

        long ticks = 0;
        var when = (tsDateTime.SDateTime*)&ticks;
        Module1.SetDateAndTime(when, 45000, 3600);
        Console.WriteLine("OLE day 45000 at 3600 s = {0:yyyy-MM-dd HH:mm:ss} (OLE date {1})", new DateTime(ticks), Module1.ToOleDate(when));

        var colour = Module1.AdjustLightnessSaturation(0x6496C8, 50, 0);
        Console.WriteLine("0x6496C8 lightened by 50% = 0x{0:X6}", colour);
    }
}
