// Stand-in for MapTools.ShapeLib, the C# face of the native shapelib library: only the members that
// Form1 and Shapefile2Stdout call, handed on to Debian's libshp2 (libshp.so.2).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MapTools
{
    public class ShapeLib
    {
        const string LIB = "libshp.so.2";

        /// <summary>
        /// Only four shape types are named here, while shapelib also defines multipoint and the Z
        /// and M variants; a file of such a type still reads, but its ShapeType value then has no
        /// name in this enum.
        /// </summary>
        public enum ShapeType
        {
            NullShape = 0,
            SHPT_POINT = 1,
            SHPT_ARC = 3,
            SHPT_POLYGON = 5
        }

        public enum DBFFieldType
        {
            FTString = 0,
            String = 0,
            Integer = 1,
            Double = 2,
            Logical = 3,
            Date = 4
        }

        /// <summary>
        /// shapelib's SHPObject up to the last field read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SHPObject
        {
            public ShapeType nSHPType;
            public int nShapeId;
            public int nParts;
            public IntPtr panPartStart;
            public IntPtr panPartType;
            public int nVertices;
            public IntPtr padfX;
            public IntPtr padfY;
            public IntPtr padfZ;
            public IntPtr padfM;
            public double dfXMin;
            public double dfYMin;
            public double dfZMin;
            public double dfMMin;
            public double dfXMax;
            public double dfYMax;
        }

        [DllImport(LIB)]
        public static extern IntPtr SHPCreate(string pszShapeFile, ShapeType nShapeType);

        [DllImport(LIB)]
        public static extern IntPtr SHPOpen(string pszShapeFile, string pszAccess);

        [DllImport(LIB)]
        public static extern void SHPGetInfo(IntPtr hSHP, ref int pnEntities, ref ShapeType pshpType,
            double[] adfMinBound, double[] adfMaxBound);

        [DllImport(LIB)]
        public static extern IntPtr SHPCreateObject(ShapeType shpType, int nShapeId, int nParts,
            int[] panPartStart, int[] panPartType, int nVertices,
            double[] adfX, double[] adfY, double[] adfZ, double[] adfM);

        [DllImport(LIB)]
        public static extern int SHPWriteObject(IntPtr hSHP, int iShape, IntPtr psObject);

        [DllImport(LIB)]
        public static extern IntPtr SHPReadObject(IntPtr hSHP, int iShape);

        [DllImport(LIB)]
        public static extern void SHPDestroyObject(IntPtr psObject);

        [DllImport(LIB)]
        public static extern void SHPClose(IntPtr hSHP);

        [DllImport(LIB)]
        public static extern IntPtr DBFCreate(string pszDBFFile);

        [DllImport(LIB)]
        public static extern IntPtr DBFOpen(string pszDBFFile, string pszAccess);

        [DllImport(LIB)]
        public static extern int DBFAddField(IntPtr hDBF, string pszFieldName, DBFFieldType eType,
            int nWidth, int nDecimals);

        [DllImport(LIB)]
        public static extern int DBFGetFieldCount(IntPtr hDBF);

        [DllImport(LIB)]
        public static extern DBFFieldType DBFGetFieldInfo(IntPtr hDBF, int iField, StringBuilder szFieldName,
            ref int pnWidth, ref int pnDecimals);

        [DllImport(LIB)]
        public static extern int DBFIsAttributeNULL(IntPtr hDBF, int iShape, int iField);

        [DllImport(LIB)]
        public static extern int DBFWriteStringAttribute(IntPtr hDBF, int iShape, int iField, string pszFieldValue);

        [DllImport(LIB, EntryPoint = "DBFReadStringAttribute")]
        static extern IntPtr DBFReadStringAttributeNative(IntPtr hDBF, int iShape, int iField);

        public static string DBFReadStringAttribute(IntPtr hDBF, int iShape, int iField)
        {
            return Marshal.PtrToStringAnsi(DBFReadStringAttributeNative(hDBF, iShape, iField));
        }

        [DllImport(LIB)]
        public static extern int DBFReadIntegerAttribute(IntPtr hDBF, int iShape, int iField);

        [DllImport(LIB)]
        public static extern double DBFReadDoubleAttribute(IntPtr hDBF, int iShape, int iField);

        [DllImport(LIB, EntryPoint = "DBFReadLogicalAttribute")]
        static extern IntPtr DBFReadLogicalAttributeNative(IntPtr hDBF, int iShape, int iField);

        /// <summary>
        /// True for T, t, Y or y.
        /// </summary>
        public static bool DBFReadLogicalAttribute(IntPtr hDBF, int iShape, int iField)
        {
            string value = Marshal.PtrToStringAnsi(DBFReadLogicalAttributeNative(hDBF, iShape, iField));
            return !String.IsNullOrEmpty(value) && "TtYy".IndexOf(value[0]) >= 0;
        }

        /// <summary>
        /// libshp2 has no date reader: the field holds yyyyMMdd.
        /// </summary>
        public static DateTime DBFReadDateAttribute(IntPtr hDBF, int iShape, int iField)
        {
            return DateTime.ParseExact(DBFReadStringAttribute(hDBF, iShape, iField).Trim(), "yyyyMMdd",
                System.Globalization.CultureInfo.InvariantCulture);
        }

        [DllImport(LIB)]
        public static extern void DBFClose(IntPtr hDBF);
    }
}
