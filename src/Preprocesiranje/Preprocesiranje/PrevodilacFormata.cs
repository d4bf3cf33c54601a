/*
 * Converts a GenBank annotation file and a GenBank sequence file into two comma-separated row
 * files for one organism. The metadata reader runs first and yields one Region per gene line. The
 * data reader then joins the numbered sequence lines into one nucleotide string and cuts each
 * region's bases out of it by position. It writes one row per gene to the .geni file and one row
 * per whole codon to the .kodoni file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Preprocesiranje
{
    class PrevodilacFormata
    {
        public static List<Region> prebaciIzGenBankFormataMeta(string genBankMetaPutanja)
        {
            var linije = File.ReadAllLines(genBankMetaPutanja);
            var geni = new List<Region>();
            char[] delimeteriRazmak = new char[] { ' ', '\t' , '/' , '=', '"' };
            char[] delimeteriSaKontrolom = new char[] { ' ', '\t', '(', ')' , '.' };
            string linijaZaParsiranje;
            for (int i = 0; i < linije.Length; i++)
            {
                linijaZaParsiranje = linije[i];
                // ovo je gen
                if (linijaZaParsiranje.Trim().StartsWith("gene"))
                {
                    Region r;
                    // Splitting on spaces, tabs, parentheses and dots and dropping empty pieces
                    // turns complement(100..200) into gene, complement, 100, 200, so the
                    // coordinates move up one index when the complement keyword is present.
                    string[] elementi = linijaZaParsiranje.Split(delimeteriSaKontrolom).Where(x => x != "").ToArray();
                    if (elementi[1] == "complement")
                    {
                        r = new Region(Convert.ToInt32(elementi[2]), Convert.ToInt32(elementi[3]), true);
                    }
                    else
                    {
                        r = new Region(Convert.ToInt32(elementi[1]), Convert.ToInt32(elementi[2]), false);
                    }
                    // naziv gena ide u naredoj liniji
                    linijaZaParsiranje = linije[++i];
                    // The following line is also split on slash, equals and quote, so a qualifier
                    // such as /gene="x" leaves the name at index 1.
                    elementi = linijaZaParsiranje.Split(delimeteriRazmak).Where(x => x != "").ToArray();
                    r.gen = elementi[1];
                    geni.Add(r);
                } // kraj gene
            }
            return geni;
        }

        public static void prebaciIzGenBankFormataData(string genBankPutanja, List<Region> regioni, string izlaznaPutanja, int idOrganizma)
        {
            //sakupimo sve nizove, tako sto se odstrane brojevi, eventualni ostali delimeteri (razmaci i tabovi u ovom slucaju)
            StringBuilder sb = new StringBuilder();
            // bice linije bez brojeva
            StringBuilder linije = new StringBuilder();
            var izlazg = izlaznaPutanja + ".geni";
            var izlazk = izlaznaPutanja + ".kodoni";
            
            var data = File.ReadAllLines(genBankPutanja);
            for (int i = 0; i < data.Length; i++)
            {
                var outlinije = data[i].Split(new char[] { ' ', '\t' });
                // uzimamo sve osim prvog elementa
                var niz = outlinije.Where(x => x != "").ToArray();
                StringBuilder sbp =new StringBuilder();
                // Index 0 is the position number at the start of the line; the remaining
                // space-separated groups are joined into one run of bases.
                for (int j = 1; j < niz.Length; j++)
                    sbp.Append(niz[j]);
                int pocetakreda = Convert.ToInt32(niz[0]);
                
                int brojac = 0;
                // sbp je potencijalno dugacak red nukleotida
                // niz[0] je redni broj prvog nukleotida u tom redu - prema GenBank formatu ovde mogu da stoje samo 60 vrednosti
                int r = pocetakreda - (i * 60 + 1); // r predstavlja pocetak stringa

                // Every line except the last contributes exactly its first 60 bases, and the last
                // line contributes as many as it has.
                while ((brojac < 60 /* duzina logicke linije*/ && i < data.Length - 1) || (i == data.Length-1 && brojac < sbp.Length))
                {
                    char karakter = sbp[brojac];
                    sb.AppendLine(karakter.ToString());
                    linije.Append(karakter);
                    brojac++;
                }
            }
            var genomniNizLinije = linije.ToString();

            StringBuilder izlazGeni = new StringBuilder();
            StringBuilder izlazKodoni = new StringBuilder();
            foreach(var item in regioni)
            {
                // Positions are 1-based and inclusive, so 100..200 becomes start index 99 and
                // length 101; the bases are copied as they appear, and the complement flag is only
                // recorded in the row.
                var nizispisagena = genomniNizLinije.Substring(item.pocetak-1, item.kraj - item.pocetak + 1);
                
                izlazGeni.AppendLine("'"+item.gen+"', '"+ ( item.komplament? "1": "0" ) +"',"+item.pocetak + ", " +item.kraj+",'"+nizispisagena+"', "+idOrganizma);
                
                // Integer division counts whole codons only: 101 bases give 33 codons and the last
                // 2 bases are left out; each codon row carries its start position pocetak + 3i.
                for (int i =0; i < (item.kraj-item.pocetak + 1)/3; i++)
                {
                    izlazKodoni.AppendLine("1,\"" + (item.komplament ? "1" : "0") + "\", " + (item.pocetak + i * 3) + ",\"" + nizispisagena.Substring(i*3, 3) + "\", " + item.pocetak + ", " + item.kraj +", "+idOrganizma);
                }
            }
            File.WriteAllText(izlazg,izlazGeni.ToString());
            File.WriteAllText(izlazk, izlazKodoni.ToString());

        }
    }
}
