/*
 * Loads the converter settings from the folder in the first argument, or else from the program's
 * own directory, then prints some settings and the quoted table list.
 */
using System;
using Converter;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            datosConversion.LoadConfig(args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory);
            // A second argument replaces the table filter and is saved before anything is printed.
            if (args.Length > 1)
            {
                datosConversion.OnlyThisTables = args[1];
                datosConversion.SaveConfig();
            }
            Console.WriteLine(datosConversion.SqlAddress + " " + datosConversion.Integrated + " " + datosConversion.FtpPort);
            Console.WriteLine("IN (" + datosConversion.GetInTables() + ")");
        }
    }
}
