using System;
using System.Drawing;
using System.Linq;
using CA19303D11;
using Xunit;

namespace SolbeVik.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// A chart made for voltage (80 V axis) or current (6 V axis) keeps that scale when
        /// resized: 30 V and 2.25 V both sit 90 px above the 271 px baseline of a 311 px chart.
        /// </summary>
        [Fact]
        public void ResizedChartsDrawTheirCurveOnTheirOwnScale()
        {
            foreach (var kind in new[] { Tuple.Create("V", 30.0), Tuple.Create("I", 2.25) })
            {
                int[] rows = Ui.Run(() =>
                {
                    var chart = new UserChart(kind.Item1) { Iselect = false };
                    for (int i = 0; i < 50; i++) chart.dt.Rows.Add(i, kind.Item2, 0.0);
                    Bitmap before = chart.chartBmp;
                    chart.Size = new Size(600, 311);
                    Assert.Throws<ArgumentException>(() => before.Width);
                    return Enumerable.Range(0, 311).Where(y => chart.chartBmp.GetPixel(70, y).ToArgb() == Color.Blue.ToArgb()).ToArray();
                });
                Assert.NotEmpty(rows);
                Assert.All(rows, y => Assert.InRange(y, 179, 183));
            }
        }
    }
}
