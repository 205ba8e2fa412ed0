/*
 * The static constructor runs once and fills two parallel collections from every public property
 * of Colors. Index i in ColorNames and ColorBrushes names and paints the same colour. ShapeEditor
 * maps a brush back to a combo-box index by comparing Color values.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using System.Windows;

using System.Runtime.CompilerServices;

namespace GeometryDemonstration
{
    public static class SystemNamedBrushes
    {
        private static string[] sColorNames; 
        private static List<SolidColorBrush> sBrushes;
        
        /// <summary>
        ///labels and brushes as properties of Colors
        /// </summary>
        static SystemNamedBrushes()
        {
            sBrushes = new List<SolidColorBrush>();
           
            PropertyInfo[] ColorProperties = typeof(Colors).GetProperties();
           
            sColorNames = new string[ColorProperties.Length];

            for (int i = 0; i < ColorProperties.Length; ++i)
            {
                sColorNames[i] = ColorProperties[i].Name;
                // Colors properties are static, so GetValue takes a null target. Colours with
                // equal values, such as Aqua and Cyan, both appear, and FindIndex matches the
                // first.
                sBrushes.Add(new SolidColorBrush((Color)ColorProperties[i].GetValue(null, null)));
            }
        }

        /// <summary>
        /// list of strings of colors
        /// </summary>
        public static string[] ColorNames
        {
            get
            {
                return sColorNames;
            }
        }

        /// <summary>
        /// list of solidcolorbrushes
        /// </summary>
        public static List<SolidColorBrush> ColorBrushes
        {
            get
            {
                // The live list is returned, so a caller that changes it changes it for every
                // other user.
                return sBrushes;
            }
        }
    }
}
