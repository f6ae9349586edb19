using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The library calls under the program's files: INI, Log and FileUtil, in a folder that each
    /// test removes.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        readonly string dir = DocumentTests.At("libtest") + "/";

        public LibraryTests()
        {
            FileUtil.MKDir(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void IniReadsWritesSavesAndRemoves()
        {
            File.WriteAllLines(dir + "a.ini", new[] { "; comment", "[One]", "key=1", "key=2", "long=", "part1", "part2", "", "url=a=b", "[Two]", "a=1", "bb=2" });
            INI ini = new INI(dir + "a.ini", false);
            string val = string.Empty;
            // The last of two equal keys wins; an empty value joins the following lines; a value
            // keeps its own "="; a line of three characters (also "[A]") is skipped.
            Assert.True(ini.ReadINI("One", "key", "d", ref val));
            Assert.Equal("2", val);
            ini.ReadINI("One", "long", "d", ref val);
            Assert.Equal("part1part2", val);
            ini.ReadINI("One", "url", "d", ref val);
            Assert.Equal("a=b", val);
            Assert.False(ini.ReadINI("Two", "a", "d", ref val));
            Assert.Equal("d", val);

            // Written in memory, in the file only on Save; RemoveSection drops a section.
            Assert.False(ini.WriteINI("Three", "n", "v"));
            Assert.False(ini.WriteINI("Two", "cc", "3"));
            Assert.True(ini.RemoveSection("One"));
            Assert.Contains("key=1", File.ReadAllLines(dir + "a.ini"));
            ini.Save(null);
            Assert.Equal(new[] { "[Two]", "bb=2", "cc=3", "[Three]", "n=v" }, File.ReadAllLines(dir + "a.ini"));

            // Written at once.
            Assert.True(new INI(dir + "a.ini", true).WriteINI("Two", "cc", "4"));
            Assert.Contains("cc=4", File.ReadAllLines(dir + "a.ini"));
        }

        [Fact]
        public void LogAppendsOverwritesSortsAndReads()
        {
            Log log = new Log(dir, "a.csv");
            Assert.True(log.OpenAppend("id,val"));
            log.Append("b,3", true);
            log.Append(new List<string> { "a,1", "c,2" });
            // An existing file gets no second header.
            Assert.False(log.OpenAppend("id,val"));
            log.Append("d,2", false);

            // Sorted by the second field, equal keys in file order, the header kept first.
            Assert.Equal(new[] { "id,val", "a,1", "c,2", "d,2", "b,3" }, log.ReadAll(0, ',', 1, true));
            Assert.Equal(new[] { "id,val", "b,3", "c,2", "d,2", "a,1" }, log.ReadAll(1, ',', 1, true));
            string data = string.Empty;
            Assert.Equal(3, log.Read(',', 0, "c", ref data));
            Assert.Equal("c,2", data);
            Assert.Equal(2, log.ReadLine(1, ref data));
            Assert.Equal("b,3", data);
            log.ReadSaveAsOrder(1, ',', 1, true);
            Assert.Equal(new[] { "id,val", "b,3", "c,2", "d,2", "a,1" }, File.ReadAllLines(dir + "a.csv"));

            DataTable table = Log.GetData("t", dir + "a.csv").Tables["t"];
            Assert.Equal(new[] { "id", "val" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(4, table.Rows.Count);
            Assert.Equal("3", table.Rows[0]["val"]);

            Assert.True(log.OpenOverwrite("head"));
            log.Overwrite("x", false);
            Assert.Equal(new[] { "head", "x" }, File.ReadAllLines(dir + "a.csv"));

            // Without a header no empty first line is written; a blank line is dropped; a field
            // that is no number throws and leaves the file as it was.
            string s = dir + "s.csv";
            File.WriteAllLines(s, new[] { "b,3", "a,1" });
            Log sorted = new Log(dir, "s.csv");
            sorted.ReadSaveAsOrder(0, ',', 1, false);
            Assert.Equal(new[] { "a,1", "b,3" }, File.ReadAllLines(s));
            File.AppendAllText(s, "\nc,2\n");
            sorted.ReadSaveAsOrder(1, ',', 1, false);
            Assert.Equal(new[] { "b,3", "c,2", "a,1" }, File.ReadAllLines(s));
            File.AppendAllText(s, "d,x\n");
            Assert.Throws<FormatException>(() => sorted.ReadSaveAsOrder(0, ',', 1, false));
            Assert.Equal(new[] { "b,3", "c,2", "a,1", "d,x" }, File.ReadAllLines(s));
        }

        [Fact]
        public void LogFileThatCannotBeOpenedGivesFalse()
        {
            File.WriteAllText(dir + "a.csv", "a,1\n");
            string data = string.Empty;
            using (new FileStream(dir + "a.csv", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.False(new Log(dir, "a.csv").OpenAppend("h"));
                Assert.Equal(0, new Log(dir, "a.csv").Read(',', 0, "a", ref data));
            }
            Assert.False(new Log(dir, "none/a.csv").OpenOverwrite("h"));
        }

        [Fact]
        public void LogKeysAreWrittenAndRead()
        {
            Log log = new Log(dir, "k.csv");
            log.WriteKey("a", "1");
            log.WriteKey("b", "2");
            log.WriteKey("a", "5");
            Assert.Equal(new[] { "a,5", "b,2" }, File.ReadAllLines(dir + "k.csv"));

            string value = string.Empty;
            Assert.Equal(1, log.ReadKey("b", ref value));
            Assert.Equal("2", value);
            Assert.Equal(2, log.ReadKey("z", ref value));
            Assert.Equal("0", value);

            // The value is replaced whole, also when its text is in the key or it is empty.
            log.WriteKey("aa", "a");
            log.WriteKey("aa", "b");
            log.WriteKey("e", "");
            log.WriteKey("e", "1");
            Assert.Equal(new[] { "a,5", "b,2", "aa,b", "e,1" }, File.ReadAllLines(dir + "k.csv"));
        }

        [Fact]
        public void FileUtilPathsFoldersListsAndDates()
        {
            Assert.Equal("C:\\x\\a\\b", FileUtil.AbolutePath("..\\a\\b", "C:\\x\\y"));
            Assert.Equal("C:\\x\\a\\b", FileUtil.AbolutePath("..\\a\\b", "C:\\x\\y\\"));
            Assert.Equal("..\\c\\d.txt", FileUtil.RelativePath("C:\\a\\b", "C:\\a\\c\\d.txt"));
            Assert.Throws<ArgumentException>(() => FileUtil.RelativePath("C:\\a", "D:\\a"));

            FileUtil.MKDir(dir + "sub");
            File.WriteAllText(dir + "T9_Log_2024-03-07.txt", "");
            File.WriteAllText(dir + "T9_2024-11-20_x.txt", "");
            File.WriteAllText(dir + "sub/s.txt", "");
            Assert.Equal(2, FileUtil.FileList(dir).Count);
            Assert.Equal(3, FileUtil.FileList(dir, true).Count);
            Assert.Equal(new[] { "sub" }, FileUtil.GetDirectoryList(dir));
            Assert.Contains("T9_2024-11-20_x.txt", FileUtil.FileNameList(dir));
            // A hyphenated part that is no date is skipped.
            File.WriteAllText(dir + "T9_a-b.txt", "");
            Assert.Equal(new[] { "2024-11-20", "2024-3-7" }, FileUtil.GetDateList(dir));

            FileUtil.DeleteFile(dir + "sub/s.txt");
            Assert.False(FileUtil.IsFileExist(dir + "sub/s.txt"));
            Assert.Empty(FileUtil.FileList(dir + "none", true));
        }
    }
}
