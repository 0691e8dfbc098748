/*
 * Creates one ResistJamGame, runs it, and disposes it once Run returns.
 */
using System;

namespace IxteRen
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (ResistJamGame game = new ResistJamGame())
                game.Run();
        }
    }
}
