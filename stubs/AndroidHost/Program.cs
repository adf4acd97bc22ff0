// Stand-in for the device: starts the app's launcher activity, then reads one device command a line
// from stdin (see README) and prints what it shows.
using System;
using System.Reflection;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var device = new Device();
            device.Start(Assembly.Load("ZenleLinControllerDroid"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!device.Execute(line))
                {
                    break;
                }
            }
            device.Quit();
            return 0;
        }
    }
}
