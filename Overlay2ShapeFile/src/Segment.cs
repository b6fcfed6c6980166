using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Overlay2ShapeFile
{
    /// <summary>
    /// One segment of an overlay file: a fixed header record plus an optional name area and a point
    /// body, each reached by an absolute offset into the file.
    /// </summary>
    class Segment
    {
        #region members

        string m_alias;
        string m_shortAliasName;
        uint m_dataType;
        uint m_numPnts;
        double[] m_segmentMinMax = new double[4];
        double[] m_plottingPriority = new double[2];
        uint m_segHeaderOffset;
        uint m_segBodyOffset;
        string m_segmentName;
        string m_dssPath;
        string m_shefId;

        double[] x;
        double[] y;
        string[] label;

        #endregion

        #region public properties

        /// <summary>
        /// full alias name. e.g. "Basin_Polygon"
        /// </summary>
        public string Alias
        {
            get { return m_alias; }
            set { m_alias = value; }
        }

        /// <summary>
        /// Data type. 1 = point, 2=line, 3=polygon
        /// </summary>
        public uint DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        /// <summary>
        /// number of points in the segment.  Polygons should have first and
        /// last points the same
        /// </summary>
        public uint Numpnt
        {
            get { return m_numPnts; }
            set { m_numPnts = value; }
        }

        /// <summary>
        /// min and max lat/lon of points (degrees)
        /// </summary>
        public double[] SegmentMinMax
        {
            get { return m_segmentMinMax; }
            set { m_segmentMinMax = value; }
        }

        public double[] PlottingPriority
        {
            get { return m_plottingPriority; }
            set { m_plottingPriority = value; }
        }

        /// <summary>
        /// offset to the beginning of the segment headers
        /// </summary>
        public uint SegHeaderOffset
        {
            get { return m_segHeaderOffset; }
            set { m_segHeaderOffset = value; }
        }

        /// <summary>
        /// offset to the beginning of the segment body
        /// </summary>
        public uint SegBodyOffset
        {
            get { return m_segBodyOffset; }
            set { m_segBodyOffset = value; }
        }


        public string SegmentName
        {
            get { return m_segmentName; }
            set { m_segmentName = value; }
        }

        public string DssPath
        {
            get { return m_dssPath; }
            set { m_dssPath = value; }
        }

        public string ShefId
        {
            get { return m_shefId; }
            set { m_shefId = value; }
        }

        public double[] X
        {
            get { return x; }
            set { x = value; }
        }
        public double[] Y
        {
            get { return y; }
            set { y = value; }
        }
        public string[] Label
        {
            get { return label; }
            set { label = value; }
        }

        #endregion

        /// <summary>
        /// Read all segment header data, including attribute fields, name, dss path, sheffid
        /// Read points data
        /// </summary>
        /// <param name="readerHead">Reader and position set to segment header</param>
        /// <param name="readerBody">Reader and position set to segement body</param>
        public bool ReadSegment(BinaryReader readerHead, BinaryReader readerBody, StringBuilder sbError)
        {
            bool bSuccess = true;

            try
            {
                // The alias field is a fixed 24-byte block, null-terminated if shorter, so the
                // header reader always advances 24 bytes whatever the alias length.
                Byte[] arrByte = readerHead.ReadBytes(24);

                StringBuilder sb = new StringBuilder();
                int i = 0;
                for (; (i < arrByte.Length) && (arrByte[i] != 0); ++i)
                    sb.Append(Convert.ToChar(arrByte[i]));

                m_alias = sb.ToString();

                // Returns null when the alias is not one of the known layer names, so
                // m_shortAliasName can be null for unrecognised layers.
                m_shortAliasName = Aliases.GetAliasShortName(m_alias);
                m_dataType = readerHead.ReadUInt32();
                m_numPnts = readerHead.ReadUInt32();

                for (i = 0; i < 4; ++i)
                    m_segmentMinMax[i] = readerHead.ReadDouble();

                for (i = 0; i < 2; ++i)
                    m_plottingPriority[i] = readerHead.ReadDouble();

                m_segHeaderOffset = readerHead.ReadUInt32();
                m_segBodyOffset = readerHead.ReadUInt32();

                long streamLength = readerBody.BaseStream.Length;
                // The name area runs from the header offset up to the body offset, so the body
                // must not precede it and must start inside the file.
                if (m_segBodyOffset < m_segHeaderOffset || m_segBodyOffset > streamLength)
                    throw new InvalidDataException("segment offsets lie outside the overlay file.");

                // Line points carry a 24-byte label after the two 8-byte coordinates (40 bytes),
                // other types just the coordinates (16). The product is done in ulong so a huge
                // point count cannot overflow before the size check.
                ulong pointSize = (m_dataType == 2) ? 40UL : 16UL;
                // For example, 1000 line points need 40000 bytes after the body offset; a shorter
                // file is rejected before any arrays are allocated.
                if ((ulong)m_numPnts * pointSize > (ulong)(streamLength - m_segBodyOffset))
                    throw new InvalidDataException("segment point count exceeds the overlay file size.");

                //Read name string, dss path, sheffid from body, if any
                uint length = m_segBodyOffset - m_segHeaderOffset;
                readerBody.BaseStream.Position = m_segHeaderOffset;
                m_segmentName = string.Empty;
                m_dssPath = string.Empty;

                if (length > 0)
                {
                    sb.Length = 0;
                    // Safe to cast to int because the checks above bound length by the stream
                    // length.
                    arrByte = readerBody.ReadBytes((int)length);
                    //Segment name can be long.  Read it all first
                    for (i = 0; (i < arrByte.Length) && (arrByte[i] != 0); ++i)
                        sb.Append(Convert.ToChar(arrByte[i]));
                    m_segmentName = sb.ToString().Trim();

                    //now read DSSPath and SHEFID
                    ++i;
                    sb.Length = 0;
                    for (; (i < arrByte.Length) && (arrByte[i] != 0); ++i)
                        sb.Append(Convert.ToChar(arrByte[i]));
                    string DSSPathStr = sb.ToString();

                    int lastSlash = DSSPathStr.LastIndexOf('/');

                    // The DSS path keeps everything up to and including its last '/'. With no '/',
                    // or one only at index 0, no path is set.
                    if (lastSlash > 0)
                        m_dssPath = DSSPathStr.Substring(0, lastSlash + 1).Trim();

                    // When lastSlash is -1 the search starts at index 0, so a SHEFID tag is still
                    // found in a string with no slashes.
                    int iIndex = DSSPathStr.IndexOf(":SHEFID:", lastSlash + 1, StringComparison.InvariantCultureIgnoreCase);
                    if (iIndex >= 0)
                    {
                        // Step past the eight characters of ":SHEFID:" so only the identifier
                        // remains.
                        iIndex += 8;
                        m_shefId = DSSPathStr.Substring(iIndex).Trim();
                    }
                }

                //Read through all the points

                // Positioned here because the name area read above moved the stream away from the
                // body.
                readerBody.BaseStream.Position = m_segBodyOffset;

                x = new double[m_numPnts];
                y = new double[m_numPnts];

                if (m_dataType == 2)
                    label = new string[m_numPnts];

                // Point, line and polygon types have points read. For any other type X and Y stay
                // zero-filled arrays of m_numPnts entries and Label stays null.
                if (m_dataType == 1 || m_dataType == 2 || m_dataType == 3)
                {
                    for (int j = 0; j < m_numPnts; ++j)
                    {
                        x[j] = readerBody.ReadDouble();
                        y[j] = readerBody.ReadDouble();

                        if (m_dataType == 2)
                        {
                            arrByte = readerBody.ReadBytes(24);
                            sb.Length = 0;
                            for (i = 0; (i < arrByte.Length) && (arrByte[i] != 0); ++i)
                                sb.Append(Convert.ToChar(arrByte[i]));

                            label[j] = sb.ToString().Trim();
                        }
                    }
                }

                //end through all the points
            }
            catch (Exception excp)
            {
                sbError.Append(excp.Message);
                bSuccess = false;
            }

            return bSuccess;
        }
    }
}
