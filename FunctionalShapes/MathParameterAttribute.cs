using System;

namespace FunctionalShapes
{
    /// <summary>
    /// Marks a shape property as a formula parameter for the editor: its display name, its range
    /// and whether it is an integer. A parameter given by its display name alone is read-only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MathParameterAttribute : Attribute
    {
        private string mDisplayName;
        private double mMinValue;
        private double mMaxValue;
        private bool mIsInteger;
        private bool mIsReadOnly;

        public MathParameterAttribute(string displayName, double minValue, double maxValue, bool isInteger)
        {
            this.mDisplayName = displayName;
            this.mMinValue = minValue;
            this.mMaxValue = maxValue;
            this.mIsInteger = isInteger;
        }

        public MathParameterAttribute(string displayName)
        {
            this.mDisplayName = displayName;
            this.mIsReadOnly = true;
        }

        public string DisplayName
        {
            get { return this.mDisplayName; }
        }

        public double MinValue
        {
            get { return this.mMinValue; }
        }

        public double MaxValue
        {
            get { return this.mMaxValue; }
        }

        public bool IsInteger
        {
            get { return this.mIsInteger; }
        }

        public bool IsReadOnly
        {
            get { return this.mIsReadOnly; }
        }
    }
}
