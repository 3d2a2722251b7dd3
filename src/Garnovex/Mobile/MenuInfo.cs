/*
 * Serializable record of one menu entry: byte-sized ids, number, level and language number, each
 * limited to 0–255, plus two flags.
 */
using System;

namespace Garnovex.Mobile
{
    [Serializable]
    public class MenuInfo
    {
        public byte MenuId { get; set; }
        public byte MenuRef { get; set; }
        public byte MenuNr { get; set; }
        public byte Level { get; set; }
        public bool Pos { get; set; }
        public byte Langnr { get; set; }
        public bool Visible { get; set; }

        public MenuInfo(byte menuId, byte menuRef, byte menuNr, byte level, bool pos, byte langnr, bool visible)
        {
            MenuId = menuId;
            MenuRef = menuRef;
            MenuNr = menuNr;
            Level = level;
            Pos = pos;
            Langnr = langnr;
            Visible = visible;
        }

        /// <summary>
        /// XmlSerializer needs this empty constructor to create the object before it sets the
        /// properties.
        /// </summary>
        public MenuInfo() { }
    }
}
