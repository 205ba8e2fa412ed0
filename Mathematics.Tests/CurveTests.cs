using System;
using Mathematics;
using Xunit;

namespace Mathematics.Tests
{
    public class CurveTests
    {
        [Fact]
        public void PolarRoseGivesPointAndProductRuleDerivatives()
        {
            // r = 2 sin(t/2), as Rose builds it for N = 1, D = 2. At t = pi/3: r = 1 and
            // r' = cos(pi/6) = sqrt(3)/2, so x = 1/2, y = sqrt(3)/2,
            // x' = r' cos t - r sin t = -sqrt(3)/4 and y' = r' sin t + r cos t = 5/4.
            double omega = 0.5;
            CyclicPolarCurve rose = new CyclicPolarCurve(
                new Function(t => 2 * Math.Sin(omega * t), t => omega * 2 * Math.Cos(omega * t)),
                0, 4 * Math.PI);
            double t0 = Math.PI / 3;

            Assert.Equal(0.5, rose.X(t0), 12);
            Assert.Equal(Math.Sqrt(3) / 2, rose.Y(t0), 12);
            Assert.Equal(-Math.Sqrt(3) / 4, rose.Dx(t0), 12);
            Assert.Equal(1.25, rose.Dy(t0), 12);
        }

        [Fact]
        public void ParametricCurveTakesEachDerivativeFromItsOwnFunction()
        {
            CyclicCurve curve = new CyclicCurve(
                new Function(t => 2 * t, t => 2),
                new Function(t => t * t, t => 2 * t),
                0, 1);

            Assert.Equal(6, curve.X(3));
            Assert.Equal(9, curve.Y(3));
            Assert.Equal(2, curve.Dx(3));
            Assert.Equal(6, curve.Dy(3));
        }
    }
}
