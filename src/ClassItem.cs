/*
 * Maps a course record to a LINQ to SQL table and supplies the context that opens it. Every setter
 * compares the new value with the stored one. Only on a real change does it raise PropertyChanging
 * before the write and PropertyChanged after it, the order that the data context's change tracking
 * and any bindings listen for. The string getters substitute a placeholder for missing text and
 * write it back into the field, and UpdateTime fills itself with the current time on first read.
 * ClassContext points at a database file in isolated storage and exposes the rows through its Rows
 * table.
 */
using Microsoft.Phone.Data.Linq.Mapping;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ClassSchedule
{
    /// <summary>
    /// The database row object containing course fields to display
    /// </summary>
    [Table()]
    public class ClassItem : INotifyPropertyChanged, INotifyPropertyChanging
    {
        private int id;

        /// <summary>
        /// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
        /// into the object after the insert is submitted; until then a new item keeps whatever Id
        /// it was given, 0 by default.
        /// </summary>
        [Column(IsPrimaryKey = true, CanBeNull = false, IsDbGenerated = true, DbType = "INT NOT NULL Identity", AutoSync = AutoSync.OnInsert)]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                if (id != value)
                {
                    NotifyPropertyChanging("Id");
                    id = value;
                    NotifyPropertyChanged("Id");
                }
            }
        }

        private string name;
        /// <summary>
        /// 课程名
        /// </summary>
        [Column]
        public string Name
        {
            get
            {
                // Both null and empty become the placeholder. The field itself is overwritten
                // without raising either event, so later reads of the field see the placeholder
                // instead of the original empty value.
                if (string.IsNullOrEmpty(name))
                {
                    name = "未设定";
                }
                return name;
            }
            set
            {
                if (name != value)
                {
                    NotifyPropertyChanging("Name");
                    name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Stored as a plain number. ClassDetail shows 0 as every week and 1 as odd weeks, and any
        /// other value as even weeks.
        /// </summary>
        private int weekState;
        /// <summary>
        /// 周状态
        /// 0：一直
        /// 1：单
        /// 2：双
        /// </summary>
        [Column]
        public int WeekState
        {
            get
            {
                return weekState;
            }
            set
            {
                if (weekState != value)
                {
                    NotifyPropertyChanging("WeekState");
                    weekState = value;
                    NotifyPropertyChanged("WeekState");
                }
            }
        }
        /// <summary>
        /// Start of the week range, which ClassDetail shows as 第N周.
        /// </summary>
        private int startWeek;
        [Column]
        public int StartWeek
        {
            get
            {
                return startWeek;
            }
            set
            {
                if (startWeek != value)
                {
                    NotifyPropertyChanging("StartWeek");
                    startWeek = value;
                    NotifyPropertyChanged("StartWeek");
                }
            }
        }
        private int endWeek;
        /// <summary>
        /// 该课程结束时间
        /// </summary>
        [Column]
        public int EndWeek
        {
            get
            {
                return endWeek;
            }
            set
            {
                if (endWeek != value)
                {
                    NotifyPropertyChanging("EndWeek");
                    endWeek = value;
                    NotifyPropertyChanged("EndWeek");
                }
            }
        }
        private int dayOfWeek;
        /// <summary>
        /// 该课程是星期几
        /// </summary>
        [Column]
        public int DayOfWeek
        {
            get
            {
                return dayOfWeek;
            }
            set
            {
                if (dayOfWeek != value)
                {
                    NotifyPropertyChanging("DayOfWeek");
                    dayOfWeek = value;
                    NotifyPropertyChanged("DayOfWeek");
                }
            }
        }

        private int classPoint;
        /// <summary>
        /// 该课程是第几节课
        /// </summary>
        [Column]
        public int ClassPoint
        {
            get
            {
                return classPoint;
            }
            set
            {
                if (classPoint != value)
                {
                    NotifyPropertyChanging("ClassPoint");
                    classPoint = value;
                    NotifyPropertyChanged("ClassPoint");
                }
            }
        }

        private string location;
        /// <summary>
        /// 上课地点
        ///
        /// </summary>
        [Column]
        public string Location
        {
            get
            {
                // Same placeholder rule as Name: null or empty text is replaced and written into
                // the field without notifications.
                if (string.IsNullOrEmpty(location))
                {
                    location = "未设定";
                }
                return location;
            }
            set
            {
                if (location != value)
                {
                    NotifyPropertyChanging("Location");
                    location = value;
                    NotifyPropertyChanged("Location");
                }
            }
        }
        private string teacher;
        /// <summary>
        /// 老师姓名
        /// </summary>
        [Column]
        public string Teacher
        {
            get
            {
                if (string.IsNullOrEmpty(teacher))
                {
                    teacher = "未设定";
                }
                return teacher;
            }
            set
            {
                if (teacher != value)
                {
                    NotifyPropertyChanging("Teacher");
                    teacher = value;
                    NotifyPropertyChanged("Teacher");
                }
            }
        }
        private string description;
        /// <summary>
        /// 课程描述
        /// </summary>
        [Column]
        public string Description
        {
            get
            {
                if (string.IsNullOrEmpty(description))
                {
                    description = "未设定";
                }
                return description;
            }
            set
            {
                if (description != value)
                {
                    NotifyPropertyChanging("Description");
                    description = value;
                    NotifyPropertyChanged("Description");
                }
            }
        }

        private string updateTime;
        /// <summary>
        /// 更新数据的时间
        /// </summary>
        [Column]
        public string UpdateTime
        {
            get
            {
                // Only null is replaced, so an empty string stays empty. The first read stamps the
                // current local time as text in the current culture's format, and that text stays
                // fixed afterwards because it is stored in the field.
                if (updateTime == null)
                {
                    updateTime = System.DateTime.Now.ToString();
                }
                return updateTime;
            }
            set
            {
                // Same change guard as the other setters: assigning the existing string raises no
                // events.
                if (updateTime != value)
                {
                    NotifyPropertyChanging("UpdateTime");
                    updateTime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
        }
        
        /*
         *  数据类所需的方法，请略过不看
         * */
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify that a property changed
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscriber the event field is null, and the notification is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        // Used to notify that a property is about to change
        private void NotifyPropertyChanging(string propertyName)
        {
            // LINQ to SQL subscribes to this event to record an entity's original state before its
            // first change. Raising it only after the write would lose that state.
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        #endregion


    }

    /// <summary>
    /// The Database attribute lets this context map ClassItem through the Table and Column
    /// attributes above.
    /// </summary>
    [Database]
    public class ClassContext : DataContext
    {
        /// <summary>
        /// isostore: resolves to the application's isolated storage on the phone.
        /// </summary>
        public const string ConnectionStr = "Data Source=isostore:/ClassDB.sdf";
        
        public ClassContext(): base(ConnectionStr)
        { 
        }
        /// <summary>
        /// The DataContext base constructor initializes Table fields on a subclass, so Rows can be
        /// used right after new ClassContext().
        /// </summary>
        public Table<ClassItem> Rows;
    }
}
