/*
 * Runs the Preprocesiranje assembly's entry point in-process with command-line arguments, then
 * checks either the ".geni" and ".kodoni" files written beside an output base path or the usage
 * text on the console. Each test uses a fresh GUID-named temp path so runs never share output
 * files.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Preprocesiranje.Tests
{
    public class ProgramTest
    {
        // Program.Main, pozvan kao ulazna tacka programa
        static void pokreni(params string[] args)
        {
            // The entry point is static, so the target is null, and the whole args array is
            // wrapped as its single parameter.
            Assembly.Load("Preprocesiranje").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void PisiGeneIKodoneSaPrvimIPoslednjimNukleotidom()
        {
            var izlaz = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            pokreni("primer/meta.txt", "primer/data.txt", izlaz, "7");

            Assert.Equal(new[] {
                "'abcA', '0',58, 66,'atgaaaccc', 7",
                "'abcB', '1',127, 135,'gcatgctga', 7" }, File.ReadAllLines(izlaz + ".geni"));
            // Each gene is split into three-letter codons: gene 58–66 "atgaaaccc" yields starts
            // 58, 61 and 64.
            Assert.Equal(new[] {
                "1,\"0\", 58,\"atg\", 58, 66, 7",
                "1,\"0\", 61,\"aaa\", 58, 66, 7",
                "1,\"0\", 64,\"ccc\", 58, 66, 7",
                "1,\"1\", 127,\"gca\", 127, 135, 7",
                "1,\"1\", 130,\"tgc\", 127, 135, 7",
                "1,\"1\", 133,\"tga\", 127, 135, 7" }, File.ReadAllLines(izlaz + ".kodoni"));
        }

        [Fact]
        public void SaTriArgumentaIspisujeUpotrebu()
        {
            var izlaz = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var konzola = new StringWriter();
            var staraKonzola = Console.Out;
            Console.SetOut(konzola);
            // Restoring the console in finally keeps later output off this StringWriter even if
            // the call throws.
            try { pokreni("primer/meta.txt", "primer/data.txt", izlaz); }
            finally { Console.SetOut(staraKonzola); }

            Assert.Equal("Upotreba: prog.exe [metaFajl] [dataFajl] [outFajl] [idOrganizma]", konzola.ToString().Trim());
            Assert.False(File.Exists(izlaz + ".geni"));
            Assert.False(File.Exists(izlaz + ".kodoni"));
        }
    }
}
