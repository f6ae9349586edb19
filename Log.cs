/*
 * Reads and writes one text file whose path is fixed at construction, treating it as a log of
 * delimited records. Appending and overwriting each use a long-lived writer: open it with
 * OpenAppend or OpenOverwrite, write through Append or Overwrite, and close it either through
 * those calls or through CloseAppend or CloseOverwrite. Every read method opens, scans and closes
 * the file within one call. WriteKey and ReadSaveAsOrder combine a full read with a rewrite to
 * edit or reorder records in place.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Text;
namespace LANNOTRA
{
    public class Log
    {

        StreamWriter ALog;
        StreamWriter OLog;
        StreamReader RLog;
        /// <summary>
        /// OpenAppend and OpenOverwrite return false while their flag is set; CloseAppend and
        /// CloseOverwrite reset them.
        /// </summary>
        bool ALogOpened = false, OLogOpened = false, RLogOpened = false;
        List<string> ReadList = new List<string>();
        string filePathWithName = string.Empty;

        /// <summary>
        /// The path is joined to the file name by plain concatenation, so path must end with a
        /// directory separator, as in "logs\" with "run.txt". If MKDir throws an IOException, the
        /// full name stays empty.
        /// </summary>
        public Log(string path, string fileName)
        {
            try
            {
                FileUtil.MKDir(path);

                filePathWithName = path + fileName;
            }
            catch (IOException ioe)
            {
                Console.WriteLine("Contruct Log failed ==>" + ioe.Message);
            }
        }

        /// <summary>
        /// Returns true only when the file did not exist and was created now, which is also the
        /// only case where the header line is written. Opening an existing file succeeds but
        /// returns false, as do an IOException and a second open before CloseAppend.
        /// </summary>
        public bool OpenAppend(string fileHead)
        {
            bool opened = false;
            bool exist = false;
            if (ALogOpened) return false;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);

                ALog = new StreamWriter(filePathWithName, true, Encoding.Default);
                if (!exist)
                {
                    opened = true;
                    if (fileHead != string.Empty) ALog.WriteLine(fileHead);
                }

                ALogOpened = true;

                return opened;
            }
            catch (IOException ioe)
            {
                if (ALog != null) ALog.Close();
                Console.WriteLine("OpenAppend " + filePathWithName + " Failed " + ioe.Message);
                return opened;
            }
        }

        /// <summary>
        /// With continuous false the writer is closed after this line, so OpenAppend must run again
        /// before the next Append.
        /// </summary>
        public bool Append(string data, bool continuous)
        {
            try
            {
                ALog.WriteLine(data);
                if (!continuous) CloseAppend();

                return true;
            }
            catch (IOException ioe)
            {
                Console.WriteLine("Append " + data + " Failed " + ioe.Message);
                CloseAppend();
                return false;
            }
        }

        /// <summary>
        /// Flushes after every line so earlier lines reach the file if a later write fails. It
        /// always closes the writer at the end, so the next batch needs OpenAppend again.
        /// </summary>
        public bool Append(List<string> dataList)
        {
            try
            {
                foreach (string data in dataList)
                {
                    ALog.WriteLine(data);
                    ALog.Flush();
                }

                CloseAppend();

                return true;
            }
            catch (IOException ioe)
            {
                Console.WriteLine("Append dataList Failed " + ioe.Message);
                CloseAppend();
                return false;
            }
        }

        public void CloseAppend()
        {
            ALog.Close();
            ALogOpened = false;
        }

        /// <summary>
        /// Any existing file is deleted first. Existence is checked again afterwards, so a
        /// non-empty header is written only when no file remains before the writer creates one.
        /// </summary>
        public bool OpenOverwrite(string fileHead)
        {
            bool exist = false;
            if (OLogOpened) return false;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (exist) FileUtil.DeleteFile(filePathWithName);

                exist = FileUtil.IsFileExist(filePathWithName);

                OLog = new StreamWriter(filePathWithName, false, Encoding.Default);
                if (!exist)
                {
                    if (fileHead != string.Empty) OLog.WriteLine(fileHead);
                }
                OLogOpened = true;

                return true;
            }
            catch (IOException ioe)
            {
                if (OLog != null) OLog.Close();
                Console.WriteLine("OpenOverwrite " + filePathWithName + " Failed " + ioe.Message);
                return false;
            }
        }

        public bool Overwrite(string data, bool continuous)
        {
            try
            {
                OLog.WriteLine(data);
                if (!continuous) CloseOverwrite();
                return true;
            }
            catch (IOException ioe)
            {
                Console.WriteLine("Overwrite " + data + " Failed " + ioe.Message);
                CloseOverwrite();
                return false;
            }
        }

        /// <summary>
        /// Unlike the list form of Append, lines are not flushed one by one. CloseOverwrite flushes
        /// them all and closes, so OpenOverwrite is needed before further writes.
        /// </summary>
        public bool Overwrite(List<string> dataList)
        {
            try
            {
                foreach (string data in dataList)
                {
                    OLog.WriteLine(data);
                }

                CloseOverwrite();

                return true;
            }
            catch (IOException ioe)
            {
                Console.WriteLine("Overwrite dataList Failed " + ioe.Message);
                CloseOverwrite();
                return false;
            }
        }
        public void CloseOverwrite()
        {
            OLog.Flush();
            OLog.Close();
            OLogOpened = false;
        }

        /// <summary>
        /// A negative sortDirection leaves lines in file order; 0 sorts ascending and a positive
        /// value descending on the numeric field at sortIndex. Lines are trimmed and blank ones
        /// dropped. With hasFileHead the first line is held out of the sort and put back at the
        /// front, so an existing empty file still yields a single empty header entry.
        /// </summary>
        public List<string> ReadAll(int sortDirection, char delmilter, int sortIndex, bool hasFileHead)
        {
            bool exist = false;
            int lineNum = 0;
            string fileHead = string.Empty;

            // ReadList is replaced rather than cleared, so a list returned by an earlier call
            // keeps its contents.
            ReadList = new List<string>();

            if (RLogOpened) return ReadList;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (!exist)
                {
                    return ReadList;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);
                while (!RLog.EndOfStream)
                {
                    if (hasFileHead && (lineNum == 0))
                    {
                        if (lineNum == 0) fileHead = RLog.ReadLine().Trim();
                    }
                    else
                    {
                        string data = RLog.ReadLine().Trim();
                        if (data.Length != 0) ReadList.Add(data);
                    }
                    lineNum++;
                }
                RLog.Close();

                if (sortDirection >= 0) SortData(sortDirection, delmilter, sortIndex, ReadList);

                if (hasFileHead) ReadList.Insert(0, fileHead);
                return ReadList;
            }
            catch (IOException ioe)
            {
                if (RLog != null) RLog.Close();
                Console.WriteLine("OpenReader " + filePathWithName + " Failed " + ioe.Message);
                return ReadList;
            }
        }

        /// <summary>
        /// Performs a stable insertion sort in place on Source: each record is split on the
        /// delimiter, and its field at index is parsed with Convert.ToSingle under the current
        /// culture. Records with equal keys keep their order because shifting stops on equality. A
        /// missing or non-numeric field throws an exception that is not an IOException.
        /// </summary>
        public void SortData(int direction, char delmilter, int index, List<string> Source)
        {
            int i = 0;
            int j = 0;

            if (direction == 0)
            {
                for (i = 1; i < Source.Count; i++)
                {
                    string tmp = Source[i];
                    string[] tmpData = tmp.Split(delmilter);

                    for (j = i; j > 0; j--)
                    {

                        string prev = Source[j - 1];
                        string[] prevData = prev.Split(delmilter);
                        // Stop shifting once the held record's key is not smaller than the
                        // previous one. For keys 3,1,2 the result is 1,2,3.
                        if (Convert.ToSingle(tmpData[index]) >= Convert.ToSingle(prevData[index]))
                            break;
                        Source[j] = Source[j - 1];
                    }

                    // j is where shifting stopped, which is the held record's final slot.
                    Source[j] = tmp;
                }
            }
            else
            {
                for (i = 1; i < Source.Count; i++)
                {
                    string tmp = Source[i];
                    string[] tmpData = tmp.Split(delmilter);
                    for (j = i; j > 0; j--)
                    {
                        string prev = Source[j - 1];
                        string[] prevData = prev.Split(delmilter);

                        // Stop shifting once the held record's key is not greater than the
                        // previous one. For keys 3,1,2 the result is 3,2,1.
                        if (Convert.ToSingle(tmpData[index]) <= Convert.ToSingle(prevData[index]))
                            break;
                        Source[j] = Source[j - 1];
                    }

                    Source[j] = tmp;

                }
            }
        }

        /// <summary>
        /// 讀取檔案內符合搜尋內容的模組資料數
        /// </summary>
        /// <param name="delmilter">分割字元</param>
        /// <param name="searchIndex">分割資料中的搜尋index值</param>
        /// <param name="searchString">搜尋值</param>
        /// <param name="data">傳回值</param>
        /// <returns></returns>
        public int Read(char delmilter, int searchIndex, string searchString, ref string data)
        {

            // Returns the zero-based index of the first line whose field at searchIndex equals
            // searchString, and puts that line in data. Without a match it returns the number of
            // lines read, with data holding the last line, e.g. 3 and the third line for a
            // three-line file. An empty file gives 0 and an empty string.
            bool exist = false;
            int i = 0;
            string fileLine = string.Empty;
            string[] splitResult;
            if (RLogOpened) return i;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (!exist)
                {
                    return i;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);

                while (!RLog.EndOfStream)
                {
                    fileLine = RLog.ReadLine().Trim();
                    splitResult = fileLine.Split(delmilter);
                    // Lines are trimmed but kept when blank, so blank lines count toward the
                    // returned index.
                    if (splitResult[searchIndex] == searchString) break;
                    i++;
                }
                RLog.Close();
                data = fileLine;

                return i;
            }
            catch (IOException ioe)
            {
                if (RLog != null) RLog.Close();
                Console.WriteLine("OpenReader " + filePathWithName + " Failed " + ioe.Message);
                return i;
            }
        }

        /// <summary>
        /// 取得特定Key與其value並回傳value值
        /// 格式: key,value
        /// </summary>
        /// <param name="key">搜尋值</param>
        /// <param name="value">傳回值</param> 
        /// <returns></returns>
        public int ReadKey(string key, ref string value)
        {
            // Each line is split on ','. A line without exactly two fields keeps its first field
            // as key with value "0", so "a,b,c" matches key "a" but yields "0". The result is the
            // matching line's zero-based index, or the line count when no key matches, in which
            // case value is also "0".
            bool exist = false;
            int i = 0;
            bool found = false;
            string data = string.Empty;
            string[] keyValue = new string[2];
            if (RLogOpened) return i;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (!exist)
                {
                    return i;
                }
                keyValue = new string[2];
                RLog = new StreamReader(filePathWithName, Encoding.Default);
                while (!RLog.EndOfStream)
                {
                    data = RLog.ReadLine().Trim();
                    keyValue = data.Split(',');
                    if (keyValue.Length != 2)
                    {
                        keyValue = new string[] { keyValue[0], "0" };
                    }

                    if (keyValue[0] == key)
                    {
                        found = true;
                        break;
                    }
                    i++;
                }
                RLog.Close();

                if (found) value = keyValue[1];
                else value = "0";
                return i;
            }
            catch (IOException ioe)
            {
                if (RLog != null) RLog.Close();
                Console.WriteLine("ReadKey " + filePathWithName + " Failed " + ioe.Message);
                return i;
            }
        }

        /// <summary>
        /// 將含有標頭行的csv file轉換成datatable
        /// </summary>
        /// <param name="dataSetName">DataSetName</param>
        /// <param name="filePath">csv full path</param>
        /// <returns></returns>
        public static DataSet GetData(string dataSetName, string filePath)
        {
            // Builds a one-table DataSet from a comma-separated file, with the table named by
            // dataSetName. The first line supplies the trimmed column names, and each later line
            // becomes one row filled by position; a shorter row leaves the remaining columns
            // DBNull. It reads filePath directly, does not touch instance fields, and has no
            // catch, so IO errors reach the caller.
            string texts;
            string[] items;
            char[] delmilter = new char[1] { ',' };
            DataSet data = new DataSet();
            DataTable resultData = data.Tables.Add(dataSetName);
            // Closing sr also closes this stream.
            FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            StreamReader sr;

            sr = new StreamReader(file, Encoding.Default);
            texts = sr.ReadLine();
            items = texts.Split(delmilter);
            for (int i = 0; i <= (items.GetUpperBound(0)); i++)
            {
                resultData.Columns.Add(items[i].Trim());
            }

            texts = sr.ReadLine();
            while (texts != null)
            {
                items = texts.Split(delmilter);
                DataRow row = resultData.NewRow();
                for (int i = 0; i <= (items.GetUpperBound(0)); i++)
                {
                    row[i] = items[i].Trim();
                }
                resultData.Rows.Add(row);
                texts = sr.ReadLine();
            }

            sr.Close();

            return data;
        }

        /// <summary>
        /// 寫入/取代特定Key與其value
        /// 格式: key,value
        /// </summary>
        /// <param name="key">new key value</param>
        /// <param name="value">new key values</param>
        public void WriteKey(string key, string value)
        {
            // Replaces the value for key in a file of key,value lines, or adds the pair at the end
            // when the key is absent; a missing file is created holding just that pair. The file
            // is read through ReadAll unsorted and without a header. After the rewrite, lines are
            // trimmed, blank lines are gone, and every line whose first field is key becomes
            // exactly "key,value", dropping further fields: "k,1,x" becomes "k,5" for value 5.
            bool exist = false;
            bool found = false;
            List<string> saveList = new List<string>();
            List<string> tmpList = new List<string>();
            string newLine = string.Empty;
            string[] keyValue;

            if (RLogOpened)
            {
                value = "-";
                return;
            }

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (!exist)
                {
                    newLine = key + "," + value;
                    tmpList.Add(newLine);
                    // The empty header means OpenOverwrite writes no header line, and the list
                    // form of Overwrite closes the writer afterwards.
                    OpenOverwrite(string.Empty);
                    Overwrite(tmpList);
                    return;
                }
                else
                {
                    saveList = ReadAll(-1, ',', 0, false);

                    foreach (string data in saveList)
                    {
                        keyValue = data.Split(',');
                        if (keyValue[0] == key)
                        {
                            // The line is written anew from the key and the new value.
                            newLine = key + "," + value;
                            tmpList.Add(newLine);
                            found = true;
                        }
                        else
                        {
                            tmpList.Add(data);
                        }
                    }
                    if (!found)
                    {
                        newLine = key + "," + value;
                        tmpList.Add(newLine);
                    }
                    RLog.Close();
                    // The whole file is rebuilt from tmpList, which holds every kept line before
                    // OpenOverwrite deletes the file.
                    OpenOverwrite(string.Empty);
                    Overwrite(tmpList);
                }

            }
            catch (IOException ioe)
            {
                RLog.Close();
                OLog.Close();
                Console.WriteLine("WriteKey " + filePathWithName + " Failed " + ioe.Message);
            }
        }

        /// <summary>
        /// 讀取指定行號之內容
        /// </summary>
        /// <param name="startLineNum">Line Number</param>
        /// <param name="data">回傳資料</param>
        /// <returns> 之後行號</returns>
        public int ReadLine(int startLineNum, ref string data)
        {
            // Puts the zero-based line startLineNum in data and returns startLineNum + 1 as the
            // next line to read. Past the end, data holds the last line and the result is the line
            // count plus one, e.g. 4 for a three-line file. An empty file gives an empty string
            // and 1.
            bool exist = false;
            int i = 0;
            string fileLine = string.Empty;
            if (RLogOpened) return i;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (!exist)
                {
                    return i;
                }
                RLog = new StreamReader(filePathWithName, Encoding.Default);
                while (!RLog.EndOfStream)
                {
                    fileLine = RLog.ReadLine().Trim();

                    if (startLineNum == i) break;
                    i++;
                }
                RLog.Close();
                data = fileLine;

                return i + 1;
            }
            catch (IOException ioe)
            {
                if (RLog != null) RLog.Close();
                Console.WriteLine("OpenReader " + filePathWithName + " Failed " + ioe.Message);
                return i;
            }
        }
        /// <summary>
        /// Reads, sorts by the field and then rewrites the file in sorted order. Unlike ReadAll,
        /// sortDirection is passed straight to SortData, so a negative value sorts descending.
        /// </summary>
        public List<string> ReadSaveAsOrder(int sortDirection, char delmilter, int sortIndex, bool hasFileHead)
        {
            string fileHead = string.Empty;
            bool exist = false;
            int lineNum = 0;

            ReadList = new List<string>();

            if (RLogOpened) return ReadList;

            try
            {
                exist = FileUtil.IsFileExist(filePathWithName);
                if (!exist)
                {
                    return ReadList;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);
                while (!RLog.EndOfStream)
                {
                    if (hasFileHead && (lineNum == 0))
                    {
                        if (lineNum == 0) fileHead = RLog.ReadLine().Trim();
                    }
                    else
                    {
                        string data = RLog.ReadLine().Trim();
                        // Blank lines are dropped, as in ReadAll, so the sort never meets one.
                        if (data.Length != 0) ReadList.Add(data);
                    }

                    lineNum++;
                }
                RLog.Close();

                // The file is deleted only after sorting, so a sort that throws on a field that is
                // missing or not numeric leaves the file as it was.
                SortData(sortDirection, delmilter, sortIndex, ReadList);

                // From here until the rewrite below finishes, the records exist only in ReadList.
                FileUtil.DeleteFile(filePathWithName);

                // The header goes back first only when the file has one.
                if (hasFileHead) ReadList.Insert(0, fileHead);

                // The rewritten file holds trimmed lines without blank ones. This writer reuses
                // the OLog field without setting OLogOpened.
                OLog = new StreamWriter(filePathWithName, false, Encoding.Default);

                foreach (string line in ReadList)
                {
                    OLog.WriteLine(line);
                }
                OLog.Close();
                return ReadList;
            }
            catch (IOException ioe)
            {
                if (RLog != null) RLog.Close();
                Console.WriteLine("OpenReader " + filePathWithName + " Failed " + ioe.Message);
                return ReadList;
            }
        }
    }
}
