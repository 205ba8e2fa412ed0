namespace Mathematics.BaseClasses
{
    /// <summary>
    /// A closed curve: the parameter range from CycleStart to CycleEnd traces it once.
    /// </summary>
    public abstract class CyclicCurveBase : CurveBase
    {
        private double mCycleStart;
        private double mCycleEnd;

        protected CyclicCurveBase(double cycleStart, double cycleEnd)
        {
            this.mCycleStart = cycleStart;
            this.mCycleEnd = cycleEnd;
        }

        public double CycleStart
        {
            get { return this.mCycleStart; }
        }

        public double CycleEnd
        {
            get { return this.mCycleEnd; }
        }
    }
}
