/*
 * Tests Session.SaveData and LoadData as a round trip through a temporary file, and each test
 * deletes the file in a finally block. One test saves under a German culture and loads under the
 * invariant one. The other covers an empty value list and an empty file name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using IXMEBEX;
using Xunit;

namespace IXMEBEX.Tests
{
    public class SessionTests
    {
        [Fact]
        public void ASavedMeasureLoadsBackIntoAnotherSessionWhateverTheCulture()
        {
            string file = Path.GetTempFileName();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma, so saving here and loading under the
                // invariant culture shows that the file format does not depend on the current
                // culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.True(new Session().SaveData(file, "plate A", new List<double> { 0.812, 1.5, -0.25 }, "Rz", "0.8", "4.0", new List<short> { 3, -5, -4 }, "0.7", "12345"));
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                Session loaded = new Session();
                List<double> values = new List<double>();
                Assert.True(loaded.LoadData(file, ref values));

                Assert.Equal(new List<double> { 0.812, 1.5, -0.25 }, values);
                Assert.Equal("plate A", loaded.MeasureName);
                Assert.Equal("Rz", loaded.Parameter);
                Assert.Equal("0.8", loaded.SamplingLength);
                Assert.Equal("4.0", loaded.EvaluationLength);
                Assert.Equal("0.7", loaded.MeasureAverage);
                Assert.Equal("12345", loaded.guid);
            }
            finally
            {
                // The culture belongs to the test thread, so it is put back even when an assertion
                // fails.
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }

        [Fact]
        public void AnEmptyListSavesAndLoadsBackEmptyAndAnEmptyNameLoadsNothing()
        {
            string file = Path.GetTempFileName();
            try
            {
                new Session().SaveData(file, "plate A", new List<double>(), "Ra", "0.08", "0.4", new List<short>(), "0", "");
                // The list starts non-empty, so the assertion below shows that LoadData leaves it
                // empty rather than still holding the old 1.0.
                List<double> values = new List<double> { 1.0 };
                Assert.True(new Session().LoadData(file, ref values));
                Assert.Empty(values);

                values = new List<double> { 1.0 };
                Assert.False(new Session().LoadData("", ref values));
                // On failure the list keeps its old contents.
                Assert.Equal(new List<double> { 1.0 }, values);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
