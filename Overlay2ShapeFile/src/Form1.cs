/*
 * Turns overlay files into shapefiles from a desktop form. The Convert button gathers file paths
 * from the input box, either every file in each listed folder or every match of each listed file
 * mask, and hands them to ProcessFiles. ProcessFiles reads each file's header and segments, then
 * ProcessFile groups the segments into keyed lists, checks for existing output, and calls
 * CreateShapeFileGroup once per group to write the .shp, .shx, .dbf and .prj files through
 * ShapeLib. If zipping is checked, the group files of one input are then packed into one zip and
 * the loose files are deleted. All progress and errors are appended to the read-only status box,
 * so a failing file or group is reported and the loop moves on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Packaging;
using MapTools;

namespace Overlay2ShapeFile
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// DBF column names. They are added in CreateShapeFileGroup in this order, which must stay
        /// in step with the ordinal fields below.
        /// </summary>
        public static string SEGMENTTYPECOLUMNNAME = "TYPE";
        public static string SEGMENTIDENTIFIERCOLUMNNAME = "LOCATION";
        public static string SEGMENTDSSCOLUMNANAME = "DSSA";
        public static string SEGMENTDSSCOLUMNBNAME = "DSSB";
        public static string SEGMENTDSSCOLUMNCNAME = "DSSC";
        public static string SEGMENTDSSCOLUMNDNAME = "DSSD";
        public static string SEGMENTDSSCOLUMNENAME = "DSSE";
        public static string SEGMENTDSSCOLUMNFNAME = "DSSF";
        public static string SEGMENTSHEFIDCOLUMNNAME = "SHEFID";

        /// <summary>
        /// Zero-based DBF field positions used when writing attributes. They match the order of the
        /// DBFAddField calls: TYPE and LOCATION always exist, and DSSA to DSSF plus SHEFID are
        /// added only for polygon files.
        /// </summary>
        public static int SEGMENTTYPECOLUMNORDINAL = 0;
        public static int SEGMENTIDENTIFIERCOLUMNORDINAL = 1;
        public static int SEGMENTDSSCOLUMNAORDINAL = 2;
        public static int SEGMENTDSSCOLUMNBORDINAL = 3;
        public static int SEGMENTDSSCOLUMNCORDINAL = 4;
        public static int SEGMENTDSSCOLUMNDORDINAL = 5;
        public static int SEGMENTDSSCOLUMNEORDINAL = 6;
        public static int SEGMENTDSSCOLUMNFORDINAL = 7;
        public static int SEGMENTSHEFIDCOLUMNORDINAL = 8;

        /// <summary>
        /// The companion files of one shapefile base name. ProcessFile tests each for an existing
        /// copy and lists each for zipping.
        /// </summary>
        public static string[] fileExt = new string[] { "shp", "shx", "dbf", "prj" };

        /// <summary>
        /// Folder of the last file picked in the open dialog; the next file dialog starts there
        /// instead of in the current directory.
        /// </summary>
        private string m_cachedInputPath;
        /// <summary>
        /// Last folder picked for output, used as the starting folder of the next output browse.
        /// </summary>
        private string m_cachedOutputPath;

        public Form1()
        {
            InitializeComponent();
        }

        private void buttonBrowseInput_Click(object sender, EventArgs e)
        {
            // In file mode the user may pick several files; in folder mode a single folder is
            // picked. Either way the pick is merged with what is already in the input box.
            if (radioButtonConvertFiles.Checked)
            {
                OpenFileDialog openDlg = new OpenFileDialog();
                if (!String.IsNullOrEmpty(m_cachedInputPath))
                {
                    openDlg.InitialDirectory = m_cachedInputPath;
                }
                else
                {
                    openDlg.InitialDirectory = Directory.GetCurrentDirectory();
                }
                openDlg.Filter = "All files (*.*)|*.*";
                openDlg.FilterIndex = 1;
                openDlg.RestoreDirectory = false;
                // CheckFileExists is off, so a name typed in the dialog that does not exist is
                // still accepted; the input box can also hold wildcard masks typed by hand.
                openDlg.CheckFileExists = false;
                openDlg.Multiselect = true;

                if (DialogResult.OK == openDlg.ShowDialog())
                {
                    // Only the folder of the first picked name is cached, since all names from one
                    // dialog share it.
                    m_cachedInputPath = Path.GetDirectoryName(openDlg.FileName);
                    //merge the new file names and the old;

                    SortedDictionary<string, string> mergeList = new SortedDictionary<string, string>();

                    //first just add all the old ones
                    string[] lines = this.textBoxInputLoc.Lines;
                    foreach (string line in lines)
                    {
                        // Entries are keyed by their lower-cased, trimmed text so paths that
                        // differ only in case or spacing collapse into one. The existing lines are
                        // added first, so their spelling wins over a newly picked duplicate. Empty
                        // lines are skipped.
                        if (line.Length > 0 && !mergeList.ContainsKey(line.ToLower().Trim()))
                        {
                            mergeList[line.ToLower().Trim()] = line.Trim();
                        }
                    }

                    //then the new ones
                    foreach (string s in openDlg.FileNames)
                    {
                        // Example: the box holds "C:\Data\A.ovl" and the dialog returns
                        // "c:\data\a.ovl" and "C:\Data\B.ovl"; the first new name matches an
                        // existing key and is dropped, leaving A.ovl and B.ovl.
                        if (!mergeList.ContainsKey(s.ToLower().Trim()))
                        {
                            mergeList[s.ToLower().Trim()] = s.Trim();
                        }
                    }
                    StringBuilder sb = new StringBuilder();
                    // SortedDictionary enumerates by key, so the rebuilt list is sorted by the
                    // lower-cased path while each line keeps its original case.
                    SortedDictionary<string, string>.Enumerator enumerator = mergeList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        sb.Append(enumerator.Current.Value).Append("\r\n");
                    }
                    this.textBoxInputLoc.Clear();
                    this.textBoxInputLoc.Text = sb.ToString();
                }
            }
            else
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.SelectedPath = Directory.GetCurrentDirectory();
                dlg.ShowNewFolderButton = false;

                if (DialogResult.OK == dlg.ShowDialog())
                {
                    // Same merge as in file mode but for one folder path; the existing lines are
                    // not filtered for empty ones here.
                    SortedDictionary<String, String> mergeList = new SortedDictionary<string, string>();

                    //first just add all the old ones
                    string[] lines = this.textBoxInputLoc.Lines;
                    foreach (string line in lines)
                    {
                        if (!mergeList.ContainsKey(line.ToLower().Trim()))
                        {
                            mergeList[line.ToLower().Trim()] = line.Trim();
                        }
                    }

                    //then the new one
                    if (!mergeList.ContainsKey(dlg.SelectedPath.ToLower().Trim()))
                    {
                        mergeList[dlg.SelectedPath.ToLower().Trim()] = dlg.SelectedPath.Trim();
                    }
                    StringBuilder sb = new StringBuilder();
                    SortedDictionary<string, string>.Enumerator enumerator = mergeList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        sb.Append(enumerator.Current.Value).Append("\r\n");
                    }
                    this.textBoxInputLoc.Text = sb.ToString();
                }
            }
        }

        private void buttonBrowseOutput_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (!String.IsNullOrEmpty(m_cachedOutputPath))
            {
                dlg.SelectedPath = m_cachedOutputPath;
            }
            else
            {
                dlg.SelectedPath = Directory.GetCurrentDirectory();
            }
            dlg.ShowNewFolderButton = true;
            

            if (DialogResult.OK == dlg.ShowDialog())
            {
                m_cachedOutputPath = dlg.SelectedPath;
                this.textBoxOutputLoc.Text = dlg.SelectedPath.Trim();
            }
        }

        /// <summary>
        /// Switching modes fires the changed event on both radio buttons, and each clears the
        /// input, so file masks and folder paths never remain mixed in one list.
        /// </summary>
        private void radioButtonConvertFiles_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxInputLoc.Clear();
        }

        private void radioButtonConvertFolder_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxInputLoc.Clear();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            //we allow no bad operations
            this.textBoxStatus.Clear();
            // Validation only guards against a wholly empty input box or a blank output folder;
            // lines holding only spaces pass and are caught later when no files are found.
            if (!ValidateStuff())
            {
                return;
            }

            //get a list of the overlay files to process
            List<string> fileList = new List<string>();
            string[] lines = this.textBoxInputLoc.Lines;
            foreach (string line in lines)
            {
                //is this line a valid path + file mask?
                if (line.Trim().Length > 0)
                {
                    try
                    {
                        //does this represent a directory path or a file wild card path?
                        if (this.radioButtonConvertFolder.Checked)
                        {
                            // Folder mode takes every file directly inside the folder, without
                            // subfolders and without filtering by extension; files that are not
                            // overlays fail later at the header check.
                            string[] fileNames = Directory.GetFiles(line);
                            fileList.AddRange(fileNames);
                        }
                        else
                        {
                            //the line specifies a provider file mask
                            string dir = Path.GetDirectoryName(line);
                            // In file mode the last path part is used as a search pattern.
                            // Example: "C:\data\*.ovl" gives folder "C:\data" and mask "*.ovl"; a
                            // plain file name acts as a mask matching only itself.
                            string fileMask = Path.GetFileName(line);
                            string[] fileNames = Directory.GetFiles(dir, fileMask);
                            fileList.AddRange(fileNames);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A bad line is logged and skipped so the remaining lines are still
                        // gathered.
                        this.textBoxStatus.AppendText("\r\nError. Cannot process " + line + " as a " +
                            (this.radioButtonConvertFolder.Checked == true ? "directory" : "file/filemask") +
                            ". Error is " + ex.Message + "\r\n");
                    }
                }
            }
            if (fileList.Count == 0)
            {
                MessageBox.Show("No files to process");
                return;
            }

            //make sure output folder exists
            if (this.checkBoxCreateOutputFolder.Checked)
            {
                // The output folder is only created when the box is checked; otherwise a missing
                // folder surfaces as errors from each file's output step.
                Directory.CreateDirectory(this.textBoxOutputLoc.Text);
            }

            //process the files
            ProcessFiles(fileList, this.textBoxOutputLoc.Text);
        }

        /// <summary>
        /// Do any validation that might be necessary
        /// </summary>
        /// <returns></returns>
        private bool ValidateStuff()
        {
            if (this.textBoxInputLoc.Lines.Length < 1)
            {
                MessageBox.Show("At least one input file or directory must be specified.");
                return false;
            }
            if (this.textBoxOutputLoc.Text.Trim().Length == 0)
            {
                MessageBox.Show("An output directory/folder must be specified.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// This does the primary file processing task
        /// </summary>
        /// <param name="fileList"></param>
        private void ProcessFiles(List<string> fileList, String outputDir)
        {
            // Each input file is handled in its own try block, so an exception in one file is
            // logged and the loop continues with the next.
            foreach (string fileName in fileList)
            {
                BinaryReader fs = null, bigFs = null;

                this.textBoxStatus.AppendText("Processing file " + fileName + "...");
                StringBuilder error = new StringBuilder();
                try
                {
                    fs = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
                    // A second, independent reader on the same file is opened and passed to
                    // ReadSegment along with the first; each keeps its own stream position.
                    // Opening both with FileShare.Read lets the second open succeed while the
                    // first is still open.
                    bigFs = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read));

                    //read the overlay file header
                    OverlayHeader header = new OverlayHeader();
                    // A header that fails to parse adds its message to the status box and skips
                    // the file; the finally block still closes both readers.
                    if (!header.ReadOverlayHeader(fs, error))
                    {
                        this.textBoxStatus.AppendText(error.ToString() + "\r\n");
                        error.Length = 0;
                        continue;
                    }

                    // Segments start at the offset given in the header, not directly after the
                    // header bytes.
                    fs.BaseStream.Position = header.OffsetToFirstSeg;
                    List<Segment> segList = new List<Segment>();

                    //read each segment in the overlay file
                    for (int i = 0; i < header.NumSegments; i++)
                    {
                        Segment thisSeg = new Segment();
                        if (!(thisSeg.ReadSegment(fs, bigFs, error)))
                        {
                            // One bad segment abandons the whole file rather than writing a
                            // partial set of shapefiles.
                            this.textBoxStatus.AppendText("Segment " + i + " in file is in error. Going to next file.\r\n");
                            error.Length = 0;
                            segList = null;
                            break;
                        }
                        segList.Add(thisSeg);
                    }

                    //close the input files
                    fs.Close();
                    // The readers are nulled after closing so the finally block does not close
                    // them a second time.
                    fs = null;
                    bigFs.Close();
                    bigFs = null;

                    //actually process the segments, creating shape files as we go
                    string thisFile = Path.GetFileName(fileName);
                    // The file name keeps its extension, which the output base name then includes.
                    // A segment in error leaves no list, so none of the file is written.
                    if (segList != null)
                        ProcessFile(outputDir, thisFile, header, segList);

                }
                catch (Exception ex)
                {
                    // This catches any failure from reading or from ProcessFile, including file
                    // open errors.
                    this.textBoxStatus.AppendText("error occurred while processing file. Error is: " + ex.Message);
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (bigFs != null)
                    {
                        bigFs.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Process a single file
        /// </summary>
        /// <param name="filePart">the part of the full file path containing just the filename</param>
        /// <param name="header">the header from the file</param>
        /// <param name="segmentList">the segment list of objects that need to be written
        /// into shape files</param>
        private void ProcessFile(String outputDir, string filePart, OverlayHeader header, List<Segment> segmentList)
        {
            // Collects every output path tested below so the same list can later be zipped and
            // deleted.
            List<string> shapeFileNamesToZip = new List<string>();
            // Maps an output key to the segments that will share one shapefile; the key also
            // becomes part of the output file name.
            Dictionary<string, List<Segment>> keyedList = new Dictionary<string, List<Segment>>();
                
            //determine whether each segment should go into its
            //own shapefile or all segments of the same type (point/line/polygon)
            //should go into a single shapefile.
            Aliases.SHAPETYPE dataOutType;
            string key;
            foreach (Segment seg in segmentList)
            {
                dataOutType = Aliases.GetAliasDataType(seg.Alias);

                //if we don't know the alias, don't process the file
                //it may be a legacy overlay type we don't undersand!
                if (dataOutType == Aliases.SHAPETYPE.Unknown)
                {
                    // One segment with an unrecognised alias rejects the whole file before
                    // anything is written.
                    this.textBoxStatus.AppendText("Error. Segment '" + seg.Alias + " is not a known type. File skipped.\r\n");
                    return;
                }

                key = string.Empty;
                //find or create a list
                if (this.checkBoxCombineFeatures.Checked)
                {
                    // When combining, the key is the shape type name, so every point, line or
                    // polygon segment lands in one file per type. With 8.3 names it is cut to four
                    // characters, for example "Polygon" becomes "Poly".
                    key = dataOutType.ToString();
                    if (this.checkBoxUseDos83.Checked)
                    {
                        key = key.Substring(0, 4);
                    }
                }
                else
                {
                    if (this.checkBoxUseDos83.Checked)
                    {
                        // Without combining, each distinct alias, or its short name for 8.3
                        // output, gets its own shapefile.
                        key = Aliases.GetAliasShortName(seg.Alias);
                    }
                    else
                    {
                        key = seg.Alias;
                    }
                }
                if (!keyedList.ContainsKey(key))
                {
                    keyedList.Add(key, (new List<Segment>()));
                }
                keyedList[key].Add(seg);
            }

            //ok, now we have segments keyed by the way we want them to be combined into shapefiles
            //go ahead and create the new shapefiles
            bool overwriteError = false;
            // Each group is checked and written on its own, so one existing output set skips only
            // that group; other groups are still written.
            foreach (string thisKey in keyedList.Keys)
            {
                string pathName = GetShapeFileBaseName(outputDir, filePart, thisKey);
                bool thisKeyExists = false;
                foreach (string ext in fileExt)
                {
                    string fileToTest = pathName + "." + ext;
                    shapeFileNamesToZip.Add(fileToTest);
                    // With overwrite allowed, any existing companion file is deleted first so the
                    // new output does not mix with old files. Without it, the first existing file
                    // ends the check for this key.
                    if (File.Exists(fileToTest))
                    {
                        if (!this.checkBoxOverwriteFiles.Checked)
                        {
                            this.textBoxStatus.AppendText("\r\n\tError. file " + fileToTest + " exists. Either delete it or check " +
                                "the box to allow file overwrites....");
                            overwriteError = true;
                            thisKeyExists = true;
                            break;
                        }
                        File.Delete(fileToTest);
                    }
                }
                if (thisKeyExists)
                {
                    continue;
                }
                // The ".xxx" suffix is only a placeholder extension; CreateShapeFileGroup strips
                // it with GetFileNameWithoutExtension to name the .prj file, giving the same base
                // name that was tested above.
                string shapefilePath = pathName + ".xxx";
                this.CreateShapeFileGroup(shapefilePath, keyedList[thisKey]);
            }
            // When any group was blocked by existing files, zipping is skipped for the whole input
            // file, so a partial set is never packed.
            if (overwriteError)
            {
                return;
            }

            //if need be, zip up the shapefile folder
            {
                if (this.checkBoxZipResults.Checked)
                {
                    // The "Normal" choice maps to the fastest compression level; only the other
                    // two buttons change it.
                    CompressionOption compO = CompressionOption.SuperFast;
                    if (this.radioButtonNoCompression.Checked)
                    {
                        compO = CompressionOption.NotCompressed;
                    }
                    else if (this.radioButtonMaxCompression.Checked)
                    {
                        compO = CompressionOption.Maximum;
                    }
                    // One zip per input file, named after the input file with its extension, for
                    // example "rivers.ovl" gives "rivers.ovl.zip" in the output folder.
                    ZipFiles zip = new ZipFiles((Path.Combine(outputDir, filePart)) + ".zip", compO);
                    // The loose shapefiles are deleted only after every file was added without
                    // error; on failure they stay on disk.
                    if (zip.AddFiles(shapeFileNamesToZip))
                    {
                        foreach (string fileToDelete in shapeFileNamesToZip)
                        {
                            File.Delete(fileToDelete);
                        }
                    }
                    else
                    {
                        this.textBoxStatus.AppendText("Error. Shape files were created but could not Zip them without error.\r\n");
                    }
                    zip.Dispose();
                }
            }            
        }

        private string GetShapeFileBaseName(string outputDir, string filePart, string key)
        {
            string pathName;
            // Without 8.3 names the key is appended after a dot, so "rivers.ovl" with key
            // "Polygon" gives "rivers.ovl.Polygon" in the output folder.
            if (this.checkBoxUseDos83.Checked)
            {
                // The 8.3 base is the first four characters of the input name plus the first four
                // of the key. For example, "rivers.ovl" with key "Poly" gives "rivePoly". A shorter
                // string is taken whole, so key "DCP" gives "riveDCP". Input files that
                // share their first four characters map to the same base name.
                pathName = Path.Combine(outputDir, filePart.Substring(0, Math.Min(4, filePart.Length))) + key.Substring(0, Math.Min(4, key.Length));
            }
            else
            {
                pathName = Path.Combine(outputDir, filePart) + "." + key;
            }
            return pathName;
        }

        /// <summary>
        /// Writes one shapefile, its DBF and its .prj for a group of segments. It returns false and
        /// logs a message when a handle cannot be created or an exception is thrown, and the
        /// finally block closes whichever native handles were opened.
        /// </summary>
        private bool CreateShapeFileGroup(string shapeFileName, List<Segment> list)
        {
            ShapeLib.ShapeType shapeType;
            int shpObjNum = 0;

            // The shape type comes from the first segment only, so every segment in the list is
            // written as that type. The list is never empty, because ProcessFile creates a list
            // only when adding a segment to it.
            switch (Aliases.GetAliasDataType(list[0].Alias))
            {
                case Aliases.SHAPETYPE.Point:
                    shapeType = ShapeLib.ShapeType.SHPT_POINT;
                    break;

                case Aliases.SHAPETYPE.Line:
                    shapeType = ShapeLib.ShapeType.SHPT_ARC;
                    break;

                case Aliases.SHAPETYPE.Polygon:
                    shapeType = ShapeLib.ShapeType.SHPT_POLYGON;
                    break;

                default:
                    // Unknown aliases are rejected in ProcessFile before any group is built, so
                    // this branch is reached only if Aliases gives a different answer on a second
                    // call.
                    throw new Exception("Invalid alias type. This should NEVER happen here!");
            }
            IntPtr shpHandle = IntPtr.Zero;
            IntPtr dbfHandle = IntPtr.Zero;

            try
            {
                shpHandle = ShapeLib.SHPCreate(shapeFileName, shapeType);
                if (shpHandle == IntPtr.Zero)
                {
                    this.textBoxStatus.AppendText("Error. Could not open shapefile " + shapeFileName);
                    return false;
                }
                dbfHandle = ShapeLib.DBFCreate(shapeFileName);
                if (dbfHandle == IntPtr.Zero)
                {
                    this.textBoxStatus.AppendText("Error. Could not open DBF for shapefile " + shapeFileName);
                    return false;
                }

                //Create the attribute fields for the DBF
                ShapeLib.DBFAddField(dbfHandle, SEGMENTTYPECOLUMNNAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                ShapeLib.DBFAddField(dbfHandle, SEGMENTIDENTIFIERCOLUMNNAME, ShapeLib.DBFFieldType.FTString, 255, 0);
                // Polygon files get seven extra text columns: six for the parts of a DSS path and
                // one for the SHEF id, at ordinals 2 through 8.
                if (shapeType == ShapeLib.ShapeType.SHPT_POLYGON)
                {
                    //add dss info
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTDSSCOLUMNANAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTDSSCOLUMNBNAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTDSSCOLUMNCNAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTDSSCOLUMNDNAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTDSSCOLUMNENAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTDSSCOLUMNFNAME, ShapeLib.DBFFieldType.FTString, 64, 0);
                    ShapeLib.DBFAddField(dbfHandle, SEGMENTSHEFIDCOLUMNNAME, ShapeLib.DBFFieldType.FTString, 8, 0);
                }

                // The running shpObjNum is both the shape index and the DBF row, so each shape and
                // its attribute record stay aligned across all segments in the group.
                switch (shapeType)
                {
                    case ShapeLib.ShapeType.SHPT_POINT:
                        //write all point objects
                        double[] x, y;
                        x = new double[1];
                        y = new double[1];
                        for (int i = 0; i < list.Count; i++)
                        {
                            // For points each coordinate of a segment becomes its own one-vertex
                            // shape record, and its label goes into LOCATION for that row.
                            for (int j = 0; j < list[i].Numpnt; j++)
                            {
                                //negate the x values
                                x[0] = -1.0 * (list[i].X[j]);
                                y[0] = list[i].Y[j];
                                // The one-element x and y arrays are reused for every point, since
                                // each shape object is created from their current values.
                                IntPtr hShape = ShapeLib.SHPCreateObject(shapeType, shpObjNum, 0, null,
                                        null, 1, x, y, null, null);
                                // An index of -1 appends a new shape; the object is destroyed
                                // right after writing because the native library allocates it.
                                ShapeLib.SHPWriteObject(shpHandle, -1, hShape);
                                ShapeLib.SHPDestroyObject(hShape);

                                //write corresponding attribute value
                                ShapeLib.DBFWriteStringAttribute(dbfHandle, shpObjNum, SEGMENTTYPECOLUMNORDINAL, list[i].Alias);
                                // An empty label leaves LOCATION unset for that row; TYPE is
                                // always written.
                                if (!String.IsNullOrEmpty(list[i].Label[j]))
                                {
                                    ShapeLib.DBFWriteStringAttribute(dbfHandle, shpObjNum, SEGMENTIDENTIFIERCOLUMNORDINAL, list[i].Label[j]);
                                }
                                shpObjNum++;
                            }
                        }
                        break;

                    case ShapeLib.ShapeType.SHPT_ARC:
                    case ShapeLib.ShapeType.SHPT_POLYGON:
                        //just write all segment objects in the list
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Lines and polygons write the segment's own coordinate arrays, so X
                            // is negated in place. Example: 97.5 is stored as -97.5, and the
                            // segment keeps the negated values after this call.
                            for (int j = 0; j < list[i].Numpnt; j++)
                            {
                                //negate the x values
                                list[i].X[j] *= -1.0;
                            }
                            IntPtr hShape = ShapeLib.SHPCreateObject(shapeType, shpObjNum, 0, null,
                                    null, (int)list[i].Numpnt, list[i].X, list[i].Y, null, null);
                            ShapeLib.SHPWriteObject(shpHandle, -1, hShape);
                            ShapeLib.SHPDestroyObject(hShape);
                            //write corresponding attribute value
                            ShapeLib.DBFWriteStringAttribute(dbfHandle, shpObjNum, SEGMENTTYPECOLUMNORDINAL, list[i].Alias);
                            if (!String.IsNullOrEmpty(list[i].SegmentName))
                            {
                                ShapeLib.DBFWriteStringAttribute(dbfHandle, shpObjNum, SEGMENTIDENTIFIERCOLUMNORDINAL, list[i].SegmentName);
                            }
                            //if it's a polygon add the DSS info
                            if (shapeType == ShapeLib.ShapeType.SHPT_POLYGON)
                            {
                                if (!String.IsNullOrEmpty(list[i].DssPath))
                                {
                                    // The DSS path is split on slashes and parts 1 to 6 fill DSSA
                                    // to DSSF. Example: "/a/b/c/d/e/f/" splits into an empty first
                                    // part, then a to f, then an empty last part; the loop skips
                                    // part 0, stops before index 7, and writes a to DSSA through f
                                    // to DSSF. A path with fewer parts fills fewer columns.
                                    string[] dssParts = list[i].DssPath.Split(new char[] { '/' }, StringSplitOptions.None);
                                    for (int dss = 1; dss < dssParts.Length && dss < 7; dss++)
                                    {
                                        ShapeLib.DBFWriteStringAttribute(dbfHandle, shpObjNum,
                                            SEGMENTDSSCOLUMNAORDINAL + dss - 1, dssParts[dss]);
                                    }
                                }
                                if (!String.IsNullOrEmpty(list[i].ShefId))
                                {
                                    ShapeLib.DBFWriteStringAttribute(dbfHandle, shpObjNum, SEGMENTSHEFIDCOLUMNORDINAL, list[i].ShefId);
                                }
                            }

                            shpObjNum++;
                        }

                        break;
                }
                //done creating the shape file. Now create the projection (.prj) file
                String shapeFilePathBase = Path.Combine(Path.GetDirectoryName(shapeFileName), Path.GetFileNameWithoutExtension(shapeFileName));
                String shapeFileProjFile = shapeFilePathBase + ".prj";
                // The same geographic coordinate system text is written for every group,
                // overwriting any existing .prj at that path.
                using (TextWriter tw = new StreamWriter(shapeFileProjFile, false, Encoding.UTF8))
                {
                    tw.WriteLine(m_prjOutFile);
                }
                this.textBoxStatus.AppendText(shapeFileName + " completed successfully.");
                return true;
            }
            catch (Exception ex)
            {
                this.textBoxStatus.AppendText("Error in shapefile creation for " + shapeFileName + ". Error is " + ex.Message);
                return false;
            }
            finally
            {
                if (shpHandle != IntPtr.Zero)
                {
                    ShapeLib.SHPClose(shpHandle);
                }
                if (dbfHandle != IntPtr.Zero)
                {
                    ShapeLib.DBFClose(dbfHandle);
                }
            }
        }

        /// <summary>
        /// Well-known-text definition of the geographic coordinate system, written as the only line
        /// of each .prj file.
        /// </summary>
        private String m_prjOutFile =
            "GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
    }
}
