/*
 * Writes a shapefile's contents as text to standard output. It prints a header with the entity
 * count, shape type and file bounds, then for each entity its DBF attribute values and its shape's
 * bounds and vertices. The SHP and DBF files are opened from the same base path, and DBF record i
 * is read alongside SHP entity i. Field metadata is read once into parallel lists and reused for
 * every record. Each native shape object is read, copied into a managed SHPObject, printed and
 * destroyed before the next one, and both handles are closed in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Shapefile2Stdout
{
    class Program
    {
        static Dictionary<Int32,string> _shapeType = new Dictionary<Int32,string>();

        static void Main(string[] args)
        {
            // A '?' anywhere in the first argument, as in "/?" or "-?", also shows usage. Usage
            // goes to stderr, so a redirected stdout receives only data.
            if (args.Length == 0 || (args[0].IndexOf('?') >= 0))
            {
                Console.Error.WriteLine("Usage:");
                Console.Error.WriteLine("Shapefile2Stdout shapefile");
                Console.Error.WriteLine("Don't use the extension when specifying the shapefile name. e.g. to output the roads shapefile to out.txt.....");
                Console.Error.WriteLine("Shapefile2Stdout c:\\shapefiles\\roads >c:\\temp\\out.txt");
                return;
            }
            String shapefile = args[0];

            // Both handles start at zero before the try, so the finally block can tell which were
            // opened. An early return after a failed SHPOpen still passes through finally, with
            // nothing to close.
            IntPtr shapeHandle = IntPtr.Zero, dbfHandle = IntPtr.Zero;
            try{
            shapeHandle = MapTools.ShapeLib.SHPOpen(shapefile, "rb");
            if (shapeHandle == IntPtr.Zero)
            {
                Console.Out.WriteLine("Cannot open SHP file for shapefile " + shapefile);
                return;
            }
            // The same extension-less base name is passed, and the library resolves the DBF file
            // from it.
            dbfHandle = MapTools.ShapeLib.DBFOpen(shapefile, "rb");
            if (dbfHandle == IntPtr.Zero)
            {
                Console.Out.WriteLine("Cannot open DBF file for shapefile " + shapefile);
                return;
            }
            //Capture the fields from the file
            Int32 fieldCount = MapTools.ShapeLib.DBFGetFieldCount(dbfHandle);
            // These four lists stay parallel: entry i in each describes DBF field i, and the
            // record loop below indexes them by field number.
            List<String> fieldNames = new List<String>(fieldCount);
            List<Int32> fieldWidths = new List<Int32>(fieldCount);
            List<Int32> fieldDecimalCount = new List<Int32>(fieldCount);
            List<MapTools.ShapeLib.DBFFieldType> fieldTypes = new List<MapTools.ShapeLib.DBFFieldType>(fieldCount);

            for (int i = 0; i < fieldCount; i++)
            {
                // A fresh builder for each field keeps one field's name from carrying over into
                // the next.
                StringBuilder fieldName = new StringBuilder();
                Int32 fw = 0, fdc = 0;
                // The name is written into fieldName by the native call. The width and decimal count
                // come back through the ref arguments and are kept alongside the name at the same
                // index.
                MapTools.ShapeLib.DBFFieldType dft = MapTools.ShapeLib.DBFGetFieldInfo(dbfHandle, i,fieldName, ref fw, ref fdc);
                fieldTypes.Add(dft);
                fieldNames.Add(fieldName.ToString());
                fieldWidths.Add(fw);
                fieldDecimalCount.Add(fdc);

            }

            //Capture the file bounds
            Double[] minBounds = new Double[4], maxBounds = new Double[4];
            int entityCount = 0;
            MapTools.ShapeLib.ShapeType sType = MapTools.ShapeLib.ShapeType.NullShape;
            // The bound arrays have four slots each, for X, Y, Z and M in shapelib's layout. Only
            // X and Y are printed below.
            MapTools.ShapeLib.SHPGetInfo(shapeHandle, ref entityCount, ref sType, minBounds, maxBounds);
            Console.WriteLine("Number Entries: {0}", entityCount);
            Console.WriteLine("ShapeType: {0}", sType);
            Console.WriteLine("Min XY for File: \t{0}\t{1}",minBounds[0].ToString("f5"),minBounds[1].ToString("f5"));
            Console.WriteLine("Max XY for File: \t{0}\t{1}", maxBounds[0].ToString("f5"), maxBounds[1].ToString("f5"));
            
            //Iterate thru each shape
            for (int mainCtr = 0; mainCtr < entityCount; mainCtr++)
            {
                Console.WriteLine();
                // The counter is zero-based, so a file with 10 entities prints "Segment : 0 of 10"
                // through "Segment : 9 of 10".
                Console.WriteLine("Segment : {0} of {1}", mainCtr, entityCount);
                Console.Write("\tDatabase Atttributes:\t");
                for (int fieldCtr = 0; fieldCtr < fieldNames.Count; fieldCtr++)
                {
                    String value = "";
                    // The null flag is checked before any typed read. A nonzero result prints
                    // "null" instead of the value.
                    if (MapTools.ShapeLib.DBFIsAttributeNULL(dbfHandle, mainCtr, fieldCtr) != 0)
                        value = "null";
                    else
                    {
                        // A field type with no case here leaves value as the empty string, so it
                        // prints as "NAME[]".
                        switch (fieldTypes[fieldCtr])
                        {
                            case MapTools.ShapeLib.DBFFieldType.Date:
                                DateTime dtValue = MapTools.ShapeLib.DBFReadDateAttribute(dbfHandle, mainCtr, fieldCtr);
                                value = dtValue.ToString().Trim();
                                break;
                            case MapTools.ShapeLib.DBFFieldType.Double:
                                Double dValue = MapTools.ShapeLib.DBFReadDoubleAttribute(dbfHandle, mainCtr, fieldCtr);
                                value = dValue.ToString().Trim();
                                break;
                            case MapTools.ShapeLib.DBFFieldType.Integer:
                                Int32 iValue = MapTools.ShapeLib.DBFReadIntegerAttribute(dbfHandle, mainCtr, fieldCtr);
                                value = iValue.ToString().Trim();
                                break;
                            case MapTools.ShapeLib.DBFFieldType.Logical:
                                Boolean lValue = MapTools.ShapeLib.DBFReadLogicalAttribute(dbfHandle, mainCtr, fieldCtr);
                                value = lValue.ToString().Trim();
                                break;
                            case MapTools.ShapeLib.DBFFieldType.String:
                                value = MapTools.ShapeLib.DBFReadStringAttribute(dbfHandle, mainCtr, fieldCtr);
                                break;
                        }
                    }
                    // Each attribute prints as name[value] followed by a tab, for example
                    // "ROAD[Main St]\t", all on one line per record.
                    Console.Write(fieldNames[fieldCtr] + "[" + value + "]\t");
                }
                Console.WriteLine();
                
                //Read spatial details
                IntPtr unManagedShape = MapTools.ShapeLib.SHPReadObject(shapeHandle, mainCtr);
                // PtrToStructure copies the native fields into this managed instance. padfX and
                // padfY remain pointers into native memory, so they must be read before
                // SHPDestroyObject below.
                MapTools.ShapeLib.SHPObject shapeInfo = new MapTools.ShapeLib.SHPObject();
                System.Runtime.InteropServices.Marshal.PtrToStructure(unManagedShape, shapeInfo);
                Console.WriteLine("\tMin XY of shape {0}:\t{1}\t{2}", shapeInfo.nShapeId,shapeInfo.dfXMin.ToString("f5"),shapeInfo.dfYMin.ToString("f5"));
                Console.WriteLine("\tMax XY of shape {0}:\t{1}\t{2}", shapeInfo.nShapeId,shapeInfo.dfXMax.ToString("f5"),shapeInfo.dfYMax.ToString("f5"));

                //There might be more than one part to each shape
                Trace.Assert(shapeInfo.nParts < 2, "Have not coded for multiple parts in a single segment");
                // The "partCtr == 0" condition makes the body run once even when nParts is 0, as
                // it is for point shapes. The body does not use partCtr and prints every vertex of
                // the shape.
                for (int partCtr = 0; partCtr < shapeInfo.nParts || partCtr == 0; partCtr++)
                {
                    //Iterate thru each vertice
                    Console.WriteLine("\t\tPoint Count : {0}", shapeInfo.nVertices);
                    // Marshal.Copy moves nVertices doubles from the native coordinate arrays into
                    // managed ones. A zero count gives empty arrays and prints no XY lines.
                    Double[] x = new Double[shapeInfo.nVertices];
                    Double[] y = new Double[shapeInfo.nVertices];
                    Marshal.Copy(shapeInfo.padfX, x, 0, shapeInfo.nVertices);
                    Marshal.Copy(shapeInfo.padfY, y, 0, shapeInfo.nVertices);
                    for (int v = 0; v < shapeInfo.nVertices; v++)
                        Console.WriteLine("\t\tXY:\t{0}\t{1}", x[v].ToString("f5"), y[v].ToString("f5"));


                }
                // This frees the native shape. After this call, shapeInfo's coordinate pointers
                // must not be used.
                MapTools.ShapeLib.SHPDestroyObject(unManagedShape);

            }

            }
            catch (Exception err)
            {
                // Errors go to stdout, mixed in with any data already written. The finally block
                // still runs after this return.
                Console.WriteLine("Error in shapefile creation for " + shapefile + ". Error is " + err.Message);
                return;
            }
            finally
            {
                // Only handles that were successfully opened are closed, so a failed DBFOpen still
                // releases the SHP handle.
                if (shapeHandle != IntPtr.Zero)
                    MapTools.ShapeLib.SHPClose(shapeHandle);
                if (dbfHandle != IntPtr.Zero)
                    MapTools.ShapeLib.DBFClose(dbfHandle);
            }
        }
    }
}
