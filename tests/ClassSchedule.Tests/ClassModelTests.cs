/*
 * Checks ClassModel, reached through GetInstance, against what a separate ClassContext reads back
 * from the database file. FreshStorage runs once for the collection and deletes the isostore
 * folder before any test, so the database starts absent. After that every test shares the model
 * and the file, so each test checks only the courses it made, found by their Id. Stored opens a
 * new context on each call, so the row it returns is read from the file and is never one of the
 * model's own objects.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ClassSchedule.Tests
{
    /// <summary>
    /// ClassModel is one shared instance, so its tests run one after another in this collection,
    /// over an isolated storage folder emptied for the run.
    /// </summary>
    [CollectionDefinition("model")]
    public class ModelCollection : ICollectionFixture<FreshStorage>
    {
    }

    public class FreshStorage
    {
        public FreshStorage()
        {
            // Directory.Delete with true removes the folder together with the database file inside
            // it. The check avoids the DirectoryNotFoundException that Delete throws when the
            // folder is absent, as on a first run.
            if (Directory.Exists("isostore"))
            {
                Directory.Delete("isostore", true);
            }
        }
    }

    [Collection("model")]
    public class ClassModelTests
    {
        /// <summary>
        /// Items and the table may already hold courses left by tests that ran earlier in the
        /// collection.
        /// </summary>
        private readonly ClassModel model = ClassModel.GetInstance();

        private static ClassItem Course(string name, int day, int point)
        {
            // Only Name, DayOfWeek and ClassPoint vary between calls, so two courses' stored rows
            // differ only in those columns and in Id.
            return new ClassItem { Name = name, Teacher = "王老师", Location = "教三 201", Description = "带计算器", WeekState = 1, StartWeek = 2, EndWeek = 16, DayOfWeek = day, ClassPoint = point };
        }

        private static object[] Fields(ClassItem c)
        {
            // Comparing arrays of column values works whatever equality ClassItem has. This
            // matters because Stored returns a different instance from the one that was saved. Id
            // and UpdateTime are included, so equal arrays mean every listed column came back as
            // written.
            return new object[] { c.Id, c.Name, c.Teacher, c.Location, c.Description, c.WeekState, c.StartWeek, c.EndWeek, c.DayOfWeek, c.ClassPoint, c.UpdateTime };
        }

        /// <summary>
        /// The row as a fresh context reads it from the database file, or null.
        /// </summary>
        private static ClassItem Stored(int id)
        {
            return new ClassContext().Rows.SingleOrDefault(row => row.Id == id);
        }

        [Fact]
        public void SaveDataGivesEachCourseAnIdAndStoresItsFields()
        {
            var math = Course("高数", 1, 1);
            var english = Course("英语", 2, 3);

            Assert.True(model.SaveData(math));
            Assert.True(model.SaveData(english));

            // An Id of 0 would mean the key generated by the database was not written back onto
            // the object.
            Assert.NotEqual(0, math.Id);
            Assert.NotEqual(math.Id, english.Id);
            Assert.Contains(english, model.Items);
            Assert.True(model.IsDataExist());
            Assert.Equal(Fields(math), Fields(Stored(math.Id)));
            Assert.Equal(Fields(english), Fields(Stored(english.Id)));
        }

        [Fact]
        public void SelectDataReadsTheStoredRowsOnItsFirstCallOnly()
        {
            var other = new ClassContext();
            var physics = Course("物理", 3, 5);
            var chemistry = Course("化学", 4, 7);
            other.Rows.InsertOnSubmit(physics);
            other.Rows.InsertOnSubmit(chemistry);
            // These rows are written through a second context, outside the model, so the model can
            // only hold them by reading the table.
            other.SubmitChanges();

            model.SelectData();
            // Sorting both Id lists makes the check independent of row order. It passes only if
            // Items holds exactly the table's rows, including any stored by earlier tests.
            Assert.Equal(new ClassContext().Rows.Select(row => row.Id).OrderBy(id => id), model.Items.Select(item => item.Id).OrderBy(id => id));
            Assert.Equal(Fields(chemistry), Fields(model.Items.Single(item => item.Id == chemistry.Id)));

            var late = Course("生物", 5, 9);
            other.Rows.InsertOnSubmit(late);
            other.SubmitChanges();
            model.SelectData();
            // The second SelectData leaves Items as they were, so the course inserted after the
            // first call stays out of them.
            Assert.DoesNotContain(model.Items, item => item.Id == late.Id);

            // Deleting the row again keeps Items and the table alike for later tests. This works
            // because other tracks late after submitting its insert, and DeleteOnSubmit throws for
            // an entity its context does not track.
            other.Rows.DeleteOnSubmit(late);
            other.SubmitChanges();
        }

        [Fact]
        public void UpdateDataChangesTheCourseInItemsAndInTheDatabase()
        {
            var course = Course("线代", 1, 3);
            var neighbour = Course("体育", 1, 5);
            model.SaveData(course);
            model.SaveData(neighbour);
            // Built as AddPage builds it: a new course carrying the edited one's Id.
            var edited = Course("线性代数", 6, 2);
            edited.WeekState = 2;
            edited.Id = course.Id;

            Assert.True(model.UpdateData(course, edited));

            Assert.Equal(Fields(edited), Fields(model.Items.Single(item => item.Id == course.Id)));
            Assert.Equal(Fields(edited), Fields(Stored(course.Id)));
            // An unchanged neighbour row shows that the update reached only the row with
            // course.Id.
            Assert.Equal(Fields(neighbour), Fields(Stored(neighbour.Id)));

            // A source that is another copy of the course, as read from the database, finds the
            // same course by its Id.
            var again = Course("线代", 1, 3);
            again.Id = course.Id;
            Assert.True(model.UpdateData(Stored(course.Id), again));
            Assert.Equal(Fields(again), Fields(model.Items.Single(item => item.Id == course.Id)));
            Assert.Equal(Fields(again), Fields(Stored(course.Id)));
        }

        [Fact]
        public void DeleteDataRemovesThatCourseOnly()
        {
            var gone = Course("历史", 2, 2);
            var kept = Course("地理", 2, 4);
            model.SaveData(gone);
            model.SaveData(kept);

            Assert.True(model.DeleteData(gone));

            Assert.DoesNotContain(gone, model.Items);
            // SingleOrDefault gives null once no row has that Id.
            Assert.Null(Stored(gone.Id));
            Assert.Contains(kept, model.Items);
            Assert.NotNull(Stored(kept.Id));
        }

        [Fact]
        public void DeleteAllDataEmptiesItemsAndTheTable()
        {
            model.SaveData(Course("音乐", 3, 1));
            model.SaveData(Course("美术", 3, 2));

            Assert.True(model.DeleteAllData());

            Assert.Empty(model.Items);
            Assert.Empty(new ClassContext().Rows);
            // After DeleteAllData empties the table, IsDataExist reports false, in contrast to the
            // first test, where it is true after saving.
            Assert.False(model.IsDataExist());
        }

        [Fact]
        public void ClearDataLeavesAnEmptyDatabase()
        {
            model.SaveData(Course("政治", 4, 4));

            Assert.True(model.ClearData());

            var fresh = new ClassContext();
            Assert.True(fresh.DatabaseExists());
            Assert.Empty(fresh.Rows);
            // ClearData leaves Items as they were: empty them so the shared model is in step with
            // the table again for the other tests.
            model.DeleteAllData();
        }

        [Fact]
        public void UpdateOrDeleteOfACourseNeverStoredReturnsFalseAndChangesNothing()
        {
            var kept = Course("马哲", 5, 1);
            model.SaveData(kept);
            var stranger = Course("外来", 5, 1);
            // kept.Id + 1000 is taken as an Id no row has. The AUTOINCREMENT keys count up from 1
            // in a folder emptied for the run, and the few courses these tests save stay far below
            // it.
            stranger.Id = kept.Id + 1000;
            int items = model.GetCount();
            int rows = new ClassContext().Rows.Count();

            // stranger was never stored, so neither call finds a course to act on. The counts
            // taken before and after show that no row was added or removed.
            Assert.False(model.UpdateData(stranger, Course("改名", 6, 6)));
            Assert.False(model.DeleteData(stranger));

            Assert.Equal(items, model.GetCount());
            Assert.Equal(rows, new ClassContext().Rows.Count());
            Assert.Equal(Fields(kept), Fields(Stored(kept.Id)));
        }
    }
}
