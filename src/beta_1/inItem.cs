/*
 * Holds a name with a pair of bit bounds, built from text or integers, and reports how many bits
 * the inclusive range between them spans, whichever bound is larger.
 */
namespace beta_1
{
    class inItem
    {
        private string name;
        private int msb, lsb;

        public inItem(string name, string msb, string lsb)
        {
            this.name = name;
            // Null or empty text becomes 0. Other text goes through int.Parse, so non-numeric
            // input throws. The same rule applies to lsb on the next line.
            this.msb = (msb == null) ? 0 : ((msb == "") ? 0 : int.Parse(msb));
            this.lsb = (lsb == null) ? 0 : ((lsb == "") ? 0 : int.Parse(lsb));
        }
        public inItem(string name, int msb, int lsb)
        {
            this.name = name;
            this.msb = msb;
            this.lsb = lsb;
        }
        public int length()
        {
            // Inclusive width in either order: msb 7 and lsb 0 give 7 + 1 = 8, and msb 0 and lsb 7
            // also give 8.
            return (msb - lsb < 0 ? -(msb - lsb) : msb - lsb) + 1;
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int MostSignificantBit
        {
            get { return msb; }
            set { this.msb = value; }
        }
        public int LeastSignificantBit
        {
            get { return lsb; }
            set { this.lsb = value; }
        }
    }
}
