/*
 * Runs Shapefile2Stdout.exe under mono as a child process and checks its text. One test has Form1
 * write a polygon shapefile from the sample overlay, then checks the record count, shape type,
 * bounds, attributes and vertices that the program prints. The other test checks the usage text on
 * standard error and the open failure on standard output.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class Shapefile2StdoutTests
    {
        /// <summary>
        /// Runs the program as its users do, under mono; returns standard output and error.
        /// </summary>
        static (string output, string error) Run(string arguments)
        {
            string exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Shapefile2Stdout.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                // Standard error is drained asynchronously while standard output is read, so a
                // full error pipe cannot block the child before its output ends.
                string error = process.StandardError.ReadToEndAsync().Result;
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (output, error);
            }
        }

        [Fact]
        public void PrintsTheRecordsAttributesAndVerticesOfAShapefileTheFormWrote()
        {
            string dir = Overlay.TempDir();
            using (var form = Overlay.Open())
                form.Convert(Overlay.River(dir), dir);

            string output = Run("\"" + Path.Combine(dir, "river.ovl.Polygon.shp") + "\"").output;
            Directory.Delete(dir, true);

            Assert.Contains("Number Entries: 1\n", output);
            Assert.Contains("ShapeType: SHPT_POLYGON\n", output);
            // The minimum x is -96 because the overlay's 96 is negated when written.
            Assert.Contains("Min XY for File: \t-96.00000\t36.00000\n", output);
            Assert.Contains("Segment : 0 of 1\n", output);
            Assert.Contains("TYPE[Basin_Polygons]\tLOCATION[Keystone]\tDSSA[A]\t", output);
            Assert.Contains("SHEFID[KEYO2]\t", output);
            Assert.Contains("\t\tPoint Count : 4\n", output);
            // The vertex 95, 37 in the overlay is printed as -95, 37.
            Assert.Contains("\t\tXY:\t-95.00000\t37.00000\n", output);
        }

        [Fact]
        public void NoArgumentOrQuestionMarkGivesUsageAndAMissingFileCannotBeOpened()
        {
            Assert.StartsWith("Usage:", Run("").error);
            Assert.StartsWith("Usage:", Run("?").error);
            // A file that cannot be opened is reported on standard output, while usage goes to
            // standard error.
            Assert.StartsWith("Cannot open SHP file for shapefile /no/such/roads", Run("/no/such/roads").output);
        }
    }
}
