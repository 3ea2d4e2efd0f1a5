/*
 * Runs a manufacturer detector and then a supplier detector over the parameter names given as
 * arguments, and prints every name and part number field pair each one finds. With no arguments it
 * writes usage to standard error and exits with 1; otherwise it exits with 0.
 */
using System;
using System.Linq;
using Melnotro.SupplyChain.Views.Detectors;

namespace Melnotro.SupplyChain.Views.Example
{
    /// <summary>
    /// Finds, among the parameter names given as arguments, the name and part number fields that belong together.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: Melnotro.SupplyChain.Views.Example.exe PARAMETER_NAME...");
                Console.Error.WriteLine("  e.g. \"Manufacturer 1\" \"Manufacturer Part Number 1\" \"Supplier 1\" \"Supplier Part Number 1\"");
                return 1;
            }

            Print("Manufacturer", new PartChoiceFieldsDetectorManufacturer(), args);
            Print("Supplier", new PartChoiceFieldsDetectorSupplier(), args);
            return 0;
        }

        private static void Print(string kind, PartChoiceFieldsDetectorBase detector, string[] parameterNames)
        {
            // Groups are printed in ascending key order, and the items within a group keep the
            // order the detector yields them.
            foreach (var group in detector.Do(parameterNames).OrderBy(group => group.Key))
            {
                foreach (var item in group)
                {
                    Console.WriteLine($"{kind} {group.Key}: name field \"{item.Name}\", part number field \"{item.PartNumber}\"");
                }
            }
        }
    }
}
