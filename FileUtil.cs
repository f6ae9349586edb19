/*
 * Static helpers for backslash-separated paths, existence checks, directory creation, file and
 * folder listing, deletion, and reading dates out of file names. The listing methods check the
 * folder with DirectoryExists first and return an empty list when it is missing. The recursive
 * FileList hands the non-recursive case to its one-argument overload and otherwise calls itself
 * for each subfolder. GetDateList reads names through FileNameList, then orders the parsed dates
 * with SortDate before formatting them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using PlatForm;

namespace LANNOTRA
{
    public static class FileUtil
    {

        /// <summary>
        /// 相对路径转换到绝对路径
        /// </summary>
        public static string AbolutePath(string relativePath, string absoluteTo)
        {
            String[] relative = relativePath.Split('\\');
            // A trailing backslash on absoluteTo adds no empty segment.
            String[] absolute = absoluteTo.TrimEnd('\\').Split('\\');

            String result = "";

            for (int i=0; i<relative.Length; i++)
            {
                // The first segment that is not ".." ends the leading run, and i is the number of
                // levels to climb. A later ".." is copied as it is. If every segment is "..",
                // nothing is built and an empty string is returned.
                if (0!=(relative[i].CompareTo("..")))
                {
                    // Keeps the first absolute.Length - i segments of the base. Example:
                    // "..\\data\\a.txt" against "C:\\app\\bin\\" gives i = 1 and start = 2, so the
                    // result is "C:\\app\\data\\a.txt". If i exceeds the base depth, start is
                    // negative and no base segment is kept.
                    int start = absolute.Length-i;
                    for (int j = 0; j < start; j++)
                        result = result + absolute[j] + "\\";

                    for (int k = i; k < relative.Length; k++)
                        result = result + relative[k]+ "\\"; 

                    // Drops the backslash added after the last segment.
                    result = result.Substring(0, result.Length - 1);

                    break;
                }
                
            }
            return result;
        }
        /// <summary>
        /// 绝对路径转换到相对路径
        /// </summary>
        public static string RelativePath(string absolutePath, string relativeTo)
        {
            // Builds a path that leads from absolutePath to relativeTo. Example: "C:\\app\\bin" to
            // "C:\\app\\data\\a.txt" shares the segments up to index 1, adds one "..\\" for "bin",
            // then "data\\" and "a.txt", giving "..\\data\\a.txt". Segments are compared with
            // ordinal, case-sensitive string equality.
            string[] absoluteDirectories = (absolutePath).Split('\\');
            string[] relativeDirectories = (relativeTo ).Split('\\');
            //Get the shortest of the two paths
            int length = absoluteDirectories.Length < relativeDirectories.Length ? absoluteDirectories.Length : relativeDirectories.Length;
            //Use to determine where in the loop we exited
            int lastCommonRoot = -1;
            int index;
            //Find common root
            for (index =0; index < length; index++)
                if ((absoluteDirectories[index]) == (relativeDirectories[index]))
                    lastCommonRoot = index;
                else
                    break;
            //If we didn't find a common prefix then throw


            if (lastCommonRoot == -1)
                throw new ArgumentException("Paths do not have a common base");
            //Build up the relative path
            StringBuilder relativePath = new StringBuilder();
            //Add on the..
            for (index = lastCommonRoot + 1; index < absoluteDirectories.Length; index++)
                if ((absoluteDirectories[index]).Length > 0)
                    relativePath.Append("..\\");
            //Add on the folders
            for (index = lastCommonRoot + 1; index < relativeDirectories.Length - 1; index++)
                relativePath.Append((relativeDirectories[index]) + "\\");
            // The empty-length check above means a trailing backslash on absolutePath adds no
            // extra "..".
            relativePath.Append(relativeDirectories[relativeDirectories.Length - 1]);

            return relativePath.ToString();
        }


        public static string GetRootDir()
        {
            // Keeps only the first character of the working directory, for example "C" from
            // "C:\\work", without the colon.
            return Directory.GetCurrentDirectory().Substring(0, 1);
        }

        public static string GetAppPath()
        {
            // The added backslash lets callers append a file name directly.
            return Platform.GetAppPath()+"\\";
        }

        public static  bool IsFileExist( string filePathWithName)
        {
            FileInfo fileInfo = new FileInfo(filePathWithName);

            // FileInfo.Exists is false when the path names a directory, so this is true only for
            // files.
            return fileInfo.Exists;
        }
        public static bool DirectoryExists(string DirectoryPath)
        {
            try
            {
                // Directory.Exists returns false instead of throwing for an invalid or
                // inaccessible path.
                return (Directory.Exists(DirectoryPath));
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        public static void MKDir(string DirectoryPath)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!DirectoryExists(DirectoryPath))
                Directory.CreateDirectory(DirectoryPath);

        }
        /// <summary>
        /// 文件列表
        /// </summary>
        public static List<FileInfo> FileList(string DirectoryPath, bool Recursive) 
        {
            try
            {

                if (!Recursive)
                {
                    return FileList(DirectoryPath);
                }

                // Files of this folder come first, then each subfolder's files, depth-first, in
                // the order GetDirectories gives. A missing folder yields an empty list. An
                // unreadable subfolder throws, and the exception leaves the whole call.
                List<FileInfo> ResultList = new List<FileInfo>();
                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo dinfo = new DirectoryInfo(DirectoryPath);

                    FileInfo[] files = dinfo.GetFiles();

                    foreach (FileInfo finfo in files)
                    {
                        ResultList.Add(finfo);
                    }

                    DirectoryInfo[] DirList = dinfo.GetDirectories();
                    foreach (DirectoryInfo di in DirList)
                    {
                        List<FileInfo> t = FileList(di.FullName, Recursive);
                        foreach (FileInfo fi in t)
                        {
                            ResultList.Add(fi);
                        }
                    }
                }
                return ResultList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        public static  List<string> GetDirectoryList(string DirectoryPath)
        {
             
            try
            {
                List<string> ResultList = new List<string>();

                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo dinfo = new DirectoryInfo(DirectoryPath);
             

                    DirectoryInfo[] DirList = dinfo.GetDirectories();
                    foreach (DirectoryInfo di in DirList)
                    {
                        // Only the bare names of the immediate subfolders are kept, not full
                        // paths.
                        ResultList.Add(di.Name);
                    }
                }
                return ResultList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }


        }

        public static List<FileInfo> FileList(string DirectoryPath)
        {

            try
            {
                List<FileInfo> ResultList = new List<FileInfo>();

                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo dinfo = new DirectoryInfo(DirectoryPath);

                    // Only top-level files are listed. The local name hides the method name inside
                    // this block.
                    FileInfo[] FileList = dinfo.GetFiles();

                    foreach (FileInfo finfo in FileList)
                    {
                        ResultList.Add(finfo);
                    }


                }
                return ResultList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }


        public static List<string> FileNameList(string DirectoryPath)
        {

            try
            {
                List<string> ResultList = new List<string>();

                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo dinfo = new DirectoryInfo(DirectoryPath);

                    FileInfo[] FileList = dinfo.GetFiles();

                    foreach (FileInfo finfo in FileList)
                    {
                        // Name includes the extension but no folder part.
                        ResultList.Add(finfo.Name);
                    }


                }
                return ResultList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }


        }

        public static  void DeleteFile(string file)
        {
            FileInfo fi = new FileInfo(file);

            // A missing file is ignored rather than reported.
            if (fi.Exists)
            {
                fi.Delete();
            }
        }

        /// <summary>
        /// Sorts in place, newest first, with a gnome sort. It steps forward while the previous
        /// date is not earlier, and otherwise swaps the pair and steps back. Example: with the
        /// values 1,3,2 it swaps to 3,1,2, moves on, then swaps to 3,2,1. Equal dates keep their
        /// order, and duplicates stay.
        /// </summary>
        private static void SortDate(List<DateTime> Arr)
        {

            int i = 0, n = Arr.Count;
            while (i < n)
            {
                if (i == 0 || Arr[i - 1] >= Arr[i])
                    i++;
                else
                {
                    DateTime t = Arr[i];
                    Arr[i] = Arr[i - 1];
                    Arr[i - 1] = t;
                    i--;
                }

            }
        }
        /// <summary>
        /// 以时间命名的文件列表
        /// </summary>
        public static List<string>  GetDateList(string DirectoryPath)
        {
             try
            {
                 List<DateTime> dates = new List<DateTime>();
                if (DirectoryExists(DirectoryPath))
                {
                    List<string> ResultList = FileNameList(DirectoryPath);

                    foreach (string str in ResultList)
                    {
                        string[] t = str.Split('_');

                        for (int i = 0; i < t.Length; i++)
                        {
                            // Any '_'-separated part that has a '-' after its first character and
                            // reads as a date is taken. One file name can therefore add several
                            // dates; a part that is no date is skipped.
                            if (t[i].IndexOf('-') > 0)
                            {
                                DateTime date;
                                // Cuts the part at its first '.', so an extension does not stop
                                // the parse. The parse uses the current culture.
                                if (DateTime.TryParse(t[i].IndexOf('.') > 0 ? t[i].Substring(0, t[i].IndexOf('.')) : t[i], out date))
                                    dates.Add(date);
                            }

                        }                   
                    }
                  
                }
                // An empty list, including the missing-folder case, passes through unchanged.
                SortDate(dates);
                List<string> datesStr = new List<string>();
                foreach (DateTime d in dates)
                {
                    // Output has no zero padding and drops the time of day. Dates read from
                    // different files are not merged, so the same day can appear more than once.
                    datesStr.Add(string.Format("{0}-{1}-{2}", d.Year, d.Month, d.Day));
                }
                return datesStr;

            }
            catch (Exception ex)
            {
                throw (ex);
            }

 
        }
    }
}
