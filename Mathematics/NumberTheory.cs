namespace Mathematics
{
    public static class NumberTheory
    {
        /// <summary>
        /// Greatest common divisor by Euclid's algorithm; GCD(4, 6) is 2, so 4/6 reduces to 2/3.
        /// </summary>
        public static int GCD(int a, int b)
        {
            while (b != 0)
            {
                int r = a % b;
                a = b;
                b = r;
            }
            return a;
        }
    }
}
