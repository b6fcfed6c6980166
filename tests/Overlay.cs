/*
 * Builds overlay files byte by byte and adds extension methods that let a test find, set and click
 * Form1's controls by name. Write lays out a 44-byte header and one 88-byte record per segment,
 * then appends the name areas and vertex bodies, and each record points at those by absolute file
 * offsets. River supplies one fixed sample file that most tests use. Convert returns the status
 * text right after the click. The assembly attribute turns off parallel test runs, so the tests
 * run one at a time.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Overlay2ShapeFile;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Writes overlay files in the layout of ../shared/JOBS.md and drives Form1 as a user would.
    /// </summary>
    static class Overlay
    {
        /// <summary>
        /// names: the name area ("name\0/A/B/C/D/E/F/:SHEFID:ID\0"); labels given make data type 2.
        /// </summary>
        public static void Write(string path, params (string alias, string names, double[] xy, string[] labels)[] segs)
        {
            // Bodies start after the header and every record: two segments start at 44 + 2 * 88 =
            // 220.
            uint start = 44 + 88 * (uint)segs.Length;
            MemoryStream head = new MemoryStream(), body = new MemoryStream();
            BinaryWriter w = new BinaryWriter(head), b = new BinaryWriter(body);
            // The header holds the magic number, the header size 44, four zero bound doubles and
            // the segment count.
            w.Write(0xABCDABCDu);
            w.Write(44u);
            for (int i = 0; i < 4; i++) w.Write(0.0);
            w.Write((uint)segs.Length);
            foreach (var s in segs)
            {
                // Offsets count from the start of the file, because the body is appended after the
                // header and all records; each name area comes right before its vertex body.
                uint nameOffset = start + (uint)body.Length;
                b.Write(Encoding.ASCII.GetBytes(s.names));
                uint bodyOffset = start + (uint)body.Length;
                for (int j = 0; j < s.xy.Length / 2; j++)
                {
                    b.Write(s.xy[2 * j]);
                    b.Write(s.xy[2 * j + 1]);
                    // With labels, each vertex is followed by its 24-byte label, making 40 bytes
                    // per vertex instead of 16.
                    if (s.labels != null) b.Write(Fixed24(s.labels[j]));
                }
                w.Write(Fixed24(s.alias));
                w.Write(s.labels != null ? 2u : 1u);
                w.Write((uint)(s.xy.Length / 2));
                // Six zero doubles fill the record to 88 bytes: 24 + 4 + 4 + 48 + 4 + 4.
                for (int i = 0; i < 6; i++) w.Write(0.0);
                w.Write(nameOffset);
                w.Write(bodyOffset);
            }
            w.Write(body.ToArray());
            File.WriteAllBytes(path, head.ToArray());
        }

        static byte[] Fixed24(string s)
        {
            // Shorter text is padded with zero bytes; text longer than 24 bytes makes CopyTo
            // throw.
            byte[] bytes = new byte[24];
            Encoding.ASCII.GetBytes(s).CopyTo(bytes, 0);
            return bytes;
        }

        /// <summary>
        /// river.ovl: two river lines, a basin polygon with DSS path and SHEFID, two labelled towns.
        /// </summary>
        public static string River(string dir)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "river.ovl");
            // The x values are positive here; the form writes them negated.
            Write(path,
                ("Rivers_and_Streams", "Red\0\0", new[] { 97.5, 35.25, 97.0, 35.5 }, null),
                ("Rivers_and_Streams", "", new[] { 96.0, 34.0, 95.5, 34.5, 95.0, 34.75 }, null),
                ("Basin_Polygons", "Keystone\0/A/B/C/D/E/F/:SHEFID:KEYO2\0",
                    new[] { 96.0, 36.0, 95.0, 36.0, 95.0, 37.0, 96.0, 36.0 }, null),
                ("City_and_Town_Locales", "", new[] { 97.25, 35.75, 96.5, 36.25 }, new[] { "Tulsa", "" }));
            return path;
        }

        public static T Find<T>(this Form1 form, string name) where T : Control
        {
            // The search covers nested controls and takes the first match; a missing name throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Check(this Form1 form, string name, bool value)
        {
            Control control = form.Find<Control>(name);
            // Anything that is not a CheckBox is cast to RadioButton; checking one radio button
            // unchecks the others in its group.
            if (control is CheckBox) ((CheckBox)control).Checked = value;
            else ((RadioButton)control).Checked = value;
        }

        /// <summary>
        /// Fills the boxes, clicks Convert and returns the status box.
        /// </summary>
        public static string Convert(this Form1 form, string input, string output)
        {
            form.Find<TextBox>("textBoxInputLoc").Text = input;
            form.Find<TextBox>("textBoxOutputLoc").Text = output;
            form.Find<Button>("buttonGo").PerformClick();
            // The status is read right after the click, so the test relies on the conversion
            // finishing inside the click handler.
            return form.Find<TextBox>("textBoxStatus").Text;
        }

        public static Form1 Open()
        {
            Form1 form = new Form1();
            // The form is shown because Button.PerformClick has no effect on a button that cannot
            // be selected, as in a hidden form.
            form.Show();
            return form;
        }

        public static string TempDir()
        {
            // A new GUID gives every call its own folder under the system temp path.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "o2s-" + Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
