// Stand-in: a console program in place of the browser plug-in. It starts App, runs it until
// idle and prints what the app changed since its XAML was loaded. Then each line of standard
// input is either element names, clicked in turn and then run until idle, or "wait SECONDS",
// which runs the clock that long; after each it prints what changed since the last print.
using System;
using System.Globalization;
using Silverlight.Hosting;

namespace SilverlightHost
{
    public static class Program
    {
        public static int Main()
        {
            try
            {
                Plugin.Start(new GarmeZa.App());
                Plugin.RunUntilIdle();
                PrintChanges();
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine("> " + line);
                    string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 2 && words[0] == "wait")
                    {
                        Plugin.Run(TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture)));
                    }
                    else
                    {
                        foreach (string name in words)
                        {
                            Plugin.Click(name);
                        }
                        Plugin.RunUntilIdle();
                    }
                    PrintChanges();
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                return 1;
            }
        }

        private static void PrintChanges()
        {
            foreach (string change in Plugin.Changes())
            {
                Console.WriteLine(change);
            }
        }
    }
}
