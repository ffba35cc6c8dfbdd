using System;

namespace Brimelio.LogViewer.LogUtils.Controls {
    /// <summary>
    /// A structure for storing document coordinates using line and column indexing.
    /// </summary>
    public struct LogViewPosition {
        public int Line ;
        public int Column ;

        public LogViewPosition(int iLine, int iColumn) {
            Line   = iLine ;
            Column = iColumn ;
        }

        /// <summary>
        /// A static readonly instance of this structure to represent one that hasn't been assigned to anything yet.
        /// </summary>
        public static readonly LogViewPosition Empty = new LogViewPosition(-100000, -100000) ;

        /// <summary>
        /// Compares this instance of LogViewPosition with another instance.
        /// </summary>
        /// <returns>A negative value if this instance precedes Pos, 0 if they are equal, or a positive value if this instance follows Pos.</returns>
        public int CompareTo(LogViewPosition Pos) {
            // Orders by line, then by column. For example, (3, 9) against (4, 0) gives -1, and (4,
            // 2) against (4, 7) gives -5. Empty, at -100000, sorts before any non-negative
            // position.
            int iReturn ;
            iReturn = this.Line - Pos.Line ;
            if (0 == iReturn) {
                iReturn = this.Column - Pos.Column ;
            }
            return iReturn ;
        }

        public override bool Equals(object oPos) {
            // Unboxing throws on null or on an object of another type rather than returning false.
            return (0 == CompareTo((LogViewPosition) oPos)) ;
        }

        /// <summary>
        /// Equal positions give equal hashes. For example, (2, 5) gives (2 &lt;&lt; 16) + 5 =
        /// 131077.
        /// </summary>
        public override int GetHashCode() {
            // We want a fast hash that tries to use all bits from both values, so shift one value by half the available bits and add them.
            return ((Line << 16) + Column) ;
        }

        /// <summary>
        /// All six operators go through Equals or CompareTo, so equality and ordering always agree.
        /// </summary>
        public static bool operator == (LogViewPosition Pos1, LogViewPosition Pos2) {
            return Pos1.Equals(Pos2) ;
        }

        public static bool operator != (LogViewPosition Pos1, LogViewPosition Pos2) {
            return (Pos1.Equals(Pos2) == false) ;
        }

        public static bool operator <  (LogViewPosition Pos1, LogViewPosition Pos2) {
            return (Pos1.CompareTo(Pos2) < 0) ;
        }

        public static bool operator >  (LogViewPosition Pos1, LogViewPosition Pos2) {
            return (Pos1.CompareTo(Pos2) > 0) ;
        }

        public static bool operator <=  (LogViewPosition Pos1, LogViewPosition Pos2) {
            return (Pos1.CompareTo(Pos2) <= 0) ;
        }

        public static bool operator >=  (LogViewPosition Pos1, LogViewPosition Pos2) {
            return (Pos1.CompareTo(Pos2) >= 0) ;
        }
    }
}
