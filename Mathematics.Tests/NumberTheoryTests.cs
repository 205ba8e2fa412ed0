using Mathematics;
using Xunit;

namespace Mathematics.Tests
{
    public class NumberTheoryTests
    {
        [Fact]
        public void GcdReducesTheShapesRatios()
        {
            // 4/6 reduces to 2/3 in either order; 1/4 is already in lowest terms.
            Assert.Equal(2, NumberTheory.GCD(4, 6));
            Assert.Equal(2, NumberTheory.GCD(6, 4));
            Assert.Equal(1, NumberTheory.GCD(1, 4));
        }
    }
}
