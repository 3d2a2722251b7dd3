/*
 * Serializable pair of a column number and width; the empty constructor lets XmlSerializer create
 * instances.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Garnovex.Mobile
{
    [Serializable]
    public class ColumnInfo
    {
        public int Columnr { get; set; }
        public int Width { get; set; }

        public ColumnInfo(int columnr, int width)
        {
            Columnr = columnr;
            Width = width;
        }

        public ColumnInfo() { }
    }
}
