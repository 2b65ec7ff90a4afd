/*
 * Runs the library end to end from a console. It reads a new Session's default settings, builds
 * two Measure objects from fixed readings, adds them to the static Session.medList and prints
 * them. It then saves the first measure to a temporary file, loads it into a second Session and
 * deletes the file. A final LoadData call with an empty name shows the failing path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IXMEBEX.Example
{
    /// <summary>
    /// Uses the library as its callers do: a session, two measures in the shared list, and one
    /// measure saved to a file and loaded back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Session session = new Session();
            Console.WriteLine("Session: " + session.Parameter + ", sampling length " + session.SamplingLength + ", evaluation length " + session.EvaluationLength + ", " + session.Unit + ", " + session.Trigger);

            Measure first = new Measure("plate A", "0.812", "1.02", "4.10", "5.33", session.Parameter, session.SamplingLength, session.EvaluationLength, new List<double> { 0.812, 0.797, 0.826 }, new List<short> { 12, -20, 15, -9 }, new List<short> { 3, -5, -4 });
            Measure second = new Measure("plate B", "1.204", "1.51", "6.02", "7.48", session.Parameter, session.SamplingLength, session.EvaluationLength, new List<double> { 1.204, 1.187 }, new List<short> { 30, -25, 18 }, new List<short> { 7, 2, -3 });
            second.SerialNumber = "SN-0042";
            // medList is static, so both measures stay in it for the rest of the process, and
            // every Session sees the same list.
            Session.medList.Add(first);
            Session.medList.Add(second);
            foreach (Measure measure in Session.medList)
            {
                Console.WriteLine(measure.MeasureName + ": Ra " + measure.ArithmeticRoughness + ", AverageRa " + measure.AverageRa);
            }
            Console.WriteLine("Serial number of plate B: " + second);

            string file = Path.Combine(Path.GetTempPath(), "IXMEBEX-example.txt");
            // AverageRa is turned into text with the invariant culture, so the saved string does
            // not change with the machine's decimal separator.
            session.SaveData(file, first.MeasureName, first.Measures, first.OrderParameter, first.SamplingLength, first.EvaluationLength, first.PointsGraphFilterData, first.AverageRa.ToString(CultureInfo.InvariantCulture), first.guid);
            Session loaded = new Session();
            List<double> values = new List<double>();
            Console.WriteLine("LoadData: " + loaded.LoadData(file, ref values));
            Console.WriteLine("Loaded values " + string.Join("; ", values) + ", name " + loaded.MeasureName + ", parameter " + loaded.Parameter + ", guid " + loaded.guid);
            File.Delete(file);

            List<double> none = new List<double>();
            // The tests expect this call to return false and to leave the list as it was.
            Console.WriteLine("LoadData(\"\"): " + loaded.LoadData("", ref none));
        }
    }
}
