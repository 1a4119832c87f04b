using System.Data.Linq.Mapping;

namespace ClassSchedule
{
    /// <summary>
    /// Which weeks a course meets in: every week, odd weeks or even weeks.
    /// </summary>
    public enum weekStates
    {
        /// <summary>
        /// 每周都有
        /// </summary>
        EveryWeek,

        /// <summary>
        /// 单周
        /// </summary>
        SingleWeek,

        /// <summary>
        /// 双周
        /// </summary>
        DoubleWeek
    }
}
