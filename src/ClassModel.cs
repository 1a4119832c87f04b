/*
 * Keeps the course schedule in a local database through ClassContext and mirrors its rows in the
 * observable Items collection that the pages read. One shared instance exists: GetInstance creates
 * it on the first call, and the constructor creates the database if it is missing. SelectData
 * fills Items from the Rows table, and SaveData, DeleteData, DeleteAllData and UpdateData then
 * change the database and Items together so the two stay in step without a reload. Each write
 * method catches its exception and returns false instead of throwing.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Windows;
using System.Windows.Controls;
namespace ClassSchedule
{
	public class ClassModel
	{
        /// <summary>
        /// The one data context every method works through; the DB property hands out this same
        /// instance, so callers share its tracked entities and pending changes.
        /// </summary>
        private ClassContext db;
        public ClassContext DB
        {
            get { return db; }
            set { db = value; }
        }

        /// <summary>
        /// Private, so GetInstance is the only way to get the model. A failure while checking or
        /// creating the database is shown in a message box and swallowed, so the instance is still
        /// built with its context in place.
        /// </summary>
        private ClassModel()
        {
            Items = new System.Collections.ObjectModel.ObservableCollection<ClassItem>();

            // 创建数据库实例
            db = new ClassContext();

            try
            {
                // 如果不存在数据库
                if (!db.DatabaseExists())
                {
                    // 调用函数创建
                    db.CreateDatabase();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        ///  获取ClassModel对象静态属性
        public static ClassModel GetInstance()
        {
            if (instance == null) instance = new ClassModel();

            return instance;
        }

        private static ClassModel instance;

        ///  Items属性, 用来绑定到UI界面的DataContext上
        public ObservableCollection<ClassItem> Items { get; private set; }

        ///  查询数据库, 当该字段为true时进行数据库查询
        private bool IsAddedToDB = true;

        ///  查询数据库
        public void SelectData()
        {
            // IsAddedToDB starts true and is cleared after the first load, so only the first call
            // reads the table. Later calls leave Items as the write methods have kept it, and
            // nothing in this class sets the flag back to true.
            if (IsAddedToDB && db.DatabaseExists())
            {
                Items.Clear();

                // 通过Rows表的枚举实现对数据表中所有行的遍历
                var result = db.Rows.GetEnumerator();
                while (result.MoveNext())
                {
                    Items.Add(result.Current);
                }

                IsAddedToDB = false;
            }
        }



        ///  保存项目信息
        public bool SaveData(ClassItem table)
        {
            // Items gets the course before the insert is submitted, so bound views show it at
            // once.
            try
            {
                // 将数据添加到监听模块
                Items.Add(table);

                // 将数据提交到数据库
                db.Rows.InsertOnSubmit(table);

                // 更新数据库
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                // A course that was not stored is not kept in memory either.
                Items.Remove(table);
                MessageBox.Show(e.ToString());
                return false;
            }
            return true;
        }

        ///  根据某个课程信息删除课程
        public bool DeleteData(ClassItem table)
        {
            try
            {
                // With no database the method changes nothing and still returns true. Items is
                // changed only after SubmitChanges succeeds, so a failed delete leaves the list as
                // it was.
                if (db.DatabaseExists())
                {
                    db.Rows.DeleteOnSubmit(table);
                    db.SubmitChanges();

                    // 从监听模块中移除数据
                    Items.Remove(table);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        ///  删除所有课程
        public bool DeleteAllData()
        {
            try
            {
                if (db.DatabaseExists())
                {
                    // Deletes exactly the rows held in Items, so only courses already loaded by
                    // SelectData or added through SaveData are removed; Items is cleared only
                    // after the submit succeeds.
                    db.Rows.DeleteAllOnSubmit(this.Items);
                    db.SubmitChanges();

                    this.Items.Clear();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        ///  更新课程的信息
        public bool UpdateData(ClassItem source, ClassItem dest)
        {
            try
            {
                // The tracked entity with source.Id is found first, so a course that is not in
                // the database throws here before anything in memory has changed.
                var table = db.Rows.Single(row => row.Id == source.Id);

                // The in-memory copy matching source.Id is updated next, and only the first
                // match. Changing ClassPoint or DayOfWeek moves the course to a different grid
                // cell.
                var result = Items.Where(item => item.Id == source.Id);

                foreach (var item in result)
                {
                    item.Name = dest.Name;
                    item.Teacher = dest.Teacher;
                    item.Location = dest.Location;
                    item.StartWeek = dest.StartWeek;
                    item.EndWeek = dest.EndWeek;
                    item.Description = dest.Description;
                    item.UpdateTime = dest.UpdateTime;
                    item.WeekState = dest.WeekState;
                    item.ClassPoint = dest.ClassPoint;
                    item.DayOfWeek = dest.DayOfWeek;
                    break;
                }



                // These assignments on the tracked entity are what SubmitChanges writes to the
                // database; Id and any field not listed keep their stored values.
                table.Name = dest.Name;
                table.Teacher = dest.Teacher;
                table.Location = dest.Location;
                table.StartWeek = dest.StartWeek;
                table.EndWeek = dest.EndWeek;
                table.Description = dest.Description;
                table.UpdateTime = dest.UpdateTime;
                table.WeekState = dest.WeekState;
                table.DayOfWeek = dest.DayOfWeek;
                table.ClassPoint = dest.ClassPoint;

                db.SubmitChanges();
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        ///  清空数据
        public bool ClearData()
        {
            try
            {
                // Drops the database and recreates it empty; Items and the SelectData flag are
                // left as they are.
                db.DeleteDatabase();
                db.CreateDatabase();
            }
            catch
            {
                return false;
            }
            return true;
        }

        ///  获取数据段中包含的数据量
        public int GetCount()
        {
            // Counts the courses in memory, not the database rows, so it gives 0 until Items has
            // been filled.
            return Items.Count();
        }

        ///  判断数据库是否存在并且不为空
        public bool IsDataExist()
        {
            return db.DatabaseExists() && GetCount() > 0;
        }
	}
}
