/*
 * Maps long overlay alias names to short codes and geometry types through three parallel static
 * arrays that the static constructor fills once. The constructor checks that the arrays line up,
 * then indexes the long names by their lower-case form in ALIAS_HASH. Both lookup methods
 * therefore match names without regard to case and resolve to the same array position.
 */
using System;
using System.Collections.Generic;
using MapTools;

namespace Overlay2ShapeFile
{
    class Aliases
    {
        /// <summary>
        /// Short codes; entry i pairs with BASE_ALIASES[i] and SHAPETYPES[i].
        /// </summary>
        public static string[] BASE_ALIASNAMES;

        public static string[] BASE_ALIASES;

        /// <summary>
        /// Ordinals run 0 to 3 in declaration order, so Point is 1, Line is 2 and Polygon is 3.
        /// </summary>
        public enum SHAPETYPE
        {
            Unknown,
            Point,
            Line,
            Polygon
        }

        /// <summary>
        /// shapetype parallels alias names above.  0=unknown, 1=point, 2=line, 3=area
        /// </summary>
        public static SHAPETYPE[] SHAPETYPES;

        /// <summary>
        /// Hash table that maps lower-case alias full names to their index in the alias arrays
        /// </summary>
        public static Dictionary<string, int> ALIAS_HASH;

        static Aliases()
        {
            int i;
            BASE_ALIASNAMES = new string[]
            {
                "BASN", "SBSN", "RIVR", "RESVR", "STATE", "COUNTY", "RD1", "RD2",
                "RD3", "TOWN", "CITY", "DCP", "RAIN", "BSNPOLY", "SUBPOLY",
                "RD4", "RD5", "MESONET" 
            };

            BASE_ALIASES = new string[]
            {
                "Basin_Outlines", "Subbasin_Outlines", "Rivers_and_Streams",
                "Reservoirs", "State_Outlines", "County_Outlines", "Interstates",
                "Highways", "Secondary_Roads", "Incorporated_Limits", "City_and_Town_Locales",
                "DCP_Locations", "Rainfall_Observers", "Basin_Polygons", "Subbasin_Polygons",
                "Streets_Major", "Streets_Subdivision", "Mesonet_Stations"
            };

            SHAPETYPES = new SHAPETYPE[]
            {
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Polygon,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Point,
                SHAPETYPE.Point,
                SHAPETYPE.Point,
                SHAPETYPE.Polygon,
                SHAPETYPE.Polygon,
                SHAPETYPE.Line,
                SHAPETYPE.Line,
                SHAPETYPE.Point
            };

            ALIAS_HASH = new Dictionary<string, int>(); // key is string "Alias_Name".ToLower(). Value is index

            // A mismatch throws inside the static constructor, so the first use of the class fails
            // with a TypeInitializationException wrapping this exception.
            if ((BASE_ALIASNAMES.Length != BASE_ALIASES.Length) ||
                (BASE_ALIASNAMES.Length != SHAPETYPES.Length))
            {
                throw new Exception("In aliases class. Static members MUST be same array length!");
            }
            else
            {
                for (i = 0; i < BASE_ALIASES.Length; ++i)
                {
                    // Example: "Rivers_and_Streams" is stored as "rivers_and_streams" with value
                    // 2, which leads to "RIVR" and SHAPETYPE.Line.
                    ALIAS_HASH[BASE_ALIASES[i].ToLower()] = i;
                }
            }
        }


        /// <summary>
        /// Returns null for a name not in the table; a null longName throws from ToLower.
        /// </summary>
        public static string GetAliasShortName(string longName)
        {
            if (ALIAS_HASH.ContainsKey(longName.ToLower()))
            {
                return BASE_ALIASNAMES[ALIAS_HASH[longName.ToLower()]];
            }
            else return null;
        }

        /// <summary>
        /// Unknown names yield SHAPETYPE.Unknown rather than null, so callers can test the result
        /// directly.
        /// </summary>
        public static SHAPETYPE GetAliasDataType(string longName)
        {
            if (ALIAS_HASH.ContainsKey(longName.ToLower()))
            {
                return SHAPETYPES[ALIAS_HASH[longName.ToLower()]];
            }
            else return SHAPETYPE.Unknown;
        }
    }
}
