/*
 * Static helpers and constant element and attribute names for the project XML. They turn delimited
 * text into numbers, parse the "RGB(r,g,b)" color form written by FileItemObject.SetColor, and
 * write and read space-separated doubles. GetProperty finds a Property child by its first
 * attribute, and GetTimestamp builds a timestamp string. All conversions use Convert with the
 * current culture, so malformed numbers throw FormatException.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DRARINIX.MelveTor
{
    public class XMLUtil
    {
        // Element and attribute names of the ES3D project XML.
        public const string NODE_D_DATA = "esData";
        public const string NODE_METADATA = "esMetaData";
        public const string NODE_EXTERNAL_META_HOLDER = "esExternalMetaNode";
        public const string NODE_PROPERTY = "Property";
        public const string NODE_LOCAL_BOUNDING_BOX = "LocalBoundingBox";
        public const string ATTRIB_ES_ID = "esId";
        public const string ATTRIB_ES_D_TYPE = "esDataType";
        public const string ATTRIB_ES_D_SUBTYPE = "esDataSubType";
        public const string ATTRIB_ES_FOLDER_NAME = "FolderName";
        public const string ATTRIB_NAME = "Name";
        /// <summary>
        /// Name of the attribute that holds a property's value, which GetMaterialDensity reads.
        /// </summary>
        public const string ATTRIB_VALUE = "Value";
        public const string ATTRIB_VALUE_TYPE = "VALUE_TYPE";

        public static ArrayList ParseStringToValues(String str, char seperator, TypeCode typecode)
        {
            int pos;
            String sr;
            int previousLen = 0;
            ArrayList returnValue = new ArrayList();
            string workString = str;
            // previousLen stays 0, so each pass removes one token and its separator. For example,
            // "1,2,3" with ',' and Int32 gives [1,2,3], and a trailing separator ends the loop
            // with no extra entry. Type codes other than Int32 and Double consume tokens without
            // adding any.
            while (workString.Length > 0)
            {
                pos = workString.IndexOf(seperator);
                if (pos == -1)
                {
                    sr = workString.Substring(0, workString.Length);
                }
                else
                {
                    sr = workString.Substring(0, pos);
                }
                switch (typecode)
                {
                    case TypeCode.Int32:
                        returnValue.Add(Convert.ToInt32(sr));
                        break;
                    case TypeCode.Double:
                        returnValue.Add(Convert.ToDouble(sr));
                        break;
                }

                if (pos != -1)
                {
                    workString = workString.Remove(0, pos + 1 - previousLen);
                }
                else
                {
                    workString = "";
                }
            }

            return returnValue;
        }

        public static double[] GetDoublesForColorString(string colorstr)
        {
            if (colorstr != null)
            {
                // Expects "(" followed by two commas and a closing ")". For example,
                // "RGB(255,0,128)" gives {255, 0, 128}. If any of these is missing, Substring
                // throws.
                int index = colorstr.IndexOf('(');
                int endindex = colorstr.IndexOf(',');
                int prevInd = 0;

                //1st odouble
                string str1 = colorstr.Substring(index + 1, endindex - index - 1);
                double str1double = Convert.ToDouble(str1);

                prevInd = endindex;
                endindex = colorstr.IndexOf(',', prevInd + 1);

                //2nd odouble
                String str2 = colorstr.Substring(prevInd + 1, endindex - prevInd - 1);
                Double str2double = Convert.ToDouble(str2);

                //last odouble
                prevInd = endindex;
                index = colorstr.LastIndexOf(')');
                String str3 = colorstr.Substring(prevInd + 1, index - prevInd - 1);
                Double str3double = Convert.ToDouble(str3);

                double[] doubleArr = new Double[3];
                doubleArr[0] = str1double;
                doubleArr[1] = str2double;
                doubleArr[2] = str3double;

                return doubleArr;
            }
            else
            {
                // A null string yields {1, 0, 0}.
                double[] defaultVal = new double[3];
                defaultVal[0] = 1; // To set the col to White.
                return defaultVal;
            }
        }

        /// <summary>The values separated by spaces, as GetDoublesFromString reads them back.</summary>
        public static string ConvertDoubleArrayToString(double[] values)
        {
            return string.Join(" ", System.Array.ConvertAll(values, v => v.ToString("R")));
        }

        public static double[] GetDoublesFromString(string str)
        {
            return GetDoublesFromString(str, ' ');
        }

        public static double[] GetDoublesFromString(string str, char delimiterChar)
        {
            // A null or empty string yields three zeros rather than an empty array.
            if (string.IsNullOrEmpty(str))
            {
                double[] val = new double[3];
                return val;
            }
            string[] splitStrings = str.Split(delimiterChar);
            int len = splitStrings.GetLength(0);

            double[] doublevals = new double[len];

            for (int i = 0; i < len; i++)
            {
                doublevals[i] = Convert.ToDouble(splitStrings[i]);
            }

            return doublevals;
        }

        public static string GetProperty(System.Xml.XmlNode metadataNode, string pname)
        {
            // Only direct Property children are searched. Attribute 0 is taken as the name and
            // attribute 1 as the value, and the first match wins. Returns null when none matches.
            System.Xml.XmlNodeList nodeList = metadataNode.SelectNodes("Property");
            for (int i = 0; i < nodeList.Count; i++)
            {
                System.Xml.XmlAttributeCollection attrCollection = nodeList[i].Attributes;
                string str = attrCollection[0].Value;
                if (str == pname)
                    return attrCollection[1].Value;
            }
            return null;
        }
    
        public static string GetTimestamp()
        {
            // The components are not zero-padded, so the length of the result varies with the
            // current date and time.
            return System.DateTime.Now.Year.ToString()+
                   System.DateTime.Now.Month.ToString()+
                   System.DateTime.Now.Day.ToString()+
                   System.DateTime.Now.Hour.ToString()+
                   System.DateTime.Now.Minute.ToString()+
                   System.DateTime.Now.Second.ToString();
        }
    }

    

}
