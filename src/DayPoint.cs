namespace ClassSchedule
{
    /// <summary>
    /// x is the grid column and y the grid row; both are 1-based because row 0 and column 0 hold
    /// the headers.
    /// </summary>
    public class DayPoint
    {
        /// <summary>
        /// 周几 1-5
        /// </summary>
        public int x { get; set; }
        /// <summary>
        /// 第几节课 1-12
        /// </summary>
       public int y { get; set; }
    }
}
