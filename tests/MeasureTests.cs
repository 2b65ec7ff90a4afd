/*
 * Uses xUnit to check two things about Measure construction: the AverageRa that each constructor
 * gives from the filtered-point list, and how the optional trailing guid argument is kept or
 * replaced.
 */
using System.Collections.Generic;
using IXMEBEX;
using Xunit;

namespace IXMEBEX.Tests
{
    public class MeasureTests
    {
        static readonly List<double> Values = new List<double> { 0.81, 0.79 };
        static readonly List<short> Raw = new List<short> { 10, -12, 8 };

        [Fact]
        public void BothConstructorsKeepTheAverageOfTheirOwnFilteredPoints()
        {
            // CurrentMeasure is static and shared between tests, so it is cleared before the
            // measures are built.
            Session.CurrentMeasure = null;

            Measure drawn = new Measure("plate A", "0.812", "1.02", "4.10", "5.33", "Ra", "0.8", "4.0", Values, Raw, new List<short> { 3, -5, -4 });
            Measure stored = new Measure("plate B", "0.812", "1.02", "4.10", "5.33", "Ra", "0.8", "4.0", Values, Raw, new List<short> { 3, -5, -4 }, "12345");
            Measure empty = new Measure("plate C", "0.812", "1.02", "4.10", "5.33", "Ra", "0.8", "4.0", Values, Raw, new List<short>());

            // The same filtered points {3, -5, -4} give 2 with or without a stored guid, and an
            // empty list gives 0.
            Assert.Equal(2, drawn.AverageRa);
            Assert.Equal(2, stored.AverageRa);
            Assert.Equal(0, empty.AverageRa);
        }

        [Fact]
        public void AStoredGuidIsKeptAndAnEmptyOneIsDrawnAnew()
        {
            Measure stored = new Measure("plate A", "0.812", "1.02", "4.10", "5.33", "Ra", "0.8", "4.0", Values, Raw, new List<short>(), "12345");
            // An empty guid is treated like a missing one, so a new non-empty value is drawn.
            Measure blank = new Measure("plate A", "0.812", "1.02", "4.10", "5.33", "Ra", "0.8", "4.0", Values, Raw, new List<short>(), "");
            Measure drawn = new Measure("plate A", "0.812", "1.02", "4.10", "5.33", "Ra", "0.8", "4.0", Values, Raw, new List<short>());

            Assert.Equal("12345", stored.guid);
            Assert.NotEmpty(blank.guid);
            Assert.NotEmpty(drawn.guid);
        }
    }
}
