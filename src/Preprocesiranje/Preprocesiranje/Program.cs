/*
 * Requires exactly four arguments, parses the metadata file into regions, and then passes them
 * with the data file, output prefix and organism id to the data conversion.
 */
using System;
using System.Linq;

namespace Preprocesiranje
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Count() != 4)
            {
                Console.WriteLine("Upotreba: prog.exe [metaFajl] [dataFajl] [outFajl] [idOrganizma]");
                return;
            }
            var regioni = PrevodilacFormata.prebaciIzGenBankFormataMeta(args[0]);
            PrevodilacFormata.prebaciIzGenBankFormataData(args[1], regioni, args[2], Convert.ToInt32(args[3]));

        }
    }
}
