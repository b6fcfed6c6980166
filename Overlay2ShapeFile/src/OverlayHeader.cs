/*
 * Reads and validates the fixed header at the start of a binary overlay file and keeps its values
 * in settable properties. ReadOverlayHeader must be called with the reader at offset zero. It
 * reports failure through its return value and an appended message rather than by throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Overlay2ShapeFile
{
    class OverlayHeader
    {
        public const uint OVERLAY_SIGNATURE_CHARACTER = 2882382797;
        public const uint OVERLAY_SIGNATURE_CHARACTER_BIG = 2882382798;

        #region members

        uint m_signature;
        uint m_offsetToFirstSeg;
        double[] m_fileMinMax = new double[4];
        uint m_numSegments;

        #endregion

        #region public properties

        public uint Signature
        {
            get { return m_signature; }
            set { m_signature = value; }
        }

        public uint OffsetToFirstSeg
        {
            get { return m_offsetToFirstSeg; }
            set { m_offsetToFirstSeg = value; }
        }

        public double[] FileMinMax
        {
            get { return m_fileMinMax; }
            set { m_fileMinMax = value; }
        }

        public uint NumSegments
        {
            get { return m_numSegments; }
            set { m_numSegments = value; }
        }

        #endregion

        /// <summary>
        /// Read all header data: signature, offset to first seg, file min/max and
        /// number of segments
        /// </summary>
        /// <param name="reader">file reader, positioned at start of file</param>
        public bool ReadOverlayHeader(BinaryReader reader, StringBuilder sbError)
        {
            bool bSuccess = true;

            try
            {
                m_signature = reader.ReadUInt32();

                // Either signature value is accepted. Any other value stops reading after four
                // bytes and leaves the remaining fields as they were.
                if ((m_signature != OVERLAY_SIGNATURE_CHARACTER) &&
                    (m_signature != OVERLAY_SIGNATURE_CHARACTER_BIG))
                {
                    sbError.Append("not a valid overlay file.");
                    bSuccess = false;
                }
                else
                {
                    m_offsetToFirstSeg = reader.ReadUInt32();

                    // A valid header spans 44 bytes: 4 for the signature, 4 for the offset, 4 × 8
                    // for the min/max values and 4 for the segment count.
                    for (int i = 0; i < 4; ++i)
                        m_fileMinMax[i] = reader.ReadDouble();

                    m_numSegments = reader.ReadUInt32();
                }
            }
            catch (Exception excp)
            {
                // A short stream raises EndOfStreamException during the reads above; its message
                // is appended here and false is returned, and any fields read before the failure
                // keep their new values.
                sbError.Append(excp.Message);
                bSuccess = false;
            }

            return bSuccess;
        }
    }
}
