/*
 * Holds one gene's 1-based inclusive start and end positions, its name, and whether it lies on the
 * complement strand.
 */
namespace Preprocesiranje
{
    class Region
    {
        public int pocetak;
        public int kraj;
        public string gen;
        public bool komplament = false;
        public Region(int pocetak, int kraj, bool komplament)
        {
            this.pocetak = pocetak;
            this.kraj = kraj;
            this.komplament = komplament;
        }
    }
}
