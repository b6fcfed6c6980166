/*
 * xUnit tests that drive Form1 through the Overlay helpers, the way a user would. xUnit builds a
 * new instance for each test method, so every test gets its own temporary folder and its own shown
 * form, and Dispose removes both afterwards. A test writes overlay files, sets check boxes and
 * radio buttons, clicks Convert, and then checks what came out. It reads the resulting shapefiles
 * back through ShapeLib, or it checks the status text, the zip contents or the state of a control.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MapTools;
using Overlay2ShapeFile;
using Xunit;

namespace Tests
{
    public class FormTests : IDisposable
    {
        readonly string dir = Overlay.TempDir();
        readonly Form1 form = Overlay.Open();

        public void Dispose()
        {
            form.Dispose();
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reads a whole shapefile: its shape type, each record's vertices (x, y, x, y ...) and each
        /// record's attributes (null for a NULL cell).
        /// </summary>
        static (ShapeLib.ShapeType type, double[][] vertices, string[][] rows) Read(string path)
        {
            // The .shp and .dbf share one base path, and record i of one matches row i of the
            // other, which lets the loop below pair vertices with attributes.
            IntPtr shp = ShapeLib.SHPOpen(path + ".shp", "rb"), dbf = ShapeLib.DBFOpen(path + ".dbf", "rb");
            int count = 0;
            ShapeLib.ShapeType type = ShapeLib.ShapeType.NullShape;
            // SHPGetInfo fills the record count and shape type; the two bound arrays need four
            // slots each (x, y, z, m) even though their values are thrown away.
            ShapeLib.SHPGetInfo(shp, ref count, ref type, new double[4], new double[4]);
            double[][] vertices = new double[count][];
            string[][] rows = new string[count][];
            for (int row = 0; row < count; row++)
            {
                IntPtr handle = ShapeLib.SHPReadObject(shp, row);
                // SHPObject is a class, so PtrToStructure fills this existing instance; only the
                // fields up to dfYMax are copied from the native object.
                ShapeLib.SHPObject shape = new ShapeLib.SHPObject();
                Marshal.PtrToStructure(handle, shape);
                vertices[row] = new double[2 * shape.nVertices];
                for (int v = 0; v < shape.nVertices; v++)
                {
                    // padfX and padfY point at native arrays of doubles, so vertex v sits 8*v
                    // bytes in (v = 2 reads offset 16); x and y are stored interleaved as x0, y0,
                    // x1, y1.
                    vertices[row][2 * v] = Marshal.PtrToStructure<double>(shape.padfX + 8 * v);
                    vertices[row][2 * v + 1] = Marshal.PtrToStructure<double>(shape.padfY + 8 * v);
                }
                // The object is destroyed only after its vertices are copied, because padfX and
                // padfY point into memory it owns.
                ShapeLib.SHPDestroyObject(handle);
                // A NULL cell becomes null so the assertions can tell it apart from a cell holding
                // an empty string.
                rows[row] = Enumerable.Range(0, ShapeLib.DBFGetFieldCount(dbf)).Select(field =>
                    ShapeLib.DBFIsAttributeNULL(dbf, row, field) != 0 ? null : ShapeLib.DBFReadStringAttribute(dbf, row, field)).ToArray();
            }
            ShapeLib.SHPClose(shp);
            ShapeLib.DBFClose(dbf);
            return (type, vertices, rows);
        }

        [Fact]
        public void ConvertFilesWritesOneShapefilePerTypeWithNegatedXAndAttributes()
        {
            string input = Overlay.River(Path.Combine(dir, "in"));
            // The output folder does not exist yet: Create Output Folder is on by default.
            string output = Path.Combine(dir, "out");
            form.Convert(input, output);

            foreach (string key in new[] { "Line", "Polygon", "Point" })
                foreach (string ext in Form1.fileExt)
                    Assert.True(File.Exists(Path.Combine(output, "river.ovl." + key + "." + ext)), key + "." + ext);

            var line = Read(Path.Combine(output, "river.ovl.Line"));
            Assert.Equal(ShapeLib.ShapeType.SHPT_ARC, line.type);
            Assert.Equal(2, line.vertices.Length);
            // Each x is negated and each y kept: the overlay's 97.5, 35.25 comes back as -97.5,
            // 35.25.
            Assert.Equal(new[] { -97.5, 35.25, -97.0, 35.5 }, line.vertices[0]);
            Assert.Equal(6, line.vertices[1].Length);
            // The first column holds the segment alias and the second the name from the name area;
            // the second river was written with an empty name area, so its name cell is NULL.
            Assert.Equal(new[] { "Rivers_and_Streams", "Red" }, line.rows[0]);
            Assert.Equal(new[] { "Rivers_and_Streams", null }, line.rows[1]);

            var polygon = Read(Path.Combine(output, "river.ovl.Polygon"));
            Assert.Equal(new[] { -96.0, 36.0, -95.0, 36.0, -95.0, 37.0, -96.0, 36.0 }, polygon.vertices[0]);
            // The DSS path /A/B/C/D/E/F/ fills six columns, one per part, and the SHEFID from the
            // name area comes last.
            Assert.Equal(new[] { "Basin_Polygons", "Keystone", "A", "B", "C", "D", "E", "F", "KEYO2" }, polygon.rows[0]);

            var point = Read(Path.Combine(output, "river.ovl.Point"));
            Assert.Equal(new[] { -97.25, 35.75 }, point.vertices[0]);
            Assert.Equal(new[] { -96.5, 36.25 }, point.vertices[1]);
            Assert.Equal(new[] { "City_and_Town_Locales", "Tulsa" }, point.rows[0]);
            // The second town's label was an empty string, which leaves its name cell NULL rather
            // than empty.
            Assert.Null(point.rows[1][1]);
            Assert.EndsWith("UNIT[\"Degree\",0.0174532925199433]]", File.ReadAllText(Path.Combine(output, "river.ovl.Point.prj")).TrimEnd());
        }

        [Fact]
        public void PolygonSegmentOfDataType3KeepsItsVertices()
        {
            string input = Path.Combine(dir, "lakes.ovl");
            Overlay.Write(input, ("Reservoirs", "", new[] { 96.0, 36.0, 95.0, 36.0, 95.0, 37.0, 96.0, 36.0 }, null));
            byte[] bytes = File.ReadAllBytes(input);
            // The segment's data type follows its 24-byte alias.
            BitConverter.GetBytes(3u).CopyTo(bytes, 44 + 24);
            File.WriteAllBytes(input, bytes);
            form.Convert(input, dir);

            Assert.Equal(new[] { -96.0, 36.0, -95.0, 36.0, -95.0, 37.0, -96.0, 36.0 }, Read(Path.Combine(dir, "lakes.ovl.Polygon")).vertices[0]);
        }

        [Theory]
        [InlineData(false, false, "river.ovl.Rivers_and_Streams", "river.ovl.Interstates")]
        [InlineData(true, true, "riveLine")]
        [InlineData(false, true, "riveRIVR", "riveRD1")]
        public void CombineAndDos83NameTheShapefiles(bool combine, bool dos83, params string[] expected)
        {
            string input = Path.Combine(dir, "river.ovl");
            Overlay.Write(input, ("Rivers_and_Streams", "", new[] { 1.0, 2.0, 3.0, 4.0 }, null),
                ("Subbasin_Outlines", "", new[] { 1.0, 2.0, 3.0, 4.0 }, null),
                ("Interstates", "", new[] { 1.0, 2.0, 3.0, 4.0 }, null));
            form.Check("checkBoxCombineFeatures", combine);
            form.Check("checkBoxUseDos83", dos83);
            form.Convert(input, dir);

            foreach (string name in expected)
                Assert.True(File.Exists(Path.Combine(dir, name + ".shp")), name);
            // Combining puts all three line segments into one shapefile; otherwise each alias gets
            // its own.
            Assert.Equal(combine ? 1 : 3, Directory.GetFiles(dir, "*.shp").Length);
        }

        [Fact]
        public void ConvertEntireFolderReportsAndSkipsAFileThatIsNotAnOverlay()
        {
            string input = Path.GetDirectoryName(Overlay.River(Path.Combine(dir, "in")));
            File.WriteAllText(Path.Combine(input, "notes.txt"), "not an overlay at all");
            form.Check("radioButtonConvertFolder", true);
            string status = form.Convert(input, Path.Combine(dir, "out"));

            Assert.Contains("notes.txt...not a valid overlay file.", status);
            // The bad file is only reported: the three shapefiles from river.ovl are still
            // written.
            Assert.Equal(3, Directory.GetFiles(Path.Combine(dir, "out"), "*.shp").Length);
        }

        [Fact]
        public void OverwriteOffReportsAndKeepsAnExistingFileOnReplacesIt()
        {
            string input = Overlay.River(dir);
            string existing = Path.Combine(dir, "river.ovl.Line.prj");
            // Overwrite is off by default, so this one existing part blocks the whole Line
            // shapefile.
            File.WriteAllText(existing, "kept");

            string status = form.Convert(input, dir);
            Assert.Contains("file " + existing + " exists", status);
            Assert.Equal("kept", File.ReadAllText(existing));
            Assert.False(File.Exists(Path.Combine(dir, "river.ovl.Line.shp")));
            // Kinds whose files don't clash are still written.
            Assert.True(File.Exists(Path.Combine(dir, "river.ovl.Polygon.shp")));

            form.Check("checkBoxOverwriteFiles", true);
            form.Convert(input, dir);
            // With overwrite on, the placeholder is replaced by the real projection text.
            Assert.StartsWith("GEOGCS", File.ReadAllText(existing));
        }

        [Theory]
        [InlineData("radioButtonNoCompression")]
        [InlineData("radioButtonMaxCompression")]
        public void ZipPutsEveryPartIntoOneZipAndDeletesTheLooseFiles(string compression)
        {
            string input = Overlay.River(Path.Combine(dir, "in"));
            string output = Path.Combine(dir, "out");
            form.Check("checkBoxZipResults", true);
            form.Check(compression, true);
            form.Convert(input, output);

            // After zipping, the loose files are deleted, leaving only the zip in the output
            // folder.
            Assert.Equal(new[] { Path.Combine(output, "river.ovl.zip") }, Directory.GetFiles(output));
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(output, "river.ovl.zip")))
            {
                var parts = zip.Entries.Where(entry => entry.Name.StartsWith("river")).ToList();
                // Three kinds with four files each give 12 entries; only entries whose names start
                // with "river" are counted.
                Assert.Equal(12, parts.Count);
                Assert.Contains(parts, entry => entry.Name == "river.ovl.Point.dbf");
                // Stored entries keep CompressedLength equal to Length; with maximum compression
                // at least one entry shrinks.
                Assert.Equal(compression == "radioButtonNoCompression",
                    parts.All(entry => entry.CompressedLength == entry.Length));
            }
        }

        [Fact]
        public void UnknownLayerAndBadSegmentSkipTheirFiles()
        {
            string unknown = Path.Combine(dir, "unknown.ovl"), bad = Path.Combine(dir, "bad.ovl");
            Overlay.Write(unknown, ("Railroads", "", new[] { 1.0, 2.0 }, null));
            Overlay.Write(bad, ("Rivers_and_Streams", "", new[] { 1.0, 2.0 }, null), ("Rivers_and_Streams", "", new[] { 1.0, 2.0 }, null));
            byte[] bytes = File.ReadAllBytes(bad);
            // The second segment's body offset (last uint of its 88-byte record) points past the end.
            BitConverter.GetBytes(100000u).CopyTo(bytes, 44 + 88 + 84);
            File.WriteAllBytes(bad, bytes);

            // The wildcard picks up both files in one run.
            string status = form.Convert(Path.Combine(dir, "*.ovl"), Path.Combine(dir, "out"));

            Assert.Contains("Segment 'Railroads is not a known type. File skipped.", status);
            Assert.Contains("Segment 1 in file is in error", status);
            // Neither file writes any output: the unknown layer and the segment error each skip
            // their whole file.
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "out")));
        }

        [Fact]
        public void SwitchingConvertModeClearsTheInputBox()
        {
            TextBox inputBox = form.Find<TextBox>("textBoxInputLoc");
            inputBox.Text = "/some/where/*.ovl";
            form.Check("radioButtonConvertFolder", true);
            // Switching between file and folder mode empties the input box in both directions.
            Assert.Equal("", inputBox.Text);
            inputBox.Text = "/some/where";
            form.Check("radioButtonConvertFiles", true);
            Assert.Equal("", inputBox.Text);
        }

        [Fact]
        public void ExitClosesTheForm()
        {
            form.Find<Button>("buttonExit").PerformClick();
            // Exit disposes the form rather than just hiding it.
            Assert.True(form.IsDisposed);
        }
    }
}
